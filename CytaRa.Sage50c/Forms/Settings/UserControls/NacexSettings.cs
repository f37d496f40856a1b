/*
 * Edits Nacex shipping settings in two grids: a bound grid of login credentials and an account
 * grid whose carrier, workstation, printer and print file type columns are drop-downs filled from
 * company data. Either LoadSettings overload takes JSON text or a settings object, supplies
 * defaults when it is empty, binds the credential list and rebuilds the account grid. Save reads
 * both grids back into a new settings object and keeps only fully filled credential rows. SmartApp
 * has to be assigned, through the two-argument constructor, before loading, because every lookup
 * in the account grid goes through it.
 */
using SmartFramework.Core.Extensions;
using SmartFramework.Core.Models;
using SmartFramework.Sage50c.EF;
using SmartFramework.Sage50c.Interfaces;
using SmartFramework.Sage50c.Utilities;
using SmartFramework.Sage50c.Views.UserControls;
using CytaRa.Helpers;
using CytaRa.Models.Nacex;
using CytaRa.Sage50c.Forms.Settings.UserControls.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace CytaRa.Sage50c.Forms.Settings.UserControls
{
    public partial class NacexSettings : ProviderSettings
    {
        /// <summary>
        /// Save reads account rows by these column names, so they must match the columns of the
        /// table built from the accounts and the value members of the drop-downs.
        /// </summary>
        private const string fieldCarrierID = "CarrierID";
        private const string fieldWorkstationID = "WorkstationID";
        private const string fieldHardwareID = "HardwareID";
        private const string fieldPaperID = "PaperID";
        private const string fieldPrintFileTypeID = "PrintFileTypeID";
        private const string fieldDescription = "Description";
        /// <summary>
        /// Wraps the loaded Authentications list itself instead of copying it, so edits in the grid
        /// change the same objects that Save later reads from the rows.
        /// </summary>
        private BindingList<NacexAuthentication> BindingList { get; set; }

        /// <summary>
        /// Cast to int to select this provider's paper types, products and print file types when
        /// the account grid is built.
        /// </summary>
        public override CytaRa.Interfaces.ShipType ShipType { get; set; } = CytaRa.Interfaces.ShipType.Nacex;

        /// <summary>
        /// Builds the controls only; SmartApp and Company stay unset, so loading settings needs
        /// them assigned first.
        /// </summary>
        public NacexSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the controls exist before the application and
        /// company context is stored.
        /// </summary>
        public NacexSettings(ISmartApp smartApp, CompanyType company) : this()
        {
            this.SmartApp = smartApp;
            this.Company = company;
        }

        /// <summary>
        /// Each lookup list becomes a DataTable behind a drop-down column whose default is the
        /// first entry's ID, or null when that list is empty. The column list is assigned before
        /// the account rows and LoadData.
        /// </summary>
        private void LoadAccountDataGrid(NacexCarrierSettings carrierSettings)
        {
            PrinterUtility pUtility = new PrinterUtility(this.SmartApp);
            List<Carrier> carrierList = new CarrierUtility(this.SmartApp).GetListOfCarriers();
            List<ConfWorkstationDiverse> workstationList = new WorkstationUtility(this.SmartApp).GetListOfWorkstations();
            List<ConfWorkstationHardware> printerList = pUtility.GetListOfPrinters();

            List<(int id, string desig)> paperTypes = new ExtensibilityHelper(this.SmartApp).GetListOfShipProviderPaperTypes((int)this.ShipType)
                .Select(s => (s.id, s.desig)).ToList();

            List<(int id, string code)> serviceTypes = new ShipUtility(this.SmartApp).GetListOfProviderProducts((int)this.ShipType)
                .Select(s => (s.id, s.code)).ToList();

            // The anonymous type names its properties PrintFileTypeID and Description so they
            // match the ValueMember and DisplayMember given for this column.
            var printFileTypes = new ShipUtility(this.SmartApp).GetListOfProviderPrintFileType((int)this.ShipType)
                .Select(s => new { PrintFileTypeID = s.id, Description = s.desig }).ToList();

            this.DataGridAccounts.ColumnList = new List<DataGridViewSDColumn>
            {
                new DataGridViewSDColumn { Name = fieldCarrierID, HeaderText = CytaRa.Sage50c.Localization.Global.Transport, TypeColumn = TypeColumn.cbColumn, DataTable = carrierList.ToDataTable(), DefaultValue = carrierList.FirstOrDefault()?.CarrierID, ValueMember = fieldCarrierID, DisplayMember = "Name" },
                new DataGridViewSDColumn { Name = fieldWorkstationID, HeaderText = CytaRa.Sage50c.Localization.Global.Workstation, TypeColumn = TypeColumn.cbColumn, DataTable = workstationList.ToDataTable(), DefaultValue = workstationList.FirstOrDefault()?.WorkstationID, ValueMember = fieldWorkstationID,  DisplayMember = "MachineID" },
                new DataGridViewSDColumn { Name = fieldHardwareID, HeaderText = CytaRa.Sage50c.Localization.Global.Printer, TypeColumn = TypeColumn.cbColumn, DataTable = printerList.ToDataTable(), DefaultValue = printerList.FirstOrDefault()?.HardwareID, ValueMember = fieldHardwareID,  DisplayMember = fieldDescription },
                new DataGridViewSDColumn { Name = fieldPrintFileTypeID, HeaderText = CytaRa.Sage50c.Localization.Global.FileTypePrint, TypeColumn = TypeColumn.cbColumn, DataTable = printFileTypes.ToDataTable(), DefaultValue = printFileTypes.FirstOrDefault()?.PrintFileTypeID, ValueMember = fieldPrintFileTypeID,  DisplayMember = fieldDescription },
                new DataGridViewSDColumn { Name = "Image", HeaderText = "Imagem", Visible = false }
            };

            // The account rows become the table the grid edits, and Save reads this same table
            // back.
            this.DataGridAccounts.DataTableSD = carrierSettings.Accounts.ToDataTable();
            this.DataGridAccounts.LoadData();
        }

        /// <summary>
        /// Adds a blank credential when none exist, because the designer forbids adding rows in
        /// this grid and the user would otherwise have no row to fill in. This changes the passed
        /// settings object.
        /// </summary>
        private void LoadSettingsInternal(NacexCarrierSettings carrierSettings)
        {
            if (carrierSettings.Authentications.Count == 0)
            {
                carrierSettings.Authentications.Add(new NacexAuthentication());
            }

            BindingList = new BindingList<NacexAuthentication>(carrierSettings.Authentications);
            this.DataGridAuthentication.DataSource = BindingList;
            this.LoadAccountDataGrid(carrierSettings);
        }

        /// <summary>
        /// Null or empty text gives fresh default settings; otherwise the JSON is deserialized, and
        /// malformed JSON makes Newtonsoft throw before anything is bound.
        /// </summary>
        public override void LoadSettings(string settings)
        {
            NacexCarrierSettings loadedSettings = null;
            if (string.IsNullOrEmpty(settings))
            {
                loadedSettings = new NacexCarrierSettings();
            }
            else
            {
                loadedSettings = Newtonsoft.Json.JsonConvert.DeserializeObject<NacexCarrierSettings>(settings);
            }

            LoadSettingsInternal(loadedSettings);
        }

        /// <summary>
        /// Null, or an object whose ToString is empty, gives defaults; anything else is cast, so an
        /// object of another type throws InvalidCastException.
        /// </summary>
        public override void LoadSettings(object settings)
        {
            NacexCarrierSettings loadedSettings = null;
            if (string.IsNullOrEmpty(settings?.ToString()))
            {
                loadedSettings = new NacexCarrierSettings();
            }
            else
            {
                loadedSettings = (NacexCarrierSettings)settings;
            }

            LoadSettingsInternal(loadedSettings);
        }

        /// <summary>
        /// Builds a new settings object from what the grids hold instead of returning the loaded
        /// one.
        /// </summary>
        public override object Save()
        {
            List<NacexAuthentication> nacexAuthenticationList = new List<NacexAuthentication>();
            List<NacexAccount> accountList = new List<NacexAccount>();
            // Commits a cell still being edited so its value reaches the bound object before the
            // rows are read.
            DataGridAuthentication.EndEdit();
            foreach (DataGridViewRow dataGridViewRow in this.DataGridAuthentication.Rows)
            {
                NacexAuthentication nacexAuthentication = (NacexAuthentication)dataGridViewRow.DataBoundItem;
                // A credential is kept only when user name, password and customer code are all
                // non-empty and the agency is not -1. A partly filled row, such as the blank row
                // added on load, is dropped without a message.
                if (!string.IsNullOrEmpty(nacexAuthentication.Username) && !string.IsNullOrEmpty(nacexAuthentication.PasswordMD5) && !string.IsNullOrEmpty(nacexAuthentication.CustomerCode) && nacexAuthentication.CustomerAgency != -1)
                {
                    nacexAuthenticationList.Add(nacexAuthentication);
                }
            }

            // Same commit for the account grid, so the last edited cell lands in DataTableSD
            // before it is read.
            this.DataGridAccounts.DataGridView.EndEdit();

            this.DataGridAccounts.DataTableSD.Rows.Cast<DataRow>().ToList().ForEach(fe =>
            {
                // A value that does not parse, such as an empty cell, leaves the ID at 0 instead
                // of failing the save.
                int.TryParse(fe[fieldCarrierID].ToString(), out int carrierID);
                int.TryParse(fe[fieldHardwareID].ToString(), out int hardwareID);
                int.TryParse(fe[fieldWorkstationID].ToString(), out int workstationID);
                int.TryParse(fe[fieldPrintFileTypeID].ToString(), out int printFileTypeID);

                // ServiceID is copied as text without parsing, unlike the numeric IDs above.
                accountList.Add(new NacexAccount
                {
                    CarrierID = carrierID,
                    HardwareID = hardwareID,
                    WorkstationID = workstationID,
                    PrintFileTypeID = printFileTypeID,
                    ServiceID = fe["ServiceID"].ToString()
                });
            });

            return new NacexCarrierSettings { Authentications = nacexAuthenticationList, Accounts = accountList };
        }

        /// <summary>
        /// Applies password formatting only to body cells of the PasswordMD5 column; RowIndex -1 is
        /// the header row and is left unchanged.
        /// </summary>
        private void DataGridAuthentication_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataGridView dg = sender as DataGridView;
            if (e.ColumnIndex == dg.Columns["PasswordMD5"].Index && e.RowIndex >= 0)
            {
                DataGridViewUtility.SetColumnPassword(e);
            }
        }
    }
}
