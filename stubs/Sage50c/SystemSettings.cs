// Stand-in for the Sage 50c system objects (S50cSys22): system settings (workstation, base currency, company), and document transaction IDs.
using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

namespace S50cSys22
{
    public interface _ConfWorkstation
    {
        short WorkstationID { get; set; }
        string PDFDestinationFolder { get; set; }
    }

    public class ConfWorkstationClass : _ConfWorkstation
    {
        public short WorkstationID { get; set; }

        /// <summary>Where the workstation's documents are exported as PDF (default: sage50c-pdf in the temp folder).</summary>
        public string PDFDestinationFolder { get; set; } = Path.Combine(Path.GetTempPath(), "sage50c-pdf");
    }

    public interface _SystemSettings
    {
        bool Offline { get; set; }
        _ConfWorkstation WorkstationInfo { get; }
        CurrencyDefinition BaseCurrency { get; }
        _Company Company { get; }
    }

    public class SystemSettingsClass : _SystemSettings
    {
        public bool Offline { get; set; }
        public _ConfWorkstation WorkstationInfo { get; set; } = new ConfWorkstationClass();
        public CurrencyDefinition BaseCurrency { get; set; } = new CurrencyDefinition();
        public _Company Company { get; set; } = new CompanyClass();
    }

    /// <summary>A currency of the company (the base currency is the euro).</summary>
    public class CurrencyDefinition
    {
        public string CurrencyID { get; set; } = "EUR";
    }

    /// <summary>The company's identification, as the host set it.</summary>
    public interface _Company
    {
        string Name { get; set; }
        string Address { get; set; }
        string Address2 { get; set; }
        string PostalCode { get; set; }
        string PostalCodeLocality { get; set; }
        string FiscalNumber { get; set; }
        string LogoPicturePath { get; set; }
        string Email { get; set; }
        string Telephone { get; set; }
    }

    public class CompanyClass : _Company
    {
        public string Name { get; set; }
        public string Address { get; set; }
        public string Address2 { get; set; }
        public string PostalCode { get; set; }
        public string PostalCodeLocality { get; set; }
        public string FiscalNumber { get; set; }
        public string LogoPicturePath { get; set; }
        public string Email { get; set; }
        public string Telephone { get; set; }
    }

    /// <summary>A document's ID, written "DOC SERIAL/NUMBER" (e.g. "FT A/12").</summary>
    [ComImport, Guid("6F3C1E52-8C8B-4E0B-9B57-3C5D7A3E2A10"), CoClass(typeof(TransactionIDClass))]
    public interface TransactionID
    {
        string TransDocument { get; set; }
        string TransSerial { get; set; }
        double TransDocNumber { get; set; }
        bool FromString(string transactionID);
        string ToString();
    }

    public class TransactionIDClass : TransactionID
    {
        public string TransDocument { get; set; } = string.Empty;
        public string TransSerial { get; set; } = string.Empty;
        public double TransDocNumber { get; set; }

        public bool FromString(string transactionID)
        {
            string text = (transactionID ?? string.Empty).Trim();
            int space = text.IndexOf(' ');
            int slash = text.LastIndexOf('/');
            if (space <= 0 || slash < space
                || !double.TryParse(text.Substring(slash + 1), NumberStyles.Float, CultureInfo.InvariantCulture, out double number))
                return false;
            TransDocument = text.Substring(0, space);
            TransSerial = text.Substring(space + 1, slash - space - 1).Trim();
            TransDocNumber = number;
            return true;
        }

        public override string ToString() => TransDocument + " " + TransSerial + "/" + TransDocNumber.ToString(CultureInfo.InvariantCulture);
    }
}
