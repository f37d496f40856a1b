/*
 * Edits the Torrestir provider's carrier settings in two grids. One grid is bound to the
 * Authentications list and has a per-row button that tests the connection; the other is a grid of
 * combo columns for carrier, workstation, printer, paper, product and print-file type. Both
 * LoadSettings overloads build a TorrestirCarrierSettings (empty for null or empty input), and
 * LoadSettingsInternal fills the credentials grid before the accounts grid. The lookups and the
 * test button read SmartApp, so the constructor taking ISmartApp must be used before loading. Save
 * reads both grids back into a new TorrestirCarrierSettings.
 */
using SmartFramework.Core.Extensions;
using SmartFramework.Sage50c.Interfaces;
using SmartFramework.Sage50c.Utilities;
using CytaRa.Helpers;
using CytaRa.Interfaces;
using CytaRa.Models.Torrestir;
using CytaRa.Provider.Torrestir;
using CytaRa.Sage50c.Forms.Settings.UserControls.Base;
using CytaRa.Sage50c.Localization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using VBA;
using Newtonsoft.Json;

namespace CytaRa.Sage50c.Forms.Settings.UserControls
{
    public partial class TorrestirSettings : ProviderSettings
    {
        /// <summary>
        /// Names shared by the accounts grid's columns and the DataTable built from
        /// carrierSettings.Accounts; Save reads the same names out of each DataRow, so each must
        /// stay a column of that table.
        /// </summary>
        const string fieldCarrierID = "CarrierID";
        const string fieldWorkstationID = "WorkstationID";
        const string fieldHardwareID = "HardwareID";
        const string fieldPaperID = "PaperID";
        const string fieldProductID = "ProductID";
        const string fieldPrintFileTypeID = "PrintFileTypeID";
        const string fieldDescription = "Description";
        const string fieldCustomerAccount = "CustomerAcocunt";
        /// <summary>
        /// Used both as the button column's name and text and as the marker that the column has
        /// already been added.
        /// </summary>
        const string _testButtonColumnName = "Testar";

        /// <summary>
        /// Cast to int for the provider lookups and passed to the test controller.
        /// </summary>
        public override ShipType ShipType { get; set; } = ShipType.Torrestir;

        public TorrestirSettings()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Chains to the parameterless constructor so the designer controls exist before SmartApp
        /// and Company are set.
        /// </summary>
        public TorrestirSettings(ISmartApp smartApp, SmartFramework.Core.Models.CompanyType company) : this()
        {
            SmartApp = smartApp;
            Company = company;
        }

        /// <summary>
        /// Wraps carrierSettings.Authentications itself, so grid edits change those objects, and
        /// Save reads them back through DataBoundItem.
        /// </summary>
        BindingList<TorrestirAuthentication> BindingList { get; set; }

        private void LoadAuthenticationDataGrid(TorrestirCarrierSettings carrierSettings)
        {
            // The designer sets AllowUserToAddRows to false, so an empty list would leave no row
            // in which to type credentials.
            if (carrierSettings.Authentications.Count == 0)
            {
                carrierSettings.Authentications.Add(new TorrestirAuthentication());
            }

            BindingList = new BindingList<TorrestirAuthentication>(carrierSettings.Authentications);
            DataGridAuthentication.DataSource = BindingList;

            // Hidden columns stay bound, so their values on each TorrestirAuthentication pass
            // through Save unchanged.
            DataGridAuthentication.Columns["Url"].Visible = false;
            DataGridAuthentication.Columns["UrlAuth"].Visible = false;
            DataGridAuthentication.Columns["UrlShipment"].Visible = false;
            DataGridAuthentication.Columns["UrlManifest"].Visible = false;
            DataGridAuthentication.Columns["CustomsDeclarationID"].Visible = false;

            // LoadSettings can run more than once on the same control. This check stops a second
            // button column and a second CellContentClick handler, which would run the test twice
            // per click.
            if (!DataGridAuthentication.Columns.Cast<System.Windows.Forms.DataGridViewColumn>().Any(a => a.Name == _testButtonColumnName))
            {
                System.Windows.Forms.DataGridViewButtonColumn dataGridViewButtonColumn = new System.Windows.Forms.DataGridViewButtonColumn()
                {
                    Name = _testButtonColumnName,
                    Text = _testButtonColumnName,
                    HeaderText = string.Empty,
                    UseColumnTextForButtonValue = true,
                };

                DataGridAuthentication.Columns.Add(dataGridViewButtonColumn);
                DataGridAuthentication.CellContentClick += DataGridAuthentication_CellContentClick;

            }
        }

        private async void DataGridAuthentication_CellContentClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {

            // Header clicks (row -1) and clicks outside the button column are ignored.
            if (e.ColumnIndex == DataGridAuthentication.Columns[_testButtonColumnName].Index && e.RowIndex >= 0)
            {
                var cells = DataGridAuthentication.Rows[e.RowIndex].Cells;
                string username = cells["User"]?.Value?.ToString();
                string token = cells["Password"]?.Value?.ToString();
                // Values that fail to parse fall back to the defaults: an Account of "abc" tests
                // as 0, and a missing Sandbox tests as false.
                int.TryParse(cells["Account"].Value?.ToString(), out int account);
                bool.TryParse(cells["Sandbox"].Value?.ToString(), out bool sandbox);

                // A fresh controller per click, holding only the credentials read from this row's
                // cells.
                var controller = new TorrestirController(SmartApp) { ShipType = ShipType };
                controller.Authentication = new TorrestirAuthentication()
                {
                    Account = account,
                    User = username,
                    Password = token,
                    Sandbox = sandbox,
                };

                string message = string.Empty;

                // Awaited inside an async void handler so the UI stays live. Any non-null result
                // counts as a working connection.
                var result = await controller.TestConnectionV2();

                message = result != null ? Sage50c.Localization.Global.InfoConnectionCarrierOk : Sage50c.Localization.Global.InfoConnectionCarrierNotOk;

                SmartApp.Engine.CoreGlobalSettings.MsgBoxFrontOffice(message ?? "", VbMsgBoxStyle.vbOKOnly, Extender.MsgTitle);
            }
        }

        private void DataGridAuthentication_CellFormatting(object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            var dataGridView = sender as System.Windows.Forms.DataGridView;

            // Only the Password column's data cells are passed on; the header row (RowIndex -1) is
            // skipped.
            if (e.ColumnIndex == dataGridView.Columns["Password"].Index && e.RowIndex >= 0)
            {
                DataGridViewUtility.SetColumnPassword(e);
            }
        }

        private void LoadAccountDataGrid(TorrestirCarrierSettings carrierSettings)
        {
            // Each lookup is queried again on every load. A combo's default is the first item's
            // ID, or null when the list is empty.
            PrinterUtility pu = new PrinterUtility(SmartApp);
            var carrierList = new CarrierUtility(SmartApp).GetListOfCarriers();
            var workstationList = new WorkstationUtility(SmartApp).GetListOfWorkstations();
            var printerList = pu.GetListOfPrinters();

            // The anonymous projections name the id and text columns as the combos' ValueMember
            // and DisplayMember expect. For example, each paper type becomes PaperID plus
            // Description, and products use their code as Description.
            var papel = new ExtensibilityHelper(SmartApp).GetListOfShipProviderPaperTypes((int)ShipType).Select(s => new { PaperID = s.id, Description = s.desig }).ToList();
            var produto = new ShipUtility(SmartApp).GetListOfProviderProducts((int)ShipType).Select(s => new { ProductID = s.id, Description = s.code }).ToList();
            var tipoficheiroimp = new ShipUtility(SmartApp).GetListOfProviderPrintFileType((int)ShipType).Select(s => new { PrintFileTypeID = s.id, Description = s.desig }).ToList();


            DataGridAccounts.ColumnList = new List<SmartFramework.Sage50c.Views.UserControls.DataGridViewSDColumn>
            {
                new SmartFramework.Sage50c.Views.UserControls.DataGridViewSDColumn()
                {
                    Name = fieldCarrierID,
                    HeaderText = Global.Transport,
                    TypeColumn =  SmartFramework.Sage50c.Views.UserControls.TypeColumn.Combobox,
                    DataTable = carrierList.ToDataTable(),
                    DefaultValue = carrierList.FirstOrDefault()?.CarrierID,
                    ValueMember = fieldCarrierID,
                    DisplayMember = "Name",
                },
                new SmartFramework.Sage50c.Views.UserControls.DataGridViewSDColumn()
                {
                    Name = fieldWorkstationID,
                    HeaderText = Global.Workstation,
                    TypeColumn =  SmartFramework.Sage50c.Views.UserControls.TypeColumn.Combobox,
                    DataTable = workstationList.ToDataTable(),
                    DefaultValue = workstationList.FirstOrDefault()?.WorkstationID,
                    ValueMember = fieldWorkstationID,
                    DisplayMember = "MachineID",
                },
                new SmartFramework.Sage50c.Views.UserControls.DataGridViewSDColumn()
                {
                    Name = fieldHardwareID,
                    HeaderText = Global.Printer,
                    TypeColumn = SmartFramework.Sage50c.Views.UserControls.TypeColumn.Combobox,
                    DataTable = printerList.ToDataTable(),
                    DefaultValue = printerList.FirstOrDefault()?.HardwareID,
                    ValueMember = fieldHardwareID,
                    DisplayMember = fieldDescription,
                },
                new SmartFramework.Sage50c.Views.UserControls.DataGridViewSDColumn()
                {
                    Name = fieldPaperID,
                    HeaderText = Global.Paper,
                    TypeColumn = SmartFramework.Sage50c.Views.UserControls.TypeColumn.Combobox,
                    DataTable = papel.ToDataTable(),
                    DefaultValue = papel.FirstOrDefault()?.PaperID,
                    ValueMember = fieldPaperID,
                    DisplayMember = fieldDescription,
                    Visible = false,
                },
                new SmartFramework.Sage50c.Views.UserControls.DataGridViewSDColumn()
                {
                    Name = fieldProductID,
                    HeaderText = Global.ProductID,
                    TypeColumn = SmartFramework.Sage50c.Views.UserControls.TypeColumn.Combobox,
                    DataTable =  produto.ToDataTable(),
                    DefaultValue = produto.FirstOrDefault()?.ProductID,
                    ValueMember = fieldProductID,
                    DisplayMember = fieldDescription,
                },
                new SmartFramework.Sage50c.Views.UserControls.DataGridViewSDColumn()
                {
                    Name = fieldPrintFileTypeID,
                    HeaderText = Global.FileTypePrint,
                    TypeColumn = SmartFramework.Sage50c.Views.UserControls.TypeColumn.Combobox,
                    DataTable =  tipoficheiroimp.ToDataTable(),
                    DefaultValue = tipoficheiroimp.FirstOrDefault()?.PrintFileTypeID,
                    ValueMember = fieldPrintFileTypeID,
                    DisplayMember = fieldDescription
                },
                new SmartFramework.Sage50c.Views.UserControls.DataGridViewSDColumn()
                {
                    Name = "Image",
                    HeaderText = "Imagem",
                    Visible = false
                }
            };

            // Save later reads the rows of DataTableSD, so account edits are collected from this
            // table, not from the list.
            DataGridAccounts.DataTableSD = carrierSettings.Accounts.ToDataTable();

            DataGridAccounts.LoadData();
        }

        private void LoadSettingsInternal(TorrestirCarrierSettings carrierSettings)
        {
            // Credentials load first; the accounts grid does not depend on them.
            LoadAuthenticationDataGrid(carrierSettings);
            LoadAccountDataGrid(carrierSettings);
        }

        public override object Save()
        {
            var authentications = new List<TorrestirAuthentication>();
            var AccountList = new List<TorrestirAccount>();

            // Commits a cell still being edited, so the last typed value is part of the check
            // below.
            DataGridAuthentication.EndEdit();

            foreach (System.Windows.Forms.DataGridViewRow row in DataGridAuthentication.Rows)
            {
                var authentication = (TorrestirAuthentication)row.DataBoundItem;

                // A credential is kept only with a user, a password and a non-zero account. For
                // example, the blank row added on load (Account 0) is dropped.
                if (!string.IsNullOrEmpty(authentication.User) && !string.IsNullOrEmpty(authentication.Password) && authentication.Account != 0)
                {
                    authentications.Add(authentication);
                }
            }

            // Commits a pending edit before the table rows are read.
            DataGridAccounts.DataGridView.EndEdit();
            DataGridAccounts.DataTableSD.Rows.Cast<DataRow>().ToList().ForEach(fe =>
            {
                // DBNull and unparsable values become 0: DBNull.ToString() gives "", and TryParse
                // fails. Only these six IDs are copied into each TorrestirAccount.
                int.TryParse(fe[fieldCarrierID].ToString(), out int carrierid);
                int.TryParse(fe[fieldHardwareID].ToString(), out int printerhardwareid);
                int.TryParse(fe[fieldWorkstationID].ToString(), out int workstationid);
                int.TryParse(fe[fieldPaperID].ToString(), out int paperid);
                int.TryParse(fe[fieldPrintFileTypeID].ToString(), out int printfiletypeid);
                int.TryParse(fe[fieldProductID].ToString(), out int productid);

                AccountList.Add(new TorrestirAccount()
                {
                    CarrierID = carrierid,
                    ProductID = productid,
                    HardwareID = printerhardwareid,
                    WorkstationID = workstationid,
                    PaperID = paperid,
                    PrintFileTypeID = printfiletypeid
                });
            });

            return new TorrestirCarrierSettings()
            {
                Authentications = authentications,
                Accounts = AccountList,
            };
        }



        /// <summary>
        /// A null or empty string gives default settings; any other text is read as JSON.
        /// </summary>
        public override void LoadSettings(string settings)
        {
            TorrestirCarrierSettings carrierSettings = null;

            if (string.IsNullOrEmpty(settings))
            {
                carrierSettings = new TorrestirCarrierSettings();
            }
            else
            {
                carrierSettings = JsonConvert.DeserializeObject<TorrestirCarrierSettings>(settings);
            }
            LoadSettingsInternal(carrierSettings);
        }

        public override void LoadSettings(object settings)
        {
            TorrestirCarrierSettings carrierSettings = null;

            // A null argument prints as empty and gives default settings. Any other value is cast,
            // which throws InvalidCastException when it is not a TorrestirCarrierSettings.
            if (string.IsNullOrEmpty(settings?.ToString()))
            {
                carrierSettings = new TorrestirCarrierSettings();
            }
            else
            {
                carrierSettings = (TorrestirCarrierSettings)settings;
            }

            if (carrierSettings.Authentications.Count == 0)
            {
                carrierSettings.Authentications.Add(new TorrestirAuthentication());
            }

            LoadSettingsInternal(carrierSettings);
        }
    }
}
