/*
 * Settings panel for the ViaDireta ship type that shows carrier settings in two grids and rebuilds
 * them on save. Authentication entries are edited through a BindingList, and account rows sit in a
 * DataTable whose combobox columns are filled from SmartApp lookup lists. Both LoadSettings
 * overloads turn their input into a ViaDiretaCarrierSettings and pass it to LoadSettingsInternal,
 * which fills the authentication grid before the account grid. Save reads both grids back into a
 * new settings object. A button column on the authentication grid runs a connection test for the
 * clicked row, so SmartApp must be set, as the two-argument constructor does, before loading or
 * testing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SmartFramework.Core.Extensions;
using SmartFramework.Sage50c;
using SmartFramework.Sage50c.Utilities;
using SmartFramework.Sage50c.Views.UserControls;
using CytaRa.Helpers;
using CytaRa.Interfaces;
using CytaRa.Models.Viadireta;
using CytaRa.Provider.ViaDireta;
using CytaRa.Sage50c.Forms.Settings.UserControls.Base;
using CytaRa.Sage50c.Localization;
using Newtonsoft.Json;

namespace CytaRa.Sage50c.Forms.Settings.UserControls
{
    public partial class ViaDiretaSettings : ProviderSettings
    {
        /// <summary>
        /// The integer value of this ship type selects the paper and print file type lookups, and
        /// it is handed to the controller in the connection test.
        /// </summary>
        public override ShipType ShipType { get; set; } = ShipType.ViaDireta;
        public ViaDiretaSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the designer controls exist before SmartApp
        /// and Company are assigned.
        /// </summary>
        public ViaDiretaSettings(SmartFramework.Sage50c.Interfaces.ISmartApp smartApp, SmartFramework.Core.Models.CompanyType company) : this()
        {
            SmartApp = smartApp;
            Company = company;
        }

        /// <summary>
        /// These names serve as the combobox ValueMember of each account column and as the column
        /// names Save reads from every account DataRow.
        /// </summary>
        private const string fieldCarrierID = "CarrierID";
        private const string fieldWorkstationID = "WorkstationID";
        private const string fieldHardwareID = "HardwareID";
        private const string fieldPaperID = "PaperID";
        private const string fieldPrintFileTypeID = "PrintFileTypeID";
        private const string fieldDescription = "Description";

        /// <summary>
        /// Used as the column name, as the button caption, as the key that detects an existing
        /// column on reload, and as the lookup when a click is routed.
        /// </summary>
        private const string _testButtonColumnName = "Testar";

        /// <summary>
        /// Wraps carrierSettings.Authentications, so edits made in the grid land in that list; Save
        /// reads them back through each row's DataBoundItem.
        /// </summary>
        private BindingList<ViaDiretaAuthentication> BindingList { get; set; }

        private void LoadAuthenticationDataGrid(ViaDiretaCarrierSettings carrierSettings)
        {
            // The designer disables adding rows, so an empty list gets one blank entry that gives
            // the user a row to fill in.
            if (carrierSettings.Authentications.Count == 0)
            {
                carrierSettings.Authentications.Add(new ViaDiretaAuthentication());
            }

            BindingList = new BindingList<ViaDiretaAuthentication>(carrierSettings.Authentications);

            this.DataGridAuthentication.DataSource = BindingList;

            // Without this check, a second load would add another button column and subscribe the
            // click handler again, which would run the test twice for one click.
            if (!this.DataGridAuthentication.Columns.Cast<DataGridViewColumn>().Any(a => a.Name == _testButtonColumnName))
            {
                DataGridViewButtonColumn testButton = new DataGridViewButtonColumn
                {
                    Name = _testButtonColumnName,
                    Text = _testButtonColumnName,
                    HeaderText = string.Empty,
                    UseColumnTextForButtonValue = true
                };
                this.DataGridAuthentication.Columns.Add(testButton);
                this.DataGridAuthentication.CellContentClick += DataGridAuthentication_CellContentClick;
            }
        }

        private void LoadAccountDataGrid(ViaDiretaCarrierSettings carrierSettings)
        {
            // Each lookup queries SmartApp on every load; the paper and print file type lists are
            // projected so their property names match the ValueMember and DisplayMember set below.
            var printerUtility = new PrinterUtility(SmartApp);
            var carrierList = new CarrierUtility(SmartApp).GetListOfCarriers();
            var workstationList = new WorkstationUtility(SmartApp).GetListOfWorkstations();
            var printerList = printerUtility.GetListOfPrinters();
            var paperList = new ExtensibilityHelper(SmartApp).GetListOfShipProviderPaperTypes((int)ShipType).Select(s => new { PaperID = s.id, Description = s.desig }).ToList();
            var productList = new ShipUtility(SmartApp).GetListOfProviderProducts((int)ShipType).Select(s => new { ProductID = s.id, Code = s.code }).ToList();
            var printFileTypeList = new ShipUtility(SmartApp).GetListOfProviderPrintFileType((int)ShipType).Select(s => new { PrintFileTypeID = s.id, Description = s.desig }).ToList();

            this.DataGridAccounts.ColumnList = new List<DataGridViewSDColumn>()
            {
                new DataGridViewSDColumn
                {
                    // Each combobox defaults to the ID of the first entry in its lookup list; if
                    // that list is empty, the default is null.
                    Name = fieldCarrierID,
                    HeaderText = CytaRa.Sage50c.Localization.Global.Transport,
                    TypeColumn = TypeColumn.Combobox,
                    DataTable = carrierList.ToDataTable(),
                    DefaultValue = carrierList.FirstOrDefault()?.CarrierID,
                    ValueMember = fieldCarrierID,
                    DisplayMember = "Name",
                },
                new DataGridViewSDColumn
                {
                    Name = fieldWorkstationID,
                    HeaderText = CytaRa.Sage50c.Localization.Global.Workstation,
                    TypeColumn = TypeColumn.Combobox,
                    DataTable = workstationList.ToDataTable(),
                    DefaultValue = workstationList.FirstOrDefault()?.WorkstationID,
                    ValueMember = fieldWorkstationID,
                    DisplayMember = "MachineID"
                },
                new DataGridViewSDColumn
                {
                    Name = fieldHardwareID,
                    HeaderText = CytaRa.Sage50c.Localization.Global.Printer,
                    TypeColumn = TypeColumn.Combobox,
                    DataTable = printerList.ToDataTable(),
                    DefaultValue = printerList.FirstOrDefault()?.HardwareID,
                    ValueMember = fieldHardwareID,
                    DisplayMember = fieldDescription
                },
                new DataGridViewSDColumn
                {
                    Name = fieldPaperID,
                    HeaderText = CytaRa.Sage50c.Localization.Global.Paper,
                    TypeColumn = TypeColumn.Combobox,
                    DataTable = paperList.ToDataTable(),
                    DefaultValue = paperList.FirstOrDefault()?.PaperID,
                    ValueMember = fieldPaperID,
                    DisplayMember = fieldDescription
                },
                new DataGridViewSDColumn
                {
                    Name = fieldPrintFileTypeID,
                    HeaderText = CytaRa.Sage50c.Localization.Global.FileTypePrint,
                    TypeColumn = TypeColumn.Combobox,
                    DataTable = printFileTypeList.ToDataTable(),
                    DefaultValue = printFileTypeList.FirstOrDefault()?.PrintFileTypeID,
                    ValueMember = fieldPrintFileTypeID,
                    DisplayMember = fieldDescription
                },
                new DataGridViewSDColumn
                {
                    Name="Image",
                    HeaderText = "Imagem",
                    Visible = false
                }
            };

            // The grid shows and edits this DataTable, not carrierSettings.Accounts, and Save
            // reads the account rows back from DataTableSD.
            DataGridAccounts.DataTableSD = carrierSettings.Accounts.ToDataTable();

            DataGridAccounts.LoadData();
        }

        private void LoadSettingsInternal(ViaDiretaCarrierSettings carrierSettings)
        {
            LoadAuthenticationDataGrid(carrierSettings);

            LoadAccountDataGrid(carrierSettings);
        }

        /// <summary>
        /// A null or empty string yields default settings; any other text is deserialised as JSON
        /// into ViaDiretaCarrierSettings.
        /// </summary>
        public override void LoadSettings(string settings)
        {
            ViaDiretaCarrierSettings carrierSettings = null;
            if (string.IsNullOrEmpty(settings))
            {
                carrierSettings = new ViaDiretaCarrierSettings();
            }
            else
            {
                carrierSettings = JsonConvert.DeserializeObject<ViaDiretaCarrierSettings>(settings);
            }
            LoadSettingsInternal(carrierSettings);
        }

        public override void LoadSettings(object settings)
        {
            ViaDiretaCarrierSettings carrierSettings = null;
            // Null, or an object whose ToString is empty, yields defaults; any other object is
            // cast directly, and a different type throws InvalidCastException.
            if (string.IsNullOrEmpty(settings?.ToString()))
            {
                carrierSettings = new ViaDiretaCarrierSettings();
            }
            else
            {
                carrierSettings = (ViaDiretaCarrierSettings)settings;
            }
            LoadSettingsInternal(carrierSettings);
        }
        public override object Save()
        {
            // Builds a new settings object from whatever the grids hold now; the instance that was
            // loaded is not updated.
            var authList = new List<ViaDiretaAuthentication>();
            var AccountList = new List<ViaDiretaAccount>();

            // Commits the cell being edited so its value reaches the bound item before the rows
            // are read.
            DataGridAuthentication.EndEdit();
            foreach (DataGridViewRow row in DataGridAuthentication.Rows)
            {
                var auth = (ViaDiretaAuthentication)row.DataBoundItem;
                // Rows missing a username or a password are dropped, so the blank placeholder row
                // added on load is never saved unless it has been filled in.
                if (!string.IsNullOrEmpty(auth.Username) && !string.IsNullOrEmpty(auth.Password))
                {
                    authList.Add(auth);
                }
            }

            // Ends the edit on the inner grid so the last combobox choice is written into
            // DataTableSD before it is read.
            DataGridAccounts.DataGridView.EndEdit();
            DataGridAccounts.DataTableSD.Rows.Cast<DataRow>().ToList().ForEach(fe =>
            {
                // TryParse leaves 0 when a cell holds DBNull or non-numeric text; for example, an
                // unselected printer gives DBNull.ToString() == "" and saves HardwareID 0.
                int.TryParse(fe[fieldCarrierID].ToString(), out int carrierID);
                int.TryParse(fe[fieldHardwareID].ToString(), out int hardwareID);
                int.TryParse(fe[fieldWorkstationID].ToString(), out int workstationID);
                int.TryParse(fe[fieldPaperID].ToString(), out int paperID);
                int.TryParse(fe[fieldPrintFileTypeID].ToString(), out int printFileTypeID);
                AccountList.Add(new ViaDiretaAccount()
                {
                    CarrierID = carrierID,
                    HardwareID = hardwareID,
                    WorkstationID = workstationID,
                    PaperID = paperID,
                    PrintFileTypeID = printFileTypeID
                });
            });

            // Returned as object, so callers receive a ViaDiretaCarrierSettings without the static
            // type.
            return new ViaDiretaCarrierSettings
            {
                Authentications = authList,
                Accounts = AccountList
            };
        }

        /// <summary>
        /// The lookup by name expects the bound ViaDiretaAuthentication to expose a Password
        /// column.
        /// </summary>
        private void DataGridAuthentication_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;
            // RowIndex is -1 for the header, so only data cells of the Password column are passed
            // to SetColumnPassword for masking.
            if (e.ColumnIndex == dgv.Columns["Password"].Index && e.RowIndex >= 0)
            {
                DataGridViewUtility.SetColumnPassword(e);
            }
        }

        /// <summary>
        /// Declared async void because it is an event handler; the await lets the form stay
        /// responsive while the test runs.
        /// </summary>
        private async void DataGridAuthentication_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on other columns or on the header row (RowIndex -1) are ignored.
            if (e.ColumnIndex == DataGridAuthentication.Columns[_testButtonColumnName].Index && e.RowIndex >= 0)
            {
                // Username, password and account come from the displayed cells, while the two
                // endpoints are taken from the bound item, because they are not shown as named
                // cells here.
                string username = DataGridAuthentication.Rows[e.RowIndex].Cells["Username"]?.Value?.ToString();
                string password = DataGridAuthentication.Rows[e.RowIndex].Cells["Password"]?.Value?.ToString();
                string account = DataGridAuthentication.Rows[e.RowIndex].Cells["Account"]?.Value?.ToString();

                // The test account has every ID set to 1 and does not come from any row of the
                // account grid.
                var provider = new ViaDiretaController(SmartApp)
                {
                    ShipType = ShipType,
                    Authentication = new ViaDiretaAuthentication()
                    {
                        Password = password,
                        Username = username,
                        EndpointShipment = ((ViaDiretaAuthentication)DataGridAuthentication.Rows[e.RowIndex].DataBoundItem).EndpointShipment,
                        EndpointRequestToken = ((ViaDiretaAuthentication)DataGridAuthentication.Rows[e.RowIndex].DataBoundItem).EndpointRequestToken,
                        Account = account
                    },
                    Account = new ViaDiretaAccount()
                    {
                        CarrierID = 1,
                        HardwareID = 1,
                        PaperID = 1,
                        PrintFileTypeID = 1,
                        WorkstationID = 1
                    }
                };

                // A null result counts as failure; a non-null result is unboxed as bool to choose
                // between the success message and the message that points to the logs.
                object testResult = await provider.TestConnectionV2();
                string message = testResult != null && (bool)testResult ? CytaRa.Sage50c.Localization.Global.InfoConnectionCarrierOk : CytaRa.Sage50c.Localization.Global.InfoConnectionCarrierNotOkCheckLogs;

                // The message is shown through the front office message box with only an OK
                // button, under the extender's title.
                SmartApp.Engine.CoreGlobalSettings.MsgBoxFrontOffice(message, VBA.VbMsgBoxStyle.vbOKOnly, Extender.MsgTitle);
            }
        }
    }
}
