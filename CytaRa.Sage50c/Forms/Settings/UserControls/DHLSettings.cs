/*
 * Edits DHL carrier settings in a Sage 50c settings panel: credentials and attachment options in
 * text boxes and checkboxes, and per-carrier printing accounts in a grid. LoadSettings accepts
 * either a JSON string or a DHLCarrierSettings object. Both routes end in LoadSettingsInternal,
 * which fills the credential controls from the first authentication and rebuilds the grid's
 * combo-box columns from lookup lists. Save reads the controls and grid rows back into a new
 * DHLCarrierSettings, using the same column-name constants the grid was built with. The test
 * button sends the typed credentials to DHLController on a worker thread and reports the outcome
 * in a message box.
 */
using CytaRa.Interfaces;
using CytaRa.Models.DHL;
using SmartFramework.Core.Extensions;
using SmartFramework.Core.Models;
using SmartFramework.Sage50c.Views.UserControls;
using CytaRa.Provider.DHL;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using VBA;
using CytaRa.Sage50c.Localization;
using SmartFramework.Sage50c.Controllers;
using SmartFramework.Sage50c.Utilities;
using CytaRa.Sage50c.Forms.Settings.UserControls.Base;
using SmartFramework.Sage50c.EF;
using CytaRa.Helpers;
using System.Drawing;
using Newtonsoft.Json;

namespace CytaRa.Sage50c.Forms.Settings.UserControls
{
    public class DHLSettings : ProviderSettings
    {
        public override ShipType ShipType { get; set; } = ShipType.DHL;

        /// <summary>
        /// These names are both the grid column names and the DataTable column names, so
        /// LoadAccountDataGrid and Save must keep using the same constants or Save's row lookups
        /// will fail.
        /// </summary>
        private const string fieldCarrierID = "CarrierID";
        private const string fieldWorkstationID = "WorkstationID";
        private const string fieldHardwareID = "HardwareID";
        private const string fieldPaperID = "PaperID";
        private const string fieldPrintFileTypeID = "PrintFileTypeID";
        private const string fieldDescription = "Description";

        private const string _testButtonColumnName = "Testar";
        /// <summary>
        /// Lower-case text searched for in the messages returned by the connection test; a message
        /// containing it is what marks the test as connected.
        /// </summary>
        private const string fieldMultipleProblems = "multiple problems";

        private BindingList<DHLAuthentication> BindingList { get; set; }

        public DHLSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the designer controls exist before the app
        /// and company are stored.
        /// </summary>
        public DHLSettings(SmartFramework.Sage50c.Interfaces.ISmartApp smartApp, CompanyType company) : this()
        {
            SmartApp = smartApp;
            Company = company;
        }

        /// <summary>
        /// Only the first authentication is shown in the controls, and Save writes back at most
        /// one.
        /// </summary>
        private void LoadAuthenticationDataGrid(DHLCarrierSettings carrierSettings)
        {
            // Adding an empty entry guarantees FirstOrDefault below returns an object, so the
            // field reads cannot hit null; note this also changes the passed-in settings object.
            if (carrierSettings.Authentications.Count == 0)
            {
                carrierSettings.Authentications.Add(new DHLAuthentication());
            }

            // The layout list must be bound before SelectedValue is set further down, otherwise
            // there is no item to select.
            modelToUse1.DataSource = SmartLabelController.GetAvailableLayouts(SmartApp, LicenseUtility.GetAppID(SmartApp._appName), false);

            var auth = carrierSettings.Authentications.FirstOrDefault();

            TbEndpointShipment.Text = auth.EndpointShipment;
            TbUser.Text = auth.Username;
            TbPassword.Text = auth.Password;
            TbExportAccountNumber.Text = auth.ExportAccountNumber;

            CbCanAttachDocuments.Checked = auth.CanAttachDocuments;
            CbCanAttachCustomDeclaration.Checked = auth.CanAttachCustomsDeclaration;

            // With no stored ID, the combo keeps whatever item binding selected by default.
            if (auth.CustomsDeclarationID != null)
            {
                modelToUse1.SelectedValue = auth.CustomsDeclarationID;
            }
        }

        /// <summary>
        /// Each combo column is fed a DataTable built from a lookup list and defaults to that
        /// list's first ID, or null when the list is empty.
        /// </summary>
        private void LoadAccountDataGrid(DHLCarrierSettings carrierSettings)
        {
            var printerUtility = new PrinterUtility(SmartApp);

            var carrierList = new CarrierUtility(SmartApp).GetListOfCarriers();
            var workstationList = new WorkstationUtility(SmartApp).GetListOfWorkstations();
            var printersList = printerUtility.GetListOfPrinters();

            var paperList = new ExtensibilityHelper(SmartApp).GetListOfShipProviderPaperTypes((int)ShipType).Select(s => new { Id = s.id, Desig = s.desig }).ToList();

            var productList = new ShipUtility(SmartApp).GetListOfProviderProducts((int)ShipType).Select(s => new { Id = s.id, Code = s.code }).ToList();

            var printFileTypeList = new ShipUtility(SmartApp).GetListOfProviderPrintFileType((int)ShipType).Select(s => new { PrintFileTypeID = s.id, Description = s.desig }).ToList();

            DataGridAccounts.ColumnList = new List<DataGridViewSDColumn>(new DataGridViewSDColumn[]
            {
                new DataGridViewSDColumn
                {
                    Name = fieldCarrierID,
                    HeaderText = global::CytaRa.Sage50c.Localization.Global.Transport,
                    TypeColumn = TypeColumn.ComboBox,
                    DataTable = carrierList.ToDataTable(),
                    DefaultValue = carrierList.FirstOrDefault()?.CarrierID,
                    ValueMember = fieldCarrierID,
                    DisplayMember = "Name",
                },
                new DataGridViewSDColumn
                {
                    Name = fieldWorkstationID,
                    HeaderText = global::CytaRa.Sage50c.Localization.Global.Workstation,
                    TypeColumn = TypeColumn.ComboBox,
                    DataTable = workstationList.ToDataTable(),
                    DefaultValue = workstationList.FirstOrDefault()?.WorkstationID,
                    ValueMember = fieldWorkstationID,
                    DisplayMember = "MachineID",
                },
                new DataGridViewSDColumn
                {
                    Name = fieldHardwareID,
                    HeaderText = global::CytaRa.Sage50c.Localization.Global.Printer,
                    TypeColumn = TypeColumn.ComboBox,
                    DataTable = printersList.ToDataTable(),
                    DefaultValue = printersList.FirstOrDefault()?.HardwareID,
                    ValueMember = fieldHardwareID,
                    DisplayMember = fieldDescription,
                },
                new DataGridViewSDColumn
                {
                    Name = fieldPrintFileTypeID,
                    HeaderText = global::CytaRa.Sage50c.Localization.Global.FileTypePrint,
                    TypeColumn = TypeColumn.ComboBox,
                    DataTable = printFileTypeList.ToDataTable(),
                    DefaultValue = printFileTypeList.FirstOrDefault()?.PrintFileTypeID,
                    ValueMember = fieldPrintFileTypeID,
                    DisplayMember = fieldDescription,
                },
                new DataGridViewSDColumn
                {
                    Name = "Image",
                    HeaderText = "Imagem",
                    Visible = false,
                },
            });

            // The account list becomes the grid's backing table; its column names must match the
            // Name values above for the combos to bind to the stored IDs.
            DataGridAccounts.DataTableSD = carrierSettings.Accounts.ToDataTable();
            DataGridAccounts.LoadData();
        }

        private void LoadSettingsInternal(DHLCarrierSettings carrierSettings)
        {
            LoadAuthenticationDataGrid(carrierSettings);
            LoadAccountDataGrid(carrierSettings);
        }

        /// <summary>
        /// A null or empty string yields default settings; otherwise the JSON is parsed as
        /// DHLCarrierSettings.
        /// </summary>
        public override void LoadSettings(string settings)
        {
            DHLCarrierSettings carrierSettings = null;

            if (string.IsNullOrEmpty(settings))
            {
                carrierSettings = new DHLCarrierSettings();
            }
            else
            {
                carrierSettings = JsonConvert.DeserializeObject<DHLCarrierSettings>(settings);
            }

            LoadSettingsInternal(carrierSettings);
        }

        /// <summary>
        /// An object whose ToString is null or empty is treated as no settings; any other object is
        /// cast directly, so a value that is not a DHLCarrierSettings throws InvalidCastException
        /// here.
        /// </summary>
        public override void LoadSettings(object settings)
        {
            DHLCarrierSettings carrierSettings = null;

            if (string.IsNullOrEmpty(settings?.ToString()))
            {
                carrierSettings = new DHLCarrierSettings();
            }
            else
            {
                carrierSettings = (DHLCarrierSettings)settings;
            }

            LoadSettingsInternal(carrierSettings);
        }

        /// <summary>
        /// Builds a fresh settings object rather than updating the one that was loaded.
        /// </summary>
        public override object Save()
        {
            var authenticationList = new List<DHLAuthentication>();
            var AccountList = new List<DHLAccount>();
            var authentication = new DHLAuthentication
            {
                EndpointShipment = TbEndpointShipment.Text,
                Username = TbUser.Text,
                Password = TbPassword.Text,
                ExportAccountNumber = TbExportAccountNumber.Text,
                CanAttachDocuments = CbCanAttachDocuments.Checked,
                CanAttachCustomsDeclaration = CbCanAttachCustomDeclaration.Checked,
                CustomsDeclarationID = modelToUse1.SelectedValue?.ToString(),
            };

            // Credentials are kept only when both user name and password are filled in; otherwise
            // the saved Authentications list is empty.
            if (!string.IsNullOrEmpty(authentication.Username) && !string.IsNullOrEmpty(authentication.Password))
            {
                authenticationList.Add(authentication);
            }

            // Commits the cell being edited so its value reaches DataTableSD before the rows are
            // read.
            DataGridAccounts.DataGridView.EndEdit();
            DataGridAccounts.DataTableSD.Rows.Cast<DataRow>().ToList().ForEach(fe =>
            {
                // A cell that is empty or not an integer parses to 0; for example a row with no
                // printer chosen saves HardwareID 0.
                int.TryParse(fe[fieldCarrierID].ToString(), out var carrierID);
                int.TryParse(fe[fieldHardwareID].ToString(), out var hardwareID);
                int.TryParse(fe[fieldWorkstationID].ToString(), out var workstationID);
                int.TryParse(fe[fieldPrintFileTypeID].ToString(), out var printFileTypeID);

                AccountList.Add(new DHLAccount
                {
                    CarrierID = carrierID,
                    HardwareID = hardwareID,
                    WorkstationID = workstationID,
                    PrintFileTypeID = printFileTypeID,
                });
            });

            return new DHLCarrierSettings
            {
                Authentications = authenticationList,
                Accounts = AccountList,
            };
        }

        /// <summary>
        /// Reads the control values up front, on the UI thread, because the test itself runs on a
        /// worker thread that must not touch the controls.
        /// </summary>
        private async void BTestConnection_Click(object sender, EventArgs e)
        {
            // Verifica se o login está ok.
            var email = TbUser.Text;
            var password = TbPassword.Text;
            var accountNumber = TbExportAccountNumber.Text;
            var endpointShipment = TbEndpointShipment.Text;
            var connected = false;

            var errorMessages = string.Empty;
            // The caption is saved so it can be restored after the test, and the button is
            // disabled so the test cannot be started twice.
            var previousMessage = BTestConnection.Text;
            BTestConnection.Text = Localization.Global.InfoConnectionTesting;
            BTestConnection.Enabled = false;

            // Only the typed credentials matter for the test; the account IDs are fixed at 1 and
            // attachment and email options are switched off.
            var providerController = new DHLController(SmartApp)
            {
                ShipType = ShipType,
                Authentication = new DHLAuthentication
                {
                    EndpointShipment = endpointShipment,
                    Password = password,
                    ExportAccountNumber = accountNumber,
                    Username = email,
                    CanAttachCustomsDeclaration = false,
                    CanSendEmails = false,
                },
                Account = new DHLAccount
                {
                    CarrierID = 1,
                    HardwareID = 1,
                    PrintFileTypeID = 1,
                    WorkstationID = 1,
                }
            };
            // The work runs on the thread pool; connected and errorMessages are captured locals
            // that are read back on the UI thread after the await.
            await System.Threading.Tasks.Task.Run(() => {
                try
                {
                    // Connected is true only when some returned message contains
                    // fieldMultipleProblems (case-insensitive), so a null result or an empty
                    // message list counts as not connected.
                    var returnMessages = providerController.TestConnection(Company)?.ReturnMessages;
                    connected = returnMessages?.FirstOrDefault(fod => fod.ToLower().Contains(fieldMultipleProblems)) != null;

                    // When not connected, all returned messages are joined one per line for the
                    // error box; a null list gives an empty string.
                    if (!connected)
                        errorMessages = string.Join("\n", returnMessages ?? new List<string>());
                }
                catch (Exception ex)
                {
                    // An exception from the test is turned into the error text instead of escaping
                    // the async void handler.
                    errorMessages = ex.Message;
                }
            });

            // Runs after the await, back on the UI thread, so the controls can be updated again.
            BTestConnection.Text = previousMessage;
            BTestConnection.Enabled = true;

            // On failure the joined error text is shown under the failure message with a critical
            // icon.
            if (connected)
                SmartApp.Engine.CoreGlobalSettings.MsgBoxFrontOffice(Localization.Global.InfoConnectionOk ?? "", VbMsgBoxStyle.vbOKOnly, SmartApp._appName);
            else
                SmartApp.Engine.CoreGlobalSettings.MsgBoxFrontOffice(Localization.Global.InfoConnectionOkNot + Environment.NewLine + errorMessages, VbMsgBoxStyle.vbCritical, SmartApp._appName);
        }

        /// <summary>
        /// Disposes the designer components container when present, then lets the base class
        /// release the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DHLSettings));
            DataGridAccounts = new DataGridViewSD();
            panel1 = new Panel();
            label5 = new Label();
            modelToUse1 = new ComboBox();
            BTestConnection = new Button();
            CbCanAttachCustomDeclaration = new CheckBox();
            CbCanAttachDocuments = new CheckBox();
            TbEndpointShipment = new TextBox();
            label4 = new Label();
            TbExportAccountNumber = new TextBox();
            label3 = new Label();
            TbPassword = new TextBox();
            label2 = new Label();
            TbUser = new TextBox();
            label1 = new Label();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // DataGridAccounts
            // 
            DataGridAccounts.ColumnList = null;
            DataGridAccounts.Dock = DockStyle.Fill;
            DataGridAccounts.Location = new Point(0, 169);
            DataGridAccounts.Margin = new Padding(2);
            DataGridAccounts.Name = "DataGridAccounts";
            DataGridAccounts.Size = new Size(1159, 305);
            DataGridAccounts.TabIndex = 5;
            // 
            // panel1
            // 
            panel1.Controls.Add(label5);
            panel1.Controls.Add(modelToUse1);
            panel1.Controls.Add(BTestConnection);
            panel1.Controls.Add(CbCanAttachCustomDeclaration);
            panel1.Controls.Add(CbCanAttachDocuments);
            panel1.Controls.Add(TbEndpointShipment);
            panel1.Controls.Add(label4);
            panel1.Controls.Add(TbExportAccountNumber);
            panel1.Controls.Add(label3);
            panel1.Controls.Add(TbPassword);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(TbUser);
            panel1.Controls.Add(label1);
            panel1.Dock = DockStyle.Top;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(1159, 169);
            panel1.TabIndex = 6;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(353, 73);
            label5.Name = "label5";
            label5.Size = new Size(151, 13);
            label5.TabIndex = 106;
            label5.Text = "Modelo Declaração Aduaneira";
            // 
            // modelToUse1
            // 
            modelToUse1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            modelToUse1.DisplayMember = "Text";
            modelToUse1.DropDownStyle = ComboBoxStyle.DropDownList;
            modelToUse1.FormattingEnabled = true;
            modelToUse1.Location = new Point(548, 69);
            modelToUse1.Name = "modelToUse1";
            modelToUse1.Size = new Size(608, 21);
            modelToUse1.TabIndex = 105;
            modelToUse1.ValueMember = "Value";
            // 
            // BTestConnection
            // 
            BTestConnection.Location = new Point(16, 126);
            BTestConnection.Name = "BTestConnection";
            BTestConnection.Size = new Size(111, 23);
            BTestConnection.TabIndex = 10;
            BTestConnection.Text = "Testar Ligação";
            BTestConnection.UseVisualStyleBackColor = true;
            BTestConnection.Click += BTestConnection_Click;
            // 
            // CbCanAttachCustomDeclaration
            // 
            CbCanAttachCustomDeclaration.CheckAlign = ContentAlignment.MiddleRight;
            CbCanAttachCustomDeclaration.Location = new Point(353, 96);
            CbCanAttachCustomDeclaration.Name = "CbCanAttachCustomDeclaration";
            CbCanAttachCustomDeclaration.Size = new Size(210, 24);
            CbCanAttachCustomDeclaration.TabIndex = 9;
            CbCanAttachCustomDeclaration.Text = "Pode Anexar Declaração Aduaneira";
            CbCanAttachCustomDeclaration.UseVisualStyleBackColor = true;
            // 
            // CbCanAttachDocuments
            // 
            CbCanAttachDocuments.CheckAlign = ContentAlignment.MiddleRight;
            CbCanAttachDocuments.Location = new Point(16, 96);
            CbCanAttachDocuments.Name = "CbCanAttachDocuments";
            CbCanAttachDocuments.Size = new Size(203, 24);
            CbCanAttachDocuments.TabIndex = 8;
            CbCanAttachDocuments.Text = "Pode Anexar Documentos";
            CbCanAttachDocuments.UseVisualStyleBackColor = true;
            // 
            // TbEndpointShipment
            // 
            TbEndpointShipment.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            TbEndpointShipment.Location = new Point(203, 17);
            TbEndpointShipment.Name = "TbEndpointShipment";
            TbEndpointShipment.Size = new Size(953, 20);
            TbEndpointShipment.TabIndex = 7;
            // 
            // label4
            // 
            label4.Location = new Point(16, 17);
            label4.Name = "label4";
            label4.Size = new Size(181, 20);
            label4.TabIndex = 6;
            label4.Text = "Endpoint para Expedição";
            label4.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // TbExportAccountNumber
            // 
            TbExportAccountNumber.Location = new Point(203, 69);
            TbExportAccountNumber.Name = "TbExportAccountNumber";
            TbExportAccountNumber.Size = new Size(138, 20);
            TbExportAccountNumber.TabIndex = 5;
            // 
            // label3
            // 
            label3.Location = new Point(16, 69);
            label3.Name = "label3";
            label3.Size = new Size(181, 20);
            label3.TabIndex = 4;
            label3.Text = "Número da conta de exportação";
            label3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // TbPassword
            // 
            TbPassword.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            TbPassword.Location = new Point(548, 43);
            TbPassword.Name = "TbPassword";
            TbPassword.Size = new Size(608, 20);
            TbPassword.TabIndex = 3;
            TbPassword.UseSystemPasswordChar = true;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(353, 47);
            label2.Name = "label2";
            label2.Size = new Size(74, 13);
            label2.TabIndex = 2;
            label2.Text = "Palavra-passe";
            // 
            // TbUser
            // 
            TbUser.Location = new Point(203, 43);
            TbUser.Name = "TbUser";
            TbUser.Size = new Size(138, 20);
            TbUser.TabIndex = 1;
            // 
            // label1
            // 
            label1.Location = new Point(16, 43);
            label1.Name = "label1";
            label1.Size = new Size(181, 20);
            label1.TabIndex = 0;
            label1.Text = "Utilizador";
            label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // DHLSettings
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            Controls.Add(DataGridAccounts);
            Controls.Add(panel1);
            Name = "DHLSettings";
            Size = new Size(1159, 474);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Designer-created controls; the grid is filled in code, while the panel above it holds
        /// the credential fields.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DataGridViewSD DataGridAccounts;
        private Panel panel1;
        private TextBox TbUser;
        private Label label1;
        private TextBox TbPassword;
        private Label label2;
        private TextBox TbExportAccountNumber;
        private Label label3;
        private TextBox TbEndpointShipment;
        private Label label4;
        private CheckBox CbCanAttachDocuments;
        private CheckBox CbCanAttachCustomDeclaration;
        private Button BTestConnection;
        private Label label5;
        /// <summary>
        /// Combo for the customs declaration layout; the designer binds its display to Text and its
        /// value to Value, and Save stores SelectedValue as CustomsDeclarationID.
        /// </summary>
        private ComboBox modelToUse1;
    }
}
