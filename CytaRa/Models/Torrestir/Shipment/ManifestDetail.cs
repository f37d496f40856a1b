/*
 * Maps one manifest line, pairing a customer reference with its tracking number for JSON.
 */
using Newtonsoft.Json;

namespace CytaRa.Models.Torrestir.Shipment
{
    public class ManifestDetail
    {
        [JsonProperty("customerReference")]
        public string CustomerReference { get; set; }

        [JsonProperty("trackingNumber")]
        public string TrackingNumber { get; set; }

    }
}
