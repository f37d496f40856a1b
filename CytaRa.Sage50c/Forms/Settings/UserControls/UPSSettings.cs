/*
 * Edits UPS shipping settings in two grids: a bound grid of API credentials and an account grid
 * whose carrier, workstation, printer and print file type columns are drop-downs filled from
 * company data. Either LoadSettings overload accepts JSON text or a settings object, substitutes
 * defaults when it is empty, binds the credential list and rebuilds the account grid. Save turns
 * both grids back into a new settings object and discards incomplete credential rows. SmartApp
 * must be set, through the two-argument constructor, before loading, since the drop-down lookups
 * all use it.
 */
using SmartFramework.Core.Extensions;
using SmartFramework.Core.Models;
using SmartFramework.Sage50c.EF;
using SmartFramework.Sage50c.Interfaces;
using SmartFramework.Sage50c.Utilities;
using SmartFramework.Sage50c.Views.UserControls;
using CytaRa.Helpers;
using CytaRa.Models.UPS;
using CytaRa.Sage50c.Forms.Settings.UserControls.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace CytaRa.Sage50c.Forms.Settings.UserControls
{
    public partial class UPSSettings : ProviderSettings
    {
        /// <summary>
        /// Save reads account rows by these names, so they must match the columns of the table
        /// built from the accounts and the value members of the drop-downs.
        /// </summary>
        private const string fieldCarrierID = "CarrierID";
        private const string fieldWorkstationID = "WorkstationID";
        private const string fieldHardwareID = "HardwareID";
        private const string fieldPaperID = "PaperID";
        private const string fieldPrintFileTypeID = "PrintFileTypeID";
        private const string fieldDescription = "Description";
        /// <summary>
        /// Cast to int to select the UPS paper types, products and print file types for the account
        /// grid.
        /// </summary>
        public override CytaRa.Interfaces.ShipType ShipType { get; set; } = CytaRa.Interfaces.ShipType.UPS;

        /// <summary>
        /// Creates the controls only; SmartApp and Company remain unset until the other constructor
        /// or a caller assigns them.
        /// </summary>
        public UPSSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so InitializeComponent runs before the context
        /// is stored.
        /// </summary>
        public UPSSettings(ISmartApp smartApp, CompanyType company) : this()
        {
            this.SmartApp = smartApp;
            this.Company = company;
        }

        /// <summary>
        /// Wraps the loaded Authentications list rather than a copy, so grid edits change the
        /// objects Save reads through DataBoundItem.
        /// </summary>
        private BindingList<UPSAuthentication> BindingList { get; set; }

        /// <summary>
        /// Each lookup list is turned into a DataTable behind a drop-down column defaulting to the
        /// first entry's ID, or to null when the list is empty. The column list is set before the
        /// account data and LoadData.
        /// </summary>
        private void LoadAccountDataGrid(UPSCarrierSettings carrierSettings)
        {
            PrinterUtility pUtility = new PrinterUtility(this.SmartApp);
            List<Carrier> carrierList = new CarrierUtility(this.SmartApp).GetListOfCarriers();
            List<ConfWorkstationDiverse> workstationList = new WorkstationUtility(this.SmartApp).GetListOfWorkstations();
            List<ConfWorkstationHardware> printerList = pUtility.GetListOfPrinters();

            List<(int id, string desig)> paperTypes = new ExtensibilityHelper(this.SmartApp).GetListOfShipProviderPaperTypes((int)this.ShipType)
                .Select(s => (s.id, s.desig)).ToList();

            List<(int id, string code)> serviceTypes = new ShipUtility(this.SmartApp).GetListOfProviderProducts((int)this.ShipType)
                .Select(s => (s.id, s.code)).ToList();

            // The anonymous property names PrintFileTypeID and Description match the ValueMember
            // and DisplayMember of the print file type column.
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

            // Save reads the account rows back from this same table.
            this.DataGridAccounts.DataTableSD = carrierSettings.Accounts.ToDataTable();
            this.DataGridAccounts.LoadData();
        }

        /// <summary>
        /// When no credentials exist one blank entry is added to the passed settings, because this
        /// grid does not let the user add rows.
        /// </summary>
        private void LoadSettingsInternal(UPSCarrierSettings carrierSettings)
        {
            if (carrierSettings.Authentications.Count == 0)
            {
                carrierSettings.Authentications.Add(new UPSAuthentication());
            }

            BindingList = new BindingList<UPSAuthentication>(carrierSettings.Authentications);
            this.DataGridAuthentication.DataSource = BindingList;
            this.LoadAccountDataGrid(carrierSettings);
        }

        /// <summary>
        /// Empty or null text gives default settings; otherwise the JSON is deserialized, and
        /// malformed JSON throws from Newtonsoft before any binding.
        /// </summary>
        public override void LoadSettings(string settings)
        {
            UPSCarrierSettings loadedSettings = null;
            if (string.IsNullOrEmpty(settings))
            {
                loadedSettings = new UPSCarrierSettings();
            }
            else
            {
                loadedSettings = Newtonsoft.Json.JsonConvert.DeserializeObject<UPSCarrierSettings>(settings);
            }

            LoadSettingsInternal(loadedSettings);
        }

        /// <summary>
        /// Null, or an object whose ToString is empty, gives defaults; any other object is cast,
        /// and a different type throws InvalidCastException.
        /// </summary>
        public override void LoadSettings(object settings)
        {
            UPSCarrierSettings loadedSettings = null;
            if (string.IsNullOrEmpty(settings?.ToString()))
            {
                loadedSettings = new UPSCarrierSettings();
            }
            else
            {
                loadedSettings = (UPSCarrierSettings)settings;
            }

            LoadSettingsInternal(loadedSettings);
        }

        /// <summary>
        /// Returns a new settings object assembled from the grids, not the instance that was
        /// loaded.
        /// </summary>
        public override object Save()
        {
            List<UPSAuthentication> upsAuthenticationList = new List<UPSAuthentication>();
            List<UPSAccount> accountList = new List<UPSAccount>();
            // Ends any pending cell edit so the typed value is in the bound object before the rows
            // are read.
            DataGridAuthentication.EndEdit();
            foreach (DataGridViewRow dataGridViewRow in this.DataGridAuthentication.Rows)
            {
                UPSAuthentication upsAuthentication = (UPSAuthentication)dataGridViewRow.DataBoundItem;

                // Keeps a credential only when client ID, client secret and shipper number are all
                // non-empty; partly filled rows, including the blank row added on load, are
                // dropped without notice.
                if (!string.IsNullOrEmpty(upsAuthentication.ClientID) && !string.IsNullOrEmpty(upsAuthentication.ClientSecret) && !string.IsNullOrEmpty(upsAuthentication.ShipperNumber))
                {
                    upsAuthenticationList.Add(upsAuthentication);
                }
            }

            // Commits the account grid's pending edit so DataTableSD holds the last typed value.
            this.DataGridAccounts.DataGridView.EndEdit();

            this.DataGridAccounts.DataTableSD.Rows.Cast<DataRow>().ToList().ForEach(fe =>
            {
                // Unparsable values, such as an empty cell, fall back to 0 rather than stopping
                // the save.
                int.TryParse(fe[fieldCarrierID].ToString(), out int carrierID);
                int.TryParse(fe[fieldHardwareID].ToString(), out int hardwareID);
                int.TryParse(fe[fieldWorkstationID].ToString(), out int workstationID);
                int.TryParse(fe[fieldPrintFileTypeID].ToString(), out int printFileTypeID);

                // UPS accounts carry only the four numeric IDs, with no service value.
                accountList.Add(new UPSAccount
                {
                    CarrierID = carrierID,
                    HardwareID = hardwareID,
                    WorkstationID = workstationID,
                    PrintFileTypeID = printFileTypeID
                });
            });

            return new UPSCarrierSettings { Authentications = upsAuthenticationList, Accounts = accountList };
        }

        /// <summary>
        /// Formats only body cells of the ClientSecret column as a password; RowIndex -1 is the
        /// header row and is skipped.
        /// </summary>
        private void DataGridAuthentication_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataGridView dg = sender as DataGridView;
            if (e.ColumnIndex == dg.Columns["ClientSecret"].Index && e.RowIndex >= 0)
            {
                DataGridViewUtility.SetColumnPassword(e);
            }
        }
    }
}
