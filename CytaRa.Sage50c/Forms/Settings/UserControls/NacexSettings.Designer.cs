namespace CytaRa.Sage50c.Forms.Settings.UserControls
{
    using SmartFramework.Sage50c.Utilities;
    using SmartFramework.Sage50c.Views.UserControls;
    using CytaRa.Helpers;
    using CytaRa.Models.Nacex;
    using CytaRa.Sage50c.Forms.Settings.UserControls.Base;
    using System.Windows.Forms;

    public partial class NacexSettings : ProviderSettings
    {
        private System.ComponentModel.IContainer components;
        private DataGridViewSD DataGridAccounts;
        private System.Windows.Forms.DataGridView DataGridAuthentication;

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
            new System.ComponentModel.ComponentResourceManager(typeof(NacexSettings));
            this.DataGridAuthentication = new System.Windows.Forms.DataGridView();
            this.DataGridAccounts = new DataGridViewSD();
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
            this.DataGridAuthentication.Size = new System.Drawing.Size(1856, 179);
            this.DataGridAuthentication.TabIndex = 4;
            this.DataGridAuthentication.Text = "sfDataGrid1";
            this.DataGridAuthentication.CellFormatting += new DataGridViewCellFormattingEventHandler(this.DataGridAuthentication_CellFormatting);
            // 
            // DataGridAccounts
            // 
            this.DataGridAccounts.ColumnList = null;
            this.DataGridAccounts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataGridAccounts.Location = new System.Drawing.Point(0, 179);
            this.DataGridAccounts.Margin = new System.Windows.Forms.Padding(2);
            this.DataGridAccounts.Name = "DataGridAccounts";
            this.DataGridAccounts.Size = new System.Drawing.Size(1856, 705);
            this.DataGridAccounts.TabIndex = 5;
            // 
            // NacexSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.DataGridAccounts);
            this.Controls.Add(this.DataGridAuthentication);
            this.Name = "NacexSettings";
            this.Size = new System.Drawing.Size(1856, 884);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridAuthentication)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
