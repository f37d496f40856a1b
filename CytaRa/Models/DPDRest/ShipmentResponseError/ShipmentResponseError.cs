/*
 * Maps a failed shipment reply, whose envelope has the same shape as the success reply and reuses
 * its Result type.
 */
using Newtonsoft.Json;

namespace CytaRa.Models.DPDRest.ShipmentResponseError
{
    public class ShipmentResponseError
    {
        [JsonProperty("status_code")]
        public int StatusCode { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("result")]
        public CytaRa.Models.DPDRest.ShipmentResponse.Result Result { get; set; }
    }
}
