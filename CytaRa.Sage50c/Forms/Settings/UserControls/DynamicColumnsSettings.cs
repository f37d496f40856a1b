/*
 * Edits a list of dynamic columns in a bound grid. LoadData stores the list, fills the read-only
 * variable list and binds the grid through a BindingSource. ConfigureDataGridView then hides
 * ColumnName, relabels the headers and swaps the ColumnType text column for a combo column of
 * localized type names. Grid edits land in the same DynamicColumn objects, so Save only filters
 * DynamicColumns. Ctrl+V pastes clipboard text into the current cell, and the sample button copies
 * an example query to the clipboard and shows it with the variable names.
 */
using CytaRa.Models;
using SmartFramework.Sage50c.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using CytaRa.Sage50c.Localization;
using VBA;

namespace CytaRa.Sage50c.Forms.Settings.UserControls
{
    public partial class DynamicColumnsSettings : UserControl
    {
        /// <summary>
        /// Set only by LoadData; BSample_Click reads it to show its message, so LoadData must run
        /// before the button is used.
        /// </summary>
        private ISmartApp SmartApp { get; set; }
        public List<DynamicColumn> DynamicColumns { get; set; }

        public DynamicColumnsSettings()
        {
            InitializeComponent();
            // Mono builds the grid's columns again when its tab is first shown: they get their headers again, the type after the column
            dataGridView1.DataBindingComplete += (sender, e) =>
            {
                // ConfigureDataGridView hides ColumnName, so a visible ColumnName marks a freshly
                // built, unconfigured set of columns. Once configured, later binding passes return
                // here, and the combo column is not replaced again.
                if (!dataGridView1.Columns["ColumnName"].Visible) return;
                // The replacement combo column copies the old type column's DisplayIndex, so
                // placing the type column here first fixes where the combo lands.
                dataGridView1.Columns["ColumnType"].DisplayIndex = dataGridView1.Columns["HeaderText"].DisplayIndex;
                ConfigureDataGridView();
            };
        }

        private void PasteClipboardData()
        {
            // Nothing is pasted when the clipboard has no text, no cell is current, or the cell is
            // read-only; ProcessCmdKey still reports the key as handled.
            if (Clipboard.ContainsText() && dataGridView1.CurrentCell != null && !dataGridView1.CurrentCell.ReadOnly)
            {
                string clipboardText = Clipboard.GetText();
                // Pasting runs through begin-edit, set, end-edit and commit, so the text takes the
                // same path to the bound item as a typed value.
                dataGridView1.BeginEdit(true);
                dataGridView1.CurrentCell.Value = clipboardText;
                dataGridView1.EndEdit();
                dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
                dataGridView1.Refresh();
            }
        }

        /// <summary>
        /// Columns are found by the DynamicColumn property names they were generated from, so the
        /// grid must already be bound. The loop removes at most one column and leaves at once,
        /// because the collection has just changed under the enumeration.
        /// </summary>
        private void ConfigureDataGridView()
        {
            var columnName = "ColumnType";           

            dataGridView1.Columns["Query"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridView1.Columns["ColumnName"].Visible = false;

            dataGridView1.Columns["HeaderText"].HeaderText = Global.InfoColumn;
            dataGridView1.Columns["ColumnType"].HeaderText = Global.InfoType;
            dataGridView1.Columns["Active"].HeaderText = Global.InfoActive;

            foreach (DataGridViewColumn column in dataGridView1.Columns)
            {
                if (column.DataPropertyName == columnName)
                {
                    dataGridView1.Columns.Remove(column);

                    // Localized names keyed by DynamicColumnType: the Key is stored in the bound
                    // item and the Value is shown, as ValueMember and DisplayMember below set.
                    var enumValues = EnumHelper.GetEnumLocalizedValues();

                    var newComboBoxColumn = new DataGridViewComboBoxColumn
                    {
                        CellTemplate = new ColumnTypeCell(),
                        Name = columnName,
                        HeaderText = Global.InfoType,
                        DataPropertyName = columnName,
                        DataSource = new BindingSource(enumValues, null),
                        ValueMember = "Key",
                        DisplayMember = "Value",
                        DisplayIndex = column.DisplayIndex,
                    };

                    // The column is added at the end of the collection, but the copied
                    // DisplayIndex keeps it on screen where the removed column stood.
                    dataGridView1.Columns.Add(newComboBoxColumn);
                    break;
                }
            }
        }

        /// <summary>The type's cell: shows the type's name and stores the type whose name is chosen (Mono's combo cell shows the
        /// value itself and parses the chosen name back as the value).</summary>
        private class ColumnTypeCell : DataGridViewComboBoxCell
        {
            /// <summary>
            /// A DynamicColumnType shows as its localized name from the same dictionary. Any other
            /// value, such as null on the new row, goes to the base formatting.
            /// </summary>
            protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter,
                TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
                => value is DynamicColumnType type ? EnumHelper.GetEnumLocalizedValues()[type]
                    : base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);

            /// <summary>
            /// Reverse lookup by displayed name. A text matching no name yields the default pair,
            /// whose Key is the enum's zero value.
            /// </summary>
            public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
                => EnumHelper.GetEnumLocalizedValues().FirstOrDefault(type => type.Value == formattedValue as string).Key;

            /// <summary>The list opens on the cell's own type (Mono's opens on the type chosen in the cell edited before).</summary>
            public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
            {
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
                // FindStringExact returns -1 when the text is absent, which leaves the list with
                // no selection.
                if (DataGridView.EditingControl is ComboBox editor) editor.SelectedIndex = editor.FindStringExact(initialFormattedValue as string);
            }
        }

        /// <summary>The columns' grid: entering its new row adds one column, taken away again when another row is entered while it is untouched
        /// (Mono's grid keeps every column its new row adds, and some clicks on that row end the host).</summary>
        private class ColumnsGrid : DataGridView
        {
            /// <summary>
            /// The DynamicColumn inserted when the new row was entered. It is cleared once any of
            /// its cells changes or once it is removed; null when no untouched row is pending.
            /// </summary>
            private object added;

            protected override void OnUserAddedRow(DataGridViewRowEventArgs e)
            {
                // CurrentCellAddress.X is -1 when no cell is current, so it is clamped to 0 and
                // focus returns to the first column.
                int column = Math.Max(0, CurrentCellAddress.X);
                ((BindingSource)DataSource).Add(added = new DynamicColumn());
                // BeginInvoke needs a window handle, hence the check. The focus move runs after
                // the grid finishes this event; NewRowIndex - 1 is the item just added to the
                // source.
                if (IsHandleCreated)
                    BeginInvoke((Action)(() => CurrentCell = Rows[NewRowIndex - 1].Cells[column]));
            }

            protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
            {
                // Any edit on the pending item's row keeps that item for good.
                if (e.RowIndex >= 0 && Rows[e.RowIndex].DataBoundItem == added)
                    added = null;
                base.OnCellValueChanged(e);
            }

            protected override void OnRowEnter(DataGridViewCellEventArgs e)
            {
                object left = added;
                // Entering a different row while the pending item is untouched removes it. The
                // item is captured in left before added is cleared, and the removal is posted so
                // the source does not change during the grid's row-enter handling.
                if (left != null && Rows[e.RowIndex].DataBoundItem != left)
                {
                    added = null;
                    BeginInvoke((Action)(() => ((BindingSource)DataSource).Remove(left)));
                }
                base.OnRowEnter(e);
            }
        }

        /// <summary>
        /// The BindingSource wraps the caller's list, so rows added or edited in the grid change
        /// that same list.
        /// </summary>
        public void LoadData(List<DynamicColumn> dynamicColumns, ISmartApp smartApp)
        {
            SmartApp = smartApp;
            DynamicColumns = dynamicColumns;
            // Names are the first item of each tuple, joined by single spaces.
            TbVariables.Text = string.Join(" ", App.DynamicColumnsListVariables.ConvertAll(v => v.Item1));

            dataGridView1.DataSource = new BindingSource(DynamicColumns, null);

            ConfigureDataGridView();
        }

        /// <summary>
        /// Returns a new list; rows with both HeaderText and Query empty are dropped, and
        /// DynamicColumns itself is left as is.
        /// </summary>
        public List<DynamicColumn> Save()
        {
            return DynamicColumns.Where(w => !string.IsNullOrEmpty(w.HeaderText) || !string.IsNullOrEmpty(w.Query)).ToList();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Checked before the grid's own key handling and always consumed, even when
            // PasteClipboardData pastes nothing.
            if (keyData == (Keys.V | Keys.Control))
            {
                PasteClipboardData();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void BSample_Click(object sender, EventArgs e)
        {
            string query =
                "declare @TransDocumentVar varchar(max) = '@TransDocument';\r\n" +
                "declare @TransSerialVar varchar(max) = '@TransSerial';\r\n" +
                "declare @TransDocNumberVar int = @TransDocNumber;\r\n" +
                "select top 1 left(PartyName,5) from SaleTransaction where TransDocument=@TransDocumentVar and TransSerial=@TransSerialVar and TransDocNumber=@TransDocNumberVar;";

            string msg = $"{Global.InfoListVars}: {string.Join(" ", App.DynamicColumnsListVariables.ConvertAll(v => v.Item1)) }\r\n\n{Global.InfoExample}:\r\n\n{query}\r\n\n{Global.InfoQueryCopiedToClipboard}";
            // The query is copied before the blocking message box, so it is already on the
            // clipboard while the box is open.
            Clipboard.SetText(query);
            SmartApp.Engine.CoreGlobalSettings.MsgBoxFrontOffice(msg, VbMsgBoxStyle.vbOKOnly, Extender.MsgTitle);
        }
    }
}
