/*
 * Receives MyDHL replies. A successful shipment deserializes into ShipmentResponse with its
 * tracking number, tracking URL and a list of documents, each with a type code, an image format
 * and its content. An error reply maps to ShipmentResponseError with title, detail, status and any
 * extra lines.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace CytaRa.Models.DHL.ShipmentResponse
{
    /// <summary>
    /// Answer of the MyDHL API to a shipment request.
    /// </summary>
    public class ShipmentResponse
    {
        [JsonProperty("shipmentTrackingNumber")]
        public string ShipmentTrackingNumber { get; set; }

        [JsonProperty("trackingUrl")]
        public string TrackingUrl { get; set; }

        [JsonProperty("documents")]
        public List<Document> Documents { get; set; }
    }

    public class Document
    {
        [JsonProperty("imageFormat")]
        public string ImageFormat { get; set; }

        [JsonProperty("content")]
        public string Content { get; set; }

        [JsonProperty("typeCode")]
        public string TypeCode { get; set; }
    }

    /// <summary>
    /// Error answer of the MyDHL API.
    /// </summary>
    public class ShipmentResponseError
    {
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("detail")]
        public string Detail { get; set; }

        /// <summary>
        /// Status is declared as a string; Newtonsoft converts a numeric JSON status into its text.
        /// </summary>
        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("additionalDetails")]
        public List<string> AdditionalDetails { get; set; }
    }
}
