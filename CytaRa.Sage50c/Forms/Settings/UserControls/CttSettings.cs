/*
 * Settings page for the CTT carrier, with two grids. The top grid edits authentications through a
 * BindingList, and the bottom grid edits account rows whose combo columns are filled from carrier,
 * workstation, printer, product and print-file-type lookups. Either LoadSettings overload passes a
 * CTTCarrierSettings to LoadSettingsInternal, which binds the authentications and then builds the
 * account grid. Save reads both grids back into a new CTTCarrierSettings. A test button on each
 * account row builds a CTTController from the current authentication and that row's client and
 * contract IDs, then reports the result in a message box.
 */
using Newtonsoft.Json;
using SmartFramework.Core.Extensions;
using SmartFramework.Core.Models;
using SmartFramework.Sage50c.Interfaces;
using SmartFramework.Sage50c.Utilities;
using SmartFramework.Sage50c.Views.UserControls;
using CytaRa.Helpers;
using CytaRa.Interfaces;
using CytaRa.Models.CTT;
using CytaRa.Provider.CTT;
using CytaRa.Sage50c.Forms.Settings.UserControls.Base;
using CytaRa.Sage50c.Localization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace CytaRa.Sage50c.Forms.Settings.UserControls
{
    public partial class CttSettings : ProviderSettings
    {
        #region fields
        //datatable
        private const string fieldCarrierID = "CarrierID";
        /// <summary>
        /// These names are the account table's column names as well as the grid column names; Save
        /// reads each row by them, so they must match the columns of the table built from the
        /// accounts.
        /// </summary>
        private const string fieldWorkstationID = "WorkstationID";
        private const string fieldHardwareID = "HardwareID";
        private const string fieldClientID = "ClientID";
        private const string fieldContractID = "ContractID";
        private const string fieldDistributionChannelId = "DistributionChannelId";
        private const string fieldProductID = "ProductID";
        private const string fieldPrintFileTypeID = "PrintFileTypeID";
        private const string fieldDescription = "Description";
        /// <summary>
        /// Used as the button column's name and as its button text.
        /// </summary>
        private const string _testButtonColumnName = "Testar";
        #endregion

        #region properties
        /// <summary>
        /// Wraps the loaded settings' authentication list, so edits made in the top grid land in
        /// that list.
        /// </summary>
        private BindingList<CTTAuthentication> BindingList { get; set; }
        /// <summary>
        /// Defaults to CTT; it picks the provider products and print file types to list and is
        /// passed to the controller when a connection is tested.
        /// </summary>
        public override ShipType ShipType { get; set; } = ShipType.CTT;

        #endregion

        #region constructors

        public CttSettings()
        {
            InitializeComponent();
        }
        /// <summary>
        /// SmartApp and Company set here are what the lookups in LoadAccountDataGrid and the
        /// connection test use.
        /// </summary>
        public CttSettings(ISmartApp smartApp, CompanyType company) : this()
        {
            SmartApp = smartApp;
            Company = company;
        }

        #endregion

        #region methods
        /// <summary>
        /// Each combo column defaults to the first lookup entry's ID, or null when that lookup is
        /// empty; client, contract and distribution channel are free text, and Image is kept
        /// hidden.
        /// </summary>
        private void LoadAccountDataGrid(CTTCarrierSettings carrierSettings)
        {
            PrinterUtility printUtility = new(SmartApp);
            var carrierList = new CarrierUtility(SmartApp).GetListOfCarriers();
            var workstationList = new WorkstationUtility(SmartApp).GetListOfWorkstations();
            var printerList = printUtility.GetListOfPrinters();
            // Products and print file types are projected to objects with the same property names
            // as the ValueMember and Description display member, so the DataTable columns match
            // what the combos look for.
            var productList = new ShipUtility(SmartApp).GetListOfProviderProducts((int)ShipType).Select(s => new { ProductID = s.id, Description = s.code }).ToList();
            var printFileTypeList = new ShipUtility(SmartApp).GetListOfProviderPrintFileType((int)ShipType).Select(s => new { PrintFileTypeID = s.id, Description = s.desig }).ToList();

            DataGridAccounts.ColumnList = new List<DataGridViewSDColumn>()
            {
               new DataGridViewSDColumn
               {
                Name = fieldCarrierID, HeaderText = Global.Transport,  TypeColumn = TypeColumn.Combo,
                DataTable = carrierList.ToDataTable(), DefaultValue = carrierList.FirstOrDefault()?.CarrierID,
                ValueMember = fieldCarrierID, DisplayMember = "Name"
               },
                new DataGridViewSDColumn
                {
                Name = fieldWorkstationID, HeaderText = Global.Workstation,  TypeColumn = TypeColumn.Combo,
                DataTable = workstationList.ToDataTable(), DefaultValue = workstationList.FirstOrDefault()?.WorkstationID,
                ValueMember = fieldWorkstationID, DisplayMember = "MachineID"
                },
                new DataGridViewSDColumn
                {
                Name = fieldHardwareID, HeaderText = Global.Printer,  TypeColumn = TypeColumn.Combo,
                DataTable = printerList.ToDataTable(), DefaultValue = printerList.FirstOrDefault()?.HardwareID,
                ValueMember = fieldHardwareID, DisplayMember = fieldDescription
                },
                new DataGridViewSDColumn
                {
                Name = fieldClientID, HeaderText = Global.ClientID,   TypeColumn = TypeColumn.TextBox,
                DisplayMember = fieldDescription },
                new DataGridViewSDColumn(){Name = fieldContractID, HeaderText = Global.ContractID,   TypeColumn = TypeColumn.TextBox,
                DisplayMember = fieldContractID},
                new DataGridViewSDColumn(){Name = fieldDistributionChannelId,HeaderText = Global.DistributionChannelId,   TypeColumn = TypeColumn.TextBox,
                DisplayMember = fieldDistributionChannelId },
                new DataGridViewSDColumn
                {
                Name = fieldProductID, HeaderText =  Global.ProductID, TypeColumn = TypeColumn.Combo,
                DataTable = productList.ToDataTable(), DefaultValue = productList.FirstOrDefault()?.ProductID,
                ValueMember = fieldProductID, DisplayMember = fieldDescription },
                new DataGridViewSDColumn
                {
                Name = fieldPrintFileTypeID, HeaderText = Global.FileTypePrint,  TypeColumn = TypeColumn.Combo,
                DataTable = printFileTypeList.ToDataTable(), DefaultValue = printFileTypeList.FirstOrDefault()?.PrintFileTypeID,
                ValueMember = fieldPrintFileTypeID, DisplayMember = fieldDescription
                },
                new DataGridViewSDColumn
                {
                    Name = "Image",HeaderText = "Imagem",Visible = false
                }
            };

            // The grid edits this DataTable built from the accounts, and Save reads its rows
            // instead of the original account objects.
            DataGridAccounts.DataTableSD = carrierSettings.Accounts.ToDataTable();
            DataGridAccounts.LoadData();
            // The test button is an unbound extra column added to the inner grid after LoadData.
            DataGridAccounts.DataGridView.Columns.Add(new DataGridViewButtonColumn { Name = _testButtonColumnName, Text = _testButtonColumnName, HeaderText = string.Empty, UseColumnTextForButtonValue = true });
            // Removing the handler before adding it keeps it attached once even when settings are
            // loaded more than once, so one click never runs the test twice.
            DataGridAccounts.DataGridView.CellContentClick -= DataGridAccounts_CellContentClick;
            DataGridAccounts.DataGridView.CellContentClick += DataGridAccounts_CellContentClick;
        }
        private void LoadSettingsInternal(CTTCarrierSettings carrierSettings)
        {
            // The authentication grid does not allow adding rows, so an empty list gets one blank
            // entry for the user to fill in; the test button also falls back to row 0.
            if (carrierSettings.Authentications.Count == 0)
            {
                carrierSettings.Authentications.Add(new CTTAuthentication());
            }

            BindingList = new BindingList<CTTAuthentication>(carrierSettings.Authentications);
            // Columns are generated from the CTTAuthentication properties; the base class rename
            // keeps lookups such as Columns["AuthenticationID"] working.
            DataGridAuthentication.DataSource = BindingList;

            LoadAccountDataGrid(carrierSettings);
        }

        #endregion

        #region events
        public override object Save()
        {
            var AuthenticationList = new List<CTTAuthentication>();
            var AccountList = new List<CTTAccount>();

            // Commits a cell still in edit so its value reaches the bound object before it is
            // read.
            DataGridAuthentication.EndEdit();
            foreach (DataGridViewRow row in DataGridAuthentication.Rows)
            {
                var authentication = (CTTAuthentication)row.DataBoundItem;
                // Rows missing either AuthenticationID or UserID are dropped, for example the
                // blank row added on load if the user left it empty.
                if (!string.IsNullOrEmpty(authentication.AuthenticationID) && !string.IsNullOrEmpty(authentication.UserID))
                {
                    AuthenticationList.Add(authentication);
                }
            }

            // Commits a pending account cell edit into the DataTable before its rows are read.
            DataGridAccounts.DataGridView.EndEdit();

            DataGridAccounts.DataTableSD.Rows.Cast<DataRow>().ToList().ForEach(fe =>
            {
                // A blank cell reads as DBNull, whose text is empty, so TryParse fails and the ID
                // stays 0; a blank client or contract becomes an empty string.
                int.TryParse(fe[fieldCarrierID].ToString(), out int carrierID);
                int.TryParse(fe[fieldWorkstationID].ToString(), out int workstationID);
                int.TryParse(fe[fieldHardwareID].ToString(), out int hardwareID);
                string clientID = fe[fieldClientID].ToString();
                string contractID = fe[fieldContractID].ToString();
                int.TryParse(fe[fieldDistributionChannelId].ToString(), out int distributionChannelId);
                int.TryParse(fe[fieldProductID].ToString(), out int productID);
                int.TryParse(fe[fieldPrintFileTypeID].ToString(), out int printFileTypeID);

                AccountList.Add(new CTTAccount()
                {
                    CarrierID = carrierID, WorkstationID = workstationID,
                    HardwareID = hardwareID, ClientID = clientID,
                    ContractID = contractID,  DistributionChannelId = distributionChannelId,
                    ProductID = productID,  PrintFileTypeID = printFileTypeID
                });
            });

            // Returns a new settings object built only from the grid contents, not the instance
            // that was loaded.
            return new CTTCarrierSettings()
            {
                Authentications = AuthenticationList,
                Accounts = AccountList
            };
        }
        public override void LoadSettings(string settings)
        {
            CTTCarrierSettings carrierSettings = null;

            // A null or empty string starts from default settings; anything else is read as JSON.
            if (string.IsNullOrEmpty(settings))
            {
                carrierSettings = new CTTCarrierSettings();
            }
            else
            {
                carrierSettings = JsonConvert.DeserializeObject<CTTCarrierSettings>(settings);
            }

            LoadSettingsInternal(carrierSettings);
        }
        public override void LoadSettings(object settings)
        {
            CTTCarrierSettings carrierSettings = null;

            // A null, or an object whose text is empty, starts from defaults; any other object is
            // cast, and a type that is not CTTCarrierSettings makes the cast throw.
            if (string.IsNullOrEmpty(settings?.ToString()))
            {
                carrierSettings = new CTTCarrierSettings();
            }
            else
            {
                carrierSettings = (CTTCarrierSettings)settings;
            }

            LoadSettingsInternal(carrierSettings);
        }
        private void DataGridAuthentication_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var dgv = sender as DataGridView;
            // The header row has index -1 and is skipped; only AuthenticationID cells in data rows
            // are masked.
            if (e.ColumnIndex == dgv.Columns["AuthenticationID"].Index && e.RowIndex >= 0)
            {
                DataGridViewUtility.SetColumnPassword(e);
            };
        }
        private void DataGridAccounts_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            var dgv = DataGridAccounts.DataGridView;
            // Reacts only to the test button in data rows, not to clicks on other cells or the
            // header.
            if (e.ColumnIndex == dgv.Columns[_testButtonColumnName].Index && e.RowIndex >= 0)
            {
                // Uses the selected authentication row, or the first row when nothing is current.
                var authentication = (CTTAuthentication)(DataGridAuthentication.CurrentRow ?? DataGridAuthentication.Rows[0]).DataBoundItem;

                var clientID = dgv.Rows[e.RowIndex].Cells[fieldClientID]
                    ?.Value?.ToString();
                var contractID = dgv.Rows[e.RowIndex].Cells[fieldContractID]
                    ?.Value?.ToString();

                // Only the client and contract IDs come from the clicked row; the other account
                // IDs are fixed values and not the row's combo choices.
                var cttController = new CTTController(SmartApp)
                {
                    ShipType = ShipType,
                    Authentication = authentication,
                    Account = new CTTAccount
                    {
                        CarrierID = 1,
                        HardwareID = 1,
                        PrintFileTypeID = 1,
                        ProductID = 1,
                        WorkstationID = 1,
                        ClientID = clientID,
                        ContractID = contractID,
                        DistributionChannelId = 99,
                    }
                };

                var testResult = cttController.TestConnection(Company);
                // Only a result whose Success is true shows the OK message; a null result or a
                // false Success shows the not-OK message.
                SmartApp.Engine.CoreGlobalSettings.MsgBoxFrontOffice(testResult?.Success == true ? Global.InfoConnectionCarrierOk : Global.InfoConnectionCarrierNotOk, VBA.VbMsgBoxStyle.vbOKOnly, Extender.MsgTitle);
            }
        }

        #endregion
    }
}
