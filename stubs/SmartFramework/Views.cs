// Stand-in for SmartFramework's WinForms components (SmartFramework.Sage50c.Views.Component, SmartFramework.Sage50c.Views.UserControls):
// combo and text boxes, the grid of typed columns bound to a table, and the customer and item pickers of settings screens.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SmartFramework.Sage50c.Interfaces;

namespace SmartFramework.Sage50c.Views.Component
{
    /// <summary>A combo box; AddEmptyLine* describe the empty first line that lists filled by the add-in start with.</summary>
    public class ComboBox : System.Windows.Forms.ComboBox
    {
        public ComboBox() { }

        public ComboBox(IContainer container) : this()
        {
            container?.Add(this);
        }

        /// <summary>A list set again starts at its first item (Mono would keep the old position, maybe past the end of the list).</summary>
        protected override void OnDataSourceChanged(EventArgs e)
        {
            if (DataSource == null) BindingContext = new BindingContext();
            base.OnDataSourceChanged(e);
        }

        public bool AddEmptyLine { get; set; }
        public string AddEmptyLineText { get; set; } = string.Empty;
        public int AddEmptyLineValue { get; set; } = -1;
        public bool LoadOnInitialize { get; set; }
    }

    /// <summary>A text box with a cue (the hint kept for an empty box).</summary>
    public class TextBox : System.Windows.Forms.TextBox
    {
        public TextBox() { }

        public TextBox(IContainer container) : this()
        {
            container?.Add(this);
        }

        public string Cue { get; set; }
    }
}

namespace SmartFramework.Sage50c.Views.UserControls
{
    public enum TypeColumn
    {
        TextBox,
        Combo,
        Combobox = Combo,
        ComboBox = Combo,
        cbColumn = Combo
    }

    /// <summary>A column of <see cref="DataGridViewSD"/>: a text column, or a combo listing DataTable's ValueMember/DisplayMember.</summary>
    public class DataGridViewSDColumn
    {
        public string Name { get; set; }
        public string HeaderText { get; set; }
        public TypeColumn TypeColumn { get; set; }
        public DataTable DataTable { get; set; }
        public object DefaultValue { get; set; }
        public string ValueMember { get; set; }
        public string DisplayMember { get; set; }
        public bool Visible { get; set; } = true;
    }

    /// <summary>A grid bound to DataTableSD that shows the columns of ColumnList; new rows take each column's DefaultValue.</summary>
    public class DataGridViewSD : UserControl
    {
        public DataGridViewSD()
        {
            DataGridView = new TableGrid
            {
                Dock = DockStyle.Fill,
                AutoGenerateColumns = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            DataGridView.DataError += (sender, e) => e.ThrowException = false;
            Controls.Add(DataGridView);
        }

        public List<DataGridViewSDColumn> ColumnList { get; set; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataTable DataTableSD { get; set; } = new DataTable();

        [Browsable(false)]
        public System.Windows.Forms.DataGridView DataGridView { get; }

        public void LoadData()
        {
            DataGridView.DataSource = null;
            DataGridView.Columns.Clear();
            if (DataTableSD == null) DataTableSD = new DataTable();
            foreach (DataGridViewSDColumn column in ColumnList ?? new List<DataGridViewSDColumn>())
            {
                DataColumn data = DataTableSD.Columns[column.Name] ?? DataTableSD.Columns.Add(column.Name, typeof(string));
                DataGridViewColumn gridColumn;
                if (column.TypeColumn == TypeColumn.Combo)
                {
                    gridColumn = new DataGridViewComboBoxColumn
                    {
                        CellTemplate = new ListComboBoxCell(),
                        DataSource = WithValueType(column.DataTable, column.ValueMember, data.DataType),
                        ValueMember = column.ValueMember,
                        DisplayMember = column.DisplayMember
                    };
                }
                else
                {
                    gridColumn = new DataGridViewTextBoxColumn();
                }
                gridColumn.Name = column.Name;
                gridColumn.DataPropertyName = column.Name;
                gridColumn.HeaderText = column.HeaderText;
                gridColumn.Visible = column.Visible;
                DataGridView.Columns.Add(gridColumn);
                if (column.DefaultValue != null)
                {
                    try { data.DefaultValue = Convert.ChangeType(column.DefaultValue, data.DataType); }
                    catch (Exception) { }
                }
            }
            DataGridView.DataSource = DataTableSD;
        }

        /// <summary>The grid: a row the user starts by a click is added to the table at once, with its default values; the current
        /// cell stays on the table's last row (Mono's own new row adds the row twice through the table's view and loses the current
        /// row, so that Delete ends the program, and starts one whenever the current cell lands on the new row, as after a Delete).</summary>
        private class TableGrid : System.Windows.Forms.DataGridView
        {
            protected override void OnUserAddedRow(DataGridViewRowEventArgs e)
            {
                if (!(DataSource is DataTable table))
                {
                    base.OnUserAddedRow(e);
                    return;
                }
                int column = Math.Max(0, CurrentCellAddress.X);
                if (MouseButtons != MouseButtons.None)
                    table.Rows.Add(table.NewRow());
                if (IsHandleCreated)
                    BeginInvoke((Action)(() => CurrentCell = NewRowIndex > 0 ? Rows[NewRowIndex - 1].Cells[column] : null));
            }
        }

        /// <summary>A combo cell that shows its value's DisplayMember and stores the ValueMember of the item chosen
        /// (Mono's own cell shows the raw value and parses the chosen text back as the value).</summary>
        private class ListComboBoxCell : DataGridViewComboBoxCell
        {
            private DataGridViewComboBoxColumn Column => (DataGridViewComboBoxColumn)OwningColumn;

            /// <summary>The wanted member of the list's item whose member shows the same text as the value; null when none does.</summary>
            private object Lookup(string member, object value, string wanted) => Column?.DataSource is DataTable list && value != null
                ? list.Rows.Cast<DataRow>().FirstOrDefault(row => Convert.ToString(row[member]) == Convert.ToString(value))?[wanted] : null;

            protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter,
                TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
                => Lookup(Column?.ValueMember, value, Column?.DisplayMember)?.ToString()
                    ?? base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);

            public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
                => Lookup(Column?.DisplayMember, formattedValue, Column?.ValueMember)
                    ?? base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);

            /// <summary>The editor opens on the cell's item (Mono's keeps the item chosen in the cell edited before).</summary>
            public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
            {
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
                if (DataGridView.EditingControl is System.Windows.Forms.ComboBox editor) editor.SelectedIndex = editor.FindStringExact(initialFormattedValue as string);
            }
        }

        /// <summary>The list with its value column of the grid's type, so that combo cells find their values.</summary>
        private static DataTable WithValueType(DataTable list, string valueMember, Type type)
        {
            if (list == null || string.IsNullOrEmpty(valueMember) || !list.Columns.Contains(valueMember) || list.Columns[valueMember].DataType == type)
                return list;
            DataTable copy = list.Clone();
            copy.Columns[valueMember].DataType = type;
            foreach (DataRow row in list.Rows) copy.ImportRow(row);
            return copy;
        }
    }

    /// <summary>A list of the company's records to tick, kept by ID; data comes from the running app (Shared.SmartApp).</summary>
    public abstract class SelectionSettingsUserControl<T> : UserControl
    {
        private readonly DataTable _table = new DataTable();
        private List<T> _selected = new List<T>();

        protected SelectionSettingsUserControl()
        {
            _table.Columns.Add("Selected", typeof(bool));
            _table.Columns.Add("ID", typeof(T));
            _table.Columns.Add("Description", typeof(string));
            Grid = new System.Windows.Forms.DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, RowHeadersVisible = false };
            Controls.Add(Grid);
        }

        protected System.Windows.Forms.DataGridView Grid { get; }

        protected abstract string Query { get; }

        protected DataTable Table => _table;

        public void LoadData()
        {
            ISmartApp smartApp = Shared.SmartApp;
            _table.Rows.Clear();
            if (smartApp != null)
                foreach (DataRow row in smartApp.SageControllers.Query.DynamicSqlQueryV2(Query).Rows)
                    _table.Rows.Add(false, Convert.ChangeType(row[0], typeof(T)), row[1] as string);
            Grid.DataSource = _table;
            Grid.Columns["ID"].ReadOnly = true;
            Grid.Columns["Description"].ReadOnly = true;
            Grid.Columns["Selected"].HeaderText = string.Empty;
            Grid.Columns["ID"].HeaderText = "Código";
            Grid.Columns["Description"].HeaderText = "Nome";
            ShowSelected();
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual List<T> SelectedIDs
        {
            get
            {
                Grid.EndEdit();
                return _table.Rows.Count == 0 ? _selected.ToList()
                    : _table.Rows.Cast<DataRow>().Where(r => r["Selected"] is bool b && b).Select(r => (T)r["ID"]).ToList();
            }
            set
            {
                _selected = value?.ToList() ?? new List<T>();
                ShowSelected();
            }
        }

        protected virtual void ShowSelected()
        {
            foreach (DataRow row in _table.Rows) row["Selected"] = _selected.Contains((T)row["ID"]);
        }
    }

    /// <summary>The customers to filter on.</summary>
    public class CustomerSelectionSettingsUserControl : SelectionSettingsUserControl<double>
    {
        protected override string Query => "SELECT CustomerID, OrganizationName FROM Customer ORDER BY CustomerID";
    }

    /// <summary>Items to pick: a ticked list, or with ShowDataGridView off a combo box of one item.</summary>
    public class ItemSelectionSettingsUserControl : SelectionSettingsUserControl<string>
    {
        private readonly System.Windows.Forms.ComboBox _combo = new System.Windows.Forms.ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        private bool _showDataGridView = true;

        public ItemSelectionSettingsUserControl()
        {
            Controls.Add(_combo);
            ShowDataGridView = true;
        }

        protected override string Query => "SELECT ItemID, Description FROM Item ORDER BY ItemID";

        public bool ShowDataGridView
        {
            get => _showDataGridView;
            set
            {
                _showDataGridView = value;
                Grid.Visible = value;
                _combo.Visible = !value;
            }
        }

        public override List<string> SelectedIDs
        {
            get => ShowDataGridView ? base.SelectedIDs
                : _combo.SelectedValue is string id && id.Length > 0 ? new List<string> { id } : new List<string>();
            set => base.SelectedIDs = value;
        }

        protected override void ShowSelected()
        {
            base.ShowSelected();
            if (_combo.DataSource == null && Table.Rows.Count > 0)
            {
                var items = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>(string.Empty, string.Empty) };
                items.AddRange(Table.Rows.Cast<DataRow>().Select(r => new KeyValuePair<string, string>((string)r["ID"], r["ID"] + " - " + r["Description"])));
                _combo.DataSource = items;
                _combo.ValueMember = "Key";
                _combo.DisplayMember = "Value";
            }
            if (_combo.DataSource != null)
                _combo.SelectedValue = Table.Rows.Cast<DataRow>().Where(r => (bool)r["Selected"]).Select(r => (string)r["ID"]).FirstOrDefault() ?? string.Empty;
        }
    }
}
