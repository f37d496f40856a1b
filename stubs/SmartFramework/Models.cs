// Stand-in for SmartFramework's models (SmartFramework.Core.Models, SmartFramework.Sage50c.Models): company, licences, SmartLabel jobs.
using System.Collections.Generic;

namespace SmartFramework.Core.Models
{
    /// <summary>The sender company of a shipment.</summary>
    public class CompanyType
    {
        public string Name { get; set; }
        public string Address { get; set; }
        public string Address2 { get; set; }
        public string PostalCode { get; set; }
        public string PostalCodeLocality { get; set; }
        public string CountryID { get; set; }
        public string Telephone { get; set; }
        public string Email { get; set; }
        public string FiscalNumber { get; set; }
    }

    /// <summary>A licence record of the company, with its products and their options.</summary>
    public class License
    {
        public LicenseProducts Products { get; set; }
    }

    public class LicenseProducts
    {
        public List<LicenseProduct> Product { get; set; } = new List<LicenseProduct>();
    }

    public class LicenseProduct
    {
        public LicenseConfigOptions ConfigOptions { get; set; }
    }

    public class LicenseConfigOptions
    {
        public List<Configoption> ConfigOption { get; set; } = new List<Configoption>();
    }

    public class Configoption
    {
        public int ID { get; set; }
        public string Value { get; set; }
    }

    public enum WorkToDo
    {
        Print
    }

    /// <summary>What SmartLabel answered: Code 0 when it worked, Message the output (file or Base64) or the error.</summary>
    public class SmartLabelResponse
    {
        public int Code { get; set; }
        public string Message { get; set; }
    }
}

namespace SmartFramework.Sage50c.Models
{
    using SmartFramework.Core.Models;

    /// <summary>A label job for SmartLabel: the data (JSON) and the layout to render it with.</summary>
    public class SmartLabel
    {
        public string PathToLayouts { get; set; }
        public string LayoutID { get; set; }
        public string Json { get; set; }
        public WorkToDo WorkToDo { get; set; }
        public string LayoutType { get; set; }
    }
}
