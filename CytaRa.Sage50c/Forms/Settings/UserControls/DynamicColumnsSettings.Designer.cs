using System.Windows.Forms;

namespace CytaRa.Sage50c.Forms.Settings.UserControls
{
    partial class DynamicColumnsSettings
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
            this.components = new System.ComponentModel.Container();
            this.dataGridView1 = new ColumnsGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.TbVariables = new SmartFramework.Sage50c.Views.Component.TextBox(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.BSample = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 52);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(655, 279);
            this.dataGridView1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.BSample);
            this.panel1.Controls.Add(this.TbVariables);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(655, 52);
            this.panel1.TabIndex = 1;
            // 
            // TbVariables
            // 
            this.TbVariables.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TbVariables.Cue = null;
            this.TbVariables.Location = new System.Drawing.Point(102, 17);
            this.TbVariables.Name = "TbVariables";
            this.TbVariables.ReadOnly = true;
            this.TbVariables.Size = new System.Drawing.Size(460, 20);
            this.TbVariables.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(93, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Lista de Variáveis:";
            // 
            // BSample
            // 
            this.BSample.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BSample.Location = new System.Drawing.Point(568, 17);
            this.BSample.Name = "BSample";
            this.BSample.Size = new System.Drawing.Size(75, 23);
            this.BSample.TabIndex = 2;
            this.BSample.Text = "Exemplo";
            this.BSample.UseVisualStyleBackColor = true;
            this.BSample.Click += new System.EventHandler(this.BSample_Click);
            // 
            // DynamicColumnsSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.panel1);
            this.Name = "DynamicColumnsSettings";
            this.Size = new System.Drawing.Size(655, 331);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DataGridView dataGridView1;
        private Panel panel1;
        private SmartFramework.Sage50c.Views.Component.TextBox TbVariables;
        private Label label1;
        private Button BSample;
    }
}
