/*
 * Splits incoming pallet rows between one "Mono" grid and any number of mixed-pallet tabs, then
 * hands all rows to a label-generation dialog. LoadDataAsync must run first: it binds the given
 * DataTable to the Mono grid, configures both designer grids and fills the unit and quantity
 * columns from item data. Moving a row into a mixed tab removes it from the Mono table, through
 * the add button or the UserAddedRow handler. Deleting a row from a tab puts a copy back at the
 * top of the Mono table through UserDeletedRow. CheckIfIsFinished merges a copy of the Mono table
 * with every tab's rows and returns the dialog's Success flag.
 */
using CustomDataGridView.Lib.Helpers;
using CustomDataGridView.Lib.Interfaces;
using CustomDataGridView.Lib.Models;
using S50cBL22;
using S50cBO22;
using SmartFramework.Sage50c;
using SmartFramework.Sage50c.Engine;
using SmartFramework.Sage50c.Interfaces;
using CytaRa.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Label = CytaRa.Models.Label;
using Parameters = S50cBO22.Parameters;
using Type = System.Type;
using XmlDocument = System.Xml.XmlDocument;
using CytaRa.Helpers;

namespace CytaRa.Sage50c.Forms.Sscc.UserControls.Steps
{
    /// <summary>
    /// Escolhe os codigos dos produtos para gerar as sscc
    /// </summary>
    public class SsccStep3 : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Name of the "+" tab page. tcPaletes_Selected matches it to create a new pallet tab, and
        /// the pallet enumerations filter it out because it holds no grid.
        /// </summary>
        private const string keywordPaleteAdd = "tpPaleteAdd";

        #region Declaração de Componentes

        private System.ComponentModel.IContainer components;
        private Panel panel1Body;
        private SplitContainer splitContainer1;
        private Panel panelAddButtons;
        private Button buttonAddPalette;
        private Panel panel3;
        private Button buttonRemoveLinePaletteAll;
        private Button buttonRemoveLinePalette;
        private TabControl tcPaletes;
        private TabPage tpPaleteAdd;
        private SsccDataGridView ssccDataGridViewPaleteMono;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Button buttonRemovePalette;
        private Button bOpenPaleteMista;
        private TabPage tpPalete1;
        private SsccDataGridView ssccDataGridView1;

        #endregion Declaração de Componentes

        #region Declaração de Propriedades

        public ISmartApp SmartApp { get; set; }

        public App App { get; set; }

        public List<Label> ListLabelsMono { get; set; }

        public List<Label> ListLabelsMistas { get; set; }

        /// <summary>
        /// Reads and writes the Mono grid's DataSource directly. The getter casts, so a
        /// non-DataTable source throws InvalidCastException, while a null source gives null.
        /// </summary>
        public DataTable ListPaletesMonos
        {
            get => (DataTable)ssccDataGridViewPaleteMono.DataGridView.DataSource;
            set => ssccDataGridViewPaleteMono.DataGridView.DataSource = value;
        }

        /// <summary>
        /// Builds a new list on every get, with one entry per pallet tab in tab order. A tab
        /// without a SsccDataGridView adds a null entry instead of being skipped.
        /// </summary>
        public List<SsccDataGridView> ListPaletesMistas
        {
            get
            {
                List<SsccDataGridView> data = new List<SsccDataGridView>();
                tcPaletes.TabPages.Cast<TabPage>().Where(w => w.Name != keywordPaleteAdd).ToList()
                    .ForEach(fe => { data.Add(fe.Controls.OfType<SsccDataGridView>().FirstOrDefault()); });

                return data;
            }
        }

        /// <summary>
        /// These four names, plus "ColumnDetailID", form the key that UserAddedRow uses to find the
        /// matching Mono row. ColumnDetailLineItemID maps to the "Linha" column.
        /// </summary>
        private string ColumnDetailTransDocument { get; set; } = "ColumnDetailTransDocument";

        private string ColumnDetailTransSerial { get; set; } = "ColumnDetailTransSerial";

        private string ColumnDetailTransDocumentNumber { get; set; } = "ColumnDetailTransDocumentNumber";

        private string ColumnDetailLineItemID { get; set; } = "Linha";

        #endregion Declaração de Propriedades



        #region Construtores
        public SsccStep3()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets only the two services; the grids stay unconfigured until LoadDataAsync runs.
        /// </summary>
        public SsccStep3(ISmartApp smartApp, App app) : this()
        {
            this.SmartApp = smartApp;
            this.App = app;
        }


        #endregion Construtores


        #region Declaração de Eventos

        /// <summary>
        /// Declared async void, so callers cannot await it. Everything up to CleanDataGrid runs
        /// synchronously on the calling thread, and only the clearing of the first pallet grid may
        /// finish later.
        /// </summary>
        public async void LoadDataAsync(ISmartApp smartApp, App app, DataTable palletRows)
        {
            this.SmartApp = smartApp;
            this.App = app;

            ssccDataGridViewPaleteMono.App = app;
            // The workstation ID comes from casting the engine's SystemSettings to the concrete
            // settings type; the same cast is repeated for each grid and in AddNewTab.
            ssccDataGridViewPaleteMono.WorkstationID = ((S50cSys22._SystemSettings)this.SmartApp.Engine.SystemSettings).WorkstationInfo.WorkstationID;
            ssccDataGridViewPaleteMono.DataGridView.DefaultDataGridViewConfiguration = this.App.DataGridViewConfigurationSSCC;
            ssccDataGridViewPaleteMono.DataGridView.DataSource = palletRows;
            ssccDataGridViewPaleteMono.DataGridView.ReadOnly = true;
            // Columns whose configuration has AvailableToSelect false are listed as not available,
            // so both grids share the same hidden set.
            ssccDataGridViewPaleteMono.DataGridView.ColumnsNotAvailable = this.App.DataGridViewConfigurationSSCC.Columns.Where(w => !w.AvailableToSelect).Select(s => s.ColumnName).ToList();

            ssccDataGridView1.App = app;
            ssccDataGridViewPaleteMono.SmartApp = ssccDataGridView1.SmartApp = smartApp;
            ssccDataGridView1.WorkstationID = ((S50cSys22._SystemSettings)this.SmartApp.Engine.SystemSettings).WorkstationInfo.WorkstationID;
            ssccDataGridView1.DataGridView.DefaultDataGridViewConfiguration = this.App.DataGridViewConfigurationSSCC;
            ssccDataGridView1.DataGridView.ColumnsNotAvailable = this.App.DataGridViewConfigurationSSCC.Columns.Where(w => !w.AvailableToSelect).Select(s => s.ColumnName).ToList();

            // These are unbound columns added after binding, so their values live only in the grid
            // cells and never reach palletRows or the merged table.
            ssccDataGridViewPaleteMono.DataGridView.Columns.Add("Unid. Mov.", "Unid. Mov.");
            ssccDataGridViewPaleteMono.DataGridView.Columns.Add("Qtde/Mov", "Qtde/Mov");
            CytaRa.Helpers.ExtensibilityHelper eHelp = new CytaRa.Helpers.ExtensibilityHelper(SmartApp);
            eHelp.SetDataGridViewColumnHeadersHeight(ssccDataGridViewPaleteMono.DataGridView, 40);
            eHelp.SetDataGridViewColumnHeadersHeight(ssccDataGridView1.DataGridView, 40);
            // For each row, the item key is read from the third cell and looked up in the base
            // currency. The first POS identity whose unit is "CX" supplies the unit and the
            // quantity. Rows with no "CX" identity keep both cells empty.
            for (int i = 0; i < ssccDataGridViewPaleteMono.DataGridView.Rows.Count; i++)
            {
                bool itemFlag = false;
                var item = ((S50cDL22._DSOFactory)this.SmartApp.Engine.DSOCache).ItemProvider.GetItem(ssccDataGridViewPaleteMono.DataGridView.Rows[i].Cells[2].Value.ToString(), ((S50cSys22._SystemSettings)this.SmartApp.Engine.SystemSettings).BaseCurrency, ref itemFlag, "");
                foreach (POSIdentity posIdentity in item.POSIdentity)
                {
                    if (posIdentity.UnitOfMeasure == "CX")
                    {
                        ssccDataGridViewPaleteMono.DataGridView.Rows[i].Cells["Unid. Mov."].Value =
                        posIdentity.UnitOfMeasure;
                        ssccDataGridViewPaleteMono.DataGridView.Rows[i].Cells["Qtde/Mov"].Value =
                            posIdentity.Quantity;
                        break;
                    }
                }
            }

            // The first pallet grid is cleared and only afterwards made read-only, so it starts
            // empty whatever it held before.
            await ssccDataGridView1.CleanDataGrid(null);
            ssccDataGridView1.DataGridView.ReadOnly = true;
        }

        public void LoadForm()
        {
        }

        #region Botões da esquerda

        /// <summary>
        /// The target is the grid on the selected tab, or a new tab if the selected page has no
        /// grid. Each selected Mono row goes to AddDataRow as Mista with pallet number = tab index
        /// + 1. For example, the second tab (index 1) gives pallet 2.
        /// </summary>
        private void buttonAddPalette_Click(object sender, EventArgs e)
        {
            var palette = tcPaletes.SelectedTab.Controls.OfType<SsccDataGridView>().FirstOrDefault();
            if (palette == null)
            {
                palette = AddNewTab(tcPaletes);
            }

            var selectedRowsToRemove = new List<DataRow>();
            ssccDataGridViewPaleteMono.DataGridView.SelectedRows.Cast<DataGridViewRow>().ToList()
            .ForEach(fe =>
            {
                if (palette.AddDataRow(((DataRowView)fe.DataBoundItem).Row, LabelType.Mista, tcPaletes.TabPages.IndexOf(tcPaletes.SelectedTab) + 1))
                {
                    selectedRowsToRemove.Add(((DataRowView)fe.DataBoundItem).Row);

                    int row = fe.Index;
                    // Moves the selection to the next row, so repeated clicks walk down the list.
                    // The last row is skipped, since there is no next row to select.
                    if (row < ssccDataGridViewPaleteMono.DataGridView.Rows.Count - 1)
                    {
                        ssccDataGridViewPaleteMono.DataGridView.ClearSelection();
                        ssccDataGridViewPaleteMono.DataGridView.Rows[row + 1].Selected = true;
                        buttonAddPalette.Focus();
                    }
                }
            });

            // Accepted rows are removed only after the loop, so the table is not changed while the
            // selected rows are still being read.
            selectedRowsToRemove.ForEach(fe =>
            {
                ((DataTable)ssccDataGridViewPaleteMono.DataGridView.DataSource).Rows.Remove(fe);
            });
        }

        /// <summary>
        /// Toggles between Mono-only and mixed mode. The button text names the mode a click will
        /// switch to, and the add button is visible only while the mixed panel is open.
        /// </summary>
        private void bOpenPaleteMista_Click(object sender, EventArgs e)
        {
            buttonAddPalette.Visible = !buttonAddPalette.Visible;
            splitContainer1.Panel2Collapsed = !splitContainer1.Panel2Collapsed;
            bOpenPaleteMista.Text = buttonAddPalette.Visible ? "Palete Mono" : "Palete Mista";
        }

        #endregion Botões da esquerda

        #region Eventos tbMistas

        /// <summary>
        /// Selecting "+" inserts a new tab before it and then selects Count-2, which is the new
        /// tab. For example, [Palete 1, +] becomes [Palete 1, Palete 2, +], and index 1 (Palete 2)
        /// is selected.
        /// </summary>
        private void tcPaletes_Selected(object sender, TabControlEventArgs e)
        {
            if (e.TabPage.Name == keywordPaleteAdd)
            {
                AddNewTab((TabControl)e.TabPage.Parent);
                tcPaletes.SelectedTab = tcPaletes.TabPages[tcPaletes.TabPages.Count - 2];
            }
        }

        #endregion Eventos tbMistas

        #region Events drag-drop

        /// <summary>
        /// Only a left click with at least one selected row starts a drag. The payload is the
        /// grid's live SelectedRows collection, offered as a Move.
        /// </summary>
        private void ssccDataGridViewPaleteMono_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                var grid = (DataGridView)sender;
                var selected = grid.SelectedRows;
                if (selected.Count > 0)
                {
                    grid.DoDragDrop(selected, System.Windows.Forms.DragDropEffects.Move);
                }
            }
        }

        /// <summary>
        /// Copies the removed row's values into a new Mono row at index 0, so returned rows appear
        /// at the top. ItemArray copies by position, so both tables need the same column order.
        /// </summary>
        private void ssccDataGridView1_UserDeletedRow(object sender, UserRowEventArgs e)
        {
            DataTable dt = (DataTable)ssccDataGridViewPaleteMono.DataGridView.DataSource;
            var newRow = dt.NewRow();

            newRow.ItemArray = e.Value.ItemArray;
            dt.Rows.InsertAt(newRow, 0);

            ssccDataGridViewPaleteMono.Refresh();
        }

        /// <summary>
        /// Finds the first Mono row whose five key columns match the added row when compared as
        /// strings, and removes it so the row is not listed in both places. If nothing matches,
        /// nothing changes.
        /// </summary>
        private void ssccDataGridView1_UserAddedRow(object sender, UserRowEventArgs e)
        {
            DataRow dataRow = ((DataTable)ssccDataGridViewPaleteMono.DataGridView.DataSource).Rows.Cast<DataRow>().FirstOrDefault(w =>
                w[this.ColumnDetailTransDocument].ToString() == e.Value[this.ColumnDetailTransDocument].ToString() &&
                w[this.ColumnDetailTransSerial].ToString() == e.Value[this.ColumnDetailTransSerial].ToString() &&
                w[this.ColumnDetailTransDocumentNumber].ToString() == e.Value[this.ColumnDetailTransDocumentNumber].ToString() &&
                w[this.ColumnDetailLineItemID].ToString() == e.Value[this.ColumnDetailLineItemID].ToString()
                && w["ColumnDetailID"].ToString() == e.Value["ColumnDetailID"].ToString());

            if (dataRow != null)
            {
                ((DataTable)ssccDataGridViewPaleteMono.DataGridView.DataSource).Rows.Remove(dataRow);
                ssccDataGridViewPaleteMono.Refresh();
            }
        }

        #endregion Events drag-drop

        #region Botões à direita

        /// <summary>
        /// Each selected row's underlying DataRow is passed to the current pallet's DeleteDataRow.
        /// Nothing happens when no tab is selected or the tab has no grid.
        /// </summary>
        private void buttonRemoveLinePalette_Click(object sender, EventArgs e)
        {
            SsccDataGridView palette = tcPaletes.SelectedTab?.Controls.OfType<SsccDataGridView>().FirstOrDefault();
            palette?.DataGridView.SelectedRows.Cast<DataGridViewRow>().ToList()
                .ForEach(fe => { palette.DeleteDataRow(((DataRowView)fe.DataBoundItem).Row); });
        }

        /// <summary>
        /// For every pallet tab, including the designer's "Palete 1", all rows are deleted, then
        /// the tab is removed and disposed, leaving only "+". ToList snapshots the tabs, so
        /// removing them inside the loop is allowed.
        /// </summary>
        private void buttonRemoveLinePaletteAll_Click(object sender, EventArgs e)
        {
            tcPaletes.TabPages.Cast<TabPage>().Where(w => w.Name != keywordPaleteAdd).ToList().ForEach(
                fe =>
                {
                    SsccDataGridView palette = fe.Controls.OfType<SsccDataGridView>().FirstOrDefault();
                    palette?.DataGridView.Rows.Cast<DataGridViewRow>().ToList()
                        .ForEach(fe2 =>
                        {
                            palette.DeleteDataRow(((DataRowView)fe2.DataBoundItem).Row);
                        });
                    tcPaletes.TabPages.Remove(fe);
                    fe.Dispose();
                });
        }

        /// <summary>
        /// Acts only when there are more than two tabs, that is, at least two pallets plus "+", so
        /// [Palete 1, +] keeps its single pallet. Selecting "+" finds no grid and does nothing.
        /// </summary>
        private void buttonRemovePalette_Click(object sender, EventArgs e)
        {
            if (tcPaletes.TabPages.Count > 2)
            {
                var tabPage = tcPaletes.SelectedTab;
                SsccDataGridView palette = tabPage?.Controls.OfType<SsccDataGridView>().FirstOrDefault();
                if (palette != null)
                {
                    palette.DataGridView.Rows.Cast<DataGridViewRow>().ToList()
                        .ForEach(fe =>
                        {
                            palette.DeleteDataRow(((DataRowView)fe.DataBoundItem).Row);
                        });
                    tcPaletes.TabPages.Remove(tabPage);
                    tabPage.Dispose();
                }
            }
        }

        #endregion Botões à direita

        #endregion Declaração de Eventos


        #region Definição de Métodos

        /// <summary>
        /// The current tab count gives the number, so [Palete 1, +] (count 2) yields "Palete 2"
        /// with Tag 2. The tab is inserted at count-1, just before "+". After removals, numbers can
        /// repeat. The new grid gets the same row handlers as the first pallet grid and loads only
        /// after it is placed in its tab.
        /// </summary>
        private SsccDataGridView AddNewTab(TabControl myTabControl)
        {
            int countControls = myTabControl.Controls.Count;
            TabPage myTabPage = new TabPage
            {
                Text = $"Palete {countControls}",
                Name = $"tpPalete {countControls}",
                Tag = countControls
            };
            SsccDataGridView paletteMista = new SsccDataGridView(this.SmartApp, this.App, ((S50cSys22._SystemSettings)this.SmartApp.Engine.SystemSettings).WorkstationInfo.WorkstationID, true)
            {
                Dock = System.Windows.Forms.DockStyle.Fill,
                DataGridView = { DefaultDataGridViewConfiguration = this.App.DataGridViewConfigurationSSCC }
            };

            paletteMista.UserDeletedRow += ssccDataGridView1_UserDeletedRow;
            paletteMista.UserAddedRow += ssccDataGridView1_UserAddedRow;
            paletteMista.Tag = countControls;

            myTabPage.Controls.Add(paletteMista);
            myTabControl.TabPages.Insert(myTabControl.Controls.Count - 1, myTabPage);

            paletteMista.LoadDataGridView();

            return paletteMista;
        }

        /// <summary>
        /// Works on a copy of the Mono table, so the Mono grid itself is not changed. Each pallet
        /// table's rows are first stamped with the Mista type, then merged in. Merge appends rows,
        /// or matches them by primary key if the tables define one. The result is the dialog's
        /// Success value.
        /// </summary>
        public bool CheckIfIsFinished(bool showMessages = false)
        {
            bool returnValue = true;

            var allListPaletes = tcPaletes.TabPages.Cast<TabPage>().SelectMany(tp => tp.Controls.OfType<SsccDataGridView>()).ToList();
            var dataTableMain = ((DataTable)ssccDataGridViewPaleteMono.DataGridView.DataSource).Copy();

            allListPaletes.ForEach(fe =>
            {
                ((DataTable)fe.DataGridView.DataSource).Rows.Cast<DataRow>().ToList().ForEach(feDataRow =>
                {
                    // Stores the enum's numeric value as Int16 directly in the pallet grid's own
                    // table.
                    feDataRow["UX_SD_Ship_SSCC_Type_ID"] = Convert.ToInt16(LabelType.Mista);
                });

                dataTableMain.Merge((DataTable) fe.DataGridView.DataSource);
            });

            //Mostrar formulario intercalar a dizer que esta a gerar as etiquetas...
            using (FormProgressBarGenerateSSCC dialog = new FormProgressBarGenerateSSCC { App = this.App, DataTable = dataTableMain })
            {
                // ShowDialog blocks until the dialog closes, so Success is read only after label
                // generation ends.
                dialog.ShowDialog();
                returnValue = dialog.Success;
            }

            return returnValue;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: Panel2Collapsed starts true, so the step opens showing only the Mono
        /// grid. tpPaleteAdd's Name is set to keywordPaleteAdd, and ssccDataGridView1 gets Tag 1 to
        /// match "Palete 1".
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1Body = new Panel();
            this.splitContainer1 = new SplitContainer();
            this.groupBox1 = new GroupBox();
            this.ssccDataGridViewPaleteMono = new SsccDataGridView();
            this.panelAddButtons = new Panel();
            this.bOpenPaleteMista = new Button();
            this.buttonAddPalette = new Button();
            this.groupBox2 = new GroupBox();
            this.tcPaletes = new TabControl();
            this.tpPalete1 = new TabPage();
            this.ssccDataGridView1 = new SsccDataGridView();
            this.tpPaleteAdd = new TabPage();
            this.panel3 = new Panel();
            this.buttonRemovePalette = new Button();
            this.buttonRemoveLinePaletteAll = new Button();
            this.buttonRemoveLinePalette = new Button();
            this.panel1Body.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.splitContainer1).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panelAddButtons.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tcPaletes.SuspendLayout();
            this.tpPalete1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1Body
            // 
            this.panel1Body.Controls.Add(this.splitContainer1);
            this.panel1Body.Dock = DockStyle.Fill;
            this.panel1Body.Location = new Point(0, 0);
            this.panel1Body.Name = "panel1Body";
            this.panel1Body.Size = new Size(1169, 755);
            this.panel1Body.TabIndex = 2;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
            this.splitContainer1.Panel1.Controls.Add(this.panelAddButtons);
            this.splitContainer1.Panel2.Controls.Add(this.groupBox2);
            this.splitContainer1.Panel2.Controls.Add(this.panel3);
            this.splitContainer1.Panel2Collapsed = true;
            this.splitContainer1.Size = new Size(1169, 755);
            this.splitContainer1.SplitterDistance = 363;
            this.splitContainer1.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ssccDataGridViewPaleteMono);
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Location = new Point(0, 0);
            this.groupBox1.Margin = new Padding(2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new Padding(2);
            this.groupBox1.Size = new Size(1169, 688);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Mono";
            // 
            // ssccDataGridViewPaleteMono
            // 
            this.ssccDataGridViewPaleteMono.AllowDrop = true;
            this.ssccDataGridViewPaleteMono.App = null;
            this.ssccDataGridViewPaleteMono.DataGridViewReadOnly = false;
            this.ssccDataGridViewPaleteMono.DisableOnLoadEvent = false;
            this.ssccDataGridViewPaleteMono.Dock = DockStyle.Fill;
            this.ssccDataGridViewPaleteMono.Location = new Point(2, 15);
            this.ssccDataGridViewPaleteMono.Margin = new Padding(4);
            this.ssccDataGridViewPaleteMono.Name = "ssccDataGridViewPaleteMono";
            this.ssccDataGridViewPaleteMono.Size = new Size(1165, 671);
            this.ssccDataGridViewPaleteMono.TabIndex = 5;
            this.ssccDataGridViewPaleteMono.WorkstationID = 0;
            this.ssccDataGridViewPaleteMono.MouseDown += new MouseEventHandler(this.ssccDataGridViewPaleteMono_MouseDown);
            // 
            // panelAddButtons
            // 
            this.panelAddButtons.Controls.Add(this.bOpenPaleteMista);
            this.panelAddButtons.Controls.Add(this.buttonAddPalette);
            this.panelAddButtons.Dock = DockStyle.Bottom;
            this.panelAddButtons.Location = new Point(0, 688);
            this.panelAddButtons.Name = "panelAddButtons";
            this.panelAddButtons.Size = new Size(1169, 67);
            this.panelAddButtons.TabIndex = 1;
            // 
            // bOpenPaleteMista
            // 
            this.bOpenPaleteMista.BackColor = SystemColors.Control;
            this.bOpenPaleteMista.Font = new Font("Segoe UI", 9F);
            this.bOpenPaleteMista.ForeColor = Color.Black;
            this.bOpenPaleteMista.Location = new Point(3, 22);
            this.bOpenPaleteMista.Name = "bOpenPaleteMista";
            this.bOpenPaleteMista.Size = new Size(135, 30);
            this.bOpenPaleteMista.TabIndex = 3;
            this.bOpenPaleteMista.Text = "Palete Mista";
            this.bOpenPaleteMista.UseVisualStyleBackColor = false;
            this.bOpenPaleteMista.Click += new EventHandler(this.bOpenPaleteMista_Click);
            // 
            // buttonAddPalette
            // 
            this.buttonAddPalette.BackColor = SystemColors.Control;
            this.buttonAddPalette.Font = new Font("Segoe UI", 9F);
            this.buttonAddPalette.ForeColor = Color.Black;
            this.buttonAddPalette.Location = new Point(144, 22);
            this.buttonAddPalette.Name = "buttonAddPalette";
            this.buttonAddPalette.Size = new Size(222, 30);
            this.buttonAddPalette.TabIndex = 0;
            this.buttonAddPalette.Text = "Adicionar Linha(s) á palete";
            this.buttonAddPalette.UseVisualStyleBackColor = false;
            this.buttonAddPalette.Visible = false;
            this.buttonAddPalette.Click += new EventHandler(this.buttonAddPalette_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tcPaletes);
            this.groupBox2.Dock = DockStyle.Fill;
            this.groupBox2.Location = new Point(0, 0);
            this.groupBox2.Margin = new Padding(2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new Padding(2);
            this.groupBox2.Size = new Size(150, 0);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Mista";
            // 
            // tcPaletes
            // 
            this.tcPaletes.Controls.Add(this.tpPalete1);
            this.tcPaletes.Controls.Add(this.tpPaleteAdd);
            this.tcPaletes.Dock = DockStyle.Fill;
            this.tcPaletes.Location = new Point(2, 15);
            this.tcPaletes.Name = "tcPaletes";
            this.tcPaletes.SelectedIndex = 0;
            this.tcPaletes.Size = new Size(146, 0);
            this.tcPaletes.TabIndex = 4;
            this.tcPaletes.Selected += new TabControlEventHandler(this.tcPaletes_Selected);
            // 
            // tpPalete1
            // 
            this.tpPalete1.Controls.Add(this.ssccDataGridView1);
            this.tpPalete1.Location = new Point(4, 22);
            this.tpPalete1.Name = "tpPalete1";
            this.tpPalete1.Size = new Size(138, 0);
            this.tpPalete1.TabIndex = 2;
            this.tpPalete1.Text = "Palete 1";
            this.tpPalete1.UseVisualStyleBackColor = true;
            // 
            // ssccDataGridView1
            // 
            this.ssccDataGridView1.App = null;
            this.ssccDataGridView1.DataGridViewReadOnly = false;
            this.ssccDataGridView1.DisableOnLoadEvent = false;
            this.ssccDataGridView1.Dock = DockStyle.Fill;
            this.ssccDataGridView1.Location = new Point(0, 0);
            this.ssccDataGridView1.Margin = new Padding(4);
            this.ssccDataGridView1.Name = "ssccDataGridView1";
            this.ssccDataGridView1.Size = new Size(138, 0);
            this.ssccDataGridView1.TabIndex = 1;
            this.ssccDataGridView1.Tag = 1;
            this.ssccDataGridView1.WorkstationID = 0;
            this.ssccDataGridView1.UserDeletedRow += new SsccDataGridView.UserDeletedRowEventHandler(this.ssccDataGridView1_UserDeletedRow);
            this.ssccDataGridView1.UserAddedRow += new SsccDataGridView.UserAddedRowEventHandler(this.ssccDataGridView1_UserAddedRow);
            // 
            // tpPaleteAdd
            // 
            this.tpPaleteAdd.Location = new Point(4, 22);
            this.tpPaleteAdd.Name = keywordPaleteAdd;
            this.tpPaleteAdd.Size = new Size(138, 0);
            this.tpPaleteAdd.TabIndex = 1;
            this.tpPaleteAdd.Tag = keywordPaleteAdd;
            this.tpPaleteAdd.Text = "    +";
            this.tpPaleteAdd.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.buttonRemovePalette);
            this.panel3.Controls.Add(this.buttonRemoveLinePaletteAll);
            this.panel3.Controls.Add(this.buttonRemoveLinePalette);
            this.panel3.Dock = DockStyle.Bottom;
            this.panel3.Location = new Point(0, -60);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(150, 106);
            this.panel3.TabIndex = 2;
            // 
            // buttonRemovePalette
            // 
            this.buttonRemovePalette.BackColor = SystemColors.Control;
            this.buttonRemovePalette.Font = new Font("Segoe UI", 9F);
            this.buttonRemovePalette.ForeColor = Color.Black;
            this.buttonRemovePalette.Location = new Point(268, 20);
            this.buttonRemovePalette.Name = "buttonRemovePalette";
            this.buttonRemovePalette.Size = new Size(125, 30);
            this.buttonRemovePalette.TabIndex = 4;
            this.buttonRemovePalette.Text = "Remover Palette";
            this.buttonRemovePalette.UseVisualStyleBackColor = false;
            this.buttonRemovePalette.Click += new EventHandler(this.buttonRemovePalette_Click);
            // 
            // buttonRemoveLinePaletteAll
            // 
            this.buttonRemoveLinePaletteAll.BackColor = SystemColors.Control;
            this.buttonRemoveLinePaletteAll.Font = new Font("Segoe UI", 9F);
            this.buttonRemoveLinePaletteAll.ForeColor = Color.Black;
            this.buttonRemoveLinePaletteAll.Location = new Point(137, 20);
            this.buttonRemoveLinePaletteAll.Name = "buttonRemoveLinePaletteAll";
            this.buttonRemoveLinePaletteAll.Size = new Size(125, 30);
            this.buttonRemoveLinePaletteAll.TabIndex = 1;
            this.buttonRemoveLinePaletteAll.Text = "Remover Todas";
            this.buttonRemoveLinePaletteAll.UseVisualStyleBackColor = false;
            this.buttonRemoveLinePaletteAll.Click += new EventHandler(this.buttonRemoveLinePaletteAll_Click);
            // 
            // buttonRemoveLinePalette
            // 
            this.buttonRemoveLinePalette.BackColor = SystemColors.Control;
            this.buttonRemoveLinePalette.Font = new Font("Segoe UI", 9F);
            this.buttonRemoveLinePalette.ForeColor = Color.Black;
            this.buttonRemoveLinePalette.Location = new Point(6, 20);
            this.buttonRemoveLinePalette.Name = "buttonRemoveLinePalette";
            this.buttonRemoveLinePalette.Size = new Size(125, 30);
            this.buttonRemoveLinePalette.TabIndex = 0;
            this.buttonRemoveLinePalette.Text = "Remover Linha";
            this.buttonRemoveLinePalette.UseVisualStyleBackColor = false;
            this.buttonRemoveLinePalette.Click += new EventHandler(this.buttonRemoveLinePalette_Click);
            // 
            // SsccStep3
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel1Body);
            this.Name = "SsccStep3";
            this.Size = new Size(1169, 755);
            this.panel1Body.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.splitContainer1).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.panelAddButtons.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.tcPaletes.ResumeLayout(false);
            this.tpPalete1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Definição de Métodos
    }
}
