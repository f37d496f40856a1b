namespace CytaRa.Sage50c.Forms.Shipment.UserControls.Steps
{
    partial class ShipmentStep1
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShipmentStep1));
            this.chooseDocumentToWorkUserControl1 = new SmartFramework.Sage50c.Views.UserControls.ChooseDocumentToWorkUserControlSingle();
            this.GbProvider = new System.Windows.Forms.GroupBox();
            this.GbDocuments = new System.Windows.Forms.GroupBox();
            this.CbProfile = new SmartFramework.Sage50c.Views.Component.ComboBox(this.components);
            this.GbProvider.SuspendLayout();
            this.GbDocuments.SuspendLayout();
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
            this.chooseDocumentToWorkUserControl1.Size = new System.Drawing.Size(480, 355);
            this.chooseDocumentToWorkUserControl1.SmartApp = null;
            this.chooseDocumentToWorkUserControl1.TabIndex = 0;
            this.chooseDocumentToWorkUserControl1.TransDocNumbers = new System.Collections.Generic.List<double>();
            this.chooseDocumentToWorkUserControl1.TransDocument = null;
            this.chooseDocumentToWorkUserControl1.TransDocumentFilter = new System.Collections.Generic.List<string>();
            this.chooseDocumentToWorkUserControl1.TransSerial = null;
            this.chooseDocumentToWorkUserControl1.IsFinished += new SmartFramework.Sage50c.Views.UserControls.ChooseDocumentToWorkUserControlSingle.IsFinishedEventHandler(this.chooseDocumentToWorkUserControl1_IsFinished);
            // 
            // GbProvider
            // 
            this.GbProvider.Controls.Add(this.CbProfile);
            this.GbProvider.Dock = System.Windows.Forms.DockStyle.Top;
            this.GbProvider.Location = new System.Drawing.Point(0, 0);
            this.GbProvider.Name = "GbProvider";
            this.GbProvider.Size = new System.Drawing.Size(486, 54);
            this.GbProvider.TabIndex = 1;
            this.GbProvider.TabStop = false;
            this.GbProvider.Text = "Perfil";
            // 
            // GbDocuments
            // 
            this.GbDocuments.Controls.Add(this.chooseDocumentToWorkUserControl1);
            this.GbDocuments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GbDocuments.Location = new System.Drawing.Point(0, 54);
            this.GbDocuments.Name = "GbDocuments";
            this.GbDocuments.Size = new System.Drawing.Size(486, 374);
            this.GbDocuments.TabIndex = 2;
            this.GbDocuments.TabStop = false;
            this.GbDocuments.Text = "Documentos";
            // 
            // CbProfile
            // 
            this.CbProfile.AddEmptyLine = false;
            this.CbProfile.AddEmptyLineText = "";
            this.CbProfile.AddEmptyLineValue = -1;
            this.CbProfile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CbProfile.FormattingEnabled = true;
            this.CbProfile.LoadOnInitialize = true;
            this.CbProfile.Location = new System.Drawing.Point(6, 19);
            this.CbProfile.Name = "CbProfile";
            this.CbProfile.Size = new System.Drawing.Size(474, 21);
            this.CbProfile.TabIndex = 1;
            // 
            // ShipmentStep1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.GbDocuments);
            this.Controls.Add(this.GbProvider);
            this.Name = "ShipmentStep1";
            this.Size = new System.Drawing.Size(486, 428);
            this.GbProvider.ResumeLayout(false);
            this.GbDocuments.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private SmartFramework.Sage50c.Views.UserControls.ChooseDocumentToWorkUserControlSingle chooseDocumentToWorkUserControl1;
        private System.Windows.Forms.GroupBox GbProvider;
        private System.Windows.Forms.GroupBox GbDocuments;
        private SmartFramework.Sage50c.Views.Component.ComboBox CbProfile;
    }
}
