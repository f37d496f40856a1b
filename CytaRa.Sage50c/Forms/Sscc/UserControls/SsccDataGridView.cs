/*
 * A user control that keeps a grid of label rows bound to a DataTable whose columns come from
 * App.DataGridViewConfigurationSSCC. Loading the control (or CleanDataGrid) replaces the grid's
 * DataSource with an empty table built from that configuration. Rows enter through AddDataRow,
 * either called directly or through a drop of another grid's selected rows. AddDataRow skips a row
 * whose ColumnDetailID is already present or whose "Quant." is not positive. It then copies shared
 * columns, fills the GTIN column, runs ExtensibilityHelper and the configured dynamic SQL queries,
 * and appends the row. Removals, drops and cell edits are reported to the host through events that
 * carry the affected DataRow.
 */
using SmartFramework.Sage50c.Interfaces;
using SmartFramework.Sage50c.Models;
using SmartFramework.Sage50c.Views.Component;
using CustomDataGridView.Lib.Models;
using CytaRa.Helpers;
using CytaRa.Models;
using CytaRa.Sage50c.Properties;
using S50cBE22;
using S50cCore22;
using S50cDL22.BasicStructures;
using S50cDL22.InterfaceExtentions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace CytaRa.Sage50c.Forms.Sscc.UserControls
{
    public partial class SsccDataGridView : UserControl
    {

        /// <summary>
        /// All four delegates share one signature, so a host can attach a single handler taking
        /// UserRowEventArgs to any of the events.
        /// </summary>
        public delegate void UserDeletedRowEventHandler(object sender, UserRowEventArgs e);
        public delegate void UserAddedRowEventHandler(object sender, UserRowEventArgs e);
        public delegate void UserUpdatedRowEventHandler(object sender, UserRowEventArgs e);
        public delegate void UserUpdatedCellEventHandler(object sender, UserRowEventArgs e);

        /// <summary>
        /// Raised from two paths, each time before the row leaves the table: when the user deletes
        /// a grid row, and when DeleteDataRow is called.
        /// </summary>
        public event UserDeletedRowEventHandler UserDeletedRow;
        /// <summary>
        /// Raised only from a drag-drop, with the source grid's row rather than the copy added
        /// here; direct AddDataRow calls do not raise it.
        /// </summary>
        public event UserAddedRowEventHandler UserAddedRow;
        public event UserUpdatedRowEventHandler UserUpdatedRow;
        /// <summary>
        /// Raised each time a cell edit ends, carrying the whole bound DataRow rather than the
        /// edited cell.
        /// </summary>
        public event UserUpdatedCellEventHandler UserUpdatedCell;

        private DataGridViewRow draggingRow = null;
        private int rowIndexFromMouseDown;    
        private readonly int rowIndexOfItemUnderMouseToDrop;

        /// <summary>
        /// Supplies the column configuration, the dynamic column settings and the placeholder list;
        /// AddDataRow also logs and shows errors through App.SmartApp.
        /// </summary>
        public App App { get; set; }
        /// <summary>
        /// RunDynamicQueries runs its SQL and logs failures through this instance, so it must be
        /// set before rows with active dynamic columns are added.
        /// </summary>
        public ISmartApp SmartApp { get; set; }
        /// <summary>
        /// Copied to the inner grid only in LoadDataGridView, so a change takes effect on the next
        /// load.
        /// </summary>
        public short WorkstationID { get; set; } = 0;
        public bool DataGridViewReadOnly { get => dataGridViewPalete.ReadOnly; set => dataGridViewPalete.ReadOnly = value; }
        /// <summary>
        /// When true, neither the Load event nor CleanDataGrid builds the table schema; the host
        /// must call LoadDataGridView itself before adding rows.
        /// </summary>
        public bool DisableOnLoadEvent { get; set; } = false;
        public SmartFramework.Sage50c.Views.Component.DataGridView DataGridView { get => this.dataGridViewPalete; }
        /// <summary>
        /// Names listed here make AddDataRow leave the GTIN column as copied from the source row;
        /// CleanDataGrid appends to it and this class never removes entries.
        /// </summary>
        List<string> ColumnsNotToAutoFill { get; set; } = new List<string>(); 

        /// <summary>
        /// Used by the designer; App and SmartApp stay null until the host assigns them.
        /// </summary>
        public SsccDataGridView()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Chains to the parameterless constructor so InitializeComponent runs before the
        /// properties are set.
        /// </summary>
        public SsccDataGridView(ISmartApp smartApp, App app, short workstationID, bool disableOnLoadEvent = false)
            : this()
        {
            this.SmartApp = smartApp;
            this.App = app;
            this.WorkstationID = workstationID;
            this.DisableOnLoadEvent = disableOnLoadEvent;
        }
        /// <summary>
        /// Builds an empty table with one typed column per configured column, in configuration
        /// order; with no App the table has no columns.
        /// </summary>
        private DataTable GetDataTableSchema()
        {
            DataTable dt = new DataTable();
            this.App?.DataGridViewConfigurationSSCC.Columns.ForEach(fe => dt.Columns.Add(fe.ColumnName, fe.Type));
            return dt;
        }
        /// <summary>
        /// Limpar dados do dataGrid e adicionar as colunas do novo modelo
        /// </summary>
        /// <param name="columnsNotToAutoFill">Colunas do novo modelo que não serão preenchidas automatico quando adicionar novo linha</param>
        /// <returns></returns>
        public async Task CleanDataGrid(IEnumerable<string> columnsNotToAutoFill = null)
        {
            // Entries are added on top of those from earlier calls, so the list only grows.
            if (columnsNotToAutoFill != null)
            {
                ColumnsNotToAutoFill.AddRange(columnsNotToAutoFill);
            }
            // The reset runs on the UI thread through Invoke, which blocks the worker until it
            // finishes, so the awaited task completes only after the grid holds a fresh empty
            // table and its old rows are gone.
            await Task.Run(() =>
            {
                this.Invoke((MethodInvoker)(() =>
                {
                    SsccDataGridView_Load(null, null);
                }));
            });
        }
        /// <summary>
        /// Correr as queries dinâmicas
        /// </summary>
        /// <param name="dataRow">Esta é a row que vamos adicionar ao datagrid</param>
        private void RunDynamicQueries(DataRow dataRow)
        {
            DataRow feDocumentDetail = null;
            string query = string.Empty;
            string valueToSetString = string.Empty;
            // Only active dynamic columns with a non-empty query run, in settings order; if
            // Settings, Sscc or DynamicColumns is null, nothing runs.
            App.Settings?.Sscc?.DynamicColumns?
                  .Where(w => !string.IsNullOrEmpty(w.Query) && w.Active).ToList()
                  .ForEach(feDynamicQuery =>
                  {
                      feDocumentDetail = dataRow;
                      // Each dynamic column starts again from its own query text, so placeholder
                      // substitutions from the previous column do not carry over.
                      query = feDynamicQuery.Query;
                      switch (feDynamicQuery.ColumnType)
                      {
                          case DynamicColumnType.BasedSalesOrderQuantity:
                              // Each tuple pairs a placeholder (Item1) with a row column name
                              // (Item2). A missing column substitutes "0", while a DBNull value
                              // leaves that placeholder untouched.
                              App.DynamicColumnsListVariables.ForEach(feDynamicColumnVarable =>
                              {
                                  var columnValue = (feDocumentDetail.Table.Columns[feDynamicColumnVarable.Item2] != null) ? feDocumentDetail[feDynamicColumnVarable.Item2] : "0";
                                  if (columnValue != null && columnValue != DBNull.Value)
                                  {
                                      // The lookarounds match the placeholder only when no word
                                      // character touches it. With "@Qty" and a value of 12.5,
                                      // "@Qty>0" becomes "12.5>0", but "@QtyBox" is left alone.
                                      var regexString = $@"(?<!\w){Regex.Escape(feDynamicColumnVarable.Item1)}(?!\w)";
                                      // Invariant culture keeps the decimal point as "." whatever
                                      // the machine culture, and single quotes are doubled so that
                                      // O'Neil becomes O''Neil inside a SQL literal.
                                      query = Regex.Replace(query, regexString, Convert.ToString(columnValue, CultureInfo.InvariantCulture).Replace("'", "''"));
                                  }
                              });

                              try
                              {
                                  using (var dataTable =
                                      SmartApp.SageControllers.Query.DynamicSqlQueryV2(query, 15))
                                  {
                                      // Only the first column of the first row is used. A null or
                                      // empty result leaves the cell unchanged, and any exception
                                      // is logged and the row is still added.
                                      valueToSetString = dataTable
                                      ?.Rows
                                      ?.Cast<DataRow>()
                                      .FirstOrDefault()?[0]
                                      ?.ToString();
                                      if (!string.IsNullOrEmpty(valueToSetString))
                                      {
                                          feDocumentDetail[feDynamicQuery.ColumnName] = valueToSetString;
                                      }
                                  }
                              }
                              catch (Exception ex)
                              {
                                  SmartApp.Logger.Error(ex);
                              }

                              break;
                          // Same substitution and first-cell rule as the case above; only the
                          // setting's column type differs.
                          case DynamicColumnType.BasedSalesOrderPalletsQuantity:
                              App.DynamicColumnsListVariables.ForEach(feDynamicColumnVarable =>
                              {
                                  var columnValue = (feDocumentDetail.Table.Columns[feDynamicColumnVarable.Item2] != null) ? feDocumentDetail[feDynamicColumnVarable.Item2] : "0";
                                  if (columnValue != null && columnValue != DBNull.Value)
                                  {
                                      var regexString = $@"(?<!\w){Regex.Escape(feDynamicColumnVarable.Item1)}(?!\w)";
                                      query = Regex.Replace(query, regexString, Convert.ToString(columnValue, CultureInfo.InvariantCulture).Replace("'", "''"));
                                  }
                              });
                              try
                              {
                                  using (var dataTable =
                                      SmartApp.SageControllers.Query.DynamicSqlQueryV2(query, 15))
                                  {
                                      valueToSetString = dataTable
                                      ?.Rows
                                      ?.Cast<DataRow>()
                                      .FirstOrDefault()?[0]
                                      ?.ToString();
                                      if (!string.IsNullOrEmpty(valueToSetString))
                                      {
                                          feDocumentDetail[feDynamicQuery.ColumnName] = valueToSetString;
                                      }
                                  }
                              }
                              catch (Exception ex)
                              {
                                  SmartApp.Logger.Error(ex);
                              }

                              break;
                          case DynamicColumnType.BasedProductPackagingQuantityNumberPacks:
                          // Both packaging types share this branch. Placeholders are replaced by
                          // plain string Replace with no word-boundary check, so "@Qty" is also
                          // replaced inside "@QtyBox".
                          case DynamicColumnType.BasedProductPackagingQuantity:
                              // Declared per dynamic column, so the total covers only this
                              // column's single query result.
                              decimal itemsQuantityCountedByGroupByDocument = 0;
                              decimal itemQuantityToSet = 0;

                              App.DynamicColumnsListVariables.ForEach(feDynamicColumnVarable =>
                              {
                                  var columnValue = (feDocumentDetail.Table.Columns[feDynamicColumnVarable.Item2] != null) ? feDocumentDetail[feDynamicColumnVarable.Item2] : "0";

                                  if (columnValue != null && columnValue != DBNull.Value)
                                  {
                                      query = query.Replace(feDynamicColumnVarable.Item1, Convert.ToString(columnValue, CultureInfo.InvariantCulture).Replace("'", "''"));
                                  }
                              });

                              try
                              {
                                  using (var dataTable =
                                      SmartApp.SageControllers.Query.DynamicSqlQueryV2(query, 15))
                                  {
                                      var traceValue = dataTable
                                          ?.Rows
                                          ?.Cast<DataRow>()
                                          .FirstOrDefault()?[0]
                                          ?.ToString();

                                      // The result is parsed as a decimal with the current culture
                                      // and stored as a decimal, not a string. For example, "24"
                                      // sets the cell to 24, while "0", an empty result or
                                      // non-numeric text leaves it unchanged.
                                      if (decimal.TryParse(traceValue, out itemQuantityToSet))
                                      {
                                          itemsQuantityCountedByGroupByDocument += itemQuantityToSet;

                                          if (itemQuantityToSet != 0)
                                          {
                                              feDocumentDetail[feDynamicQuery.ColumnName] = itemQuantityToSet;
                                          }
                                      }
                                  }
                              }
                              catch (Exception ex)
                              {
                                  SmartApp.Logger.Error(ex);
                              }
                              if (itemsQuantityCountedByGroupByDocument != 0)
                              {
                                  feDocumentDetail[feDynamicQuery.ColumnName] = itemsQuantityCountedByGroupByDocument;
                              }
                              if (itemsQuantityCountedByGroupByDocument != 0)
                              {
                                  feDocumentDetail[feDynamicQuery.ColumnName] = itemsQuantityCountedByGroupByDocument;
                              }
                              break;
                          default:
                              break;
                      }
                  });
        }
        /// <summary>
        /// Returns false only when an exception is caught; a row skipped as a duplicate or for a
        /// non-positive quantity still returns true. It requires DataSource to be a DataTable, as
        /// LoadDataGridView sets it.
        /// </summary>
        public bool AddDataRow(DataRow row, LabelType labelType = LabelType.Palete, int? numPalete = null)
        {
            var result = true;
            try
            {
                var dataTable = (DataTable)dataGridViewPalete.DataSource;

                // The duplicate check compares ColumnDetailID as text against every grid row.
                // "Quant." must parse as a double greater than zero, so "0" or "abc" skips the
                // row. Both tables need a ColumnDetailID column, and the source row needs
                // "Quant.".
                if (!dataTable.Rows.Cast<DataRow>().Where(w => w["ColumnDetailID"].ToString() == row["ColumnDetailID"].ToString()).Any() && double.TryParse(row["Quant."].ToString(), out double quantity) && quantity > 0)
                {
                    //Criar nova row e preencher os seus dados com o DataRow relativo ao detalhe do documento que é pasado por parâmetro
                    var newRow = dataTable.NewRow();
                    // Only columns present in both tables are copied; other source columns are
                    // ignored and the remaining grid columns stay at their defaults.
                    foreach (DataColumn column in row.Table.Columns)
                    {
                        if (dataTable.Columns.Contains(column.ColumnName))
                        {
                            newRow[column.ColumnName] = row[column.ColumnName];
                        }
                    }

                    //Get Column Names with Custom
                    var columnNameSSCC = this.App.DataGridViewConfigurationSSCC.Columns.FirstOrDefault(fod => fod.ColumnName.Contains("00"))?.ColumnName;
                    // The first configured column whose name contains the given digit pair wins,
                    // so a name containing both "00" and "01" (such as "X001") satisfies both
                    // lookups.
                    var columnNameGTIN = this.App.DataGridViewConfigurationSSCC.Columns.FirstOrDefault(fod => fod.ColumnName.Contains("01"))?.ColumnName;
                    var columnNameQuantityOfvariableMeasureTradeItem = this.App.DataGridViewConfigurationSSCC.Columns.FirstOrDefault(fod => fod.ColumnName.Contains("30"))?.ColumnName;

                    //Set Values
                    if (!ColumnsNotToAutoFill.Contains(columnNameGTIN))
                    {
                        // A source Barcode that parses as a decimal takes precedence and is stored
                        // as that decimal. Otherwise a non-null value in a source column with the
                        // GTIN column's name is copied.
                        if (row.Table.Columns.Contains("Barcode") && row["Barcode"] != DBNull.Value && decimal.TryParse(row["Barcode"].ToString(), out decimal resultado))
                        {
                            newRow[columnNameGTIN] = resultado;
                        }
                        else if (row.Table.Columns.Contains(columnNameGTIN) && row[columnNameGTIN] != DBNull.Value)
                        {
                            newRow[columnNameGTIN] = row[columnNameGTIN];
                        }
                    }
                    // Runs after the copy and the GTIN fill, and before the type and NumPalete are
                    // set, so those two assignments override anything it writes to the same
                    // columns.
                    var extHelper = new ExtensibilityHelper(this.App.SmartApp);
                    extHelper.FillDataRowSSCC(newRow);

                    //SET Type
                    newRow["UX_SD_Ship_SSCC_Type_ID"] = Convert.ToInt16(labelType);

                    // With no pallet number, NumPalete keeps whatever was copied from the source
                    // row.
                    if (numPalete != null)
                    {
                        newRow["NumPalete"] = numPalete.Value;
                    }

                    // Runs last, so its placeholders read the copied and filled values, and its
                    // results overwrite them before the row becomes visible in the grid.
                    RunDynamicQueries(newRow);

                    //Add row to datagridview
                    dataTable.Rows.Add(newRow);
                }
            }
            catch (Exception ex)
            {
                var txtError = $"Message: {ex.Message}. InnerException: {(ex.InnerException != null ? ex.InnerException.Message : string.Empty)}. StackTrace: {ex.StackTrace}.";
                this.App.SmartApp.Logger.Error(txtError);
                this.App.SmartApp.Engine.CoreGlobalSettings.MsgBoxFrontOffice($"Erro: {ex.Message}", VBA.VbMsgBoxStyle.vbOKOnly, Extender.MsgTitle);
                result = false;
            }
            return result;
        }
        public void DeleteDataRow(DataRow row)
        {
            var dataTable = (DataTable)dataGridViewPalete.DataSource;
            // The event is raised before Remove, so handlers can still read the row's values.
            var dataRow = dataTable.Rows.Cast<DataRow>().Where(w => w["ColumnDetailID"].ToString() == row["ColumnDetailID"].ToString()).FirstOrDefault();
            OnUserDeletedRow(new UserRowEventArgs(dataRow));

            //Remove row to datagridview
            dataTable.Rows.Remove(dataRow);
        }

        private void DataGridViewPalete_DragEnter(object sender, DragEventArgs e)
        {
            // Only drags whose data carry a DataGridViewSelectedRowCollection get the Move effect;
            // anything else is refused.
            if (e.Data.GetDataPresent(typeof(DataGridViewSelectedRowCollection)))
            {
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }
        private void DataGridViewPalete_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(DataGridViewSelectedRowCollection)))
            {
                // Selected rows are processed in the reverse of the collection's order, each
                // through AddDataRow with the default Palete type and no pallet number.
                foreach (DataGridViewRow dvRow in ((DataGridViewSelectedRowCollection)e.Data.GetData(typeof(DataGridViewSelectedRowCollection))).Cast<DataGridViewRow>().Reverse())
                {
                    var row = ((DataRowView)dvRow.DataBoundItem).Row;

                    if (double.TryParse(row["Quant."].ToString(), out double quantity) && quantity > 0)
                    {
                        // Because AddDataRow also returns true when it skips a duplicate,
                        // UserAddedRow is raised for a dropped row that is already in the grid.
                        if (AddDataRow(row))
                        {
                            OnUserAddedRow(new UserRowEventArgs(row));
                        }    
                    }
                }
            }
            else if (rowIndexOfItemUnderMouseToDrop != -1 && rowIndexOfItemUnderMouseToDrop != rowIndexFromMouseDown)
            {
                // If the drag operation was a move then remove and insert the row.
                Point clientPoint = dataGridViewPalete.PointToClient(new Point(e.X, e.Y));
                // The drop point is converted from screen to grid coordinates; a drop on a header
                // or on empty space gives a negative index and nothing moves.
                var rowIndex = dataGridViewPalete.HitTest(clientPoint.X, clientPoint.Y).RowIndex;
                if (rowIndex >= 0)
                {
                    DataGridViewRow rowToMove = e.Data.GetData(typeof(DataGridViewRow)) as DataGridViewRow;
                    if (rowToMove != null)
                    {
                        var index = rowToMove.Index;
                        var dataTable = (DataTable)dataGridViewPalete.DataSource;
                        DataRow row = dataTable.NewRow();
                        // The values are copied into a new row because a DataRow removed from its
                        // table cannot be inserted again. For example, moving index 2 to 0 removes
                        // the row at 2 and inserts its copy at 0.
                        row.ItemArray = dataTable.Rows[index].ItemArray;
                        dataTable.Rows.RemoveAt(index);
                        dataTable.Rows.InsertAt(row, rowIndex);
                    }
                }
            }
        }
        public void LoadDataGridView()
        {
            this.dataGridViewPalete.WorkstationID = this.WorkstationID;
            if (this.App != null)
                this.dataGridViewPalete.ColumnsNotAvailable = this.App.DataGridViewConfigurationSSCC.Columns.Where(w => !w.AvailableToSelect).Select(s => s.ColumnName).ToList();
            // Assigning a new table discards all current rows. ColumnsNotAvailable is refreshed
            // only when App is set, so without App the previous list stays.
            this.dataGridViewPalete.DataSource = GetDataTableSchema();
        }

        /// <summary>
        /// Also called directly by CleanDataGrid with null arguments, so it must not use sender or
        /// e.
        /// </summary>
        private void SsccDataGridView_Load(object sender, EventArgs e)
        {
            if (!DisableOnLoadEvent)
            {
                LoadDataGridView();
            }
        }
        private void DataGridViewPalete_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void DataGridViewPalete_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void DataGridViewPalete_DragOver(object sender, DragEventArgs e)
        {
        }

        private void DataGridViewPalete_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // Raised while the grid is still deleting the row; the deletion is not cancelled, so
            // the row is removed afterwards.
            OnUserDeletedRow(new UserRowEventArgs(((DataRowView)e.Row.DataBoundItem).Row));
        }

        protected virtual void OnUserDeletedRow(UserRowEventArgs e) => UserDeletedRow?.Invoke(this, e);
        protected virtual void OnUserAddedRow(UserRowEventArgs e) => UserAddedRow?.Invoke(this, e);
        protected virtual void OnUserUpdatedCell(UserRowEventArgs e) => UserUpdatedCell?.Invoke(this, e);

        private void DataGridViewPalete_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells have index -1 and are excluded. BeginEdit(true) selects the cell's
            // whole content for editing.
            if(e.RowIndex>=0 && e.ColumnIndex >= 0)
            {
                dataGridViewPalete.BeginEdit(true);
            }
            
        }

        private void dataGridViewPalete_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // The row comes from the cell's owning row's bound DataRowView. CellEndEdit fires even
            // when the value did not change, so handlers may see unchanged rows.
            OnUserUpdatedCell(new UserRowEventArgs(((DataRowView)dataGridViewPalete[e.ColumnIndex, e.RowIndex].OwningRow.DataBoundItem).Row));
        }
    }
}
