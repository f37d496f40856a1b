namespace CytaRa.Sage50c.Forms.Shipment.UserControls.Steps
{
    partial class ShipmentStep2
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShipmentStep2));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.GbClientes = new System.Windows.Forms.GroupBox();
            this.DgvClients = new SmartFramework.Sage50c.Views.Component.DataGridView(this.components);
            this.GbClientes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvClients)).BeginInit();
            this.SuspendLayout();
            // 
            // GbClientes
            // 
            this.GbClientes.Controls.Add(this.DgvClients);
            this.GbClientes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GbClientes.Location = new System.Drawing.Point(0, 0);
            this.GbClientes.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.GbClientes.Name = "GbClientes";
            this.GbClientes.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.GbClientes.Size = new System.Drawing.Size(1131, 644);
            this.GbClientes.TabIndex = 2;
            this.GbClientes.TabStop = false;
            this.GbClientes.Text = "Clientes";
            // 
            // DgvClients
            // 
            this.DgvClients.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.DgvClients.ChangeColumnTypesToCustom = false;
            this.DgvClients.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DgvClients.ColumnsToBold = new System.Collections.Generic.List<string>();
            this.DgvClients.ColumnsToHide = new System.Collections.Generic.List<string>();
            this.DgvClients.ColumnsToValidateOnlyCurrency = new System.Collections.Generic.List<string>();
            this.DgvClients.ColumnsToValidateOnlyNumber = new System.Collections.Generic.List<string>();
            this.DgvClients.ColumnsToValidateOnlyPercentage = new System.Collections.Generic.List<string>();
            this.DgvClients.CustomFormatInfo = System.Globalization.NumberFormatInfo.CurrentInfo;
            this.DgvClients.DefaultDataGridViewConfiguration = null;
            this.DgvClients.DefaultDataGridViewSettings = null;
            this.DgvClients.DefaultDataGridViewSettingsJSON = "";
            this.DgvClients.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DgvClients.EnableRowDetails = true;
            this.DgvClients.InputValue = "";
            this.DgvClients.Location = new System.Drawing.Point(4, 19);
            this.DgvClients.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.DgvClients.Name = "DgvClients";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(41);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DgvClients.RowHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.DgvClients.RowHeadersWidth = 51;
            this.DgvClients.RowTemplate.Height = 24;
            this.DgvClients.Size = new System.Drawing.Size(1123, 621);
            this.DgvClients.TabIndex = 0;
            this.DgvClients.TopLeftButtonBackColor = System.Drawing.Color.White;
            this.DgvClients.TopLeftButtonFlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.DgvClients.TopLeftButtonImage = null;
            this.DgvClients.TopLeftButtonVisible = true;
            this.DgvClients.TopLeftButtonWidth = 33;
            this.DgvClients.WorkstationID = ((short)(0));
            this.DgvClients.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvClients_CellContentClick);
            this.DgvClients.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvClients_CellEndEdit);
            this.DgvClients.DetailCellEndEdit += new CustomDataGridView.Lib.Components.CustomDataGridView.DetailCellEndEditEventHandler(this.DgvClients_DetailCellEndEdit);
            // 
            // ShipmentStep2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.GbClientes);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "ShipmentStep2";
            this.Size = new System.Drawing.Size(1131, 644);
            this.GbClientes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DgvClients)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox GbClientes;
        private SmartFramework.Sage50c.Views.Component.DataGridView DgvClients;
    }
}
