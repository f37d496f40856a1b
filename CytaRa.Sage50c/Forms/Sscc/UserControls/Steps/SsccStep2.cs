/*
 * Moves the quantities of the chosen document lines from an upper grid onto pallet rows in a lower
 * SSCC grid. LoadDataAsync must run first: it copies the lines, adds packing columns from each
 * item's "CX" unit and records QuantityMax as the starting total. Add actions take quantity off
 * upper rows and pass rows to the pallet grid, and its added and deleted events subtract or return
 * quantity on the matching upper line. CheckIfIsFinished then compares both grids and raises
 * IsFinished when the step is complete.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using S50cBL22;
using S50cBO22;
using S50cCore22;
using S50cDL22;
using S50cSys22;
using SmartFramework.Sage50c.Interfaces;
using CytaRa.Helpers;
using CytaRa.Models;
using CytaRa.Sage50c.Localization;
using CustomDataGridView.Lib.Models;
using System.Windows.Forms;

namespace CytaRa.Sage50c.Forms.Sscc.UserControls.Steps
{
    public partial class SsccStep2 : UserControl
    {
        #region Properties
        public ISmartApp SmartApp { get; set; }
        public int QuantityMax { get; set; }
        public bool SsccWizardMandatory { get; set; }
        /// <summary>
        /// Reads and writes the pallet grid's own configuration, so setting it before or after
        /// LoadDataAsync changes the same object that LoadDataAsync also assigns.
        /// </summary>
        public DataGridViewConfiguration DataGridViewConfigurationSSCC { get => ssccDataGridViewPalete1.DataGridView.DefaultDataGridViewConfiguration; set => ssccDataGridViewPalete1.DataGridView.DefaultDataGridViewConfiguration = value; }
        /// <summary>
        /// Reads and writes the pallet grid's DataSource directly, so a caller sees the live table,
        /// including rows added or removed by the buttons.
        /// </summary>
        public DataTable PalletRows { get => ((DataTable)ssccDataGridViewPalete1.DataGridView.DataSource); set => ssccDataGridViewPalete1.DataGridView.DataSource = value; }
        public DataTable DataTableToLoad { get; set; }
        #endregion  

        #region Events
        public delegate void IsFinishedEventHandler(object sender, EventArgs e);
        /// <summary>
        /// Raised by CheckIfIsFinished only when every check passes and throwEvent is true.
        /// </summary>
        public event IsFinishedEventHandler IsFinished;
        #endregion  

        #region Imports
        /// <summary>
        /// Used to bring the quantity dialog to the front before it is shown modally.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);
        #endregion  

        #region Constructor
        public SsccStep2()
        {
            InitializeComponent();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Async void, so callers cannot await it; the pallet grid is cleared only at the end,
        /// after all upper rows have their packing columns filled.
        /// </summary>
        public async void LoadDataAsync(ISmartApp smartApp, App app, DataTable linesSelected)
        {
            this.SmartApp = smartApp;

            // Works on a copy so that the columns added below and the quantity edits made later do
            // not alter the caller's table.
            DataTable lines = linesSelected.Copy();

            this.dataGridView1.WorkstationID = ((_ConfWorkstation)((_SystemSettings)SmartApp.Engine.SystemSettings).WorkstationInfo).WorkstationID;
            this.dataGridView1.DefaultDataGridViewConfiguration = app.DataGridViewConfigurationLineSelection;

            // The packing and dynamic columns are created only when absent, so a table that
            // already has them keeps its values.
            if (lines.Columns["Unid. Mov."] == null) lines.Columns.Add("Unid. Mov.");
            if (lines.Columns["Qtde/Mov"] == null) lines.Columns.Add("Qtde/Mov");
            if (lines.Columns["Total Mov"] == null) lines.Columns.Add("Total Mov");
            App.DynamicColumnsListVariables.ForEach(fe => { if (lines.Columns[fe.Item1] == null) lines.Columns.Add(fe.Item1); });


            // Only columns marked as selectable in the line configuration stay visible; all others
            // are hidden in the upper grid.
            dataGridView1.ColumnsToHide = app.DataGridViewConfigurationLineSelection.Columns.Where(w => !w.AvailableToSelect).Select(s => s.ColumnName).ToList();
            dataGridView1.DataSource = lines;
            // The target total that the pallet rows must reach; each quantity is converted to an
            // integer before summing, e.g. rows of 10 and 5 give 15.
            QuantityMax = lines.Rows.Cast<DataRow>().Sum(s => Convert.ToInt32(s["Quant."]));

            ssccDataGridViewPalete1.App = app;
            ssccDataGridViewPalete1.WorkstationID = ((_ConfWorkstation)((_SystemSettings)SmartApp.Engine.SystemSettings).WorkstationInfo).WorkstationID;
            ssccDataGridViewPalete1.DataGridView.DefaultDataGridViewConfiguration = app.DataGridViewConfigurationSSCC;

            SsccWizardMandatory = app.Settings.Sscc.Authentications.SsccWizardMandatory;

            var extensibilityHelper = new ExtensibilityHelper(SmartApp);
            extensibilityHelper.SetDataGridViewColumnHeadersHeight(this.dataGridView1, 40);
            extensibilityHelper.SetDataGridViewColumnHeadersHeight(this.ssccDataGridViewPalete1.DataGridView, 40);

            #region PackUnits
            // For each upper row, looks up the item whose code is in the third cell and takes the
            // first point-of-sale identity with unit "CX".
            for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
            {
                bool flag = false;
                var item = SmartApp.Engine.DSOCache.ItemProvider.
                GetItem(this.dataGridView1.Rows[i].Cells[2].Value.ToString(), SmartApp.Engine.SystemSettings.BaseCurrency, ref flag, string.Empty);
                var unitMeasure = "";
                var qtVol = 0d;

                foreach (POSIdentity posIdentity in item.POSIdentity)
                {
                    if (posIdentity.UnitOfMeasure == "CX")
                    {
                        unitMeasure = posIdentity.UnitOfMeasure;
                        qtVol = posIdentity.Quantity;
                        break;
                    }
                }

                // objeto item com as propriedades já definidas, conforme configuração feita no ERP
                // é importante considerar que estes valores dependerão da definição feita no cadastro do item no ERP;

                if (!string.IsNullOrEmpty(unitMeasure))
                {
                    this.dataGridView1.Rows[i].Cells["Unid. Mov."].Value = unitMeasure;
                    this.dataGridView1.Rows[i].Cells["Qtde/Mov"].Value = qtVol;
                    // Number of boxes rounded up, e.g. quantity 25 with 12 per box gives 25/12 ≈
                    // 2.08, so Total Mov is 3.
                    var totalMov = (int)Math.Ceiling((double.Parse(this.dataGridView1.Rows[i].Cells["Quant."].Value.ToString()) / qtVol));

                    this.dataGridView1.Rows[i].Cells["Total Mov"].Value = totalMov.ToString();
                }
            }
            #endregion PackUnits

            await ssccDataGridViewPalete1.CleanDataGrid();
        }

        public void LoadForm()
        {
            this.buttonAddPaletteAll.Focus();
        }

        /// <summary>
        /// Checks in a fixed order and stops at the first failure, so at most one message is shown
        /// when showMessages is true.
        /// </summary>
        public bool CheckIfIsFinished(bool showMessages = false, bool throwEvent = true)
        {
            // Sum of the quantities already placed on pallets, each converted to an integer.
            var quantitySaved = ((DataTable)ssccDataGridViewPalete1.DataGridView.DataSource).Rows.Cast<DataRow>().Sum(s => Convert.ToInt32(s["Quant."]));

            bool finished = true;
            if (finished)
            {
                // The upper grid must be fully distributed; any remaining quantity, e.g. one row
                // still at 2, keeps the step unfinished. Values that do not parse count as 0.
                if (dataGridView1.Rows.Cast<DataGridViewRow>().Sum(s => double.TryParse(s.Cells["Quant."].Value.ToString(), out double val) ? val : 0) != 0)
                {
                    finished = false;
                    if (showMessages)
                        SmartApp.Engine.CoreGlobalSettings.MsgBoxFrontOffice(Global.InfoStillLineToAdd, VBA.VbMsgBoxStyle.vbOKOnly, Extender.MsgTitle);
                }
            }

            // Even with nothing left above, the pallet total must equal the total recorded at load
            // time.
            if (finished && quantitySaved != QuantityMax)
            {
                finished = false;
                if (showMessages)
                    SmartApp.Engine.CoreGlobalSettings.MsgBoxFrontOffice(Global.InfoTotalQuantityDoesNotMatch, VBA.VbMsgBoxStyle.vbOKOnly, Extender.MsgTitle);
            }

            // When the setting demands it, every visible cell of every pallet row must hold a
            // value; the first empty cell ends both loops.
            if (finished && SsccWizardMandatory)
            {
                foreach (DataGridViewRow row in ssccDataGridViewPalete1.DataGridView.Rows)
                {
                    foreach (DataGridViewColumn column in ssccDataGridViewPalete1.DataGridView.Columns)
                    {
                        if (column.Visible)
                        {
                            if (string.IsNullOrEmpty(row.Cells[column.Name].Value?.ToString()))
                            {
                                finished = false;
                                if (!showMessages) break;
                                SmartApp.Engine.CoreGlobalSettings.MsgBoxFrontOffice(Global.InfoAllFieldsShouldBeFilled, VBA.VbMsgBoxStyle.vbOKOnly, Extender.MsgTitle);
                                break;
                            }
                        }
                    }
                    if (!finished) break;
                }
            }

            if (finished && throwEvent)
            {
                this.OnIsFinished(new EventArgs());
            }

            return finished;
        }

        protected virtual void OnIsFinished(EventArgs e)
        {
            IsFinished?.Invoke(this, e);
        }
        #endregion

        #region Events Methods
        /// <summary>
        /// A left click starts a move drag carrying the upper grid's selected rows.
        /// </summary>
        private void DataGridView1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                DataGridView source = ((DataGridView)sender);
                DataGridViewSelectedRowCollection rows = source.SelectedRows;

                if (rows.Count > 0)
                {
                    source.DoDragDrop(rows, DragDropEffects.Move);
                }
            }
        }
        /// <summary>
        /// Adds each dropped row to the pallet grid in reverse selection order, rechecking
        /// completion whenever AddDataRow returns true.
        /// </summary>
        private void DataGridView2_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(DataGridViewSelectedRowCollection)))
            {
                foreach (DataGridViewRow row in ((DataGridViewSelectedRowCollection)e.Data.GetData(typeof(DataGridViewSelectedRowCollection))).Cast<DataGridViewRow>().Reverse())
                {
                    bool alreadySaveValues = ssccDataGridViewPalete1.AddDataRow(((DataRowView)row.DataBoundItem).Row);
                    if (alreadySaveValues)
                        CheckIfIsFinished();
                }
            }
        }
        private async void ButtonAddPalette_Click(object sender, EventArgs e)
        {
            await AddRowsToPaletteAsync();
        }
        /// <summary>
        /// Selects every upper row and adds them all without opening the quantity dialog.
        /// </summary>
        private async void ButtonAddPaletteAll_Click(object sender, EventArgs e)
        {
            dataGridView1.SelectAll();
            await AddRowsToPaletteAsync(false);
        }

        /// <summary>
        /// All four buttons are disabled while rows are being moved and re-enabled at the end, so a
        /// second add or remove cannot start in between.
        /// </summary>
        private async Task AddRowsToPaletteAsync(bool showQuantityDialog = true)
        {
            bool canContinue = true;
            this.buttonAddPalette.Enabled = false;
            this.buttonAddPaletteAll.Enabled = false;
            this.buttonRemoveLinePalette.Enabled = false;
            this.buttonRemoveLinePaletteAll.Enabled = false;

            // The work is marshalled back onto the UI thread through Invoke, so the grids and the
            // modal dialog are accessed from the thread that owns them.
            await Task.Run(() => this.Invoke((MethodInvoker)(() =>
            {
                // Iterates a snapshot ordered by row index, so changing the selection inside the
                // loop does not change which rows are processed.
                foreach (var selectedRow in dataGridView1.SelectedRows.Cast<DataGridViewRow>().OrderBy(ob => ob.Index).ToList())
                {
                    // Rows with no positive quantity are skipped; once the dialog is cancelled,
                    // canContinue stays false and all later rows are skipped too.
                    if (canContinue && selectedRow != null && double.TryParse(selectedRow.Cells["Quant."].Value.ToString(), out double quantity) && quantity > 0)
                    {
                        string packedUnitType = selectedRow.Cells["Unid. Mov."].Value?.ToString();
                        double packedQuantity = double.TryParse(selectedRow.Cells["Qtde/Mov"].Value.ToString(), out double doubleValue) ? doubleValue : 0;

                        using FormSsccAddRowToPalete formSsccAddToPalete = new FormSsccAddRowToPalete(quantity, packedUnitType, packedQuantity);
                        SetForegroundWindow(formSsccAddToPalete.Handle);
                        // With the dialog suppressed, the form's Quantity property is used as it
                        // stands after construction.
                        if (!showQuantityDialog || formSsccAddToPalete.ShowDialog() == DialogResult.OK)
                        {
                            if (formSsccAddToPalete.Quantity > 0)
                            {
                                var rowQuantity = Convert.ToDouble(selectedRow.Cells["Quant."].Value);

                                double newDataRowQuantity = 0;
                                double calculatedQuantity = formSsccAddToPalete.Quantity;
                                // The moved amount is capped at the row's quantity, e.g. asking
                                // for 15 on a row of 10 moves 10.
                                if (formSsccAddToPalete.Quantity > rowQuantity)
                                    calculatedQuantity = rowQuantity;

                                newDataRowQuantity += calculatedQuantity;

                                // Copy data row
                                DataRow dataRow = ((DataRowView)selectedRow.DataBoundItem).Row;
                                dataRow["Quant."] = calculatedQuantity;
                                dataRow["ColumnDetailID"] = Guid.NewGuid().ToString();

                                // Add Data in Sscc Grid
                                ssccDataGridViewPalete1.SmartApp = SmartApp;
                                bool alreadySaveValues = ssccDataGridViewPalete1.AddDataRow(dataRow);

                                if (alreadySaveValues)
                                {
                                    // Writes the remainder back to the upper cell, e.g. 10 minus 4
                                    // leaves 6.
                                    double newQuantityLine = rowQuantity - newDataRowQuantity;
                                    selectedRow.Cells["Quant."].Value = newQuantityLine;

                                    // When a row is emptied, selection moves to the next row, if
                                    // there is one, so Enter can keep adding in sequence.
                                    if (newQuantityLine == 0)
                                    {
                                        int index = selectedRow.Index;
                                        if (index < this.dataGridView1.Rows.Count - 1)
                                        {
                                            this.dataGridView1.ClearSelection();
                                            this.dataGridView1.Rows[index + 1].Selected = true;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            canContinue = false;
                        }

                    }
                }
            })));

            // Completion is checked without messages and, if the step is done, IsFinished is
            // raised; after a cancel or an unfinished check, focus returns to the add button.
            if (canContinue)
            {
                canContinue = CheckIfIsFinished(false);
                ssccDataGridViewPalete1.Refresh();
            }
            this.buttonAddPalette.Enabled = true;
            this.buttonAddPaletteAll.Enabled = true;
            this.buttonRemoveLinePalette.Enabled = true;
            this.buttonRemoveLinePaletteAll.Enabled = true;
            if (!canContinue) this.buttonAddPalette.Focus();
        }
        /// <summary>
        /// Finds the upper line with the same document, serial, number and line as the deleted
        /// pallet row, comparing each as text, and adds its quantity back.
        /// </summary>
        private void SsccDataGridViewPalete1_UserDeletedRow(object sender, UserRowEventArgs e)
        {
            var rowToUpdate = ((DataTable)this.dataGridView1.DataSource).Rows.Cast<DataRow>()
                .FirstOrDefault(w => w["ColumnDetailTransDocument"].ToString() == e.Value["ColumnDetailTransDocument"].ToString() &&
                w["ColumnDetailTransSerial"].ToString() == e.Value["ColumnDetailTransSerial"].ToString() &&
                w["ColumnDetailTransDocumentNumber"].ToString() == e.Value["ColumnDetailTransDocumentNumber"].ToString() &&
                w["Linha"].ToString() == e.Value["Linha"].ToString());
            rowToUpdate["Quant."] = Convert.ToDouble(rowToUpdate["Quant."]) + Convert.ToDouble(e.Value["Quant."]);
        }

        /// <summary>
        /// Snapshots the pallet rows before deleting, so removing rows does not disturb the
        /// iteration; each deletion triggers the deleted-row handler that returns the quantity.
        /// </summary>
        private void ButtonRemoveLinePaletteAll_Click(object sender, EventArgs e)
        {
            ssccDataGridViewPalete1.DataGridView.Rows.Cast<DataGridViewRow>().ToList()
                .ForEach(fe =>
                {
                    ssccDataGridViewPalete1.DeleteDataRow(((DataRowView)fe.DataBoundItem).Row);
                });
            dataGridView1.Refresh();
        }

        /// <summary>
        /// Deletes only the selected pallet rows, each returning its quantity to the upper line
        /// through the deleted-row handler.
        /// </summary>
        private void ButtonRemoveLinePalette_Click(object sender, EventArgs e)
        {
            ssccDataGridViewPalete1.DataGridView.SelectedRows.Cast<DataGridViewRow>().ToList()
                .ForEach(fe =>
                {
                    ssccDataGridViewPalete1.DeleteDataRow(((DataRowView)fe.DataBoundItem).Row);
                });
        }

        private void DataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the upper grid behaves like the single-row add button, including the
            // quantity dialog.
            if (e.KeyCode == Keys.Return)
            {
                this.ButtonAddPalette_Click(sender, e);
            }
        }

        /// <summary>
        /// Mirror of the deleted-row handler: takes the pallet row's quantity off the matching
        /// upper line.
        /// </summary>
        private void SsccDataGridViewPalete1_UserAddedRow(object sender, UserRowEventArgs e)
        {
            var rowToUpdate = ((DataTable)this.dataGridView1.DataSource).Rows.Cast<DataRow>()
                .FirstOrDefault(w => w["ColumnDetailTransDocument"].ToString() == e.Value["ColumnDetailTransDocument"].ToString() &&
                w["ColumnDetailTransSerial"].ToString() == e.Value["ColumnDetailTransSerial"].ToString() &&
                w["ColumnDetailTransDocumentNumber"].ToString() == e.Value["ColumnDetailTransDocumentNumber"].ToString() &&
                w["Linha"].ToString() == e.Value["Linha"].ToString());
            rowToUpdate["Quant."] = Convert.ToDouble(rowToUpdate["Quant."]) - Convert.ToDouble(e.Value["Quant."]);
        }
        /// <summary>
        /// Any cell edit on a pallet row reruns the checks silently and may raise IsFinished.
        /// </summary>
        private void SsccDataGridViewPalete1_UserUpdatedCell(object sender, UserRowEventArgs e)
        {
            CheckIfIsFinished();
        }
        #endregion
    }
}
