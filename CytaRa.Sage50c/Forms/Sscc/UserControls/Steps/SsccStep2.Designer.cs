namespace CytaRa.Sage50c.Forms.Sscc.UserControls.Steps
{
    partial class SsccStep2
    {
        /// <summary> 
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Designer de Componentes

        /// <summary> 
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1Body = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dataGridView1 = new SmartFramework.Sage50c.Views.Component.DataGridView(this.components);
            this.panelAddButtons = new System.Windows.Forms.Panel();
            this.buttonAddPaletteAll = new System.Windows.Forms.Button();
            this.buttonAddPalette = new System.Windows.Forms.Button();
            this.ssccDataGridViewPalete1 = new CytaRa.Sage50c.Forms.Sscc.UserControls.SsccDataGridView();
            this.panel3 = new System.Windows.Forms.Panel();
            this.buttonRemoveLinePaletteAll = new System.Windows.Forms.Button();
            this.buttonRemoveLinePalette = new System.Windows.Forms.Button();
            this.panel1Body.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panelAddButtons.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1Body
            // 
            this.panel1Body.Controls.Add(this.splitContainer1);
            this.panel1Body.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1Body.Location = new System.Drawing.Point(0, 0);
            this.panel1Body.Name = "panel1Body";
            this.panel1Body.Size = new System.Drawing.Size(857, 510);
            this.panel1Body.TabIndex = 2;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dataGridView1);
            this.splitContainer1.Panel1.Controls.Add(this.panelAddButtons);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.ssccDataGridViewPalete1);
            this.splitContainer1.Panel2.Controls.Add(this.panel3);
            this.splitContainer1.Size = new System.Drawing.Size(857, 510);
            this.splitContainer1.SplitterDistance = 245;
            this.splitContainer1.TabIndex = 1;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowDrop = true;
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.ChangeColumnTypesToCustom = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.ColumnsToBold = new System.Collections.Generic.List<string>();
            this.dataGridView1.ColumnsToHide = new System.Collections.Generic.List<string>();
            this.dataGridView1.ColumnsToValidateOnlyCurrency = new System.Collections.Generic.List<string>();
            this.dataGridView1.ColumnsToValidateOnlyNumber = new System.Collections.Generic.List<string>();
            this.dataGridView1.ColumnsToValidateOnlyPercentage = new System.Collections.Generic.List<string>();
            this.dataGridView1.CustomFormatInfo = System.Globalization.NumberFormatInfo.CurrentInfo;
            this.dataGridView1.DefaultDataGridViewConfiguration = null;
            this.dataGridView1.DefaultDataGridViewSettings = null;
            this.dataGridView1.DefaultDataGridViewSettingsJSON = "";
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.InputValue = "";
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersWidth = 51;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(857, 178);
            this.dataGridView1.TabIndex = 5;
            this.dataGridView1.TopLeftButtonBackColor = System.Drawing.Color.White;
            this.dataGridView1.TopLeftButtonFlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.dataGridView1.TopLeftButtonImage = global::CytaRa.Sage50c.Properties.Resources.settings16x16;
            this.dataGridView1.TopLeftButtonVisible = true;
            this.dataGridView1.TopLeftButtonWidth = 25;
            this.dataGridView1.WorkstationID = ((short)(0));
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DataGridView1_KeyDown);
            this.dataGridView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DataGridView1_MouseDown);
            // 
            // panelAddButtons
            // 
            this.panelAddButtons.Controls.Add(this.buttonAddPaletteAll);
            this.panelAddButtons.Controls.Add(this.buttonAddPalette);
            this.panelAddButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelAddButtons.Location = new System.Drawing.Point(0, 178);
            this.panelAddButtons.Name = "panelAddButtons";
            this.panelAddButtons.Size = new System.Drawing.Size(857, 67);
            this.panelAddButtons.TabIndex = 1;
            // 
            // buttonAddPaletteAll
            // 
            this.buttonAddPaletteAll.BackColor = System.Drawing.SystemColors.Control;
            this.buttonAddPaletteAll.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.buttonAddPaletteAll.ForeColor = System.Drawing.Color.Black;
            this.buttonAddPaletteAll.Location = new System.Drawing.Point(184, 20);
            this.buttonAddPaletteAll.Name = "buttonAddPaletteAll";
            this.buttonAddPaletteAll.Size = new System.Drawing.Size(125, 30);
            this.buttonAddPaletteAll.TabIndex = 4;
            this.buttonAddPaletteAll.Text = "Adicionar Todas";
            this.buttonAddPaletteAll.UseVisualStyleBackColor = false;
            this.buttonAddPaletteAll.Click += new System.EventHandler(this.ButtonAddPaletteAll_Click);
            // 
            // buttonAddPalette
            // 
            this.buttonAddPalette.BackColor = System.Drawing.SystemColors.Control;
            this.buttonAddPalette.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.buttonAddPalette.ForeColor = System.Drawing.Color.Black;
            this.buttonAddPalette.Location = new System.Drawing.Point(53, 20);
            this.buttonAddPalette.Name = "buttonAddPalette";
            this.buttonAddPalette.Size = new System.Drawing.Size(125, 30);
            this.buttonAddPalette.TabIndex = 3;
            this.buttonAddPalette.Text = "Adicionar Linha";
            this.buttonAddPalette.UseVisualStyleBackColor = false;
            this.buttonAddPalette.Click += new System.EventHandler(this.ButtonAddPalette_Click);
            // 
            // ssccDataGridViewPalete1
            // 
            this.ssccDataGridViewPalete1.App = null;
            this.ssccDataGridViewPalete1.DataGridViewReadOnly = false;
            this.ssccDataGridViewPalete1.DisableOnLoadEvent = false;
            this.ssccDataGridViewPalete1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ssccDataGridViewPalete1.Location = new System.Drawing.Point(0, 0);
            this.ssccDataGridViewPalete1.Margin = new System.Windows.Forms.Padding(4);
            this.ssccDataGridViewPalete1.Name = "ssccDataGridViewPalete1";
            this.ssccDataGridViewPalete1.Size = new System.Drawing.Size(857, 194);
            this.ssccDataGridViewPalete1.TabIndex = 3;
            this.ssccDataGridViewPalete1.WorkstationID = 0;
            this.ssccDataGridViewPalete1.UserDeletedRow += new CytaRa.Sage50c.Forms.Sscc.UserControls.SsccDataGridView.UserDeletedRowEventHandler(this.SsccDataGridViewPalete1_UserDeletedRow);
            this.ssccDataGridViewPalete1.UserAddedRow += new CytaRa.Sage50c.Forms.Sscc.UserControls.SsccDataGridView.UserAddedRowEventHandler(this.SsccDataGridViewPalete1_UserAddedRow);
            this.ssccDataGridViewPalete1.UserUpdatedCell += new CytaRa.Sage50c.Forms.Sscc.UserControls.SsccDataGridView.UserUpdatedCellEventHandler(this.SsccDataGridViewPalete1_UserUpdatedCell);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.buttonRemoveLinePaletteAll);
            this.panel3.Controls.Add(this.buttonRemoveLinePalette);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 194);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(857, 67);
            this.panel3.TabIndex = 2;
            // 
            // buttonRemoveLinePaletteAll
            // 
            this.buttonRemoveLinePaletteAll.BackColor = System.Drawing.SystemColors.Control;
            this.buttonRemoveLinePaletteAll.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.buttonRemoveLinePaletteAll.ForeColor = System.Drawing.Color.Black;
            this.buttonRemoveLinePaletteAll.Location = new System.Drawing.Point(184, 20);
            this.buttonRemoveLinePaletteAll.Name = "buttonRemoveLinePaletteAll";
            this.buttonRemoveLinePaletteAll.Size = new System.Drawing.Size(125, 30);
            this.buttonRemoveLinePaletteAll.TabIndex = 4;
            this.buttonRemoveLinePaletteAll.Text = "Remover Todas";
            this.buttonRemoveLinePaletteAll.UseVisualStyleBackColor = false;
            this.buttonRemoveLinePaletteAll.Click += new System.EventHandler(this.ButtonRemoveLinePaletteAll_Click);
            // 
            // buttonRemoveLinePalette
            // 
            this.buttonRemoveLinePalette.BackColor = System.Drawing.SystemColors.Control;
            this.buttonRemoveLinePalette.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.buttonRemoveLinePalette.ForeColor = System.Drawing.Color.Black;
            this.buttonRemoveLinePalette.Location = new System.Drawing.Point(53, 20);
            this.buttonRemoveLinePalette.Name = "buttonRemoveLinePalette";
            this.buttonRemoveLinePalette.Size = new System.Drawing.Size(125, 30);
            this.buttonRemoveLinePalette.TabIndex = 3;
            this.buttonRemoveLinePalette.Text = "Remover Linha";
            this.buttonRemoveLinePalette.UseVisualStyleBackColor = false;
            this.buttonRemoveLinePalette.Click += new System.EventHandler(this.ButtonRemoveLinePalette_Click);
            // 
            // SsccStep2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1Body);
            this.Name = "SsccStep2";
            this.Size = new System.Drawing.Size(857, 510);
            this.panel1Body.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panelAddButtons.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1Body;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panelAddButtons;
        private System.Windows.Forms.Button buttonAddPalette;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button buttonRemoveLinePaletteAll;
        private System.Windows.Forms.Button buttonRemoveLinePalette;
        private SmartFramework.Sage50c.Views.Component.DataGridView dataGridView1;
        private SsccDataGridView ssccDataGridViewPalete1;
        private System.Windows.Forms.Button buttonAddPaletteAll;
    }
}
