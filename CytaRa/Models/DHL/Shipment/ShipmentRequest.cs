/*
 * Models the JSON body of a MyDHL shipment request. Newtonsoft writes each property under its
 * JsonProperty name, with shipper and receiver PartyDetails nested under customerDetails, and
 * postal address and contact information inside each party. Pickup and the image options start
 * filled, so a request that only sets its own fields still sends pickup.isRequested and one
 * imageOptions entry.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace CytaRa.Models.DHL.Shipment
{
    /// <summary>
    /// Shipment request of the MyDHL API (POST shipments).
    /// </summary>
    public class ShipmentRequest
    {
        /// <summary>
        /// Sent as a string, so the caller formats the date and time itself.
        /// </summary>
        [JsonProperty("plannedShippingDateAndTime")]
        public string PlannedShippingDateAndTime { get; set; }

        [JsonProperty("pickup")]
        public Pickup Pickup { get; set; } = new Pickup();

        [JsonProperty("productCode")]
        public string ProductCode { get; set; }

        [JsonProperty("accounts")]
        public List<Account> Accounts { get; set; }

        [JsonProperty("customerDetails")]
        public CustomerDetails CustomerDetails { get; set; }

        [JsonProperty("content")]
        public Content Content { get; set; }

        [JsonProperty("outputImageProperties")]
        public OutputImageProperties OutputImageProperties { get; set; }
    }

    public class Pickup
    {
        [JsonProperty("isRequested")]
        public bool IsRequested { get; set; }
    }

    public class CustomerDetails
    {
        [JsonProperty("shipperDetails")]
        public PartyDetails ShipperDetails { get; set; }

        [JsonProperty("receiverDetails")]
        public PartyDetails ReceiverDetails { get; set; }
    }

    public class PartyDetails
    {
        [JsonProperty("postalAddress")]
        public PostalAddress PostalAddress { get; set; }

        [JsonProperty("contactInformation")]
        public ContactInformation ContactInformation { get; set; }
    }

    public class PostalAddress
    {
        [JsonProperty("postalCode")]
        public string PostalCode { get; set; }

        [JsonProperty("cityName")]
        public string CityName { get; set; }

        [JsonProperty("countryCode")]
        public string CountryCode { get; set; }

        [JsonProperty("addressLine1")]
        public string AddressLine1 { get; set; }

        /// <summary>
        /// Only addressLine2 is omitted when null; the other null strings here are written as null.
        /// </summary>
        [JsonProperty("addressLine2", NullValueHandling = NullValueHandling.Ignore)]
        public string AddressLine2 { get; set; }
    }

    public class Package
    {
        [JsonProperty("weight")]
        public double Weight { get; set; }

        /// <summary>
        /// Weight and the three dimensions are doubles, sent as JSON numbers.
        /// </summary>
        [JsonProperty("dimensions")]
        public Dimensions Dimensions { get; set; }
    }

    public class Dimensions
    {
        [JsonProperty("length")]
        public double Length { get; set; }

        [JsonProperty("width")]
        public double Width { get; set; }

        [JsonProperty("height")]
        public double Height { get; set; }
    }

    public class OutputImageProperties
    {
        [JsonProperty("encodingFormat")]
        public string EncodingFormat { get; set; }

        [JsonProperty("imageOptions")]
        public List<ImageOption> ImageOptions { get; set; } = new List<ImageOption> { new ImageOption() };
    }

    public class ImageOption
    {
        [JsonProperty("typeCode")]
        public string TypeCode { get; set; } = "label";
    }
}
