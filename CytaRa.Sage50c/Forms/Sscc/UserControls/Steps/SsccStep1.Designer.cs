namespace CytaRa.Sage50c.Forms.Sscc.UserControls.Steps
{
    partial class SsccStep1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.chooseDocumentToWorkUserControl1 = new SmartFramework.Sage50c.Views.UserControls.ChooseDocumentToWorkUserControlSingle();
            this.dataGridView1 = new SmartFramework.Sage50c.Views.Component.DataGridView(this.components);
            this.GbDocuments = new System.Windows.Forms.GroupBox();
            this.GbLines = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.GbDocuments.SuspendLayout();
            this.GbLines.SuspendLayout();
            this.SuspendLayout();
            // 
            // chooseDocumentToWorkUserControl1
            // 
            this.chooseDocumentToWorkUserControl1.DataTable = null;
            this.chooseDocumentToWorkUserControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chooseDocumentToWorkUserControl1.ItemTransaction = null;
            this.chooseDocumentToWorkUserControl1.Location = new System.Drawing.Point(3, 16);
            this.chooseDocumentToWorkUserControl1.Margin = new System.Windows.Forms.Padding(2);
            this.chooseDocumentToWorkUserControl1.MultiSelect = true;
            this.chooseDocumentToWorkUserControl1.Name = "chooseDocumentToWorkUserControl1";
            this.chooseDocumentToWorkUserControl1.PartyIDs = new System.Collections.Generic.List<double>();
            this.chooseDocumentToWorkUserControl1.Size = new System.Drawing.Size(851, 141);
            this.chooseDocumentToWorkUserControl1.SmartApp = null;
            this.chooseDocumentToWorkUserControl1.TabIndex = 0;
            this.chooseDocumentToWorkUserControl1.TransDocNumbers = new System.Collections.Generic.List<double>();
            this.chooseDocumentToWorkUserControl1.TransDocument = null;
            this.chooseDocumentToWorkUserControl1.TransDocumentFilter = new System.Collections.Generic.List<string>();
            this.chooseDocumentToWorkUserControl1.TransSerial = null;
            this.chooseDocumentToWorkUserControl1.IsFinished += new SmartFramework.Sage50c.Views.UserControls.ChooseDocumentToWorkUserControlSingle.IsFinishedEventHandler(this.chooseDocumentToWorkUserControl1_IsFinished);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.ChangeColumnTypesToCustom = false;
            this.dataGridView1.ColumnsToBold = new System.Collections.Generic.List<string>();
            this.dataGridView1.ColumnsToHide = new System.Collections.Generic.List<string>();
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(3, 16);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new System.Drawing.Size(851, 326);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.WorkstationID = ((short)(0));
            this.dataGridView1.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridView1_CurrentCellDirtyStateChanged);
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            // 
            // GbDocuments
            // 
            this.GbDocuments.Controls.Add(this.chooseDocumentToWorkUserControl1);
            this.GbDocuments.Dock = System.Windows.Forms.DockStyle.Top;
            this.GbDocuments.Location = new System.Drawing.Point(0, 0);
            this.GbDocuments.Name = "GbDocuments";
            this.GbDocuments.Size = new System.Drawing.Size(857, 160);
            this.GbDocuments.TabIndex = 1;
            this.GbDocuments.TabStop = false;
            this.GbDocuments.Text = "Documentos";
            // 
            // GbLines
            // 
            this.GbLines.Controls.Add(this.dataGridView1);
            this.GbLines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GbLines.Location = new System.Drawing.Point(0, 160);
            this.GbLines.Name = "GbLines";
            this.GbLines.Size = new System.Drawing.Size(857, 345);
            this.GbLines.TabIndex = 2;
            this.GbLines.TabStop = false;
            this.GbLines.Text = "Linhas";
            // 
            // SsccStep1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.GbLines);
            this.Controls.Add(this.GbDocuments);
            this.Name = "SsccStep1";
            this.Size = new System.Drawing.Size(857, 505);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.GbDocuments.ResumeLayout(false);
            this.GbLines.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private SmartFramework.Sage50c.Views.UserControls.ChooseDocumentToWorkUserControlSingle chooseDocumentToWorkUserControl1;
        private SmartFramework.Sage50c.Views.Component.DataGridView dataGridView1;
        private System.Windows.Forms.GroupBox GbDocuments;
        private System.Windows.Forms.GroupBox GbLines;
    }
}
