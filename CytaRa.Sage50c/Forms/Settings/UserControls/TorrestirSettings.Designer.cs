namespace CytaRa.Sage50c.Forms.Settings.UserControls
{
    partial class TorrestirSettings
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(TorrestirSettings));
            this.DataGridAuthentication = new System.Windows.Forms.DataGridView();
            this.DataGridAccounts = new SmartFramework.Sage50c.Views.UserControls.DataGridViewSD();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridAuthentication)).BeginInit();
            this.SuspendLayout();
            // 
            // DataGridAuthentication
            // 
            this.DataGridAuthentication.AccessibleName = "Table";
            this.DataGridAuthentication.AllowUserToAddRows = false;
            this.DataGridAuthentication.AllowUserToDeleteRows = false;
            this.DataGridAuthentication.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.DataGridAuthentication.ColumnHeadersHeight = 29;
            this.DataGridAuthentication.Dock = System.Windows.Forms.DockStyle.Top;
            this.DataGridAuthentication.Location = new System.Drawing.Point(0, 0);
            this.DataGridAuthentication.Name = "DataGridAuthentication";
            this.DataGridAuthentication.RowHeadersWidth = 51;
            this.DataGridAuthentication.Size = new System.Drawing.Size(1286, 179);
            this.DataGridAuthentication.TabIndex = 3;
            this.DataGridAuthentication.Text = "sfDataGrid1";
            this.DataGridAuthentication.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.DataGridAuthentication_CellFormatting);
            // 
            // DataGridAccounts
            // 
            this.DataGridAccounts.ColumnList = null;
            this.DataGridAccounts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataGridAccounts.Location = new System.Drawing.Point(0, 179);
            this.DataGridAccounts.Margin = new System.Windows.Forms.Padding(2);
            this.DataGridAccounts.Name = "DataGridAccounts";
            this.DataGridAccounts.Size = new System.Drawing.Size(1286, 706);
            this.DataGridAccounts.TabIndex = 6;
            // 
            // TorrestirSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.Controls.Add(this.DataGridAccounts);
            this.Controls.Add(this.DataGridAuthentication);
            this.Name = "TorrestirSettings";
            this.Size = new System.Drawing.Size(1286, 885);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridAuthentication)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView DataGridAuthentication;

        private SmartFramework.Sage50c.Views.UserControls.DataGridViewSD DataGridAccounts;
    }
}
