/*
 * Defines the data shapes exchanged as JSON through Json.NET: outgoing packages with their item
 * lines and value-added services, and the incoming expedition result with document, tracking and
 * file data. A settings model groups shipment and SSCC settings. Each JsonProperty pins the JSON
 * key, so renaming a C# property leaves the wire format unchanged, while the few keys that differ
 * from their property names must stay exactly as written.
 */
using System;
using System.Collections.Generic;

namespace CytaRa.Models
{
    #region Logistic

    /// <summary>
    /// One shipment package; the character limits noted on its text fields are not checked anywhere
    /// in this class.
    /// </summary>
    public class Package
    {
        /// <summary>
        /// Characters limit = 35.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Description")]
        public string Description { get; set; }

        /// <summary>
        /// Characters limit = 28.
        /// At least 1 character.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Comment")]
        public string Comment { get; set; }

        [Newtonsoft.Json.JsonProperty("Quantity")]
        public int Quantity { get; set; }

        [Newtonsoft.Json.JsonProperty("Weight")]
        public double Weight { get; set; }

        /// <summary>
        /// Volumes is a double here while Quantity is an int; the detail lines below instead use a
        /// double Quantity and a singular Volume key.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Volumes")]
        public double Volumes { get; set; }

        [Newtonsoft.Json.JsonProperty("Width")]
        public double Width { get; set; }

        [Newtonsoft.Json.JsonProperty("Height")]
        public double Height { get; set; }

        [Newtonsoft.Json.JsonProperty("Length")]
        public double Length { get; set; }

        /// <summary>
        /// Midas: "S",
        /// CTT Expresso: "TP",
        /// "TE"
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Charge")]
        public string Charge { get; set; }

        /// <summary>
        /// Starts as an empty list so details can be added without a null check; ValueAddedServices
        /// has no initializer and stays null unless it is set or present in the JSON.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("PackageDetails")]
        public List<PackageDetail> PackageDetails { get; set; } = new List<PackageDetail>();

        //[CTT Expresso - Serviços de valor acrescentado]
        [Newtonsoft.Json.JsonProperty("valueAddedServices")]
        public List<ValueAddedService> ValueAddedServices { get; set; }

        /// <summary>
        /// Midas: "PACKAGE", "WEIGHED" 
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ATDocCodeID")]
        public string ATDocCodeID { get; set; }
    }

    public class PackageDetail
    {
        [Newtonsoft.Json.JsonProperty("ItemID")]
        public string ItemID { get; set; }

        /// <summary>
        /// Characters limit = 40
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Description")]
        public string Description { get; set; }

        [Newtonsoft.Json.JsonProperty("Quantity")]
        public double Quantity { get; set; }

        [Newtonsoft.Json.JsonProperty("Weight")]
        public double Weight { get; set; }

        [Newtonsoft.Json.JsonProperty("Volume")]
        public double Volume { get; set; }
    }

    //[CTT Expresso - Serviço de valor acrescentado]
    public class ValueAddedService
    {
        /// <summary>
        /// The key is camelCase serviceCode, matching the valueAddedServices key on Package rather
        /// than the PascalCase keys used elsewhere.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("serviceCode")]
        public string ServiceCode { get; set; }
    }
    #endregion

    #region Expedition

    public class ExpeditionResponse
    {
        [Newtonsoft.Json.JsonProperty("Success")]
        public bool Success { get; set; }

        [Newtonsoft.Json.JsonProperty("SuccessCode")]
        public string SuccessCode { get; set; }

        /// <summary>
        /// The JSON key is the singular ReturnMessage even though it holds a list; the list starts
        /// empty so messages can be added without a null check.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ReturnMessage")]
        public List<string> ReturnMessages { get; set; } = new List<string>();
        
        [Newtonsoft.Json.JsonProperty("Doc")]
        public string Doc { get; set; }

        [Newtonsoft.Json.JsonProperty("DocSerial")]
        public string DocSerial { get; set; }

        [Newtonsoft.Json.JsonProperty("DocNumber")]
        public int DocNumber { get; set; }

        [Newtonsoft.Json.JsonProperty("ProviderID")]
        public string ProviderID { get; set; }

        [Newtonsoft.Json.JsonProperty("TrackingID")]
        public string TrackingID { get; set; }

        [Newtonsoft.Json.JsonProperty("URL")]
        public string URL { get; set; }

        /// <summary>
        /// Stays true when the JSON omits IsBase64, so FileContent is marked as Base64 text by
        /// default.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("IsBase64")]
        public bool IsBase64 { get; set; } = true;

        /// <summary>
        /// Mapped to the JSON key PDF rather than FileContent.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("PDF")]
        public string FileContent { get; set; }

        [Newtonsoft.Json.JsonProperty("CreatedAt")]
        public DateTime CreatedAt { get; set; }

        [Newtonsoft.Json.JsonProperty("CreatedBy")]
        public string CreatedBy { get; set; }

        [Newtonsoft.Json.JsonProperty("FileName")]
        public string FileName { get; set; }

        [Newtonsoft.Json.JsonProperty("FileNameExtension")]
        public string FileNameExtension { get; set; }

        [Newtonsoft.Json.JsonProperty("ManifestFileContent")]
        public string ManifestFileContent { get; set; }

        [Newtonsoft.Json.JsonProperty("ManifestFileName")]
        public string ManifestFileName { get; set; }
    }

    #endregion

    /// <summary>
    /// Both parts start as new instances, so reads return an object unless a caller assigns null
    /// through a setter.
    /// </summary>
    public class SettingsModel
    {
        private ShipmentSettings shipment = new ShipmentSettings();
        private SsccSettings sscc = new SsccSettings();

        public ShipmentSettings Shipment
        {
            get { return shipment; }
            set { shipment = value; }
        }

        public SsccSettings Sscc
        {
            get { return sscc; }
            set { sscc = value; }
        }
    }
}
