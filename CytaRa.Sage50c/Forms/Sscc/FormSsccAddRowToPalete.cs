/*
 * A small fixed dialog asks how much of a given quantity to take, typed either as boxes or as
 * units, and keeps the entry within that quantity. The three-argument constructor stores the cap
 * and the box size. It picks box mode when the box size is positive and prefills the box count,
 * rounded up. Each text change parses the entry, turns boxes into units, and rewrites out-of-range
 * text. Pressing Enter runs the same handler as the button, which closes the dialog with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CytaRa.Sage50c.Forms.Sscc
{
    public class FormSsccAddRowToPalete : Form
    {
        /// <summary>
        /// Upper limit in units, taken from the constructor's quantity.
        /// </summary>
        private double _maxQuantity;
        /// <summary>
        /// Units per box; zero or less hides box mode.
        /// </summary>
        private double _qtyBox;

        private System.ComponentModel.IContainer components = null;
        private TextBox tbQuantity;
        private Label label3;
        private Button BtnNext;
        private RadioButton radioUnit;
        private RadioButton radioBox;
        private Label label1;
        private TextBox tbQuantityPaletes;
        private Panel panel1;
        private GroupBox groupBox1;

        public double Quantity
        {
            get
            {
                if (radioBox.Checked)
                {
                    // In box mode the typed count is multiplied out to units, e.g. 3 boxes with 12
                    // per box gives 36. Unparsable text gives 0.
                    return double.TryParse(tbQuantity.Text, out var boxes) ? boxes * _qtyBox : 0;
                }

                if (!double.TryParse(tbQuantity.Text, out var value))
                {
                    return 0;
                }

                return value;
            }
            set
            {
                value.ToString();
            }
        }

        public FormSsccAddRowToPalete()
        {
            InitializeComponent();
            Activate();
            BringToFront();
            Focus();
        }

        public FormSsccAddRowToPalete(double quantity, string unitMeasurement, double qtyBox)
            : this()
        {
            _maxQuantity = quantity;
            _qtyBox = qtyBox;

            Quantity = quantity;

            // The box radio's caption is replaced by the unit measurement unless that measurement
            // is "CX".
            if (unitMeasurement != "CX")
            {
                radioBox.Text = unitMeasurement;
            }

            if (qtyBox > 0)
            {
                radioBox.Checked = true;
                // Rounds up so the prefilled boxes cover the whole quantity, e.g. 50 with 12 per
                // box gives 4.17, shown as 5.
                var value = (int)Math.Ceiling(quantity / qtyBox);
                tbQuantity.Text = value.ToString();
            }
            else
            {
                radioUnit.Checked = true;
                tbQuantity.Text = quantity.ToString();
                radioBox.Visible = false;
                // With box mode hidden, the unit radio moves into the box radio's place.
                radioUnit.Left = radioBox.Left;
            }
            Activate();
            BringToFront();
            Focus();
            tbQuantity.SelectAll();
            tbQuantity.Focus();
        }


        private void BtnNext_Click(object sender, EventArgs e)
        {
            Quantity = !double.TryParse(tbQuantity.Text, out var quantity) ? 0 : radioBox.Checked ? quantity * _qtyBox : quantity;
            Close();
            DialogResult = DialogResult.OK;
        }

        private void TbQuantity_TextChanged(object sender, EventArgs e)
        {
            var tb = sender as TextBox;
            if (double.TryParse(tb.Text, out var result))
            {
                if (radioBox.Checked)
                {
                    result = result * _qtyBox;
                }

                if (result > _maxQuantity)
                {
                    // Writing Text raises TextChanged again, so the replaced value is checked once
                    // more. In box mode the cap is shown in boxes and may be fractional, e.g. 50 /
                    // 12 = 4.1666….
                    tb.Text = radioBox.Checked ? (_maxQuantity / _qtyBox).ToString() : _maxQuantity.ToString();
                }
                else if (result <= 0)
                {
                    tb.Text = "0";
                }
                else
                {
                    // Fills the hidden field with the cap divided by the entry, e.g. 50 / 10 = 5.
                    tbQuantityPaletes.Text = (_maxQuantity / result).ToString();
                }

                Quantity = result;
            }
        }

        private void TbQuantity_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                BtnNext_Click(sender, e);
            }
        }

        private void FormSsccAddRowToPalete_Load(object sender, EventArgs e)
        {
            Activate();
            BringToFront();
            Focus();
        }

        private void radioUnit_Click(object sender, EventArgs e)
        {
            tbQuantity.SelectAll();
            tbQuantity.Focus();
        }

        private void radioBox_Click(object sender, EventArgs e)
        {
            // Rechecks the current text as boxes, since the same text now means a larger unit
            // count.
            TbQuantity_TextChanged(tbQuantity, e);
            tbQuantity.SelectAll();
            tbQuantity.Focus();
        }

        /// <summary>
        /// Returns focus to the box whenever it is left, so typing stays in this field.
        /// </summary>
        private void tbQuantity_Leave(object sender, EventArgs e)
        {
            tbQuantity.SelectAll();
            tbQuantity.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            tbQuantity = new TextBox();
            label3 = new Label();
            BtnNext = new Button();
            radioUnit = new RadioButton();
            radioBox = new RadioButton();
            label1 = new Label();
            tbQuantityPaletes = new TextBox();
            panel1 = new Panel();
            groupBox1 = new GroupBox();
            panel1.SuspendLayout();
            SuspendLayout();

            tbQuantity.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tbQuantity.BorderStyle = BorderStyle.FixedSingle;
            tbQuantity.Location = new Point(79, 44);
            tbQuantity.Margin = new Padding(2);
            tbQuantity.Name = "tbQuantity";
            tbQuantity.Size = new Size(55, 20);
            tbQuantity.TabIndex = 7;
            tbQuantity.TextAlign = HorizontalAlignment.Center;
            tbQuantity.TextChanged += TbQuantity_TextChanged;
            tbQuantity.KeyDown += TbQuantity_KeyDown;
            tbQuantity.Leave += tbQuantity_Leave;

            label3.AutoSize = true;
            label3.Location = new Point(76, 70);
            label3.Margin = new Padding(2, 0, 2, 0);
            label3.Name = "label3";
            label3.Size = new Size(65, 13);
            label3.TabIndex = 6;
            label3.Text = "Quantidade:";

            BtnNext.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            BtnNext.BackColor = Color.FromArgb(41, 85, 172);
            BtnNext.FlatStyle = FlatStyle.Flat;
            BtnNext.Font = new Font("Segoe UI", 9f);
            BtnNext.ForeColor = Color.White;
            BtnNext.Location = new Point(71, 105);
            BtnNext.Name = "BtnNext";
            BtnNext.Size = new Size(78, 30);
            BtnNext.TabIndex = 10;
            BtnNext.Text = "Seguinte >";
            BtnNext.UseVisualStyleBackColor = false;
            BtnNext.Click += BtnNext_Click;

            radioUnit.AutoSize = true;
            radioUnit.Location = new Point(132, 7);
            radioUnit.Name = "radioUnit";
            radioUnit.Size = new Size(70, 17);
            radioUnit.TabIndex = 11;
            radioUnit.Text = "Unidades";
            radioUnit.UseVisualStyleBackColor = true;
            radioUnit.Click += radioUnit_Click;

            radioBox.AutoSize = true;
            radioBox.Checked = true;
            radioBox.Location = new Point(21, 7);
            radioBox.Name = "radioBox";
            radioBox.Size = new Size(56, 17);
            radioBox.TabIndex = 12;
            radioBox.TabStop = true;
            radioBox.Text = "Caixas";
            radioBox.UseVisualStyleBackColor = true;
            radioBox.Click += radioBox_Click;

            label1.AutoSize = true;
            label1.Location = new Point(104, 182);
            label1.Margin = new Padding(2, 0, 2, 0);
            label1.Name = "label1";
            label1.Size = new Size(68, 13);
            label1.TabIndex = 8;
            label1.Text = "Qtd. Paletes:";
            label1.Visible = false;

            tbQuantityPaletes.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tbQuantityPaletes.Location = new Point(176, 175);
            tbQuantityPaletes.Margin = new Padding(2);
            tbQuantityPaletes.Name = "tbQuantityPaletes";
            tbQuantityPaletes.Size = new Size(38, 20);
            tbQuantityPaletes.TabIndex = 9;
            tbQuantityPaletes.Visible = false;

            panel1.BackColor = Color.FromArgb(224, 224, 224);
            panel1.Controls.Add(radioUnit);
            panel1.Controls.Add(radioBox);
            panel1.Dock = DockStyle.Top;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(225, 32);
            panel1.TabIndex = 13;

            groupBox1.Location = new Point(-3, 88);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(237, 7);
            groupBox1.TabIndex = 14;
            groupBox1.TabStop = false;

            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(225, 146);
            Controls.Add(groupBox1);
            Controls.Add(panel1);
            Controls.Add(BtnNext);
            Controls.Add(tbQuantityPaletes);
            Controls.Add(label1);
            Controls.Add(tbQuantity);
            Controls.Add(label3);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormSsccAddRowToPalete";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Repartição";
            TopMost = true;
            Load += FormSsccAddRowToPalete_Load;
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
