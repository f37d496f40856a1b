/*
 * Edits the SSCC settings stored in App.Settings.Sscc and returns them as a new
 * CytaRa.Models.SsccSettings. LoadSettings fills the controls from the stored values: the document
 * checklist, the item and customer selectors, the prefix, the workstation/printer grid and the
 * dynamic columns. It then asks App.SmartSscc for the next SSCC. Changing the prefix or the
 * numeric counter recomputes the preview in tbSSCCNext. Save collects the controls, may write the
 * counter back through App.SmartSscc, and returns null if that write throws or validation rejects
 * the prefix. App and SmartApp must be set before LoadSettings or Save.
 */
using Newtonsoft.Json;
using PresentationControls;
using SmartFramework.Core.Extensions;
using SmartFramework.Core.Models;
using SmartFramework.Sage50c.Controllers;
using SmartFramework.Sage50c.EF;
using SmartFramework.Sage50c.Helpers;
using SmartFramework.Sage50c.Interfaces;
using SmartFramework.Sage50c.Utilities;
using SmartFramework.Sage50c.Views.UserControls;
using CytaRa.Sage50c.Localization;
using CytaRa.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using VBA;

namespace CytaRa.Sage50c.Forms.Settings.UserControls
{
    public partial class SsccSettings : UserControl
    {
        /// <summary>
        /// Supplies both the stored settings that are read on load and the SSCC service used for
        /// lookups, validation and the counter write.
        /// </summary>
        public App App { get; set; }
        public ISmartApp SmartApp { get; set; }

        /// <summary>
        /// These column names are shared by the grid's column definitions and by Save, which reads
        /// the rows back by name. fieldValueMember and fieldDisplayMember also name the
        /// ComboboxItem properties and the label layout table columns.
        /// </summary>
        const string fieldWorkstationID = "WorkstationID";
        const string fieldHardwareID = "HardwareID";
        const string fieldDescription = "Description";
        const string fieldModelMono = "ModelMono";
        const string fieldModelMista = "ModelMista";
        const string fieldValueMember = "Value";
        const string fieldDisplayMember = "Text";

        public SsccSettings()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The parameterless constructor only builds the controls; this one also sets both
        /// dependencies.
        /// </summary>
        public SsccSettings(ISmartApp smartApp, App app) : this()
        {
            SmartApp = smartApp;
            App = app;
        }

        /// <summary>
        /// The member names refer to properties of the wrapped entries. Name is shown for a single
        /// checked item, NameConcatenated for the combined text, and Selected is the value member.
        /// </summary>
        public void InitializeCheckBoxComboBox(CheckBoxComboBox checkBoxComboBox, ListSelectionWrapper<ComboboxItem> dataSource)
        {
            checkBoxComboBox.DataSource = dataSource;
            checkBoxComboBox.DisplayMemberSingleItem = "Name";
            checkBoxComboBox.DisplayMember = "NameConcatenated";
            checkBoxComboBox.ValueMember = "Selected";
        }

        /// <summary>
        /// Only documents from the list with id 1 are offered. An entry is pre-checked when its
        /// Value, as a string, is in the stored TransDocs.
        /// </summary>
        private void LoadForm()
        {
            customerSelectionSettingsUserControl1.LoadData();
            itemSelectionSettingsUserControl1.LoadData();

            var documentList = new List<ComboboxItem>();
            var documentListSelected = new List<ComboboxItem>();
            DocumentHelper documentHelper = new DocumentHelper(SmartApp);
            documentHelper.GetListOfDocuments(new List<long>() { 1 }).ForEach(fe =>
            {
                ComboboxItem item = new ComboboxItem { Text = fe.Text, Value = fe.Value };
                documentList.Add(item);
                // The comparison is by string, so a Value of 5 matches only the stored text "5".
                if (App.Settings.Sscc.Authentications.TransDocs.Any(x => x == fe.Value.ToString()))
                {
                    documentListSelected.Add(item);
                }
            });
            var selections = new ListSelectionWrapper<ComboboxItem>(documentList, fieldDisplayMember);
            InitializeCheckBoxComboBox(ComboBoxTransDoc, selections);
            // Checks are applied after binding by finding each item's wrapper in the same
            // selections instance that is bound to the combo.
            documentListSelected.ForEach(fe =>
            {
                selections.FindObjectWithItem(fe).Selected = true;
            });

            LoadAuthentication();
            LoadAccountDataGrid();
            DynamicColumnsSettings1.LoadData(App.Settings.Sscc.DynamicColumns, SmartApp);
            // Setting cbActive.Checked to its existing value raises no event, so this explicit
            // call keeps PBody's enabled state in step on every load.
            CbActive_CheckedChanged(null, null);
        }

        /// <summary>
        /// Task.Run only supplies a thread hop, because Invoke runs the whole body, including the
        /// service call, back on the UI thread. The counter is read from the 17-character SSCC
        /// after the prefix: with a 9-character prefix, Substring(9, 8) parses the next 8
        /// characters. Setting NudSSCCNumber.Value fires NudSSCCNumber_ValueChanged when the value
        /// changes, and that regenerates tbSSCCNext. If the parse throws, tbSSCCNext already holds
        /// the new text but the counter keeps its old value.
        /// </summary>
        private async Task GetNextSerialNumber()
        {
            await Task.Run(() =>
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    try
                    {
                        if (!string.IsNullOrWhiteSpace(tbSSCC.Text))
                        {
                            tbSSCCNext.Text = App.SmartSscc.GetSyncedNextSSCC(tbSSCC.Text);
                            NudSSCCNumber.Value = int.Parse(tbSSCCNext.Text.Substring(tbSSCC.Text.Length, 17 - tbSSCC.Text.Length));
                        }
                    }
                    catch (Exception ex)
                    {
                        SmartApp.Engine.CoreGlobalSettings.MsgBoxFrontOffice("Erro: " + ex.Message, VbMsgBoxStyle.vbOKOnly, Extender.MsgTitle);
                    }
                }));
            });
        }

        private void LoadAuthentication()
        {
            cbActive.Checked = this.App.Settings.Sscc.Authentications.Active;
            if(!string.IsNullOrEmpty(this.App.Settings.Sscc.Authentications.ItemID))
            {
                itemSelectionSettingsUserControl1.SelectedIDs = new List<string>{ this.App.Settings.Sscc.Authentications.ItemID };
            }
            tbSSCC.Text = this.App.Settings.Sscc.Authentications.SSCCPrefix;
            // The call is not awaited, so loading continues while the lookup is queued back onto
            // the UI thread.
            Task.Run(GetNextSerialNumber);
            cbSSCCWizard.Checked = this.App.Settings.Sscc.Authentications.UseSsccWizard;
            cbSSCCWizardAllFieldsMandatory.Checked = this.App.Settings.Sscc.Authentications.SsccWizardMandatory;
            customerSelectionSettingsUserControl1.SelectedIDs = this.App.Settings.Sscc.Authentications.CustomerIDs;
            CbUseListLabelV2Parameters.Checked = this.App.Settings.Sscc.UseListLabelV2Parameters;
            // Both controls are hidden in the designer and shown only here. Save writes the
            // counter only when both are visible, so a Save with no prior load skips that write.
            LSSCCNumber.Visible = true;
            NudSSCCNumber.Visible = true;
        }

        private void LoadAccountDataGrid()
        {
            PrinterUtility printerUtility = new PrinterUtility(SmartApp);
            WorkstationUtility workstationUtility = new WorkstationUtility(SmartApp);
            // Workstations, printers and label layouts become the grid's combo lists. New rows
            // default to the first entry, or null when a list is empty.
            List<ConfWorkstationDiverse> listOfWorkstations = workstationUtility.GetListOfWorkstations();
            List<ConfWorkstationHardware> listOfPrinters = printerUtility.GetListOfPrinters();
            var dtLabelLayouts = SmartLabelController.GetAvailableLayouts(SmartApp, LicenseUtility.GetAppID(SmartApp._appName), true);
            DataGridAccounts.ColumnList = new List<DataGridViewSDColumn>()
            {
                new DataGridViewSDColumn()
                {
                    Name = fieldWorkstationID,
                    HeaderText = Global.Workstation,
                    TypeColumn = SmartFramework.Sage50c.Views.UserControls.TypeColumn.Combobox,
                    DataTable = listOfWorkstations.ToDataTable(),
                    DefaultValue = listOfWorkstations.FirstOrDefault()?.WorkstationID,
                    ValueMember = fieldWorkstationID,
                    DisplayMember = "MachineID"
                },
                new DataGridViewSDColumn()
                {
                    Name = fieldHardwareID,
                    HeaderText = Global.Printer,
                    TypeColumn = SmartFramework.Sage50c.Views.UserControls.TypeColumn.Combobox,
                    DataTable = listOfPrinters.ToDataTable(),
                    DefaultValue = listOfPrinters.FirstOrDefault()?.HardwareID,
                    ValueMember = fieldHardwareID,
                    DisplayMember = fieldDescription
                },
                new DataGridViewSDColumn()
                {
                    Name = fieldModelMono,
                    HeaderText = Global.ModelMono,
                    TypeColumn = SmartFramework.Sage50c.Views.UserControls.TypeColumn.Combobox,
                    DataTable = dtLabelLayouts,
                    DefaultValue = dtLabelLayouts.Rows.Cast<DataRow>().FirstOrDefault()?[fieldValueMember],
                    ValueMember = fieldValueMember,
                    DisplayMember = fieldDisplayMember
                },
                new DataGridViewSDColumn()
                {
                    Name = fieldModelMista,
                    HeaderText = Global.ModelMista,
                    TypeColumn = SmartFramework.Sage50c.Views.UserControls.TypeColumn.Combobox,
                    DataTable = dtLabelLayouts,
                    DefaultValue = dtLabelLayouts.Rows.Cast<DataRow>().FirstOrDefault()?[fieldValueMember],
                    ValueMember = fieldValueMember,
                    DisplayMember = fieldDisplayMember
                }
            };
            // Stored accounts become the rows, and their column names must match the field
            // constants so that Save can read them back.
            DataGridAccounts.DataTableSD = App.Settings.Sscc.Accounts.ToDataTable();
            DataGridAccounts.LoadData();
        }

        /// <summary>
        /// The prefix is checked only while Active is ticked, so an inactive configuration always
        /// passes. The errors list holds at most one entry, and the message box appears once.
        /// </summary>
        public bool ValidateSettings()
        {
            string sSCCPrefix = this.tbSSCC.Text;
            List<string> errors = new List<string>();
            if(this.cbActive.Checked)
            {
                if( !App.SmartSscc.ValidateCompanyPrefix(sSCCPrefix) )
                {
                    errors.Add(sSCCPrefix);
                }
                if( errors.Count > 0 )
                {
                    SmartApp.Engine.CoreGlobalSettings.MsgBoxFrontOffice("Erro: " + Localization.Global.ErrorInvalidCompanyPrefix, VbMsgBoxStyle.vbOKOnly, Extender.MsgTitle);
                }
            }
            return !this.cbActive.Checked || (cbActive.Checked && errors.Count == 0);
        }

        /// <summary>
        /// Returns null either when the counter write throws or when ValidateSettings fails;
        /// callers must treat null as "do not save".
        /// </summary>
        public CytaRa.Models.SsccSettings Save()
        {
            CytaRa.Models.SsccSettings ssccSettings = null;
            SsccAuthentication authentication = new SsccAuthentication();
            List<SsccAccount> AccountList = new List<SsccAccount>();
            var TransDoc = new List<string>();

            ComboBoxTransDoc.CheckBoxItems.Where(w => w.Checked).ToList().ForEach(fe =>
            {
                TransDoc.Add(Convert.ToString(((ObjectSelectionWrapper<ComboboxItem>)fe.ComboBoxItem).Item.Value));
            });

            authentication = new SsccAuthentication()
            {
                Active = this.cbActive.Checked,
                ItemID = itemSelectionSettingsUserControl1.SelectedIDs.FirstOrDefault(),
                UseSsccWizard = this.cbSSCCWizard.Checked,
                SsccWizardMandatory = cbSSCCWizardAllFieldsMandatory.Checked,
                SSCCPrefix = this.tbSSCC.Text,
                CustomerIDs = customerSelectionSettingsUserControl1.SelectedIDs,
                TransDocs = TransDoc,
            };
            // Commits any cell still being edited, so its value reaches DataTableSD before the
            // rows are read.
            DataGridAccounts.DataGridView.EndEdit();
            DataGridAccounts.DataTableSD.Rows.Cast<DataRow>().ToList().ForEach(fe =>
            {
                // A cell that does not parse, such as an empty or DBNull cell, leaves the ID at 0.
                int.TryParse(fe[fieldWorkstationID].ToString(), out int workstationID);
                int.TryParse(fe[fieldHardwareID].ToString(), out int printerID);
                string modelMono = (fe[fieldModelMono].ToString());
                string modelMista = (fe[fieldModelMista].ToString());
                AccountList.Add(new SsccAccount { WorkstationID = workstationID, HardwareID = printerID, ModelMono = modelMono, ModelMista = modelMista });
            });
            // The counter is written before validation runs, but only for a valid prefix, so an
            // invalid prefix never reaches the write.
            if (LSSCCNumber.Visible && NudSSCCNumber.Visible && App.SmartSscc.ValidateCompanyPrefix(this.tbSSCC.Text))
                try
                {
                    // The stored serial number is one below the value shown: a counter of 25 is
                    // written as 24.
                    App.SmartSscc.Update_UX_SD_Ship_SSCC_SerialNumber(this.tbSSCC.Text, (int)this.NudSSCCNumber.Value - 1);
                }
                catch (Exception ex)
                {
                    SmartApp.Engine.CoreGlobalSettings.MsgBoxFrontOffice("Erro: " + ex.Message, VbMsgBoxStyle.vbOKOnly, Extender.MsgTitle);
                    return ssccSettings;
                }
            if (this.ValidateSettings())
            {
                ssccSettings = new CytaRa.Models.SsccSettings
                {
                    Authentications = authentication,
                    Accounts = AccountList,
                    DynamicColumns = DynamicColumnsSettings1.Save(),
                    UseListLabelV2Parameters = CbUseListLabelV2Parameters.Checked
                };
            }
            return ssccSettings;
        }

        public void LoadSettings()
        {
            LoadForm();
        }

        /// <summary>
        /// Disabling PBody disables every setting except the Active checkbox, which lives in PTop.
        /// </summary>
        private void CbActive_CheckedChanged(object sender, EventArgs e)
        {
            PBody.Enabled = cbActive.Checked;
        }

        private async void tbSSCC_Leave(object sender, EventArgs e)
        {
            // When the prefix is empty there is no lookup, and tbSSCCNext keeps its previous text.
            if(!string.IsNullOrEmpty(tbSSCC.Text))
            {
                await GetNextSerialNumber();
            }
        }

        /// <summary>
        /// Also runs when GetNextSerialNumber sets the counter; the preview is rebuilt from the
        /// prefix and the counter value.
        /// </summary>
        private void NudSSCCNumber_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                var nextSscc = App.SmartSscc.GenerateSSCC(tbSSCC.Text, (int)NudSSCCNumber.Value);
                // An empty result leaves the previous preview in place.
                if (!string.IsNullOrEmpty(nextSscc))
                    tbSSCCNext.Text = nextSscc;
            }
            catch (Exception ex)
            {
                SmartApp.Engine.CoreGlobalSettings.MsgBoxFrontOffice("Erro: " + ex.Message, VbMsgBoxStyle.vbOKOnly, Extender.MsgTitle);
            }
        }
    }
}
