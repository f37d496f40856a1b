/*
 * Torrestir manifest reply, with the manifest as a URL or inline base64 text plus a message.
 * Fields absent from the JSON stay null.
 */
using Newtonsoft.Json;

namespace CytaRa.Models.Torrestir.ShipmentResponse
{
    public class ManifestResponse
    {
        [JsonProperty("manifestb64Url")]
        public string ManifestB64Url { get; set; }
        [JsonProperty("manifestb64")]
        public string ManifestB64 { get; set; }
        [JsonProperty("message")]
        public string Message { get; set; }
    }
}
