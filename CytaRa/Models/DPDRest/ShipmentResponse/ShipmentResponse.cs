/*
 * Maps the shipment reply envelope, wrapping the nested Result next to a status code and message.
 */
using Newtonsoft.Json;

namespace CytaRa.Models.DPDRest.ShipmentResponse
{
    public class ShipmentResponse
    {
        [JsonProperty("status_code")]
        public int StatusCode { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("result")]
        public Result Result { get; set; }
    }
}
