/*
 * Hosts the SSCC settings control as a borderless child panel for the host application. The
 * constructor only stores the two app references, and the Load handler then passes them to the
 * inner control and asks it to load. Save merges the control's edited values into App.Settings,
 * writes them encrypted to local settings, reloads them decrypted and closes the form.
 */
namespace CytaRa.Sage50c.Forms.Settings
{
    using SmartFramework.Sage50c.Interfaces;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class FormSettingsSSCC : Form, S50cBL22.IChildPanel
    {
        public FormSettingsSSCC()
        {
            InitializeComponent();
        }
        public FormSettingsSSCC(ISmartApp smartApp, App app) : this()
        {
            SmartApp=smartApp;
            App = app;
        }
        public string Description { get { return SmartFramework.Core.Localization.Global.InfoConfigurationOf + " " + CytaRa.Sage50c.Localization.Global.LabelSSCC; } }
        public int Handler { get { return this.Handle.ToInt32(); } }
        public stdole.StdPicture Picture { get { return null; } }
        public string Title { get { return Localization.Global.LabelSSCC; } }
        public App App { get; set; }
        public ISmartApp SmartApp { get; set; }
        /// <summary>
        /// BeforeCancel, BeforeOk, CheckIDValue and OnMenuItem always return true, so they never
        /// block the host's cancel, OK, ID check or menu action.
        /// </summary>
        public bool BeforeCancel()
        {
            return true;
        }

        public bool BeforeOk()
        {
            return true;
        }

        public bool CheckIDValue(string value)
        {
            return true;
        }

        public bool OnMenuItem(string MenuItemID)
        {
            return true;
        }

        public void SetBackcolor(int value)
        {
            BackColor = Color.FromArgb(value);
        }

        public void SetFocus()
        {
            try
            {
                this.Focus();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Each dimension is divided by 16 and truncated, so 1600 by 800 becomes 100 by 50; any
        /// exception is swallowed, as in SetFocus.
        /// </summary>
        public void SetSize(float Width, float Height)
        {
            try
            {
                SetBounds(0, 0, (int)(Width / 16F), (int)(Height / 16F));
                Visible = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// The result argument is not consulted; the answer comes only from the control's own
        /// validation.
        /// </summary>
        public bool Validate(S50cBL22.ExtendedEventResult result)
        {
            return ssccSettings1.ValidateSettings();
        }

        public void Save()
        {
            // When the control returns null, nothing is merged, but the current settings are still
            // written and reloaded.
            var ssccSettings = ssccSettings1.Save();
            if (ssccSettings != null)
            {
                App.Settings.Sscc.Authentications = ssccSettings.Authentications;
                App.Settings.Sscc.Accounts = ssccSettings.Accounts;
                App.Settings.Sscc.UseListLabelV2Parameters = ssccSettings.UseListLabelV2Parameters;
            }
            SmartApp.Settings.SetLocalSetttings(new Helpers.ExtensibilityHelper(SmartApp).EncryptSettings(App.Settings));
            // Reading back and decrypting makes App.Settings match what was just stored.
            App.Settings = new Helpers.ExtensibilityHelper(SmartApp).DecryptSettings(SmartApp.Settings.GetLocalSettings<Models.SettingsModel>());
            this.Close();
        }

        private void FormSettingsSSCC_Load(object sender, EventArgs e)
        {
            // The designer leaves both references null, so they must be assigned before
            // LoadSettings runs.
            ssccSettings1.SmartApp = SmartApp;
            ssccSettings1.App = App;
            ssccSettings1.LoadSettings();
        }
    }
}
