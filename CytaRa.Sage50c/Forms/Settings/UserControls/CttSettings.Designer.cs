using System.Windows.Forms;

namespace CytaRa.Sage50c.Forms.Settings.UserControls
{
    partial class CttSettings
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

        #region Component Designer generated code

        /// <summary> 
        /// Método necessário para suporte do Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(CttSettings));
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
            this.DataGridAuthentication.Size = new System.Drawing.Size(1221, 179);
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
            this.DataGridAccounts.Size = new System.Drawing.Size(1221, 171);
            this.DataGridAccounts.TabIndex = 7;
            // 
            // CttSettings
            // 
            this.Controls.Add(this.DataGridAccounts);
            this.Controls.Add(this.DataGridAuthentication);
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Name = "CttSettings";
            this.Size = new System.Drawing.Size(1221, 350);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridAuthentication)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        private DataGridView DataGridAuthentication;
        private SmartFramework.Sage50c.Views.UserControls.DataGridViewSD DataGridAccounts;
    }
}
