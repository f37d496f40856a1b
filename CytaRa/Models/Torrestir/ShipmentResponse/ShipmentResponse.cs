/*
 * Torrestir reply to a shipment request, echoing the customer reference and giving the tracking
 * number, the label as a URL or base64 text, and a message.
 */
using Newtonsoft.Json;

namespace CytaRa.Models.Torrestir.ShipmentResponse
{
    public class ShipmentResponse
    {
        [JsonProperty("customerReference")]
        public string CustomerReference { get; set; }
        [JsonProperty("trackingNumber")]
        public string TrackingNumber { get; set; }
        [JsonProperty("labelb64Url")]
        public string Labelb64Url { get; set; }
        [JsonProperty("labelb64")]
        public string Labelb64 { get; set; }
        [JsonProperty("message")]
        public string Message { get; set; }
    }
}
