/*
 * Edits the shipment settings held in App.Settings.Shipment and serves as a child panel for the
 * host through IChildPanel. On load it copies stored values into the controls. It also builds
 * checkable lists of documents and series, fills the company and dynamic-column user controls, and
 * binds the profile list. Choosing a profile or a carrier finds a carrier settings control by
 * reflection and shows it inside GbProvider. Save validates the label folder and the day count,
 * writes every value back, stores each profile's carrier data, saves the settings encrypted and
 * reloads them decrypted. ProfileList and the stored profile list are one list object, so adding
 * or deleting a profile changes the settings at once.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PresentationControls;
using S50cBL22;
using SmartFramework.Core.Models;
using SmartFramework.Core.Utilities;
using SmartFramework.Sage50c.Extensions;
using SmartFramework.Sage50c.Helpers;
using SmartFramework.Sage50c.Interfaces;
using SmartFramework.Sage50c.Views.Component;
using CytaRa.Helpers;
using CytaRa.Interfaces;
using CytaRa.Models;
using CytaRa.Sage50c.Components;
using CytaRa.Sage50c.Forms.Settings.UserControls;
using CytaRa.Sage50c.Forms.Settings.UserControls.Base;
using CytaRa.Sage50c.Localization;
using CytaRa.Sage50c.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace CytaRa.Sage50c.Forms.Settings
{
    public partial class FormSettingsShipment : Form, IChildPanel
    {
        /// <summary>
        /// Interface to Sage instance
        /// </summary>
        public ISmartApp SmartApp { get; set; }

        /// <summary>
        /// Dictionary for local settings with configs saved on the machine
        /// </summary>
        public App App { get; set; }

        /// <summary>
        /// Invalid number error message
        /// </summary>
        public string ErrorTextInvalidNumber { get; set; } = SmartFramework.Core.Localization.Global.ErrorInvalidNumber;

        /// <summary>
        /// Bigger than zero error message
        /// </summary>
        public string ErrorTextNumberBiggerThanZero { get; set; } = SmartFramework.Core.Localization.Global.ErrorNumberBigerThanZero;

        /// <summary>
        /// Directory does not exists error message
        /// </summary>
        public string ErrorTextDirectoryDoesNotExists { get; set; } = Localization.Global.ErrorTextDirectoryDoesNotExists;

        /// <summary>
        /// Provider settings grouped by profile
        /// </summary>
        public List<Profile<object>> ProfileList { get; set; } = new List<Profile<object>>();

        /// <summary>
        /// Default constructor
        /// </summary>
        public FormSettingsShipment()
        {
            // Builds the designer controls and attaches their handlers, including Load; the
            // two-argument constructor chains here and sets SmartApp and App before the form can
            // be shown.
            InitializeComponent();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="smartApp"></param>
        /// <param name="app"></param>
        public FormSettingsShipment(ISmartApp smartApp, App app) : this()
        {
            // Load and Save use SmartApp and App without null checks, so both must be set before
            // the form is displayed.
            SmartApp = smartApp;
            App = app;
        }

        /// <summary>
        /// Description
        /// </summary>
        public string Description => $"{SmartFramework.Core.Localization.Global.InfoConfigurationOf} {Localization.Global.ProductCytaRa}";

        /// <summary>
        /// Window handler
        /// </summary>
        public int Handler => Handle.ToInt32();

        /// <summary>
        /// Picture of icon
        /// </summary>
        public stdole.StdPicture Picture => null;

        /// <summary>
        /// Title
        /// </summary>
        public string Title => Localization.Global.ProductCytaRa;

        /// <summary>
        /// Before cancel method
        /// </summary>
        /// <returns></returns>
        public bool BeforeCancel()
        {
            // Lets the host cancel without any check.
            return true;
        }

        /// <summary>
        /// Before ok method
        /// </summary>
        /// <returns></returns>
        public bool BeforeOk()
        {
            return true;
        }

        /// <summary>
        /// Check ID value method
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool CheckIDValue(string value)
        {
            return true;
        }

        /// <summary>
        /// OnMenu method
        /// </summary>
        /// <param name="MenuItemID"></param>
        /// <returns></returns>
        public bool OnMenuItem(string MenuItemID)
        {
            return true;
        }

        /// <summary>
        /// SetBackColor method
        /// </summary>
        /// <param name="value">BackColor value</param>
        public void SetBackcolor(int value)
        {
            // The integer is read as a packed 32-bit ARGB value, so its top byte becomes the alpha
            // channel.
            BackColor = System.Drawing.Color.FromArgb(value);
        }

        /// <summary>
        /// SetFocus
        /// </summary>
        public void SetFocus()
        {
            // Any exception from Focus is swallowed, so the host's call does not fail.
            try
            {
                Focus();
                return;
            }
            catch { }
        }

        /// <summary>
        /// SetSize method used in navigation between forms
        /// </summary>
        /// <param name="Width">Form width</param>
        /// <param name="Height">Form height</param>
        /// <returns></returns>
        public void SetSize(float Width, float Height)
        {
            try
            {
                // Both sizes are divided by 16 and then truncated; for example, 12800 by 9600
                // gives an 800 by 600 form placed at the parent's origin.
                this.SetBounds(0, 0, (int)(Width / 16), (int)(Height / 16));
                this.Visible = true;
            }
            catch { }
        }

        #region Validations

        /// <summary>
        /// Checks if the folder exists
        /// </summary>
        /// <returns></returns>
        private bool FolderExists()
        {
            // Directory.Exists returns false for empty text, for a malformed path or for a folder
            // that cannot be reached.
            bool success = System.IO.Directory.Exists(txtBoxLabelLocations.Text);

            // Passing an empty string clears the error icon, so each call either sets the icon or
            // removes it.
            errorProvider1.SetError(txtBoxLabelLocations, (!success) ? ErrorTextDirectoryDoesNotExists : String.Empty);

            return success;
        }

        /// <summary>
        /// Validates value of control
        /// </summary>
        /// <param name="control">Control to display error message</param>
        /// <param name="valueString">Value of control</param>
        /// <returns></returns>
        private bool ValueIsValid(Control control, string valueString)
        {
            // The text must pass the currency check and int.TryParse, so "1.5", "abc" or a value
            // beyond Int32 range fails here with the invalid-number message.
            bool success = CurrencyUtility.ValueIsValid(valueString) && int.TryParse(valueString, out _);

            //Displays erro message
            errorProvider1.SetError(control, ((!success) ? ErrorTextInvalidNumber : String.Empty));

            if (success)
            {
                double number;

                // This call replaces the earlier message on the same control; for example, "0" or
                // "-3" sets the bigger-than-zero error and fails, while "7" clears it and passes.
                errorProvider1.SetError(control, ((double.TryParse(valueString, out number) && number <= 0) ? ErrorTextNumberBiggerThanZero : String.Empty));
                success = number > 0;
            }

            return success;
        }

        #endregion

        /// <summary>
        /// Validate form and returns true or false
        /// </summary>
        /// <param name="result">Extended event result of form</param>
        /// <returns></returns>
        public bool Validate(ExtendedEventResult result)
        {
            // Evaluation stops at the first failure, so when the folder is missing the day count
            // is not checked and its error icon is not refreshed.
            bool success = FolderExists() &&
                           ValueIsValid(tbNumDaysKeepLabels, tbNumDaysKeepLabels.Text);

            return success;
        }

        /// <summary>
        /// Save the values on click on Save button
        /// </summary>
        public void Save()
        {
            // Same checks as Validate; when either fails nothing is written, the form stays open,
            // and the error icons show the cause.
            if (FolderExists() &&
               ValueIsValid(tbNumDaysKeepLabels, tbNumDaysKeepLabels.Text))
            {
                App.Settings.Shipment.PluginActive = cbActive.Checked;

                // ValueIsValid has already accepted this text through int.TryParse, so this
                // conversion gets a whole number greater than zero.
                App.Settings.Shipment.NumDaysKeepLabels = Convert.ToInt32(tbNumDaysKeepLabels.Text);

                App.Settings.Shipment.LabelLocation = txtBoxLabelLocations.Text;

                App.Settings.Shipment.UseShipmentWizard = cbShipmentWizard.Checked;

                List<string> documentList = new List<string>();

                //To add the documents selected
                cbDocuments.CheckBoxItems
                            .Where(w => w.Checked)
                            .ToList()
                            .ForEach(fe =>
                            {
                                // The cast relies on Load having bound a
                                // ListSelectionWrapper<ComboboxItem>; each checked entry's Value
                                // is stored as text.
                                documentList.Add(((ObjectSelectionWrapper<ComboboxItem>)(fe).ComboBoxItem).Item.Value.ToString());
                            });

                App.Settings.Shipment.DocumentList = documentList;

                List<string> seriesList = new List<string>();

                //To add the series selected
                cbSeries.CheckBoxItems
                            .Where(w => w.Checked)
                            .ToList()
                            .ForEach(fe =>
                            {
                                seriesList.Add(((ObjectSelectionWrapper<ComboboxItem>)(fe).ComboBoxItem).Item.Value.ToString());
                            });

                App.Settings.Shipment.SeriesList = seriesList;

                // A new CompanyType is assigned first when Company is null; the control's result
                // is then handed to CopyIfDifferent with the stored Company as the target.
                CompanySettings1.Save().CopyIfDifferent(App.Settings.Shipment.Company = App.Settings.Shipment.Company ?? new CompanyType(), null, null, false, true);

                App.Settings.Shipment.DynamicColumns = DynamicColumnsSettings1.Save();

                // Store data in json file
                //Password Encrypt
                ProfileList.ForEach(fe =>
                {
                    // A profile whose carrier control was never built keeps its current Carrier
                    // value; the others take their control's current Save result.
                    if (fe.CarrierSettings != null)
                    {
                        fe.Carrier = fe.CarrierSettings.Save();
                    }
                });

                // Settings are encrypted before they are stored; App.Settings is then replaced by
                // what the store returns, after decryption.
                SmartApp.Settings.SetLocalSetttings(
                    new ExtensibilityHelper(SmartApp).EncryptSettings(App.Settings)
                );

                // Password Decrypt
                App.Settings = new ExtensibilityHelper(SmartApp).DecryptSettings(
                    SmartApp.Settings.GetLocalSettings<SettingsModel>()
                );

                // The form closes only after a successful save.
                Close();
            }
        }

        /// <summary>
        /// Load Profiles
        /// </summary>
        private void LoadProfiles()
        {
            // After this assignment both names point to the same list, so Add and Remove on
            // ProfileList change App.Settings.Shipment.Profiles directly.
            ProfileList = App.Settings.Shipment.Profiles;

            // Setting DataSource to null first makes the combo rebind; assigning the same list
            // instance again would not refresh its items.
            CbProfile.DataSource = null;
            CbProfile.DataSource = ProfileList;
            CbProfile.DisplayMember = nameof(Profile<object>.Name);
            CbProfile.ValueMember = nameof(Profile<object>.ID);

            // Called with null arguments to bring the carrier combo and panel in line with the
            // selection that comes with the new binding.
            CbProfile_SelectionChangeCommitted(null, null);
        }

        /// <summary>
        /// Add a new Profile 
        /// </summary>
        private void AddNewProfile()
        {
            // The name comes from the text typed into the profile combo; blank or whitespace-only
            // input adds nothing, and a name that already exists is added as a separate profile.
            var newName = CbProfile.Text.Trim();

            if (!string.IsNullOrEmpty(newName))
            {
                var profile = new Profile<object>
                {
                    Name = newName
                };

                ProfileList.Add(profile);

                LoadProfiles();

                // The carrier selection is cleared, so LoadProfileProvider sees no value and
                // leaves the panel empty until a carrier is chosen.
                GbProvider.Controls.Clear();

                CbProfile.SelectedItem = profile;
                CbProvider1.SelectedItem = null;

                LoadProfileProvider();

                CbProvider1.Enabled = true;
                CbProvider1.Focus();
            }
        }

        #region Load

        /// <summary>
        /// Load form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormSettingsShipment_Load(object sender, EventArgs e)
        {
            //Load settings
            cbActive.Checked = App.Settings.Shipment.PluginActive;
            tbNumDaysKeepLabels.Text = App.Settings.Shipment.NumDaysKeepLabels.ToString();
            // When no location is stored, the shared folder of the Sage engine is used.
            txtBoxLabelLocations.Text = String.IsNullOrEmpty(App.Settings.Shipment.LabelLocation) ? SmartApp.Engine.Folders.ShareFolder.Folder : App.Settings.Shipment.LabelLocation;
            cbShipmentWizard.Checked = App.Settings.Shipment.UseShipmentWizard;

            var documentList = new List<ComboboxItem>();
            var documentListSelected = new List<ComboboxItem>();

            // Concatenates the results of two document queries; each result is copied into a new
            // ComboboxItem, and those same instances are later looked up in the wrapper.
            new List<ComboboxItem>()

                //Sale Orders
                .Concat(new DocumentHelper(SmartApp).GetListOfDocuments(new List<long>() { 1 }, -1, -1, null))

                .Concat(new DocumentHelper(SmartApp).GetListOfDocuments(null, 2021, -1, null))

                .ToList()
                .ForEach(fe =>
                {
                    var item = new ComboboxItem()
                    {
                        Text = fe.Text,
                        Value = fe.Value
                    };

                    documentList.Add(item);

                    // Matching uses object equality against the stored strings, so an entry is
                    // ticked again only when its Value is a string with the same text.
                    if (App.Settings.Shipment.DocumentList.Contains<object>(fe.Value))
                    {
                        documentListSelected.Add(item);
                    }
                });

            // Each item is wrapped with a Selected flag; the member names below refer to
            // properties of the wrapper objects, not of ComboboxItem.
            var selections = new ListSelectionWrapper<ComboboxItem>(documentList, nameof(ComboboxItem.Text));

            cbDocuments.DataSource = selections;
            cbDocuments.DisplayMemberSingleItem = "Name";
            cbDocuments.DisplayMember = "NameConcatenated";
            cbDocuments.ValueMember = "Selected";

            // Saved entries are ticked only after binding; FindObjectWithItem finds the wrapper
            // that holds the same item instance.
            documentListSelected.ForEach(fe =>
            {
                selections
                    .FindObjectWithItem(fe)
                    .Selected = true;
            });

            var seriesList = new List<ComboboxItem>();
            var seriesListSelected = new List<ComboboxItem>();

            // Same steps as for documents: copy each series, note the saved ones, bind, then tick
            // them.
            new DocumentHelper(SmartApp).GetListOfDocumentsSeries(null)
                .ForEach(fe =>
                {
                    var item = new ComboboxItem()
                    {
                        Text = fe.Text,
                        Value = fe.Value
                    };

                    seriesList.Add(item);

                    if (App.Settings.Shipment.SeriesList.Contains<object>(fe.Value))
                    {
                        seriesListSelected.Add(item);
                    }
                });

            selections = new ListSelectionWrapper<ComboboxItem>(seriesList, nameof(ComboboxItem.Text));

            cbSeries.DataSource = selections;
            cbSeries.DisplayMemberSingleItem = "Name";
            cbSeries.DisplayMember = "NameConcatenated";
            cbSeries.ValueMember = "Selected";

            seriesListSelected.ForEach(fe =>
            {
                selections
                    .FindObjectWithItem(fe)
                    .Selected = true;
            });

            // Company and dynamic columns are loaded before the profiles because LoadProfiles can
            // lead to LoadProfileProvider, which passes CompanySettings1.Save() to the carrier
            // control's constructor.
            CompanySettings1.LoadData(App.Settings.Shipment.Company);

            DynamicColumnsSettings1.LoadData(App.Settings.Shipment.DynamicColumns, SmartApp);

            // Profiles
            LoadProfiles();
        }

        #endregion

        #region Events

        /// <summary>
        /// Verify when text changed in NumDaysKeepLabels
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TbNumDaysKeepLabels_TextChanged(object sender, EventArgs e)
        {
            // Runs the check on every change so the error icon follows the text; the result is not
            // used here.
            var textBox = (System.Windows.Forms.TextBox)sender;
            this.ValueIsValid(textBox, textBox.Text);
        }

        /// <summary>
        /// SelectionChangeCommitted event of CbProvider1
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CbProvider1_SelectionChangeCommitted(object sender, EventArgs e)
        {
            LoadProfileProvider();
        }

        /// <summary>
        /// Finds the selected profile by ID and reads the chosen carrier. If the existing control
        /// has the same ShipType, its data is saved into Carrier first; otherwise Carrier is
        /// cleared. A new control is then built by reflection and filled from Carrier, or from its
        /// own defaults when Carrier is null. Any exception is shown in a front office message box.
        /// </summary>
        private void LoadProfileProvider()
        {
            ProviderSettings providerSettings = null;

            Profile<object> selectedProfile = null;

            if (CbProfile.SelectedItem != null)
            {
                selectedProfile = ProfileList.FirstOrDefault(fod => fod.ID == ((Profile<object>)CbProfile.SelectedItem).ID);
            }

            try
            {
                var val = CbProvider1.SelectedValue;

                // "-1" is the AddEmptyLineValue that the designer sets for the blank entry, so
                // choosing it clears the panel.
                if (selectedProfile != null && val != null && val.ToString() != "-1")
                {
                    var selectedProviderEnum = (ShipType)val;

                    providerSettings = (ProviderSettings)selectedProfile.CarrierSettings;
                    // For example, picking the same carrier again keeps the current values, which
                    // reload into a new control; picking a different carrier sets Carrier to null,
                    // so the new control starts from its defaults.
                    if (providerSettings != null) selectedProfile.Carrier = providerSettings.ShipType == selectedProviderEnum ? providerSettings.Save() : null;
                    // The class name is the ShipType member name followed by "settings", compared
                    // case-insensitively; when no class matches, providerSettings keeps the
                    // profile's previous control, if any, and ShipType is left unchanged.
                    var type = Assembly.GetExecutingAssembly()
                                .GetTypes()
                                .FirstOrDefault(t => t.IsClass && t.Name.ToLower() == $"{selectedProviderEnum.ToString().ToLower()}settings");

                    if (type != null)
                    {
                        // The type needs a constructor taking SmartApp and the company result; a
                        // missing constructor throws and ends in the catch below, and a type that
                        // is not a ProviderSettings gives null.
                        providerSettings = Activator.CreateInstance(type, SmartApp, CompanySettings1.Save()) as ProviderSettings;
                        selectedProfile.ShipType = selectedProviderEnum;
                    }

                    if (providerSettings != null)
                    {
                        if (selectedProfile.CarrierSettings != providerSettings)
                        {
                            selectedProfile.CarrierSettings = providerSettings;
                        }

                        if (selectedProfile.Carrier != null)
                        {
                            // A JObject is turned into text directly; any other object is first
                            // converted with JObject.FromObject, so LoadSettings always receives a
                            // JSON string.
                            if (selectedProfile.Carrier is JObject)
                            {
                                providerSettings.LoadSettings(selectedProfile.Carrier.ToString());
                            }
                            else
                            {
                                providerSettings.LoadSettings(JObject.FromObject(selectedProfile.Carrier).ToString());
                            }
                        }
                        else
                        {
                            // With no stored data, the control is given its own Save result, which
                            // reloads its initial state.
                            providerSettings.LoadSettings(providerSettings.Save());
                        }

                        providerSettings.Dock = DockStyle.Fill;
                        // The panel is cleared before adding so that only one carrier control is
                        // shown.
                        GbProvider.Controls.Clear();
                        GbProvider.Controls.Add(providerSettings);
                    }
                }
                else
                {
                    GbProvider.Controls.Clear();
                }
            }
            catch (Exception ex)
            {
                // Failures in lookup, construction or loading are reported here, and the panel
                // keeps whatever it held before.
                SmartApp.Engine.CoreGlobalSettings.MsgBoxFrontOffice("Erro: " + ex.Message, VBA.VbMsgBoxStyle.vbOKOnly, Extender.MsgTitle);
            }
        }

        /// <summary>
        /// CheckedChanged event of CbActive
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbActive_CheckedChanged(object sender, EventArgs e)
        {
            // PBody starts disabled in the designer, so every setting except Active stays locked
            // until this box is ticked.
            PBody.Enabled = cbActive.Checked;
        }

        /// <summary>
        /// BPerfilAdd Click event for adding a new profile
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BPerfilAdd_Click(object sender, EventArgs e)
        {
            AddNewProfile();
        }

        /// <summary>
        /// BPerfilDelete Click event for deleting the selected profile
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BPerfilDelete_Click(object sender, EventArgs e)
        {
            if (CbProfile.SelectedItem != null)
            {
                // The profile is matched by ID; when nothing matches, Remove receives null and the
                // list is left unchanged.
                ProfileList.Remove(ProfileList.FirstOrDefault(fod => fod.ID == ((Profile<object>)CbProfile.SelectedItem).ID));

                LoadProfiles();

                CbProvider1.SelectedItem = null;
            }

            // The carrier panel is cleared even when no profile was selected.
            GbProvider.Controls.Clear();
        }

        /// <summary>
        /// When select profile load the provider
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CbProfile_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (CbProfile.SelectedItem != null)
            {
                var selectedProfile = ProfileList.FirstOrDefault(fod => fod.ID == ((Profile<object>)CbProfile.SelectedItem).ID);
                if (selectedProfile != null)
                {
                    // Assumes the carrier combo is bound to a List<ComboboxItem>; values are
                    // compared as Int16, so a ShipType whose underlying value is 3 matches an item
                    // whose Value is 3.
                    var providerCombo = ((List<ComboboxItem>)CbProvider1.DataSource).FirstOrDefault(fod => Convert.ToInt16(fod.Value) == Convert.ToInt16(selectedProfile.ShipType));

                    // With no matching carrier, the combo keeps its previous value and the panel
                    // is not reloaded.
                    if (providerCombo != null)
                    {
                        CbProvider1.SelectedValue = providerCombo?.Value;

                        LoadProfileProvider();
                    }
                }

                // The carrier combo starts disabled in the designer and is enabled once any
                // profile is selected.
                CbProvider1.Enabled = true;
            }
        }

        /// <summary>
        /// On click event for search button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bSearch_Click(object sender, EventArgs e)
        {
            using (var fbd = new FolderBrowserDialog())
            {
                DialogResult result = fbd.ShowDialog();

                // Cancelling the dialog or getting a blank path leaves the current location
                // unchanged.
                if (result == DialogResult.OK && !string.IsNullOrWhiteSpace(fbd.SelectedPath))
                {
                    txtBoxLabelLocations.Text = fbd.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Alter Tabpage height
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TcOtherOptions_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (TcOtherOptions.SelectedTab == TpDynamicQueries)
            {
                // The tab control is docked to the top, so raising it to 300 pixels for dynamic
                // columns makes the filled carrier group smaller; other tabs go back to the
                // designer height of 162.
                TcOtherOptions.Height = 300;
            }
            else
            {
                TcOtherOptions.Height = 162;
            }
        }

        #endregion
    }
}
