/*
 * Edits the sender company's details in a grid with two label-and-box pairs per row. LoadData
 * copies a CompanyType into the boxes, and Save builds a new CompanyType from their current text.
 * Save returns a fresh object rather than the one loaded, so it holds only the nine fields edited
 * here.
 */
using System.Windows.Forms;
using SmartFramework.Core.Models;

namespace CytaRa.Sage50c.Forms.Settings.UserControls
{
    /// <summary>The sender company printed on labels and sent to the carriers.</summary>
    public class CompanySettings : UserControl
    {
        private readonly TextBox TbName = new TextBox { Name = "TbName" };
        private readonly TextBox TbAddress = new TextBox { Name = "TbAddress" };
        private readonly TextBox TbAddress2 = new TextBox { Name = "TbAddress2" };
        private readonly TextBox TbPostalCode = new TextBox { Name = "TbPostalCode" };
        private readonly TextBox TbPostalCodeLocality = new TextBox { Name = "TbPostalCodeLocality" };
        private readonly TextBox TbCountryID = new TextBox { Name = "TbCountryID" };
        private readonly TextBox TbTelephone = new TextBox { Name = "TbTelephone" };
        private readonly TextBox TbEmail = new TextBox { Name = "TbEmail" };
        private readonly TextBox TbFiscalNumber = new TextBox { Name = "TbFiscalNumber" };

        public CompanySettings()
        {
            // Four columns: label, box, label, box. The two percent columns share equally whatever
            // width the auto-sized label columns leave.
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 4, AutoScroll = true };
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            // Each call fills one row from left to right, because the table places controls in the
            // order they are added; the fiscal number sits beside the name on the first row.
            Add(layout, "Nome", TbName, "Contribuinte", TbFiscalNumber);
            Add(layout, "Morada", TbAddress, "Morada (2)", TbAddress2);
            Add(layout, "Código postal", TbPostalCode, "Localidade", TbPostalCodeLocality);
            Add(layout, "País", TbCountryID, "Telefone", TbTelephone);
            // Email has no partner, so its row leaves the last two cells empty.
            Add(layout, "Email", TbEmail, null, null);
            Controls.Add(layout);
        }

        /// <summary>
        /// Adds a label with a trailing colon and its text box, then an optional second pair; each
        /// box fills its cell.
        /// </summary>
        private static void Add(TableLayoutPanel layout, string label1, TextBox box1, string label2, TextBox box2)
        {
            layout.Controls.Add(new Label { Text = label1 + ":", AutoSize = true, Anchor = AnchorStyles.Left });
            box1.Dock = DockStyle.Fill;
            layout.Controls.Add(box1);
            // With no second box, the second label is skipped too, so label2 is never read.
            if (box2 == null) return;
            layout.Controls.Add(new Label { Text = label2 + ":", AutoSize = true, Anchor = AnchorStyles.Left });
            box2.Dock = DockStyle.Fill;
            layout.Controls.Add(box2);
        }

        public void LoadData(CompanyType company)
        {
            // A null company leaves every box empty instead of throwing.
            company = company ?? new CompanyType();
            TbName.Text = company.Name;
            TbAddress.Text = company.Address;
            TbAddress2.Text = company.Address2;
            TbPostalCode.Text = company.PostalCode;
            TbPostalCodeLocality.Text = company.PostalCodeLocality;
            TbCountryID.Text = company.CountryID;
            TbTelephone.Text = company.Telephone;
            TbEmail.Text = company.Email;
            TbFiscalNumber.Text = company.FiscalNumber;
        }

        /// <summary>
        /// TextBox.Text never returns null, so empty boxes come back as empty strings; a company
        /// loaded as null is saved with empty fields.
        /// </summary>
        public CompanyType Save()
        {
            return new CompanyType
            {
                Name = TbName.Text,
                Address = TbAddress.Text,
                Address2 = TbAddress2.Text,
                PostalCode = TbPostalCode.Text,
                PostalCodeLocality = TbPostalCodeLocality.Text,
                CountryID = TbCountryID.Text,
                Telephone = TbTelephone.Text,
                Email = TbEmail.Text,
                FiscalNumber = TbFiscalNumber.Text
            };
        }
    }
}
