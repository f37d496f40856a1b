namespace CytaRa.Sage50c.Forms.Sscc.UserControls
{
    partial class SsccDataGridView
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridViewPalete = new SmartFramework.Sage50c.Views.Component.DataGridView(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPalete)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewPalete
            // 
            this.dataGridViewPalete.AllowDrop = true;
            this.dataGridViewPalete.AllowUserToAddRows = false;
            this.dataGridViewPalete.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewPalete.ChangeColumnTypesToCustom = false;
            this.dataGridViewPalete.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewPalete.ColumnsNotAvailable = new System.Collections.Generic.List<string>();
            this.dataGridViewPalete.ColumnsToBold = new System.Collections.Generic.List<string>();
            this.dataGridViewPalete.ColumnsToHide = new System.Collections.Generic.List<string>();
            this.dataGridViewPalete.ColumnsToValidateOnlyCurrency = new System.Collections.Generic.List<string>();
            this.dataGridViewPalete.ColumnsToValidateOnlyNumber = new System.Collections.Generic.List<string>();
            this.dataGridViewPalete.ColumnsToValidateOnlyPercentage = new System.Collections.Generic.List<string>();
            this.dataGridViewPalete.CustomFormatInfo = System.Globalization.NumberFormatInfo.CurrentInfo;
            this.dataGridViewPalete.DataGridViewColumnButtonEvents = null;
            this.dataGridViewPalete.DefaultDataGridViewConfiguration = null;
            this.dataGridViewPalete.DefaultDataGridViewConfigurationDetail = null;
            this.dataGridViewPalete.DefaultDataGridViewSettings = null;
            this.dataGridViewPalete.DefaultDataGridViewSettingsJSON = "";
            this.dataGridViewPalete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewPalete.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewPalete.EnableRowDetails = false;
            this.dataGridViewPalete.InputValue = "";
            this.dataGridViewPalete.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewPalete.Name = "dataGridViewPalete";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(41);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewPalete.RowHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewPalete.RowHeadersWidth = 51;
            this.dataGridViewPalete.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewPalete.Size = new System.Drawing.Size(150, 150);
            this.dataGridViewPalete.TabIndex = 4;
            this.dataGridViewPalete.TopLeftButtonBackColor = System.Drawing.Color.White;
            this.dataGridViewPalete.TopLeftButtonFlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.dataGridViewPalete.TopLeftButtonImage = global::CytaRa.Sage50c.Properties.Resources.settings16x16;
            this.dataGridViewPalete.TopLeftButtonVisible = true;
            this.dataGridViewPalete.TopLeftButtonWidth = 25;
            this.dataGridViewPalete.WorkstationID = ((short)(0));
            this.dataGridViewPalete.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridViewPalete_CellDoubleClick);
            this.dataGridViewPalete.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewPalete_CellEndEdit);
            this.dataGridViewPalete.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.DataGridViewPalete_UserDeletingRow);
            this.dataGridViewPalete.DragDrop += new System.Windows.Forms.DragEventHandler(this.DataGridViewPalete_DragDrop);
            this.dataGridViewPalete.DragEnter += new System.Windows.Forms.DragEventHandler(this.DataGridViewPalete_DragEnter);
            this.dataGridViewPalete.DragOver += new System.Windows.Forms.DragEventHandler(this.DataGridViewPalete_DragOver);
            this.dataGridViewPalete.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DataGridViewPalete_MouseDown);
            this.dataGridViewPalete.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DataGridViewPalete_MouseMove);
            // 
            // SsccDataGridView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridViewPalete);
            this.Name = "SsccDataGridView";
            this.Load += new System.EventHandler(this.SsccDataGridView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPalete)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private SmartFramework.Sage50c.Views.Component.DataGridView dataGridViewPalete;
    }
}
