// Stand-in for the SmartFramework pieces that the add-in's wizards use besides screens: the party made from a Sage customer, the postal-code
// helper, the Sage document printer (ItemTransactionController.Print, which exports a sales document as a PDF into the workstation's PDF
// folder) and the copy of a document line.
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using S50cBO22;
using S50cSys22;
using SmartFramework.Core.Models;
using SmartFramework.Sage50c.Interfaces;

namespace SmartFramework.Core.Models
{
    /// <summary>A customer as the framework's screens use it.</summary>
    public class Party
    {
        public double PartyID { get; set; }
        public string OrganizationName { get; set; }
        public string Email { get; set; }
        public string MobileTelephone1 { get; set; }
        public string Telephone1 { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string PostalCode { get; set; }
        public string CountryID { get; set; }

        public static Party GeneratePartyFromSageParty(S50cBO22.Party sageParty)
        {
            if (sageParty == null) return null;
            return new Party
            {
                PartyID = sageParty.PartyID,
                OrganizationName = sageParty.OrganizationName,
                Email = sageParty.Email,
                MobileTelephone1 = sageParty.MobileTelephone1,
                Telephone1 = sageParty.Telephone1,
                AddressLine1 = sageParty.AddressLine1,
                AddressLine2 = sageParty.AddressLine2,
                PostalCode = sageParty.PostalCode,
                CountryID = sageParty.CountryID
            };
        }
    }

    /// <summary>What a framework controller answered: the status and its data.</summary>
    public class SmartResponse
    {
        public HttpStatusCode Status { get; set; }
        public dynamic Data { get; set; }
    }
}

namespace SmartFramework.Core.Helpers
{
    /// <summary>Reads Sage postal codes, which hold the code and the locality ("1100-053 Lisboa").</summary>
    public static class AddressHelper
    {
        /// <summary>The code ("1100-053"): the first word, when it has a digit.</summary>
        public static string GetPostalCode(string postalCode) => Split(postalCode)[0];

        /// <summary>The locality ("Lisboa"): what follows the code.</summary>
        public static string GetPostalCodeExtension(string postalCode) => Split(postalCode)[1];

        private static string[] Split(string postalCode)
        {
            string text = (postalCode ?? string.Empty).Trim();
            int space = text.IndexOf(' ');
            string first = space < 0 ? text : text.Substring(0, space);
            if (!first.Any(char.IsDigit)) return new[] { string.Empty, text };
            return new[] { first, space < 0 ? string.Empty : text.Substring(space + 1).Trim() };
        }
    }
}

namespace SmartFramework.Sage50c.Extensions
{
    public static class ItemTransactionDetailExtensions
    {
        /// <summary>A copy of the document line, with copies of its component lines.</summary>
        public static ItemTransactionDetail Clone(this ItemTransactionDetail detail)
        {
            var copy = new ItemTransactionDetailClass
            {
                LineItemID = detail.LineItemID,
                LineItemSubID = detail.LineItemSubID,
                ItemID = detail.ItemID,
                Description = detail.Description,
                Quantity = detail.Quantity,
                UnitPrice = detail.UnitPrice,
                TaxIncludedPrice = detail.TaxIncludedPrice
            };
            foreach (ItemTransactionDetail component in detail.ComponentList ?? new ItemTransactionDetailListClass())
                copy.ComponentList.Add(component.Clone());
            return copy;
        }
    }
}

namespace SmartFramework.Sage50c.Controllers.Sage
{
    /// <summary>The framework's access to Sage sales documents.</summary>
    public class ItemTransactionController
    {
        private const int LinesPerPage = 60;
        private readonly ISmartApp _smartApp;

        public ItemTransactionController(ISmartApp smartApp)
        {
            _smartApp = smartApp;
        }

        /// <summary>
        /// Exports the sales document as a PDF into the workstation's PDF destination folder (reportID: the layout, empty for the default one,
        /// the only one the stand-in has). Status OK with Data.FileName = the file's path, NotFound when there is no such document.
        /// </summary>
        public SmartResponse Print(string transDocument, string transSerial, double transDocNumber, string reportID)
        {
            bool first = true, second = false;
            ItemTransaction document = _smartApp.Engine.DSOCache.ItemTransactionProvider.GetItemTransaction(DocumentTypeEnum.dcTypeSale, transSerial, transDocument,
                transDocNumber, ref first, ref second);
            if (document == null) return new SmartResponse { Status = HttpStatusCode.NotFound };

            string folder = _smartApp.Engine.SystemSettings.WorkstationInfo.PDFDestinationFolder;
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH-mm-ss}_{1}_{2}_{3}.pdf", DateTime.Now, transDocument, transSerial, transDocNumber));
            File.WriteAllBytes(file, Pdf(Text(document)));

            var data = new ExpandoObject();
            ((IDictionary<string, object>)data)["GetListFileExportDocResult"] = null;
            ((IDictionary<string, object>)data)["FileName"] = file;
            return new SmartResponse { Status = HttpStatusCode.OK, Data = data };
        }

        /// <summary>The document as lines of text: company, number and date, customer, lines (component lines indented) and totals.</summary>
        private List<string> Text(ItemTransaction document)
        {
            S50cBO22.Party party = document.Party ?? new PartyClass();
            string currency = _smartApp.Engine.SystemSettings.BaseCurrency.CurrencyID;
            var text = new List<string>
            {
                _smartApp.Engine.SystemSettings.Company.Name ?? string.Empty,
                string.Empty,
                string.Format(CultureInfo.InvariantCulture, "{0} {1}/{2}   {3:yyyy-MM-dd}", document.TransDocument, document.TransSerial, document.TransDocNumber, document.CreateDate),
                party.OrganizationName, party.AddressLine1, party.AddressLine2, party.PostalCode, party.CountryID,
                string.Empty,
                string.Format("{0,-12} {1,-30} {2,9} {3,10} {4,11}", "Artigo", "Descrição", "Qtd.", "Preço", "Total")
            };
            foreach (ItemTransactionDetail line in document.Details)
            {
                text.Add(Line(line, string.Empty));
                foreach (ItemTransactionDetail component in line.ComponentList ?? new ItemTransactionDetailListClass())
                    text.Add(Line(component, "  "));
            }
            text.Add(string.Empty);
            text.Add(string.Format(CultureInfo.InvariantCulture, "{0,-40} {1,14:0.00} {2}", "Total ilíquido", document.TotalNetAmount, currency));
            text.Add(string.Format(CultureInfo.InvariantCulture, "{0,-40} {1,14:0.00} {2}", "IVA", document.TotalTaxAmount, currency));
            text.Add(string.Format(CultureInfo.InvariantCulture, "{0,-40} {1,14:0.00} {2}", "Total", document.TotalTransactionAmount, currency));
            return text.Where(t => t != null).ToList();
        }

        private static string Line(ItemTransactionDetail line, string indent) =>
            string.Format(CultureInfo.InvariantCulture, "{0,-12} {1,-30} {2,9:0.###} {3,10:0.00} {4,11:0.00}", indent + line.ItemID,
                (line.Description ?? string.Empty).Length > 30 ? line.Description.Substring(0, 30) : line.Description, line.Quantity, line.UnitPrice, line.Quantity * line.UnitPrice);

        /// <summary>A PDF (A4, Courier 9 pt) of the text, LinesPerPage lines a page.</summary>
        private static byte[] Pdf(List<string> text)
        {
            Encoding latin1 = Encoding.GetEncoding("iso-8859-1");
            List<List<string>> pages = text.Select((line, i) => new { line, i }).GroupBy(x => x.i / LinesPerPage, x => x.line).Select(g => g.ToList()).ToList();
            var objects = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [" + string.Join(" ", pages.Select((p, i) => (4 + 2 * i) + " 0 R")) + "] /Count " + pages.Count + " >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Courier /Encoding /WinAnsiEncoding >>"
            };
            for (int i = 0; i < pages.Count; i++)
            {
                string content = "BT /F1 9 Tf 11 TL 40 800 Td " + string.Join(" ", pages[i].Select(l =>
                    "(" + l.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ") Tj T*")) + " ET";
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + 2 * i) + " 0 R >>");
                objects.Add("<< /Length " + latin1.GetByteCount(content) + " >>\nstream\n" + content + "\nendstream");
            }
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(latin1.GetByteCount(pdf.ToString()));
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = latin1.GetByteCount(pdf.ToString());
            pdf.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
            offsets.ForEach(o => pdf.Append(o.ToString("D10")).Append(" 00000 n \n"));
            pdf.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return latin1.GetBytes(pdf.ToString());
        }
    }
}
