namespace CytaRa.Sage50c.Forms.Shipment.UserControls.Steps
{
    partial class ShipmentStep3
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShipmentStep3));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.PBody = new System.Windows.Forms.Panel();
            this.GbResult = new System.Windows.Forms.GroupBox();
            this.DataGridView1 = new SmartFramework.Sage50c.Views.Component.DataGridView(this.components);
            this.PBottom = new System.Windows.Forms.Panel();
            this.BPrint = new System.Windows.Forms.Button();
            this.PBody.SuspendLayout();
            this.GbResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView1)).BeginInit();
            this.PBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // PBody
            // 
            this.PBody.Controls.Add(this.GbResult);
            this.PBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PBody.Location = new System.Drawing.Point(0, 0);
            this.PBody.Name = "PBody";
            this.PBody.Size = new System.Drawing.Size(848, 435);
            this.PBody.TabIndex = 3;
            // 
            // GbResult
            // 
            this.GbResult.Controls.Add(this.DataGridView1);
            this.GbResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GbResult.Location = new System.Drawing.Point(0, 0);
            this.GbResult.Margin = new System.Windows.Forms.Padding(2);
            this.GbResult.Name = "GbResult";
            this.GbResult.Padding = new System.Windows.Forms.Padding(2);
            this.GbResult.Size = new System.Drawing.Size(848, 435);
            this.GbResult.TabIndex = 7;
            this.GbResult.TabStop = false;
            this.GbResult.Text = "Resultado";
            // 
            // DataGridView1
            // 
            this.DataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.DataGridView1.ChangeColumnTypesToCustom = false;
            this.DataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridView1.ColumnsToBold = new System.Collections.Generic.List<string>();
            this.DataGridView1.ColumnsToHide = new System.Collections.Generic.List<string>();
            this.DataGridView1.ColumnsToValidateOnlyCurrency = new System.Collections.Generic.List<string>();
            this.DataGridView1.ColumnsToValidateOnlyNumber = new System.Collections.Generic.List<string>();
            this.DataGridView1.ColumnsToValidateOnlyPercentage = new System.Collections.Generic.List<string>();
            this.DataGridView1.CustomFormatInfo = System.Globalization.NumberFormatInfo.CurrentInfo;
            this.DataGridView1.DataGridViewColumnButtonEvents = null;
            this.DataGridView1.DefaultDataGridViewConfiguration = null;
            this.DataGridView1.DefaultDataGridViewConfigurationDetail = null;
            this.DataGridView1.DefaultDataGridViewSettings = null;
            this.DataGridView1.DefaultDataGridViewSettingsJSON = "";
            this.DataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataGridView1.EnableRowDetails = false;
            this.DataGridView1.InputValue = "";
            this.DataGridView1.Location = new System.Drawing.Point(2, 15);
            this.DataGridView1.Name = "dataGridView1";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(41);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.DataGridView1.RowTemplate.Height = 24;
            this.DataGridView1.Size = new System.Drawing.Size(844, 418);
            this.DataGridView1.TabIndex = 0;
            this.DataGridView1.TopLeftButtonBackColor = System.Drawing.Color.White;
            this.DataGridView1.TopLeftButtonFlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.DataGridView1.TopLeftButtonImage = null;
            this.DataGridView1.TopLeftButtonVisible = false;
            this.DataGridView1.TopLeftButtonWidth = 25;
            this.DataGridView1.WorkstationID = ((short)(0));
            this.DataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView1_CellContentClick);
            this.DataGridView1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.DataGridView1_CellFormatting);
            this.DataGridView1.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.DataGridView1_CellPainting);
            this.DataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView1_CellValueChanged);
            // 
            // PBottom
            // 
            this.PBottom.Controls.Add(this.BPrint);
            this.PBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PBottom.Location = new System.Drawing.Point(0, 435);
            this.PBottom.Name = "PBottom";
            this.PBottom.Size = new System.Drawing.Size(848, 88);
            this.PBottom.TabIndex = 2;
            // 
            // BPrint
            // 
            this.BPrint.BackColor = System.Drawing.SystemColors.Control;
            this.BPrint.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BPrint.ForeColor = System.Drawing.Color.Black;
            this.BPrint.Image = global::CytaRa.Sage50c.Properties.Resources.Print;
            this.BPrint.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.BPrint.Location = new System.Drawing.Point(17, 17);
            this.BPrint.Name = "BPrint";
            this.BPrint.Size = new System.Drawing.Size(83, 57);
            this.BPrint.TabIndex = 2;
            this.BPrint.Text = "Imprimir";
            this.BPrint.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.BPrint.UseVisualStyleBackColor = false;
            this.BPrint.Click += new System.EventHandler(this.BPrint_Click);
            // 
            // ShipmentStep3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PBody);
            this.Controls.Add(this.PBottom);
            this.Name = "ShipmentStep3";
            this.Size = new System.Drawing.Size(848, 523);
            this.PBody.ResumeLayout(false);
            this.GbResult.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView1)).EndInit();
            this.PBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel PBody;
        private System.Windows.Forms.Panel PBottom;
        private System.Windows.Forms.Button BPrint;
        private System.Windows.Forms.GroupBox GbResult;
        private SmartFramework.Sage50c.Views.Component.DataGridView DataGridView1;
    }
}
