namespace CytaRa.Sage50c.Forms.Settings
{
    partial class FormSettingsShipment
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            PresentationControls.CheckBoxProperties checkBoxProperties1 = new PresentationControls.CheckBoxProperties();
            PresentationControls.CheckBoxProperties checkBoxProperties2 = new PresentationControls.CheckBoxProperties();
            this.GbGeneral = new System.Windows.Forms.GroupBox();
            this.bSearch = new System.Windows.Forms.Button();
            this.cbShipmentWizard = new System.Windows.Forms.CheckBox();
            this.CbProfile = new SmartFramework.Sage50c.Views.Component.ComboBox(this.components);
            this.BPerfilDelete = new System.Windows.Forms.Button();
            this.BPerfilAdd = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.CbProvider1 = new CytaRa.Sage50c.Components.ComboBoxProvider();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cbSeries = new PresentationControls.CheckBoxComboBox();
            this.txtBoxLabelLocations = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbDocuments = new PresentationControls.CheckBoxComboBox();
            this.tbNumDaysKeepLabels = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.GbProvider = new System.Windows.Forms.GroupBox();
            this.PTop = new System.Windows.Forms.Panel();
            this.cbActive = new System.Windows.Forms.CheckBox();
            this.PBody = new System.Windows.Forms.Panel();
            this.TcOtherOptions = new System.Windows.Forms.TabControl();
            this.TpCompany = new System.Windows.Forms.TabPage();
            this.CompanySettings1 = new CytaRa.Sage50c.Forms.Settings.UserControls.CompanySettings();
            this.TpDynamicQueries = new System.Windows.Forms.TabPage();
            this.DynamicColumnsSettings1 = new CytaRa.Sage50c.Forms.Settings.UserControls.DynamicColumnsSettings();
            this.GbGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.PTop.SuspendLayout();
            this.PBody.SuspendLayout();
            this.TcOtherOptions.SuspendLayout();
            this.TpCompany.SuspendLayout();
            this.TpDynamicQueries.SuspendLayout();
            this.SuspendLayout();
            // 
            // GbGeneral
            // 
            this.GbGeneral.Controls.Add(this.bSearch);
            this.GbGeneral.Controls.Add(this.cbShipmentWizard);
            this.GbGeneral.Controls.Add(this.CbProfile);
            this.GbGeneral.Controls.Add(this.BPerfilDelete);
            this.GbGeneral.Controls.Add(this.BPerfilAdd);
            this.GbGeneral.Controls.Add(this.label6);
            this.GbGeneral.Controls.Add(this.CbProvider1);
            this.GbGeneral.Controls.Add(this.label5);
            this.GbGeneral.Controls.Add(this.label4);
            this.GbGeneral.Controls.Add(this.cbSeries);
            this.GbGeneral.Controls.Add(this.txtBoxLabelLocations);
            this.GbGeneral.Controls.Add(this.label3);
            this.GbGeneral.Controls.Add(this.label1);
            this.GbGeneral.Controls.Add(this.cbDocuments);
            this.GbGeneral.Controls.Add(this.tbNumDaysKeepLabels);
            this.GbGeneral.Controls.Add(this.label2);
            this.GbGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.GbGeneral.Location = new System.Drawing.Point(0, 0);
            this.GbGeneral.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.GbGeneral.Name = "GbGeneral";
            this.GbGeneral.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.GbGeneral.Size = new System.Drawing.Size(822, 134);
            this.GbGeneral.TabIndex = 4;
            this.GbGeneral.TabStop = false;
            this.GbGeneral.Text = "Configurações Gerais";
            // 
            // bSearch
            // 
            this.bSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bSearch.BackColor = System.Drawing.SystemColors.ControlLight;
            this.bSearch.FlatAppearance.BorderSize = 0;
            this.bSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bSearch.Image = global::CytaRa.Sage50c.Properties.Resources.Search_001_161;
            this.bSearch.Location = new System.Drawing.Point(787, 44);
            this.bSearch.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.bSearch.Name = "bSearch";
            this.bSearch.Size = new System.Drawing.Size(28, 18);
            this.bSearch.TabIndex = 132;
            this.bSearch.UseVisualStyleBackColor = false;
            this.bSearch.Click += new System.EventHandler(this.bSearch_Click);
            // 
            // cbShipmentWizard
            // 
            this.cbShipmentWizard.Location = new System.Drawing.Point(13, 97);
            this.cbShipmentWizard.Name = "cbShipmentWizard";
            this.cbShipmentWizard.Size = new System.Drawing.Size(200, 21);
            this.cbShipmentWizard.TabIndex = 8;
            this.cbShipmentWizard.Text = "Emitir na finalização do documento";
            this.cbShipmentWizard.UseVisualStyleBackColor = true;
            // 
            // CbProfile
            // 
            this.CbProfile.AddEmptyLine = false;
            this.CbProfile.AddEmptyLineText = "";
            this.CbProfile.AddEmptyLineValue = -1;
            this.CbProfile.FormattingEnabled = true;
            this.CbProfile.LoadOnInitialize = true;
            this.CbProfile.Location = new System.Drawing.Point(210, 70);
            this.CbProfile.Name = "CbProfile";
            this.CbProfile.Size = new System.Drawing.Size(169, 21);
            this.CbProfile.TabIndex = 4;
            this.CbProfile.SelectionChangeCommitted += new System.EventHandler(this.CbProfile_SelectionChangeCommitted);
            // 
            // BPerfilDelete
            // 
            this.BPerfilDelete.Location = new System.Drawing.Point(421, 70);
            this.BPerfilDelete.Name = "BPerfilDelete";
            this.BPerfilDelete.Size = new System.Drawing.Size(30, 21);
            this.BPerfilDelete.TabIndex = 6;
            this.BPerfilDelete.Text = "-";
            this.BPerfilDelete.UseVisualStyleBackColor = true;
            this.BPerfilDelete.Click += new System.EventHandler(this.BPerfilDelete_Click);
            // 
            // BPerfilAdd
            // 
            this.BPerfilAdd.Location = new System.Drawing.Point(385, 70);
            this.BPerfilAdd.Name = "BPerfilAdd";
            this.BPerfilAdd.Size = new System.Drawing.Size(30, 21);
            this.BPerfilAdd.TabIndex = 5;
            this.BPerfilAdd.Text = "+";
            this.BPerfilAdd.UseVisualStyleBackColor = true;
            this.BPerfilAdd.Click += new System.EventHandler(this.BPerfilAdd_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 73);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(33, 13);
            this.label6.TabIndex = 131;
            this.label6.Text = "Perfil:";
            // 
            // CbProvider1
            // 
            this.CbProvider1.AddEmptyLine = true;
            this.CbProvider1.AddEmptyLineText = "";
            this.CbProvider1.AddEmptyLineValue = -1;
            this.CbProvider1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CbProvider1.Enabled = false;
            this.CbProvider1.FormattingEnabled = true;
            this.CbProvider1.LoadOnInitialize = true;
            this.CbProvider1.Location = new System.Drawing.Point(604, 70);
            this.CbProvider1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.CbProvider1.Name = "CbProvider1";
            this.CbProvider1.ShipTypes = null;
            this.CbProvider1.Size = new System.Drawing.Size(212, 21);
            this.CbProvider1.TabIndex = 7;
            this.CbProvider1.SelectionChangeCommitted += new System.EventHandler(this.CbProvider1_SelectionChangeCommitted);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(464, 74);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(82, 13);
            this.label5.TabIndex = 129;
            this.label5.Text = "Transportadora:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(464, 21);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(36, 13);
            this.label4.TabIndex = 128;
            this.label4.Text = "Séries";
            // 
            // cbSeries
            // 
            this.cbSeries.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            checkBoxProperties1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cbSeries.CheckBoxProperties = checkBoxProperties1;
            this.cbSeries.DisplayMemberSingleItem = "";
            this.cbSeries.FormattingEnabled = true;
            this.cbSeries.Location = new System.Drawing.Point(604, 17);
            this.cbSeries.Name = "cbSeries";
            this.cbSeries.Size = new System.Drawing.Size(212, 21);
            this.cbSeries.TabIndex = 1;
            // 
            // txtBoxLabelLocations
            // 
            this.txtBoxLabelLocations.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBoxLabelLocations.BackColor = System.Drawing.SystemColors.Window;
            this.txtBoxLabelLocations.Location = new System.Drawing.Point(604, 44);
            this.txtBoxLabelLocations.Name = "txtBoxLabelLocations";
            this.txtBoxLabelLocations.Size = new System.Drawing.Size(177, 20);
            this.txtBoxLabelLocations.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(464, 47);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(134, 13);
            this.label3.TabIndex = 125;
            this.label3.Text = "Localização das Etiquetas:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 13);
            this.label1.TabIndex = 124;
            this.label1.Text = "Documentos";
            // 
            // cbDocuments
            // 
            checkBoxProperties2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cbDocuments.CheckBoxProperties = checkBoxProperties2;
            this.cbDocuments.DisplayMemberSingleItem = "";
            this.cbDocuments.FormattingEnabled = true;
            this.cbDocuments.Location = new System.Drawing.Point(210, 17);
            this.cbDocuments.Name = "cbDocuments";
            this.cbDocuments.Size = new System.Drawing.Size(241, 21);
            this.cbDocuments.TabIndex = 0;
            // 
            // tbNumDaysKeepLabels
            // 
            this.tbNumDaysKeepLabels.Location = new System.Drawing.Point(210, 44);
            this.tbNumDaysKeepLabels.Name = "tbNumDaysKeepLabels";
            this.tbNumDaysKeepLabels.Size = new System.Drawing.Size(241, 20);
            this.tbNumDaysKeepLabels.TabIndex = 2;
            this.tbNumDaysKeepLabels.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbNumDaysKeepLabels.TextChanged += new System.EventHandler(this.TbNumDaysKeepLabels_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(191, 13);
            this.label2.TabIndex = 119;
            this.label2.Text = "Nº dias para guardar etiquetas geradas";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // GbProvider
            // 
            this.GbProvider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GbProvider.Location = new System.Drawing.Point(0, 296);
            this.GbProvider.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.GbProvider.Name = "GbProvider";
            this.GbProvider.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.GbProvider.Size = new System.Drawing.Size(822, 253);
            this.GbProvider.TabIndex = 5;
            this.GbProvider.TabStop = false;
            this.GbProvider.Text = "Configurações da Transportadora";
            // 
            // PTop
            // 
            this.PTop.Controls.Add(this.cbActive);
            this.PTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.PTop.Location = new System.Drawing.Point(0, 0);
            this.PTop.Name = "PTop";
            this.PTop.Size = new System.Drawing.Size(822, 42);
            this.PTop.TabIndex = 12;
            // 
            // cbActive
            // 
            this.cbActive.Location = new System.Drawing.Point(13, 12);
            this.cbActive.Name = "cbActive";
            this.cbActive.Size = new System.Drawing.Size(58, 21);
            this.cbActive.TabIndex = 0;
            this.cbActive.Text = "Ativo";
            this.cbActive.UseVisualStyleBackColor = true;
            this.cbActive.CheckedChanged += new System.EventHandler(this.cbActive_CheckedChanged);
            // 
            // PBody
            // 
            this.PBody.Controls.Add(this.GbProvider);
            this.PBody.Controls.Add(this.TcOtherOptions);
            this.PBody.Controls.Add(this.GbGeneral);
            this.PBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PBody.Enabled = false;
            this.PBody.Location = new System.Drawing.Point(0, 42);
            this.PBody.Name = "PBody";
            this.PBody.Size = new System.Drawing.Size(822, 549);
            this.PBody.TabIndex = 13;
            // 
            // TcOtherOptions
            // 
            this.TcOtherOptions.Controls.Add(this.TpCompany);
            this.TcOtherOptions.Controls.Add(this.TpDynamicQueries);
            this.TcOtherOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.TcOtherOptions.Location = new System.Drawing.Point(0, 134);
            this.TcOtherOptions.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.TcOtherOptions.Name = "TcOtherOptions";
            this.TcOtherOptions.SelectedIndex = 0;
            this.TcOtherOptions.Size = new System.Drawing.Size(822, 162);
            this.TcOtherOptions.TabIndex = 8;
            this.TcOtherOptions.SelectedIndexChanged += new System.EventHandler(this.TcOtherOptions_SelectedIndexChanged);
            // 
            // TpCompany
            // 
            this.TpCompany.Controls.Add(this.CompanySettings1);
            this.TpCompany.Location = new System.Drawing.Point(4, 22);
            this.TpCompany.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.TpCompany.Name = "TpCompany";
            this.TpCompany.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.TpCompany.Size = new System.Drawing.Size(814, 136);
            this.TpCompany.TabIndex = 0;
            this.TpCompany.Text = "Configurações da Empresa";
            this.TpCompany.UseVisualStyleBackColor = true;
            // 
            // CompanySettings1
            // 
            this.CompanySettings1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CompanySettings1.Location = new System.Drawing.Point(2, 2);
            this.CompanySettings1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.CompanySettings1.Name = "CompanySettings1";
            this.CompanySettings1.Size = new System.Drawing.Size(810, 132);
            this.CompanySettings1.TabIndex = 0;
            // 
            // TpDynamicQueries
            // 
            this.TpDynamicQueries.Controls.Add(this.DynamicColumnsSettings1);
            this.TpDynamicQueries.Location = new System.Drawing.Point(4, 22);
            this.TpDynamicQueries.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.TpDynamicQueries.Name = "TpDynamicQueries";
            this.TpDynamicQueries.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.TpDynamicQueries.Size = new System.Drawing.Size(814, 136);
            this.TpDynamicQueries.TabIndex = 1;
            this.TpDynamicQueries.Text = "Colunas Dinamicas";
            this.TpDynamicQueries.UseVisualStyleBackColor = true;
            // 
            // DynamicColumnsSettings1
            // 
            this.DynamicColumnsSettings1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DynamicColumnsSettings1.DynamicColumns = null;
            this.DynamicColumnsSettings1.Location = new System.Drawing.Point(2, 2);
            this.DynamicColumnsSettings1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.DynamicColumnsSettings1.Name = "DynamicColumnsSettings1";
            this.DynamicColumnsSettings1.Size = new System.Drawing.Size(810, 132);
            this.DynamicColumnsSettings1.TabIndex = 0;
            // 
            // FormSettingsShipment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(822, 591);
            this.Controls.Add(this.PBody);
            this.Controls.Add(this.PTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormSettingsShipment";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configurações";
            this.Load += new System.EventHandler(this.FormSettingsShipment_Load);
            this.GbGeneral.ResumeLayout(false);
            this.GbGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.PTop.ResumeLayout(false);
            this.PBody.ResumeLayout(false);
            this.TcOtherOptions.ResumeLayout(false);
            this.TpCompany.ResumeLayout(false);
            this.TpDynamicQueries.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox GbGeneral;
        private System.Windows.Forms.TextBox tbNumDaysKeepLabels;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Label label1;
        private PresentationControls.CheckBoxComboBox cbDocuments;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtBoxLabelLocations;
        private System.Windows.Forms.Label label4;
        private PresentationControls.CheckBoxComboBox cbSeries;
        private System.Windows.Forms.Label label5;
        private CytaRa.Sage50c.Components.ComboBoxProvider CbProvider1;
        private System.Windows.Forms.GroupBox GbProvider;
        private System.Windows.Forms.Panel PTop;
        private System.Windows.Forms.CheckBox cbActive;
        private System.Windows.Forms.Panel PBody;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button BPerfilDelete;
        private System.Windows.Forms.Button BPerfilAdd;
        private SmartFramework.Sage50c.Views.Component.ComboBox CbProfile;
        private System.Windows.Forms.CheckBox cbShipmentWizard;
        private System.Windows.Forms.Button bSearch;
        private CytaRa.Sage50c.Forms.Settings.UserControls.CompanySettings CompanySettings1;
        private CytaRa.Sage50c.Forms.Settings.UserControls.DynamicColumnsSettings DynamicColumnsSettings1;
        private System.Windows.Forms.TabControl TcOtherOptions;
        private System.Windows.Forms.TabPage TpCompany;
        private System.Windows.Forms.TabPage TpDynamicQueries;
    }
}
