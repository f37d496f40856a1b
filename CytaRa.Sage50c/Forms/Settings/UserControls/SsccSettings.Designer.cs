namespace CytaRa.Sage50c.Forms.Settings.UserControls
{
    partial class SsccSettings
    {
        /// <summary> 
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpar os recursos que estão a ser usados.
        /// </summary>
        /// <param name="disposing">verdade se for necessário eliminar os recursos geridos; caso contrário, falso.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Controlador de Componentes

        /// <summary> 
        /// Método necessário para a maquete - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SsccSettings));
            PresentationControls.CheckBoxProperties checkBoxProperties1 = new PresentationControls.CheckBoxProperties();
            this.GbGeneral = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.NudSSCCNumber = new System.Windows.Forms.NumericUpDown();
            this.LSSCCNumber = new System.Windows.Forms.Label();
            this.tbSSCCNext = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tbSSCC = new System.Windows.Forms.TextBox();
            this.DataGridAccounts = new SmartFramework.Sage50c.Views.UserControls.DataGridViewSD();
            this.label3 = new System.Windows.Forms.Label();
            this.itemSelectionSettingsUserControl1 = new SmartFramework.Sage50c.Views.UserControls.ItemSelectionSettingsUserControl();
            this.cbActive = new System.Windows.Forms.CheckBox();
            this.cbSSCCWizard = new System.Windows.Forms.CheckBox();
            this.GbCustomers = new System.Windows.Forms.GroupBox();
            this.customerSelectionSettingsUserControl1 = new SmartFramework.Sage50c.Views.UserControls.CustomerSelectionSettingsUserControl();
            this.GbWorkstations = new System.Windows.Forms.GroupBox();
            this.GbDocuments = new System.Windows.Forms.GroupBox();
            this.CbUseListLabelV2Parameters = new System.Windows.Forms.CheckBox();
            this.cbSSCCWizardAllFieldsMandatory = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.ComboBoxTransDoc = new PresentationControls.CheckBoxComboBox();
            this.PTop = new System.Windows.Forms.Panel();
            this.PBody = new System.Windows.Forms.Panel();
            this.TcOtherOptions = new System.Windows.Forms.TabControl();
            this.TpCompany = new System.Windows.Forms.TabPage();
            this.TpDynamicQueries = new System.Windows.Forms.TabPage();
            this.DynamicColumnsSettings1 = new CytaRa.Sage50c.Forms.Settings.UserControls.DynamicColumnsSettings();
            this.GbGeneral.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NudSSCCNumber)).BeginInit();
            this.GbCustomers.SuspendLayout();
            this.GbWorkstations.SuspendLayout();
            this.GbDocuments.SuspendLayout();
            this.PTop.SuspendLayout();
            this.PBody.SuspendLayout();
            this.TcOtherOptions.SuspendLayout();
            this.TpCompany.SuspendLayout();
            this.TpDynamicQueries.SuspendLayout();
            this.SuspendLayout();
            // 
            // GbGeneral
            // 
            this.GbGeneral.Controls.Add(this.panel1);
            this.GbGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.GbGeneral.Location = new System.Drawing.Point(0, 0);
            this.GbGeneral.Name = "GbGeneral";
            this.GbGeneral.Size = new System.Drawing.Size(1040, 76);
            this.GbGeneral.TabIndex = 7;
            this.GbGeneral.TabStop = false;
            this.GbGeneral.Text = "Configuração Geral";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.NudSSCCNumber);
            this.panel1.Controls.Add(this.LSSCCNumber);
            this.panel1.Controls.Add(this.tbSSCCNext);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.tbSSCC);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 16);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1034, 57);
            this.panel1.TabIndex = 126;
            // 
            // NudSSCCNumber
            // 
            this.NudSSCCNumber.Location = new System.Drawing.Point(854, 18);
            this.NudSSCCNumber.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.NudSSCCNumber.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NudSSCCNumber.Name = "NudSSCCNumber";
            this.NudSSCCNumber.Size = new System.Drawing.Size(43, 20);
            this.NudSSCCNumber.TabIndex = 129;
            this.NudSSCCNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.NudSSCCNumber.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NudSSCCNumber.Visible = false;
            this.NudSSCCNumber.ValueChanged += new System.EventHandler(this.NudSSCCNumber_ValueChanged);
            // 
            // LSSCCNumber
            // 
            this.LSSCCNumber.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.LSSCCNumber.Location = new System.Drawing.Point(761, 15);
            this.LSSCCNumber.Name = "LSSCCNumber";
            this.LSSCCNumber.Size = new System.Drawing.Size(87, 25);
            this.LSSCCNumber.TabIndex = 128;
            this.LSSCCNumber.Text = "SSCC Número";
            this.LSSCCNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LSSCCNumber.Visible = false;
            // 
            // tbSSCCNext
            // 
            this.tbSSCCNext.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tbSSCCNext.Location = new System.Drawing.Point(494, 15);
            this.tbSSCCNext.Name = "tbSSCCNext";
            this.tbSSCCNext.Size = new System.Drawing.Size(261, 23);
            this.tbSSCCNext.TabIndex = 125;
            this.tbSSCCNext.TabStop = false;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label2.Location = new System.Drawing.Point(367, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(121, 25);
            this.label2.TabIndex = 124;
            this.label2.Text = "SSCC Seguinte";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label1.Location = new System.Drawing.Point(13, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 25);
            this.label1.TabIndex = 113;
            this.label1.Text = "SSCC";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbSSCC
            // 
            this.tbSSCC.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tbSSCC.Location = new System.Drawing.Point(107, 15);
            this.tbSSCC.Name = "tbSSCC";
            this.tbSSCC.Size = new System.Drawing.Size(237, 23);
            this.tbSSCC.TabIndex = 112;
            this.tbSSCC.Leave += new System.EventHandler(this.tbSSCC_Leave);
            // 
            // DataGridAccounts
            // 
            this.DataGridAccounts.ColumnList = null;
            this.DataGridAccounts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataGridAccounts.Location = new System.Drawing.Point(3, 16);
            this.DataGridAccounts.Margin = new System.Windows.Forms.Padding(2);
            this.DataGridAccounts.Name = "DataGridAccounts";
            this.DataGridAccounts.Size = new System.Drawing.Size(1022, 174);
            this.DataGridAccounts.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label3.Location = new System.Drawing.Point(367, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(44, 25);
            this.label3.TabIndex = 127;
            this.label3.Text = "Artigo";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // itemSelectionSettingsUserControl1
            // 
            this.itemSelectionSettingsUserControl1.Location = new System.Drawing.Point(416, 18);
            this.itemSelectionSettingsUserControl1.Margin = new System.Windows.Forms.Padding(2);
            this.itemSelectionSettingsUserControl1.Name = "itemSelectionSettingsUserControl1";
            this.itemSelectionSettingsUserControl1.ShowDataGridView = false;
            this.itemSelectionSettingsUserControl1.Size = new System.Drawing.Size(491, 41);
            this.itemSelectionSettingsUserControl1.TabIndex = 126;
            // 
            // cbActive
            // 
            this.cbActive.Location = new System.Drawing.Point(19, 12);
            this.cbActive.Name = "cbActive";
            this.cbActive.Size = new System.Drawing.Size(58, 21);
            this.cbActive.TabIndex = 123;
            this.cbActive.Text = "Ativo";
            this.cbActive.UseVisualStyleBackColor = true;
            this.cbActive.CheckedChanged += new System.EventHandler(this.CbActive_CheckedChanged);
            // 
            // cbSSCCWizard
            // 
            this.cbSSCCWizard.Location = new System.Drawing.Point(19, 64);
            this.cbSSCCWizard.Name = "cbSSCCWizard";
            this.cbSSCCWizard.Size = new System.Drawing.Size(238, 21);
            this.cbSSCCWizard.TabIndex = 122;
            this.cbSSCCWizard.Text = "Emitir na finalização do documento";
            this.cbSSCCWizard.UseVisualStyleBackColor = true;
            // 
            // GbCustomers
            // 
            this.GbCustomers.Controls.Add(this.customerSelectionSettingsUserControl1);
            this.GbCustomers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GbCustomers.Location = new System.Drawing.Point(0, 399);
            this.GbCustomers.Name = "GbCustomers";
            this.GbCustomers.Size = new System.Drawing.Size(1040, 303);
            this.GbCustomers.TabIndex = 8;
            this.GbCustomers.TabStop = false;
            this.GbCustomers.Text = "Configuração de Clientes";
            // 
            // customerSelectionSettingsUserControl1
            // 
            this.customerSelectionSettingsUserControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.customerSelectionSettingsUserControl1.Location = new System.Drawing.Point(3, 16);
            this.customerSelectionSettingsUserControl1.Margin = new System.Windows.Forms.Padding(2);
            this.customerSelectionSettingsUserControl1.Name = "customerSelectionSettingsUserControl1";
            this.customerSelectionSettingsUserControl1.Size = new System.Drawing.Size(1034, 284);
            this.customerSelectionSettingsUserControl1.TabIndex = 0;
            // 
            // GbWorkstations
            // 
            this.GbWorkstations.Controls.Add(this.DataGridAccounts);
            this.GbWorkstations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GbWorkstations.Location = new System.Drawing.Point(2, 2);
            this.GbWorkstations.Name = "GbWorkstations";
            this.GbWorkstations.Size = new System.Drawing.Size(1028, 193);
            this.GbWorkstations.TabIndex = 9;
            this.GbWorkstations.TabStop = false;
            this.GbWorkstations.Text = "Configuração de Postos";
            // 
            // GbDocuments
            // 
            this.GbDocuments.Controls.Add(this.CbUseListLabelV2Parameters);
            this.GbDocuments.Controls.Add(this.cbSSCCWizardAllFieldsMandatory);
            this.GbDocuments.Controls.Add(this.label4);
            this.GbDocuments.Controls.Add(this.ComboBoxTransDoc);
            this.GbDocuments.Controls.Add(this.itemSelectionSettingsUserControl1);
            this.GbDocuments.Controls.Add(this.cbSSCCWizard);
            this.GbDocuments.Controls.Add(this.label3);
            this.GbDocuments.Dock = System.Windows.Forms.DockStyle.Top;
            this.GbDocuments.Location = new System.Drawing.Point(0, 76);
            this.GbDocuments.Name = "GbDocuments";
            this.GbDocuments.Size = new System.Drawing.Size(1040, 100);
            this.GbDocuments.TabIndex = 10;
            this.GbDocuments.TabStop = false;
            this.GbDocuments.Text = "Configuração do Documento";
            // 
            // CbUseListLabelV2Parameters
            // 
            this.CbUseListLabelV2Parameters.Location = new System.Drawing.Point(655, 64);
            this.CbUseListLabelV2Parameters.Name = "CbUseListLabelV2Parameters";
            this.CbUseListLabelV2Parameters.Size = new System.Drawing.Size(245, 21);
            this.CbUseListLabelV2Parameters.TabIndex = 133;
            this.CbUseListLabelV2Parameters.Text = "Usar List&Label V2 parâmetros";
            this.CbUseListLabelV2Parameters.UseVisualStyleBackColor = true;
            // 
            // cbSSCCWizardAllFieldsMandatory
            // 
            this.cbSSCCWizardAllFieldsMandatory.Location = new System.Drawing.Point(263, 64);
            this.cbSSCCWizardAllFieldsMandatory.Name = "cbSSCCWizardAllFieldsMandatory";
            this.cbSSCCWizardAllFieldsMandatory.Size = new System.Drawing.Size(386, 21);
            this.cbSSCCWizardAllFieldsMandatory.TabIndex = 132;
            this.cbSSCCWizardAllFieldsMandatory.Text = "Obrigar todos os campos a estarem preenchidos no assistente";
            this.cbSSCCWizardAllFieldsMandatory.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label4.Location = new System.Drawing.Point(17, 25);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(87, 25);
            this.label4.TabIndex = 131;
            this.label4.Text = "Documentos";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ComboBoxTransDoc
            // 
            checkBoxProperties1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ComboBoxTransDoc.CheckBoxProperties = checkBoxProperties1;
            this.ComboBoxTransDoc.DisplayMemberSingleItem = "";
            this.ComboBoxTransDoc.FormattingEnabled = true;
            this.ComboBoxTransDoc.Location = new System.Drawing.Point(110, 25);
            this.ComboBoxTransDoc.Name = "ComboBoxTransDoc";
            this.ComboBoxTransDoc.Size = new System.Drawing.Size(237, 21);
            this.ComboBoxTransDoc.TabIndex = 130;
            // 
            // PTop
            // 
            this.PTop.Controls.Add(this.cbActive);
            this.PTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.PTop.Location = new System.Drawing.Point(0, 0);
            this.PTop.Name = "PTop";
            this.PTop.Size = new System.Drawing.Size(1040, 47);
            this.PTop.TabIndex = 11;
            // 
            // PBody
            // 
            this.PBody.Controls.Add(this.GbCustomers);
            this.PBody.Controls.Add(this.TcOtherOptions);
            this.PBody.Controls.Add(this.GbDocuments);
            this.PBody.Controls.Add(this.GbGeneral);
            this.PBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PBody.Location = new System.Drawing.Point(0, 47);
            this.PBody.Name = "PBody";
            this.PBody.Size = new System.Drawing.Size(1040, 702);
            this.PBody.TabIndex = 12;
            // 
            // TcOtherOptions
            // 
            this.TcOtherOptions.Controls.Add(this.TpCompany);
            this.TcOtherOptions.Controls.Add(this.TpDynamicQueries);
            this.TcOtherOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.TcOtherOptions.Location = new System.Drawing.Point(0, 176);
            this.TcOtherOptions.Margin = new System.Windows.Forms.Padding(2);
            this.TcOtherOptions.Name = "TcOtherOptions";
            this.TcOtherOptions.SelectedIndex = 0;
            this.TcOtherOptions.Size = new System.Drawing.Size(1040, 223);
            this.TcOtherOptions.TabIndex = 11;
            // 
            // TpCompany
            // 
            this.TpCompany.Controls.Add(this.GbWorkstations);
            this.TpCompany.Location = new System.Drawing.Point(4, 22);
            this.TpCompany.Margin = new System.Windows.Forms.Padding(2);
            this.TpCompany.Name = "TpCompany";
            this.TpCompany.Padding = new System.Windows.Forms.Padding(2);
            this.TpCompany.Size = new System.Drawing.Size(1032, 197);
            this.TpCompany.TabIndex = 0;
            this.TpCompany.Text = "Configurações da Empresa";
            this.TpCompany.UseVisualStyleBackColor = true;
            // 
            // TpDynamicQueries
            // 
            this.TpDynamicQueries.Controls.Add(this.DynamicColumnsSettings1);
            this.TpDynamicQueries.Location = new System.Drawing.Point(4, 22);
            this.TpDynamicQueries.Margin = new System.Windows.Forms.Padding(2);
            this.TpDynamicQueries.Name = "TpDynamicQueries";
            this.TpDynamicQueries.Padding = new System.Windows.Forms.Padding(2);
            this.TpDynamicQueries.Size = new System.Drawing.Size(1032, 197);
            this.TpDynamicQueries.TabIndex = 1;
            this.TpDynamicQueries.Text = "Colunas Dinamicas";
            this.TpDynamicQueries.UseVisualStyleBackColor = true;
            // 
            // DynamicColumnsSettings1
            // 
            this.DynamicColumnsSettings1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DynamicColumnsSettings1.DynamicColumns = null;
            this.DynamicColumnsSettings1.Location = new System.Drawing.Point(2, 2);
            this.DynamicColumnsSettings1.Margin = new System.Windows.Forms.Padding(4);
            this.DynamicColumnsSettings1.Name = "DynamicColumnsSettings1";
            this.DynamicColumnsSettings1.Size = new System.Drawing.Size(1028, 193);
            this.DynamicColumnsSettings1.TabIndex = 0;
            // 
            // SsccSettings
            // 
            this.Controls.Add(this.PBody);
            this.Controls.Add(this.PTop);
            this.Name = "SsccSettings";
            this.Size = new System.Drawing.Size(1040, 749);
            this.GbGeneral.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NudSSCCNumber)).EndInit();
            this.GbCustomers.ResumeLayout(false);
            this.GbWorkstations.ResumeLayout(false);
            this.GbDocuments.ResumeLayout(false);
            this.PTop.ResumeLayout(false);
            this.PBody.ResumeLayout(false);
            this.TcOtherOptions.ResumeLayout(false);
            this.TpCompany.ResumeLayout(false);
            this.TpDynamicQueries.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private SmartFramework.Sage50c.Views.UserControls.DataGridViewSD DataGridAccounts;
        private System.Windows.Forms.GroupBox GbGeneral;
        private System.Windows.Forms.TextBox tbSSCC;
        private System.Windows.Forms.CheckBox cbSSCCWizard;
        private System.Windows.Forms.CheckBox cbActive;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox GbCustomers;
        private SmartFramework.Sage50c.Views.UserControls.CustomerSelectionSettingsUserControl customerSelectionSettingsUserControl1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbSSCCNext;
        private System.Windows.Forms.Label label2;
        private SmartFramework.Sage50c.Views.UserControls.ItemSelectionSettingsUserControl itemSelectionSettingsUserControl1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label LSSCCNumber;
        private System.Windows.Forms.NumericUpDown NudSSCCNumber;
        private System.Windows.Forms.GroupBox GbWorkstations;
        private System.Windows.Forms.GroupBox GbDocuments;
        private System.Windows.Forms.Panel PTop;
        private System.Windows.Forms.Panel PBody;
        private PresentationControls.CheckBoxComboBox ComboBoxTransDoc;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox cbSSCCWizardAllFieldsMandatory;
        private System.Windows.Forms.TabControl TcOtherOptions;
        private System.Windows.Forms.TabPage TpCompany;
        private System.Windows.Forms.TabPage TpDynamicQueries;
        private DynamicColumnsSettings DynamicColumnsSettings1;
        private System.Windows.Forms.CheckBox CbUseListLabelV2Parameters;
    }
}
