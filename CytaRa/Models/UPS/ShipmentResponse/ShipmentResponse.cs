/*
 * Maps the JSON reply to a UPS shipment request onto classes that Newtonsoft.Json fills in.
 * ShipmentResponseModel is the root. Its ShipmentResponse holds a Response status block and
 * ShipmentResults with charges, billing weight, the shipment identification number and one
 * PackageResults entry per package, each holding a tracking number and a ShippingLabel. Money and
 * weights stay strings paired with a currency or unit code. UnitOfMeasurement and
 * TransactionReference are reused from the request model. Keys missing from the reply leave their
 * fields null.
 */
using System.Collections.Generic;
using JsonPropertyAttribute = Newtonsoft.Json.JsonPropertyAttribute;

#pragma warning disable 1591

namespace CytaRa.Models.UPS.ShipmentResponse
{
    public class BaseServiceCharge
    {
        [JsonProperty("CurrencyCode")]
        public string CurrencyCode;

        [JsonProperty("MonetaryValue")]
        public string MonetaryValue;
    }

    public class BillingWeight
    {
        [JsonProperty("UnitOfMeasurement")]
        public Models.UPS.Shipment.UnitOfMeasurement UnitOfMeasurement;

        [JsonProperty("Weight")]
        public string Weight;
    }

    public class ImageFormat
    {
        [JsonProperty("Code")]
        public string Code;

        [JsonProperty("Description")]
        public string Description;
    }

    public class ItemizedCharges
    {
        [JsonProperty("Code")]
        public string Code;

        [JsonProperty("CurrencyCode")]
        public string CurrencyCode;

        [JsonProperty("MonetaryValue")]
        public string MonetaryValue;
    }

    /// <summary>
    /// ServiceOptionsCharges here is per package, separate from the shipment-level one in
    /// ShipmentCharges.
    /// </summary>
    public class PackageResults
    {
        [JsonProperty("TrackingNumber")]
        public string TrackingNumber;

        [JsonProperty("ServiceOptionsCharges")]
        public ServiceOptionsCharges ServiceOptionsCharges;

        [JsonProperty("ShippingLabel")]
        public ShippingLabel ShippingLabel;
    }

    /// <summary>
    /// ResponseStatus gives a Code and Description; TransactionReference is the same type the
    /// request's Request header sends.
    /// </summary>
    public class Response
    {
        [JsonProperty("ResponseStatus")]
        public ResponseStatus ResponseStatus;

        [JsonProperty("TransactionReference")]
        public Models.UPS.Shipment.TransactionReference TransactionReference;
    }

    public class ResponseStatus
    {
        [JsonProperty("Code")]
        public string Code;

        [JsonProperty("Description")]
        public string Description;
    }

    public class ShipmentResponseModel
    {
        [JsonProperty("ShipmentResponse")]
        public ShipmentResponse ShipmentResponse;
    }

    public class ServiceOptionsCharges
    {
        [JsonProperty("CurrencyCode")]
        public string CurrencyCode;

        [JsonProperty("MonetaryValue")]
        public string MonetaryValue;
    }

    /// <summary>
    /// Each charge is a CurrencyCode and MonetaryValue string pair; ItemizedCharges is a list whose
    /// entries add a Code, so two surcharges arrive as two entries.
    /// </summary>
    public class ShipmentCharges
    {
        [JsonProperty("BaseServiceCharge")]
        public BaseServiceCharge BaseServiceCharge;

        [JsonProperty("TransportationCharges")]
        public TransportationCharges TransportationCharges;

        [JsonProperty("ItemizedCharges")]
        public List<ItemizedCharges> ItemizedCharges;

        [JsonProperty("ServiceOptionsCharges")]
        public ServiceOptionsCharges ServiceOptionsCharges;

        [JsonProperty("TotalCharges")]
        public TotalCharges TotalCharges;
    }

    public class ShipmentResponse
    {
        [JsonProperty("Response")]
        public Response Response;

        [JsonProperty("ShipmentResults")]
        public ShipmentResults ShipmentResults;
    }

    public class ShipmentResults
    {
        [JsonProperty("ShipmentCharges")]
        public ShipmentCharges ShipmentCharges;

        [JsonProperty("BillingWeight")]
        public BillingWeight BillingWeight;

        [JsonProperty("ShipmentIdentificationNumber")]
        public string ShipmentIdentificationNumber;

        /// <summary>
        /// Declared as a list, so default Newtonsoft.Json deserialization needs a JSON array at
        /// this key; a lone object fails.
        /// </summary>
        [JsonProperty("PackageResults")]
        public List<PackageResults> PackageResults;
    }

    /// <summary>
    /// GraphicImage and HTMLImage are raw strings; ImageFormat's Code and Description tell which
    /// format GraphicImage holds.
    /// </summary>
    public class ShippingLabel
    {
        [JsonProperty("ImageFormat")]
        public ImageFormat ImageFormat;

        [JsonProperty("GraphicImage")]
        public string GraphicImage;

        [JsonProperty("HTMLImage")]
        public string HTMLImage;
    }

    public class TotalCharges
    {
        [JsonProperty("CurrencyCode")]
        public string CurrencyCode;

        [JsonProperty("MonetaryValue")]
        public string MonetaryValue;
    }

    public class TransportationCharges
    {
        [JsonProperty("CurrencyCode")]
        public string CurrencyCode;

        [JsonProperty("MonetaryValue")]
        public string MonetaryValue;
    }
}
