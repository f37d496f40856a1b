// Stand-in for SmartFramework's wizard screens (SmartFramework.Sage50c.Views.Component.DataGridView; SmartFramework.Sage50c.Views.UserControls
// ChooseDocumentToWorkUserControlSingle, UserControlProgressBarFinal and its ProgressBarUserControl): the grid of a list or table whose current
// row can open a detail grid, the chooser of the company's sales documents, and the base of the screens that run a job on a worker thread
// behind a progress bar.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using CustomDataGridView.Lib.Models;
using S50cBO22;
using SmartFramework.Core.CustomAttributes;
using SmartFramework.Sage50c.Interfaces;

namespace SmartFramework.Sage50c.Views.Component
{
    /// <summary>
    /// A grid bound to a list or a table. The columns of properties marked [Visible(false)] and those named in ColumnsToHide or ColumnsNotAvailable
    /// are hidden, those in ColumnsToBold bold. With EnableRowDetails, InitializeDataGridView adds a detail grid (CustomDataGridViewDetail) that
    /// opens under the current row with the list its item holds (e.g. a customer's documents). The button columns of DataGridViewColumnButtonEvents
    /// go to the detail grid when there is one, else to this grid; a click calls their action with the row's item.
    /// </summary>
    public class DataGridView : global::CustomDataGridView.Lib.Components.CustomDataGridView
    {
        private const int DetailHeight = 140;
        private List<string> _columnsToHide = new List<string>();
        private List<string> _columnsNotAvailable = new List<string>();
        private DataGridViewRow _detailRow;

        public DataGridView()
        {
            DataError += (sender, e) => e.ThrowException = false;
        }

        public DataGridView(IContainer container) : this()
        {
            container?.Add(this);
        }

        public bool ChangeColumnTypesToCustom { get; set; }
        public bool EnableRowDetails { get; set; }
        public List<string> ColumnsToBold { get; set; } = new List<string>();
        public List<string> ColumnsToHide { get => _columnsToHide; set { _columnsToHide = value ?? new List<string>(); HideColumns(); } }
        public List<string> ColumnsNotAvailable { get => _columnsNotAvailable; set { _columnsNotAvailable = value ?? new List<string>(); HideColumns(); } }
        public List<string> ColumnsToValidateOnlyCurrency { get; set; } = new List<string>();
        public List<string> ColumnsToValidateOnlyNumber { get; set; } = new List<string>();
        public List<string> ColumnsToValidateOnlyPercentage { get; set; } = new List<string>();
        public NumberFormatInfo CustomFormatInfo { get; set; } = NumberFormatInfo.CurrentInfo;
        public List<DataGridViewColumnButtonEvent> DataGridViewColumnButtonEvents { get; set; }
        public DataGridViewConfiguration DefaultDataGridViewConfiguration { get; set; }
        public DataGridViewConfiguration DefaultDataGridViewConfigurationDetail { get; set; }
        public object DefaultDataGridViewSettings { get; set; }
        public string DefaultDataGridViewSettingsJSON { get; set; }
        public string InputValue { get; set; }
        public Color TopLeftButtonBackColor { get; set; }
        public FlatStyle TopLeftButtonFlatStyle { get; set; }
        public Image TopLeftButtonImage { get; set; }
        public bool TopLeftButtonVisible { get; set; }
        public int TopLeftButtonWidth { get; set; }
        public short WorkstationID { get; set; }

        /// <summary>The detail grid of the current row (with EnableRowDetails, once InitializeDataGridView ran).</summary>
        public DataGridView CustomDataGridViewDetail { get; private set; }

        /// <summary>Adds the detail grid (with EnableRowDetails) and the button columns.</summary>
        public void InitializeDataGridView()
        {
            if (EnableRowDetails && CustomDataGridViewDetail == null)
            {
                CustomDataGridViewDetail = new DataGridView { AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, Visible = false };
                CustomDataGridViewDetail.CellEndEdit += (sender, e) => OnDetailCellEndEdit(e);
                Controls.Add(CustomDataGridViewDetail);
                ShowDetail();
            }
            DataGridView target = CustomDataGridViewDetail ?? this;
            foreach (DataGridViewColumnButtonEvent buttonEvent in DataGridViewColumnButtonEvents ?? new List<DataGridViewColumnButtonEvent>())
            {
                if (target.Columns[buttonEvent.ColumnName] != null) continue;
                target.Columns.Add(new DataGridViewButtonColumn
                {
                    Name = buttonEvent.ColumnName, HeaderText = buttonEvent.HeaderText, Text = buttonEvent.ColumnName, UseColumnTextForButtonValue = true
                });
                target.CellContentClick += (sender, e) =>
                {
                    if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && target.Columns[e.ColumnIndex].Name == buttonEvent.ColumnName)
                        buttonEvent.Action?.Invoke(target.Rows[e.RowIndex].DataBoundItem);
                };
            }
        }

        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            base.OnColumnAdded(e);
            string header = e.Column.HeaderText;
            if (!string.IsNullOrEmpty(e.Column.DataPropertyName)) e.Column.Name = e.Column.DataPropertyName;   // Mono names it by its header
            e.Column.HeaderText = header;
            PropertyDescriptor property = e.Column.IsDataBound && DataSource != null
                ? ListBindingHelper.GetListItemProperties(DataSource).Find(e.Column.DataPropertyName, false) : null;
            if (property?.Attributes[typeof(VisibleAttribute)] is VisibleAttribute visible && !visible.Visible) e.Column.Visible = false;
            if (property != null) e.Column.ReadOnly = property.IsReadOnly;   // Mono makes every column of a plain list read-only
            if (ColumnsToBold.Contains(e.Column.Name)) e.Column.DefaultCellStyle.Font = new Font(Font, FontStyle.Bold);
            HideColumns();
        }

        private void HideColumns()
        {
            foreach (DataGridViewColumn column in Columns)
                if (_columnsToHide.Contains(column.Name) || _columnsNotAvailable.Contains(column.Name)) column.Visible = false;
        }

        /// <summary>Opens the detail grid under the current row with the first list its item holds.</summary>
        private void ShowDetail()
        {
            if (CustomDataGridViewDetail == null) return;
            if (_detailRow?.DataGridView == this && _detailRow.Index >= 0) OpenRow(_detailRow, 0);
            _detailRow = CurrentRow;
            object item = _detailRow?.DataBoundItem;
            IList details = item?.GetType().GetProperties().Where(p => typeof(IList).IsAssignableFrom(p.PropertyType)).Select(p => p.GetValue(item)).OfType<IList>().FirstOrDefault();
            CustomDataGridViewDetail.Visible = details != null;
            if (details == null) return;
            CustomDataGridViewDetail.DefaultDataGridViewConfiguration = DefaultDataGridViewConfigurationDetail;
            CustomDataGridViewDetail.DataSource = details;
            OpenRow(_detailRow, DetailHeight);
            PlaceDetail();
        }

        /// <summary>Makes room under the row's cells for the detail grid (height 0: none).</summary>
        private void OpenRow(DataGridViewRow row, int height)
        {
            row.DividerHeight = height;
            row.Height = RowTemplate.Height + height;
        }

        private void PlaceDetail()
        {
            if (CustomDataGridViewDetail == null || _detailRow?.DataGridView != this || _detailRow.Index < 0) return;
            Rectangle row = GetRowDisplayRectangle(_detailRow.Index, false);
            int left = RowHeadersVisible ? RowHeadersWidth : 0;
            CustomDataGridViewDetail.SetBounds(left + 2, row.Bottom - DetailHeight + 2, Math.Max(row.Right - left - 4, 0), DetailHeight - 4);
            CustomDataGridViewDetail.Visible = row.Height > DetailHeight;
        }

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            if (CurrentRow != _detailRow) ShowDetail();
        }

        protected override void OnDataSourceChanged(EventArgs e)
        {
            _detailRow = null;
            base.OnDataSourceChanged(e);
        }

        protected override void OnScroll(ScrollEventArgs e)
        {
            base.OnScroll(e);
            PlaceDetail();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            PlaceDetail();
        }

        protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            PlaceDetail();
        }

        protected override void OnColumnHeadersHeightChanged(EventArgs e)
        {
            base.OnColumnHeadersHeightChanged(e);
            PlaceDetail();
        }
    }
}

namespace SmartFramework.Sage50c.Views.UserControls
{
    /// <summary>
    /// The company's sales documents to work on: those of TransDocument and TransSerial (when not given, of the document types and series of
    /// the filters), of PartyIDs when given, with the numbers in TransDocNumbers ticked. DataTable holds the ticked documents (TransDocument,
    /// TransSerial, TransDocNumber, CreateDate, PartyID, PartyName, TotalTransactionAmount); IsFinished is raised when they are loaded and
    /// whenever the ticks change.
    /// </summary>
    public class ChooseDocumentToWorkUserControlSingle : UserControl
    {
        private const string Selected = "Selecionado";
        private readonly System.Windows.Forms.DataGridView _grid = new System.Windows.Forms.DataGridView
        {
            Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };
        private DataTable _documents = new DataTable();

        public delegate void IsFinishedEventHandler(object sender, EventArgs e);

        public event IsFinishedEventHandler IsFinished;

        public ChooseDocumentToWorkUserControlSingle()
        {
            Controls.Add(_grid);
            _grid.CurrentCellDirtyStateChanged += (sender, e) => _grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            _grid.CellValueChanged += (sender, e) => { if (e.RowIndex >= 0) TakeSelection(); };
        }

        public DataTable DataTable { get; set; }
        public ItemTransaction ItemTransaction { get; set; }
        public bool MultiSelect { get; set; }
        public List<double> PartyIDs { get; set; } = new List<double>();
        public ISmartApp SmartApp { get; set; }
        public List<double> TransDocNumbers { get; set; } = new List<double>();
        public string TransDocument { get; set; }
        public List<string> TransDocumentFilter { get; set; } = new List<string>();
        public string TransSerial { get; set; }

        public void LoadData(ISmartApp smartApp, List<double> transDocNumbers, List<double> partyIDs, string transDocument, string transSerial, bool multiSelect,
            ItemTransaction itemTransaction, List<string> transDocumentFilter, List<string> transSerialFilter)
        {
            SmartApp = smartApp;
            TransDocNumbers = transDocNumbers ?? new List<double>();
            PartyIDs = partyIDs ?? new List<double>();
            TransDocument = transDocument;
            TransSerial = transSerial;
            MultiSelect = multiSelect;
            ItemTransaction = itemTransaction;
            TransDocumentFilter = transDocumentFilter ?? new List<string>();

            Func<IEnumerable<string>, string> texts = values => string.Join(", ", values.Select(v => "'" + v.Replace("'", "''") + "'"));
            var where = new List<string>();
            if (!string.IsNullOrEmpty(transDocument)) where.Add("TransDocument = " + texts(new[] { transDocument }));
            else if (TransDocumentFilter.Count > 0) where.Add("TransDocument IN (" + texts(TransDocumentFilter) + ")");
            if (!string.IsNullOrEmpty(transSerial)) where.Add("TransSerial = " + texts(new[] { transSerial }));
            else if (transSerialFilter?.Count > 0) where.Add("TransSerial IN (" + texts(transSerialFilter) + ")");
            if (PartyIDs.Count > 0) where.Add("PartyID IN (" + string.Join(", ", PartyIDs.Select(p => p.ToString(CultureInfo.InvariantCulture))) + ")");
            _documents = smartApp.SageControllers.Query.DynamicSqlQueryV2("SELECT TransDocument, TransSerial, TransDocNumber, CreateDate, PartyID, PartyName, "
                + "TotalTransactionAmount FROM SaleTransaction" + (where.Count > 0 ? " WHERE " + string.Join(" AND ", where) : string.Empty)
                + " ORDER BY TransDocument, TransSerial, TransDocNumber");
            _documents.Columns.Add(Selected, typeof(bool)).SetOrdinal(0);
            foreach (DataRow row in _documents.Rows) row[Selected] = TransDocNumbers.Contains(Convert.ToDouble(row["TransDocNumber"], CultureInfo.InvariantCulture));
            _grid.DataSource = _documents;
            foreach (DataGridViewColumn column in _grid.Columns) column.ReadOnly = column.Name != Selected;
            TakeSelection();
        }

        private void TakeSelection()
        {
            DataTable selected = _documents.Clone();
            foreach (DataRow row in _documents.Rows)
                if (row[Selected] is bool ticked && ticked) selected.ImportRow(row);
            selected.Columns.Remove(Selected);
            DataTable = selected;
            IsFinished?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>A progress bar above a status line.</summary>
    public class ProgressBarUserControl : UserControl
    {
        private readonly ProgressBar _bar = new ProgressBar { Dock = DockStyle.Top, Height = 24 };
        private readonly Label _status = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };

        public ProgressBarUserControl()
        {
            Padding = new Padding(8);
            Controls.Add(_status);
            Controls.Add(_bar);
        }

        public void ProgressBarSetMaximum(int maximum) => _bar.Maximum = Math.Max(maximum, 1);

        public void ProgressBarSetValue(int value) => _bar.Value = Math.Max(_bar.Minimum, Math.Min(value, _bar.Maximum));

        public void ProgressBarStepIncrement() => ProgressBarSetValue(_bar.Value + 1);

        public void LabelStatusProcessMessage(string message) => _status.Text = message;
    }

    /// <summary>
    /// A screen that runs its ExecuteFunction on a worker thread (StartProcess) behind a progress bar. The work reaches the screen through
    /// InvokeAction and ends with RaiseProcessFinished (ProcessFinished); an error it lets out ends it unsuccessfully.
    /// </summary>
    public class UserControlProgressBarFinal : UserControl
    {
        protected ProgressBarUserControl progressBarUserControl1 = new ProgressBarUserControl { Dock = DockStyle.Fill };

        public UserControlProgressBarFinal()
        {
            Controls.Add(progressBarUserControl1);
        }

        public ISmartApp SmartApp { get; set; }
        public CultureInfo CurrentUICulture { get; set; } = Thread.CurrentThread.CurrentUICulture;
        public int ProgressBarMaximum { get; set; }
        public bool Success { get; set; }
        public string SuccessMessage { get; set; }

        public event EventHandler ProcessFinished;

        public virtual void ExecuteFunction(CancellationToken cancellationToken)
        {
        }

        public void StartProcess()
        {
            Task.Run(() =>
            {
                try
                {
                    ExecuteFunction(CancellationToken.None);
                }
                catch (Exception ex)
                {
                    Success = false;
                    SuccessMessage = ex.Message;
                    SmartApp?.Logger.Error(ex);
                    InvokeAction(RaiseProcessFinished);
                }
            });
        }

        public void InvokeAction(Action action)
        {
            if (InvokeRequired) Invoke(action);
            else action();
        }

        public void RaiseProcessFinished() => ProcessFinished?.Invoke(this, EventArgs.Empty);
    }
}
