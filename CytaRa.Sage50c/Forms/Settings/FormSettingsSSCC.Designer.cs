namespace CytaRa.Sage50c.Forms.Settings
{
    partial class FormSettingsSSCC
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
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.ssccSettings1 = new CytaRa.Sage50c.Forms.Settings.UserControls.SsccSettings();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // ssccSettings1
            // 
            this.ssccSettings1.App = null;
            this.ssccSettings1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ssccSettings1.Location = new System.Drawing.Point(0, 0);
            this.ssccSettings1.Name = "ssccSettings1";
            this.ssccSettings1.Size = new System.Drawing.Size(822, 591);
            this.ssccSettings1.SmartApp = null;
            this.ssccSettings1.TabIndex = 0;
            // 
            // FormSettingsSSCC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(822, 591);
            this.Controls.Add(this.ssccSettings1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormSettingsSSCC";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configurações";
            this.Load += new System.EventHandler(this.FormSettingsSSCC_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ErrorProvider errorProvider1;
        private CytaRa.Sage50c.Forms.Settings.UserControls.SsccSettings ssccSettings1;
    }
}
