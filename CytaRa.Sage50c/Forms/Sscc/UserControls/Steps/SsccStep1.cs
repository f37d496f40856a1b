/*
 * Lists the item lines of the chosen sales documents in a grid with a tick column, and keeps
 * LinesSelected as a copy of the ticked rows. LoadDataAsync sets up the grid and hands the
 * documents to chooseDocumentToWorkUserControl1. When that control raises IsFinished, LoadLines
 * reads each document, fills the grid, and TakeSelection copies the ticked rows. Each tick change
 * commits at once and copies the rows again, and every copy with a row raises IsFinished, so the
 * event can fire many times. LoadDataAsync must run first, because LoadLines uses the SmartApp and
 * _app it stores.
 */
namespace CytaRa.Sage50c.Forms.Sscc.UserControls.Steps
{
    using SmartFramework.Sage50c.Interfaces;
    using S50cBO22;
    using S50cSys22;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Step 1 of the SSCC wizard: the sales documents to work on (the saved one ticked) and their item lines, ticked to go on pallets.
    /// LinesSelected holds the ticked lines in the columns of App.DataGridViewConfigurationLineSelection, which steps 2 to 4 read.
    /// </summary>
    public partial class SsccStep1 : UserControl
    {
        /// <summary>
        /// Tick column that lives only in the grid: it is added before the configured columns and
        /// removed before rows reach LinesSelected, so no configured column may share its name.
        /// </summary>
        private const string ColumnSelected = "Selecionado";
        private App _app;

        public ISmartApp SmartApp { get; set; }
        public DataTable LinesSelected { get; private set; }

        public SsccStep1()
        {
            this.InitializeComponent();
        }

        public void LoadDataAsync(ISmartApp smartApp, App app, List<double> transDocNumbers, string transDoc, string transSerial)
        {
            SmartApp = smartApp;
            _app = app;
            dataGridView1.WorkstationID = smartApp.Engine.SystemSettings.WorkstationInfo.WorkstationID;
            dataGridView1.DefaultDataGridViewConfiguration = app.DataGridViewConfigurationLineSelection;
            dataGridView1.ColumnsToHide = app.DataGridViewConfigurationLineSelection.Columns.Where(w => !w.AvailableToSelect).Select(s => s.ColumnName).ToList();

            //Carregar os documentos; as linhas seguem os documentos escolhidos
            chooseDocumentToWorkUserControl1.LoadData(smartApp, transDocNumbers, null, transDoc, transSerial, true, null, app.Settings.Sscc.Authentications.TransDocs, null);
        }

        /// <summary>The item lines (text lines and lines without an item left out) of the chosen documents, all ticked.</summary>
        private void LoadLines()
        {
            DataTable lines = new DataTable();
            lines.Columns.Add(ColumnSelected, typeof(bool));
            // The configured columns keep the configuration's order and types, and the rows below
            // are filled by name, so "Doc.", "Linha", "Refª" and every other name used must be
            // configured or the assignment throws.
            _app.DataGridViewConfigurationLineSelection.Columns.ForEach(fe => lines.Columns.Add(fe.ColumnName, fe.Type));

            foreach (DataRow document in chooseDocumentToWorkUserControl1.DataTable.Rows)
            {
                bool getItemTransactionFirstOption = true;
                bool getItemTransactionSecondOption = false;
                // The number column is read with the invariant culture, so a text value such as
                // "12" converts the same way under any regional setting.
                ItemTransaction itemTransaction = SmartApp.Engine.DSOCache.ItemTransactionProvider.GetItemTransaction(DocumentTypeEnum.dcTypeSale, (string)document["TransSerial"],
                    (string)document["TransDocument"], Convert.ToDouble(document["TransDocNumber"], CultureInfo.InvariantCulture), ref getItemTransactionFirstOption, ref getItemTransactionSecondOption);
                string number = itemTransaction.TransDocNumber.ToString(CultureInfo.InvariantCulture);

                foreach (ItemTransactionDetail detail in itemTransaction.Details)
                {
                    if (string.IsNullOrEmpty(detail.ItemID) || detail.ItemID == "=") continue;

                    DataRow line = lines.NewRow();
                    line[ColumnSelected] = true;
                    // For example, document "FT", serial "A" and number 12 give "FT A/12".
                    line["Doc."] = itemTransaction.TransDocument + " " + itemTransaction.TransSerial + "/" + number;
                    line["Linha"] = detail.LineItemID.ToString(CultureInfo.InvariantCulture);
                    line["Refª"] = detail.ItemID;
                    line["Descrição"] = detail.Description;
                    line["Quant."] = detail.Quantity;
                    line["Preço Unit."] = detail.UnitPrice;
                    line["Preço"] = detail.TaxIncludedPrice;
                    // A new GUID is made on every load, so the same detail line gets a different
                    // ID each time the document list finishes again.
                    line["ColumnDetailID"] = Guid.NewGuid().ToString();
                    line["ColumnDetailTransDocument"] = itemTransaction.TransDocument;
                    line["ColumnDetailTransSerial"] = itemTransaction.TransSerial;
                    line["ColumnDetailTransDocumentNumber"] = number;
                    lines.Rows.Add(line);
                }
            }

            dataGridView1.DataSource = lines;
            // Users can untick lines but cannot edit the document data that is copied into
            // LinesSelected.
            foreach (DataGridViewColumn column in dataGridView1.Columns) column.ReadOnly = column.Name != ColumnSelected;
            TakeSelection();
        }

        private void TakeSelection()
        {
            DataTable lines = (DataTable)dataGridView1.DataSource;
            DataTable selected = lines.Clone();
            // Clone copies only the schema. A row is taken only when its tick is a bool true, so a
            // DBNull tick counts as unticked, and ImportRow adds a copy, leaving the grid's own
            // table untouched.
            lines.Rows.Cast<DataRow>().Where(w => w[ColumnSelected] is bool ticked && ticked).ToList().ForEach(fe => selected.ImportRow(fe));
            selected.Columns.Remove(ColumnSelected);
            LinesSelected = selected;
            CheckIfIsFinished();
        }

        /// <summary>
        /// Returns true only when LinesSelected has a row. The message shows only with
        /// showMessages, and the event fires only with throwEvent and a true result, so
        /// TakeSelection's default call raises the event without a message.
        /// </summary>
        public bool CheckIfIsFinished(bool showMessages = false, bool throwEvent = true)
        {
            bool isFinished = true;

            if (LinesSelected == null || LinesSelected.Rows.Count == 0)
            {
                isFinished = false;
                if (showMessages)
                {
                    SmartApp.Engine.CoreGlobalSettings.MsgBoxFrontOffice(Localization.Global.InfoSsccLineNotSelected, VBA.VbMsgBoxStyle.vbOKOnly, Extender.MsgTitle);
                }
            }

            if (isFinished && throwEvent)
            {
                OnIsFinished(new EventArgs());
            }
            return isFinished;
        }
        public event IsFinishedEventHandler IsFinished;
        public delegate void IsFinishedEventHandler(object sender, EventArgs e);
        protected virtual void OnIsFinished(EventArgs e)
        {
            IsFinished?.Invoke(this, e);
        }
        private void chooseDocumentToWorkUserControl1_IsFinished(object sender, EventArgs e)
        {
            LoadLines();
        }
        private void dataGridView1_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commits the tick as soon as the cell turns dirty, so CellValueChanged fires on the
            // click itself instead of when the cell loses focus.
            dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 is the header row, which is ignored.
            if (e.RowIndex >= 0) TakeSelection();
        }
    }
}
