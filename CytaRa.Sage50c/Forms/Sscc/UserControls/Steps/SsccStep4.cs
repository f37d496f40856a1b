/*
 * A wizard step that loads SSCC label rows for a set of transaction documents into a grid and
 * prints them as labels. LoadDataAsync must run before the print button is used, because the print
 * path reads the grid's bound DataTable back as its only data. Clicking print looks up the
 * workstation's mono and mixed layouts and builds a Label from each matching row. Mono labels go
 * out in one batch and mixed labels in one batch per pallet. Each batch is wrapped with company
 * details in a Palete, serialized to JSON and rendered by App.SmartSscc.OpenSmartLabel, and the
 * resulting file is sent to the workstation's printer. Errors from every stage are collected and
 * shown together at the end.
 */
using CytaRa.Helpers;
using CustomDataGridView.Lib.Models;
using SmartFramework.Sage50c.EF;
using SmartFramework.Core.Models;
using SmartFramework.Core.Printers;
using SmartFramework.Sage50c.Interfaces;
using SmartFramework.Sage50c.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Threading.Tasks;
using CytaRa.Models;
using CytaRa.Sage50c.Localization;
using Label = CytaRa.Models.Label;

namespace CytaRa.Sage50c.Forms.Sscc.UserControls.Steps
{
    public class SsccStep4 : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private Panel PBody;
        private Panel PBottom;
        private SsccDataGridView ssccDataGridViewPalete1;
        private GroupBox gbResult;
        private Button BPrint;
        /// <summary>
        /// Cleared at the start of each print click. Filled by the click handler's catch blocks and
        /// by PrintLabels inside Task.Run; those tasks are awaited one after another, so only one
        /// adds at a time.
        /// </summary>
        private readonly List<string> printErrors = new List<string>();

        public ISmartApp SmartApp { get; set; }
        public App App { get; set; }

        public List<Label> ListLabelsMono { get; set; }
        public List<Label> ListLabelsMistas { get; set; }

        public SsccStep4()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the designer controls exist before the
        /// properties are set.
        /// </summary>
        public SsccStep4(ISmartApp smartApp, App app) : this()
        {
            SmartApp = smartApp;
            App = app;
        }
        
        /// <summary>
        /// Runs one query per (document, serial, number) tuple and merges every result into one
        /// table. The work is wrapped in Invoke, so the queries and merges run on the UI thread
        /// while the Task.Run thread waits. If transData is empty, the result is an empty table
        /// with no columns.
        /// </summary>
        private async Task<DataTable> LoadLabelsAsync(List<Tuple<string, string, double>> transData)
        {
            DataTable finalDataTable = new DataTable();
            // Several source columns are selected more than once under different aliases. The
            // display aliases feed the grid, and the ColumnDetail*, Linha, Refª, Descrição, Quant.
            // and Preço aliases are read by name in PrepareLabel. ssccLabel.* supplies NumPalete,
            // GS1-00 and the other raw columns that PrepareLabel reads by GS1 identifier name, so
            // renaming any alias breaks label building. For example, the first expression turns
            // document FT, serial A and number 123 into "FT A/123".
            List<string> columnsToSelect = new List<string>()
            {
                "ssccLabel.TransDocument + ' ' + ssccLabel.TransSerial + '/' + cast(ssccLabel.TransDocNumber as varchar(500)) 'Doc.'",
                "ssccLabel.LineItemID",
                "ssccLabel.ItemID",
                "ssccLabel.[Description]",
                "ssccLabel.Quantity",
                "ssccLabel.UnitPrice",
                "ssccLabel.TaxIncludedPrice",
                "ssccLabel.[GS1-00]",
                "ssccLabelType.desig",
                "ssccLabel.NumPalete",
                "ssccLabel.TransDocument ColumnDetailTransDocument",
                "ssccLabel.TransSerial ColumnDetailTransSerial",
                "ssccLabel.TransDocNumber ColumnDetailTransDocumentNumber",
                "ssccLabel.LineItemID Linha",
                "ssccLabel.ItemID 'Refª'",
                "ssccLabel.[Description] 'Descrição'",
                "ssccLabel.Quantity 'Quant.'",
                "ssccLabel.UnitPrice 'Preço Unit.'",
                "ssccLabel.TaxIncludedPrice 'Preço'",
                "ssccLabel.UX_SD_Ship_SSCC_Type_ID",
                "ssccLabel.*"
            };

            await Task.Run(() =>
            {
                Invoke((MethodInvoker)(() =>
                {
                    foreach (Tuple<string, string, double> item in transData)
                    {
                        DataTable dataTable = App.SmartSscc.Get_UX_SD_Ship_SSCC(item.Item1, item.Item2, item.Item3, columnsToSelect);
                        // The query tables carry no primary key here, so Merge appends their rows
                        // instead of matching them.
                        finalDataTable.Merge(dataTable);
                    }
                }));
            });

            return finalDataTable;
        }
        
        /// <summary>
        /// Takes the grid's column configuration from app and binds the merged labels as the
        /// DataSource that the print methods later cast back to DataTable.
        /// </summary>
        public async Task LoadDataAsync(ISmartApp smartApp, App app, List<Tuple<string, string, double>> transData)
        {
            SmartApp = smartApp;
            App = app;
            ssccDataGridViewPalete1.App = app;
            ssccDataGridViewPalete1.DataGridView.DefaultDataGridViewConfiguration = app.DataGridViewConfigurationSSCCResult;
            ssccDataGridViewPalete1.DataGridView.TopLeftButtonVisible = false;
            ssccDataGridViewPalete1.DataGridView.DataSource = await LoadLabelsAsync(transData);

            // Hides every column whose name is not in the result configuration. The hidden alias
            // and raw columns stay in the DataTable, which is where PrepareLabel reads them.
            ssccDataGridViewPalete1.DataGridView.Columns.Cast<DataGridViewColumn>()
                .Where(w => !app.DataGridViewConfigurationSSCCResult.Columns.Any(a => a.ColumnName == w.Name))
                .ToList().ForEach(fe => fe.Visible = false);

            ExtensibilityHelper extensibilityHelper = new ExtensibilityHelper(SmartApp);
            extensibilityHelper.SetDataGridViewColumnHeadersHeight(ssccDataGridViewPalete1.DataGridView, 40);
        }

        /// <summary>
        /// Puts keyboard focus on the print button when the step is shown.
        /// </summary>
        public void LoadForm()
        {
            BPrint.Focus();
        }

        /// <summary>
        /// Disables the button while printing so a second click cannot start an overlapping run. If
        /// the workstation has no account, both layouts are null and the user sees "Mono e Mista"
        /// in the missing-layout message, with no print and no summary. Each configured type prints
        /// independently, so an exception in mono printing is recorded and mixed printing still
        /// runs.
        /// </summary>
        private async void BPrint_Click(object sender, EventArgs e)
        {
            string originalText = BPrint.Text;
            bool isPrintMade = false;

            short workstationID = SmartApp.Engine.SystemSettings.WorkstationInfo.WorkstationID;
            BPrint.Enabled = false;
            printErrors.Clear();
            
            string layoutIdMono = App.Settings.Sscc.Accounts.Find(fod => fod.WorkstationID == workstationID)?.ModelMono;
            string layoutIdMista = App.Settings.Sscc.Accounts.Find(fod => fod.WorkstationID == workstationID)?.ModelMista;

            List<string> unconfiguredTypes = new List<string>();

            if (string.IsNullOrEmpty(layoutIdMono))
            {
                unconfiguredTypes.Add("Mono");
            }

            if (string.IsNullOrEmpty(layoutIdMista))
            {
                unconfiguredTypes.Add("Mista");
            }

            if (unconfiguredTypes.Count > 0)
            {
                SmartApp.Engine.CoreGlobalSettings.MsgBoxFrontOffice(
                    Global.ErrorNodefinedLayoutForWorkstation.Replace("#LABELTYPE#", string.Join(" e ", unconfiguredTypes.ToArray())),
                    VBA.VbMsgBoxStyle.vbExclamation,
                    SmartApp._appName
                );
            }

            if (!string.IsNullOrEmpty(layoutIdMono))
            {
                try { await PreparePrintMono(workstationID); } catch (Exception ex) { printErrors.Add(ex.Message); }
                // Set even when the print threw, so the summary still appears and shows the caught
                // message.
                isPrintMade = true;
            }

            if (!string.IsNullOrEmpty(layoutIdMista))
            {
                try { await PreparePrintMista(workstationID); } catch (Exception ex) { printErrors.Add(ex.Message); }
                isPrintMade = true;
            }

            if (isPrintMade)
            {
                // With no errors, the success text is shown. Otherwise the distinct error messages
                // are shown, one per line.
                SmartApp.Engine.CoreGlobalSettings.MsgBoxFrontOffice(
                    printErrors.Count == 0 ? Global.InfoPrintWithSucess : string.Join("\n", printErrors.Distinct()),
                    VBA.VbMsgBoxStyle.vbExclamation,
                    SmartApp._appName
                );
            }

            BPrint.Text = originalText;
            BPrint.Enabled = true;
        }

        private Label PrepareLabel(DataRow fe)
        {
            Label label = new Label()
            {
                TransDocument = fe["ColumnDetailTransDocument"].ToString(),
                TransSerial = fe["ColumnDetailTransSerial"].ToString(),
                TransDocNumber = Convert.ToDouble(fe["ColumnDetailTransDocumentNumber"]),
                LineItemID = Convert.ToDouble(fe["Linha"]),
                CompanyPrefix = App.Settings?.Sscc?.Authentications?.SSCCPrefix,
                LabelType = (LabelType)Convert.ToInt16(fe["UX_SD_Ship_SSCC_Type_ID"]),
                ItemID = fe["Refª"].ToString(),
                Description = fe["Descrição"].ToString(),
                Quantity = Convert.ToDouble(fe["Quant."]),
                UnitPrice = Convert.ToDouble(fe["Preço Unit."]),
                TaxIncludedPrice = Convert.ToDouble(fe["Preço"])
            };

            // A null pallet number counts as pallet 1. PreparePrintMista uses the same default, so
            // null-pallet rows group with pallet 1.
            label.NumPalete = fe["NumPalete"] == DBNull.Value ? 1 : Convert.ToInt32(fe["NumPalete"]);
            
            GS1ApplicationIdentifier.GetApplicationIdentifiers().ForEach(feApp => label.GS1Fields.Add(new GS1Fields() { Name = feApp.Name, Value = fe[feApp.Name].ToString() }));

            return label;
        }

        private async Task PreparePrintMono(short workstationID)
        {
            // Every mono row in the grid becomes one label, and all of them are sent in a single
            // Palete using the mono layout.
            DataTable table = (DataTable)ssccDataGridViewPalete1.DataGridView.DataSource;

            List<Label> listOfLabels = new List<Label>();

            table.Rows.Cast<DataRow>()
                .Where(w => Convert.ToInt16(w["UX_SD_Ship_SSCC_Type_ID"]) == Convert.ToInt16(LabelType.Mono)).ToList()
                .ForEach(fe =>
                {
                    Label label = PrepareLabel(fe);
                    listOfLabels.Add(label);
                });

            await PrintLabels(listOfLabels, App.Settings.Sscc.Accounts.Find(fod => fod.WorkstationID == workstationID)?.ModelMono, WorkToDo.Print);
        }

        private async Task PreparePrintMista(short workstationID)
        {
            List<Label> listOfLabels = new List<Label>();
            DataTable table = (DataTable)ssccDataGridViewPalete1.DataGridView.DataSource;

            // The type filter leaves TypeID fixed at Mista, so the groups differ only by pallet.
            // For example, rows with NumPalete 1, 2 and null make two groups: pallet 1 with two
            // rows and pallet 2 with one.
            var groupedRows = table.Rows.Cast<DataRow>()
                .Where(w => Convert.ToInt16(w["UX_SD_Ship_SSCC_Type_ID"]) == Convert.ToInt16(LabelType.Mista))
                .ToList()
                .Select(row => new
                {
                    TypeID = Convert.ToInt32(row["UX_SD_Ship_SSCC_Type_ID"]),
                    NumPalete = row["NumPalete"] == DBNull.Value ? 1 : Convert.ToInt32(row["NumPalete"])
                })
                .GroupBy(row => new { row.TypeID, row.NumPalete });

            foreach (var group in groupedRows.Select(group => group.Key))
            {
                // The list is reused across groups. Clearing is only sound because the previous
                // PrintLabels call has been awaited and has finished with it.
                listOfLabels.Clear();
                table.Rows.Cast<DataRow>()
                    .Where(w => Convert.ToInt32(w["UX_SD_Ship_SSCC_Type_ID"]) == group.TypeID && (w["NumPalete"] == DBNull.Value ? 1 : Convert.ToInt32(w["NumPalete"])) == group.NumPalete)
                    .ToList()
                    .ForEach(fe =>
                    {
                        Label label = PrepareLabel(fe);
                        // Writes the label's GS1-00 value back into the bound row so the grid
                        // shows it.
                        fe["GS1-00"] = label.GS1Fields.Find(w => w.Name == "GS1-00")?.Value;
                        listOfLabels.Add(label);
                    });

                await PrintLabels(listOfLabels, App.Settings.Sscc.Accounts.Find(fod => fod.WorkstationID == workstationID)?.ModelMista, WorkToDo.Print);
            }
        }

        /// <summary>
        /// Does nothing for an empty list. Otherwise it wraps the labels with company data from the
        /// engine settings and asks SmartSscc to render them with the given layout. A result code
        /// of 0 means Message holds the file to print. Any other code records fileName when it is
        /// set, and the message when it is not.
        /// </summary>
        private async Task PrintLabels(List<Label> listOfLabels, string layoutID, WorkToDo workToDo)
        {
            await Task.Run(() =>
            {
                if (listOfLabels.Count > 0)
                {
                    Palete palete = new Palete
                    {
                        CompanyInfo = new CompanyInfo()
                        {
                            CompanyName = SmartApp.Engine.SystemSettings.Company.Name,
                            Address1 = SmartApp.Engine.SystemSettings.Company.Address,
                            Address2 = SmartApp.Engine.SystemSettings.Company.Address2,
                            PostalCode = SmartApp.Engine.SystemSettings.Company.PostalCode + " " + SmartApp.Engine.SystemSettings.Company.PostalCodeLocality,
                            WorkstationID = SmartApp.Engine.SystemSettings.WorkstationInfo.WorkstationID,
                            NIF = SmartApp.Engine.SystemSettings.Company.FiscalNumber,
                            LogoPicturePath = SmartApp.Engine.SystemSettings.Company.LogoPicturePath,
                            Email = SmartApp.Engine.SystemSettings.Company.Email,
                            Phone = SmartApp.Engine.SystemSettings.Company.Telephone
                        }
                    };

                    listOfLabels.ForEach(fe => palete.Labels.Add(fe));

                    SmartLabelResponse result = App.SmartSscc.OpenSmartLabel(JsonConvert.SerializeObject(palete), layoutID, workToDo, out string fileName, SmartApp.Debug, App.Settings.Sscc.UseListLabelV2Parameters);
                    if (result?.Code == 0)
                    {
                        // Records the file name as the error when sending it to the printer fails.
                        if (!Print(result.Message)) printErrors.Add(result.Message);
                    }
                    else printErrors.Add(string.IsNullOrEmpty(fileName) ? result?.Message : fileName);
                }
            });
        }

        /// <summary>
        /// Returns true without printing when the workstation has no HardwareID or that hardware is
        /// not found, so a missing printer is not reported as a failure. Returns false only when
        /// WindowsPrinter.Print returns false or an exception is thrown; the exception is logged,
        /// not rethrown.
        /// </summary>
        public bool Print(string fileName)
        {
            bool result = false;

            try
            {
                int? deviceID = App.Settings.Sscc.Accounts.FirstOrDefault(fod => fod.WorkstationID == SmartApp.Engine.SystemSettings.WorkstationInfo.WorkstationID)?.HardwareID;
                if (deviceID == null)
                    return true;
                PrinterUtility printerUtility = new PrinterUtility(SmartApp);
                ConfWorkstationHardware device = printerUtility.GetPrinterByHardwareID(deviceID.Value);
                if (device == null)
                    return true;
                WindowsPrinter windowsPrinter = new WindowsPrinter(SmartApp);
                result = windowsPrinter.Print(device.DeviceLDNName, fileName);
            }
            catch (Exception e)
            {
                SmartApp.Logger.Error(e);
            }

            return result;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid fills the area above an 88-pixel bottom panel that holds the print button, and
        /// the button's Click is wired to BPrint_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.PBody = new System.Windows.Forms.Panel();
            this.gbResult = new System.Windows.Forms.GroupBox();
            this.ssccDataGridViewPalete1 = new SsccDataGridView();
            this.PBottom = new System.Windows.Forms.Panel();
            this.BPrint = new System.Windows.Forms.Button();
            this.PBody.SuspendLayout();
            this.gbResult.SuspendLayout();
            this.PBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // PBody
            // 
            this.PBody.Controls.Add(this.gbResult);
            this.PBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PBody.Location = new System.Drawing.Point(0, 0);
            this.PBody.Name = "PBody";
            this.PBody.Size = new System.Drawing.Size(568, 313);
            this.PBody.TabIndex = 2;
            // 
            // gbResult
            // 
            this.gbResult.Controls.Add(this.ssccDataGridViewPalete1);
            this.gbResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbResult.Location = new System.Drawing.Point(0, 0);
            this.gbResult.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.gbResult.Name = "gbResult";
            this.gbResult.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.gbResult.Size = new System.Drawing.Size(568, 313);
            this.gbResult.TabIndex = 6;
            this.gbResult.TabStop = false;
            this.gbResult.Text = "Resultado";
            // 
            // ssccDataGridViewPalete1
            // 
            this.ssccDataGridViewPalete1.AllowDrop = true;
            this.ssccDataGridViewPalete1.App = null;
            this.ssccDataGridViewPalete1.DataGridViewReadOnly = false;
            this.ssccDataGridViewPalete1.DisableOnLoadEvent = false;
            this.ssccDataGridViewPalete1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ssccDataGridViewPalete1.Location = new System.Drawing.Point(2, 15);
            this.ssccDataGridViewPalete1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.ssccDataGridViewPalete1.Name = "ssccDataGridViewPalete1";
            this.ssccDataGridViewPalete1.Size = new System.Drawing.Size(564, 296);
            this.ssccDataGridViewPalete1.TabIndex = 5;
            this.ssccDataGridViewPalete1.WorkstationID = 0;
            // 
            // PBottom
            // 
            this.PBottom.Controls.Add(this.BPrint);
            this.PBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PBottom.Location = new System.Drawing.Point(0, 313);
            this.PBottom.Name = "PBottom";
            this.PBottom.Size = new System.Drawing.Size(568, 88);
            this.PBottom.TabIndex = 1;
            // 
            // BPrint
            // 
            this.BPrint.BackColor = System.Drawing.SystemColors.Control;
            this.BPrint.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BPrint.ForeColor = System.Drawing.Color.Black;
            this.BPrint.Image = global::CytaRa.Sage50c.Properties.Resources.Print;
            this.BPrint.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.BPrint.Location = new System.Drawing.Point(17, 17);
            this.BPrint.Name = "BPrint";
            this.BPrint.Size = new System.Drawing.Size(83, 57);
            this.BPrint.TabIndex = 2;
            this.BPrint.Text = "Imprimir";
            this.BPrint.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.BPrint.UseVisualStyleBackColor = false;
            this.BPrint.Click += new System.EventHandler(this.BPrint_Click);
            // 
            // SsccStep4
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PBody);
            this.Controls.Add(this.PBottom);
            this.Name = "SsccStep4";
            this.Size = new System.Drawing.Size(568, 401);
            this.PBody.ResumeLayout(false);
            this.gbResult.ResumeLayout(false);
            this.PBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
