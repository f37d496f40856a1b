/*
 * Edits Vasp carrier settings in two grids: login credentials bound to a list of
 * VaspAuthentication, and accounts whose carrier, workstation, printer, service and print format
 * are picked from combo columns. Both LoadSettings overloads build a VaspCarrierSettings and fill
 * the two grids. Save reads the grids back into a new VaspCarrierSettings. A button column on the
 * credentials grid sends that row's credentials to VaspController.TestConnection and shows the
 * outcome in a message box. SmartApp and Company come from the two-argument constructor, and
 * loading or testing needs them because both use SmartApp.
 */
using SmartFramework.Core.Models;
using SmartFramework.Sage50c.EF;
using SmartFramework.Sage50c.Interfaces;
using SmartFramework.Sage50c.Utilities;
using SmartFramework.Sage50c.Views.UserControls;
using CytaRa.Interfaces;
using CytaRa.Models.Vasp;
using CytaRa.Provider.Vasp;
using CytaRa.Sage50c.Forms.Settings.UserControls.Base;
using CytaRa.Sage50c.Localization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using VBA;
using SmartFramework.Core.Extensions;
using DataTableExtensions = SmartFramework.Core.Extensions.DataTableExtensions;
using Newtonsoft.Json;

namespace CytaRa.Sage50c.Forms.Settings.UserControls
{
    public partial class VaspSettings : ProviderSettings
    {
        /// <summary>
        /// These names serve as the grid column names, as the combo ValueMember keys and as the
        /// DataRow keys in Save, so the loaded tables must have columns with exactly these names.
        /// </summary>
        private const string fieldCarrierID = "CarrierID";
        private const string fieldWorkstationID = "WorkstationID";
        private const string fieldHardwareID = "HardwareID";
        private const string fieldServiceID = "ServiceID";
        private const string fieldPrintFileTypeID = "PrintFileTypeID";
        private const string fieldDescription = "Description";
        /// <summary>
        /// The same string is the button caption and the key used to check whether the button
        /// column already exists.
        /// </summary>
        private const string _testButtonColumnName = "Testar";

        /// <summary>
        /// Cast to int, this picks the provider products and print file types offered in the
        /// account grid, and it is passed to the connection test.
        /// </summary>
        public override ShipType ShipType { get; set; } = ShipType.Vasp;

        /// <summary>
        /// SmartApp and Company stay unset with this constructor, so the grid loaders and the test
        /// button can only work once they are assigned.
        /// </summary>
        public VaspSettings()
        {
            InitializeComponent();

        }

        public VaspSettings(ISmartApp smartApp, CompanyType company) : this()
        {
            this.SmartApp = smartApp;
            this.Company = company;
        }

        /// <summary>
        /// Wraps the settings' Authentications list, so in-grid edits change the same
        /// VaspAuthentication objects that Save later reads through DataBoundItem.
        /// </summary>
        BindingList<VaspAuthentication> BindingList { get; set; }

        private void LoadAuthenticationDataGrid(VaspCarrierSettings carrierSettings)
        {
            // The designer turns off adding rows, so an empty list gets one blank entry to give
            // the user a row to type into; this adds to the caller's settings object.
            if (carrierSettings.Authentications.Count == 0)
            {
                carrierSettings.Authentications.Add(new VaspAuthentication());
            }

            BindingList = new BindingList<VaspAuthentication>(carrierSettings.Authentications);

            DataGridAuthentication.DataSource = this.BindingList;

            // LoadSettings can run more than once on the same control. Without this check, each
            // load would add another button column and attach another click handler, and one click
            // would then run the test several times.
            bool existsColumn = DataGridAuthentication.Columns.Cast<DataGridViewColumn>().Any(a => a.Name == _testButtonColumnName);
            if (!existsColumn)
            {
                DataGridViewButtonColumn testButton = new DataGridViewButtonColumn
                {
                    Name = _testButtonColumnName,
                    Text = _testButtonColumnName,
                    HeaderText = string.Empty,
                    UseColumnTextForButtonValue = true,
                };
                DataGridAuthentication.Columns.Add(testButton);

                DataGridAuthentication.CellContentClick += DataGridAuthentication_CellContentClick;
            }

        }

        /// <summary>
        /// Builds the account grid's combo columns from lookup lists read through SmartApp. Each
        /// combo's default value is the id of the first item in its list, or null if the list is
        /// empty.
        /// </summary>
        private void LoadAccountDataGrid(VaspCarrierSettings carrierSettings)
        {
            PrinterUtility printerHelper = new PrinterUtility(SmartApp);
            CarrierUtility carrierUtility = new CarrierUtility(SmartApp);
            WorkstationUtility workstationUtility = new WorkstationUtility(SmartApp);
            ShipUtility shipUtility = new ShipUtility(SmartApp);

            List<Carrier> carriers = carrierUtility.GetListOfCarriers();

            List<ConfWorkstationDiverse> workstations = workstationUtility.GetListOfWorkstations();

            List<ConfWorkstationHardware> printers = printerHelper.GetListOfPrinters();

            // Maps each provider product to an id/description pair so the service combo shows the
            // designation and stores the id.
            var serviceTypes = shipUtility.GetListOfProviderProducts((int)ShipType).Select(s => new { ServiceID = s.id, Description = s.desig }).ToList();
            var printFileTypes = shipUtility.GetListOfProviderProducts((int)ShipType).Select(s => new { ServiceID = s.id, Description = s.code }).ToList();

            var printFormats = shipUtility.GetListOfProviderPrintFileType((int)ShipType).Select(s => new { PrintFileTypeID = s.id, Description = s.desig }).ToList();




            DataGridAccounts.ColumnList = new List<DataGridViewSDColumn>
            {
                new DataGridViewSDColumn
                {
                    // ValueMember and DisplayMember make the cell store CarrierID while showing
                    // the carrier's Name.
                    Name = fieldCarrierID,
                    HeaderText = Global.Transport,
                    TypeColumn = TypeColumn.ComboBox,
                    DataTable = carriers.ToDataTable(),
                    DefaultValue = carriers.FirstOrDefault()?.CarrierID,
                    ValueMember = fieldCarrierID,
                    DisplayMember = "Name",
                },

                new DataGridViewSDColumn
                {
                    Name = fieldWorkstationID,
                    HeaderText = Global.Workstation,
                    TypeColumn = TypeColumn.ComboBox,
                    DataTable = workstations.ToDataTable(),
                    DefaultValue = workstations.FirstOrDefault()?.WorkstationID,
                    ValueMember = fieldWorkstationID,
                    DisplayMember = "MachineID"
                },

                new DataGridViewSDColumn
                {
                    Name = fieldHardwareID,
                    HeaderText = Global.Printer,
                    TypeColumn = TypeColumn.ComboBox,
                    DataTable = printers.ToDataTable(),
                    DefaultValue = printers.FirstOrDefault()?.HardwareID,
                    ValueMember = fieldHardwareID,
                    DisplayMember = fieldDescription
                },

                new DataGridViewSDColumn
                {
                    Name = fieldServiceID,
                    HeaderText = Global.InfoServiceType,
                    TypeColumn = TypeColumn.ComboBox,
                    DataTable = serviceTypes.ToDataTable(),
                    DefaultValue = serviceTypes.FirstOrDefault()?.ServiceID,
                    ValueMember = fieldServiceID,
                    DisplayMember = fieldDescription
                },

                new DataGridViewSDColumn
                {
                    Name = fieldPrintFileTypeID,
                    HeaderText = Global.FileTypePrint,
                    TypeColumn = TypeColumn.ComboBox,
                    DataTable = printFormats.ToDataTable(),
                    DefaultValue = printFormats.FirstOrDefault()?.PrintFileTypeID,
                    ValueMember = fieldPrintFileTypeID,
                    DisplayMember = fieldDescription
                },

                new DataGridViewSDColumn
                {
                    Name = "Image",
                    HeaderText = "Imagem",
                    Visible = false
                }
            };

            // Accounts are copied into a DataTable, and Save reads that table, not the original
            // Accounts list.
            DataGridAccounts.DataTableSD = carrierSettings.Accounts.ToList().ToDataTable();

            DataGridAccounts.LoadData();
        }

        /// <summary>
        /// Fills the credentials grid first and the account grid second; the two grids share no
        /// data.
        /// </summary>
        private void LoadSettingsInternal(VaspCarrierSettings carrierSettings)
        {
            LoadAuthenticationDataGrid(carrierSettings);

            LoadAccountDataGrid(carrierSettings);
        }

        /// <summary>
        /// A null or empty string gives default settings, which then get one blank credentials row;
        /// any other string is parsed as JSON.
        /// </summary>
        public override void LoadSettings(string settings)
        {
            VaspCarrierSettings carrierSettings = null;
            if (string.IsNullOrEmpty(settings))
            {
                carrierSettings = new VaspCarrierSettings();
            }
            else
            {
                carrierSettings = JsonConvert.DeserializeObject<VaspCarrierSettings>(settings);
            }

            LoadSettingsInternal(carrierSettings);

        }

        /// <summary>
        /// Null, or an object whose ToString is empty, gives defaults; any other value must be a
        /// VaspCarrierSettings, or the cast throws InvalidCastException.
        /// </summary>
        public override void LoadSettings(object settings)
        {
            VaspCarrierSettings carrierSettings = null;
            if (string.IsNullOrEmpty(settings?.ToString()))
            {
                carrierSettings = new VaspCarrierSettings();
            }
            else
            {
                carrierSettings = (VaspCarrierSettings)settings;
            }
            LoadSettingsInternal(carrierSettings);
        }

        /// <summary>
        /// Returns a new settings object built from the grids' current contents, not the object
        /// that was loaded.
        /// </summary>
        public override object Save()
        {
            List<VaspAuthentication> AuthenticationList = new List<VaspAuthentication>();
            List<VaspAccount> AccountList = new List<VaspAccount>();

            // Commits any cell still being edited so its value reaches the bound object before the
            // rows are read.
            DataGridAuthentication.EndEdit();

            foreach (DataGridViewRow row in DataGridAuthentication.Rows)
            {
                var authentication = (VaspAuthentication)row.DataBoundItem;
                // A row is kept only when both username and password are filled in; for example,
                // with two rows where one has only a username, one credential is saved.
                if (!string.IsNullOrEmpty(authentication.Username) && !string.IsNullOrEmpty(authentication.Password))
                {
                    AuthenticationList.Add(authentication);
                }
            }

            // The account grid's pending edit is committed too, so the last combo choice is in
            // DataTableSD.
            DataGridAccounts.DataGridView.EndEdit();

            DataGridAccounts.DataTableSD.Rows.Cast<DataRow>().ToList().ForEach(fe =>
                {
                    // A cell that is empty or DBNull gives an empty string, TryParse fails, and
                    // the id is saved as 0. The description and image columns are not saved.
                    int.TryParse(fe[fieldCarrierID].ToString(), out int carrierID);
                    int.TryParse(fe[fieldHardwareID].ToString(), out int hardwareID);
                    int.TryParse(fe[fieldWorkstationID].ToString(), out int workstationID);
                    int.TryParse(fe[fieldServiceID].ToString(), out int serviceID);
                    int.TryParse(fe[fieldPrintFileTypeID].ToString(), out int printFileTypeID);

                    VaspAccount vaspAccount = new VaspAccount
                    {
                        CarrierID = carrierID,
                        HardwareID = hardwareID,
                        WorkstationID = workstationID,
                        ServiceID = serviceID,
                        PrintFileTypeID = printFileTypeID
                    };

                    AccountList.Add(vaspAccount);
                }
            );

            return new VaspCarrierSettings
            {
                Authentications = AuthenticationList,
                Accounts = AccountList
            };
        }

        /// <summary>
        /// Masks the Password column's cells through DataGridViewUtility. A RowIndex of -1 is the
        /// header, so it is left as is. The lookup needs a column named Password on the grid.
        /// </summary>
        private void DataGridAuthentication_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var dataGridView = (sender as DataGridView);
            if (e.ColumnIndex == dataGridView.Columns["Password"].Index && e.RowIndex >= 0)
            {
                DataGridViewUtility.SetColumnPassword(e);
            }
        }
        /// <summary>
        /// Handles clicks on the test button column; RowIndex of -1 is the header and is ignored.
        /// </summary>
        private void DataGridAuthentication_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == DataGridAuthentication.Columns[_testButtonColumnName].Index && e.RowIndex >= 0)
            {
                // Username and password come from the cells as displayed, but the two endpoints
                // come from the row's bound VaspAuthentication, because only the objects carry
                // them here.
                string username = DataGridAuthentication.Rows[e.RowIndex]
                    .Cells["Username"]?.Value?.ToString();

                string password = DataGridAuthentication.Rows[e.RowIndex]
                    .Cells["Password"]?.Value?.ToString();

                string msg;

                // The account uses fixed ids rather than any row from the account grid, so the
                // test checks only the credentials and endpoints.
                var carrierTest = new VaspController(this.SmartApp)
                {
                    ShipType = this.ShipType,
                    Authentication = new VaspAuthentication
                    {
                        Password = password,
                        Username = username,
                        EndpointShipment = ((VaspAuthentication)DataGridAuthentication.Rows[e.RowIndex].DataBoundItem).EndpointShipment,
                        EndpointRequestToken = ((VaspAuthentication)DataGridAuthentication.Rows[e.RowIndex].DataBoundItem).EndpointRequestToken
                    },
                    Account = new VaspAccount
                    {
                        CarrierID = 1,
                        HardwareID = 1,
                        ServiceID = 93,
                        PrintFileTypeID = 1,
                        WorkstationID = 1
                    }
                };

                var testResult = carrierTest.TestConnection(this.Company);

                // Any non-null result counts as a working connection; null means the connection
                // failed.
                if (testResult == null)
                {
                    msg = Global.InfoConnectionCarrierNotOk;
                }
                else
                {
                    msg = Global.InfoConnectionCarrierOk;
                }

                // The outcome goes to the user only through this message box; nothing is stored.
                this.SmartApp.Engine.CoreGlobalSettings.MsgBoxFrontOffice(msg, VbMsgBoxStyle.vbOKOnly, Extender.MsgTitle);
            }
        }


    }
}
