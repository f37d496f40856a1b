/*
 * Describes the JSON body of a UPS shipment request as plain classes for Newtonsoft.Json to
 * serialize, each JsonProperty name matching its field name. ShippingModel is the root and wraps
 * ShipmentRequest, which carries the Request header, the Shipment and the LabelSpecification.
 * Shipment branches to the Shipper, ShipTo and ShipFrom parties, which share Address and Phone. It
 * also branches to billing through PaymentInformation, ShipmentCharge and BillShipper, and to a
 * single Package. Every leaf value, numbers included, is a string, and by default the serializer
 * writes a field left null as a JSON null.
 */
using Newtonsoft.Json;

#pragma warning disable 1591

namespace CytaRa.Models.UPS.Shipment
{
    /// <summary>
    /// Shared by Shipper, ShipTo and ShipFrom; AddressLine is a single string here, not a list of
    /// lines.
    /// </summary>
    public class Address
    {
        [JsonProperty("AddressLine")]
        public string AddressLine;

        [JsonProperty("City")]
        public string City;

        [JsonProperty("StateProvinceCode")]
        public string StateProvinceCode;

        [JsonProperty("PostalCode")]
        public string PostalCode;

        [JsonProperty("CountryCode")]
        public string CountryCode;
    }

    public class BillShipper
    {
        [JsonProperty("AccountNumber")]
        public string AccountNumber;
    }

    /// <summary>
    /// One UnitOfMeasurement covers all three sides, so a 30 by 20 by 10 box is sent as "30", "20"
    /// and "10" under a single unit code.
    /// </summary>
    public class Dimensions
    {
        [JsonProperty("UnitOfMeasurement")]
        public UnitOfMeasurement UnitOfMeasurement;

        [JsonProperty("Length")]
        public string Length;

        [JsonProperty("Width")]
        public string Width;

        [JsonProperty("Height")]
        public string Height;
    }

    public class LabelImageFormat
    {
        [JsonProperty("Code")]
        public string Code;
    }

    public class LabelSpecification
    {
        [JsonProperty("LabelImageFormat")]
        public LabelImageFormat LabelImageFormat;
    }

    /// <summary>
    /// A single object rather than an array, so a Shipment built from this model carries exactly
    /// one package.
    /// </summary>
    public class Package
    {
        [JsonProperty("Packaging")]
        public Packaging Packaging;

        [JsonProperty("Dimensions")]
        public Dimensions Dimensions;

        [JsonProperty("PackageWeight")]
        public PackageWeight PackageWeight;
    }

    /// <summary>
    /// Has its own UnitOfMeasurement, independent of the one in Dimensions, so weight and size
    /// units are set separately.
    /// </summary>
    public class PackageWeight
    {
        [JsonProperty("UnitOfMeasurement")]
        public UnitOfMeasurement UnitOfMeasurement;

        [JsonProperty("Weight")]
        public string Weight;
    }

    public class Packaging
    {
        [JsonProperty("Code")]
        public string Code;

        [JsonProperty("Description")]
        public string Description;
    }

    public class PaymentInformation
    {
        [JsonProperty("ShipmentCharge")]
        public ShipmentCharge ShipmentCharge;
    }

    public class Phone
    {
        [JsonProperty("Number")]
        public string Number;

        [JsonProperty("Extension")]
        public string Extension;
    }

    /// <summary>
    /// The response model reuses this file's TransactionReference type in its Response block.
    /// </summary>
    public class Request
    {
        [JsonProperty("SubVersion")]
        public string SubVersion;

        [JsonProperty("RequestOption")]
        public string RequestOption;

        [JsonProperty("TransactionReference")]
        public TransactionReference TransactionReference;
    }

    public class Service
    {
        [JsonProperty("Code")]
        public string Code;
    }

    public class ShipFrom
    {
        [JsonProperty("Name")]
        public string Name;

        [JsonProperty("AttentionName")]
        public string AttentionName;

        [JsonProperty("Phone")]
        public Phone Phone;

        [JsonProperty("FaxNumber")]
        public string FaxNumber;

        [JsonProperty("Address")]
        public Address Address;
    }

    /// <summary>
    /// Root object: serializing it gives a JSON document whose only top-level key is
    /// "ShipmentRequest".
    /// </summary>
    public class ShippingModel
    {
        [JsonProperty("ShipmentRequest")]
        public ShipmentRequest ShipmentRequest;
    }

    public class Shipment
    {
        [JsonProperty("Description")]
        public string Description;

        [JsonProperty("Shipper")]
        public Shipper Shipper;
        
        [JsonProperty("ShipTo")]
        public ShipTo ShipTo;

        [JsonProperty("ShipFrom")]
        public ShipFrom ShipFrom;

        [JsonProperty("PaymentInformation")]
        public PaymentInformation PaymentInformation;

        [JsonProperty("Service")]
        public Service Service;

        [JsonProperty("Package")]
        public Package Package;
    }

    /// <summary>
    /// Only a BillShipper payer is modelled, so the charge can be tied only to
    /// BillShipper.AccountNumber.
    /// </summary>
    public class ShipmentCharge
    {
        [JsonProperty("Type")]
        public string Type;

        [JsonProperty("BillShipper")]
        public BillShipper BillShipper;
    }

    public class ShipmentRequest
    {
        [JsonProperty("Request")]
        public Request Request;

        [JsonProperty("Shipment")]
        public Shipment Shipment;

        [JsonProperty("LabelSpecification")]
        public LabelSpecification LabelSpecification;
    }

    /// <summary>
    /// Unlike ShipTo and ShipFrom, it also carries ShipperNumber and TaxIdentificationNumber.
    /// </summary>
    public class Shipper
    {
        [JsonProperty("Name")]
        public string Name;

        [JsonProperty("AttentionName")]
        public string AttentionName;

        [JsonProperty("TaxIdentificationNumber")]
        public string TaxIdentificationNumber;

        [JsonProperty("Phone")]
        public Phone Phone;

        [JsonProperty("ShipperNumber")]
        public string ShipperNumber;

        [JsonProperty("FaxNumber")]
        public string FaxNumber;

        [JsonProperty("Address")]
        public Address Address;
    }

    /// <summary>
    /// Residential is a string, not a bool, so whatever text is assigned is sent unchanged.
    /// </summary>
    public class ShipTo
    {
        [JsonProperty("Name")]
        public string Name;

        [JsonProperty("AttentionName")]
        public string AttentionName;

        [JsonProperty("Phone")]
        public Phone Phone;

        [JsonProperty("Address")]
        public Address Address;

        [JsonProperty("Residential")]
        public string Residential;
    }

    public class TransactionReference
    {
        [JsonProperty("CustomerContext")]
        public string CustomerContext;
    }

    /// <summary>
    /// Also reused by BillingWeight in the shipment response model.
    /// </summary>
    public class UnitOfMeasurement
    {
        [JsonProperty("Code")]
        public string Code;
    }
}
