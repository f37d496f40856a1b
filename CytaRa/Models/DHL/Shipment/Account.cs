/*
 * Account reference used in DHL JSON payloads, with the type code defaulting to shipper.
 */
using Newtonsoft.Json;

namespace CytaRa.Models.DHL.Shipment
{
    public class Account
    {
        [JsonProperty("number")]
        public string Number { get; set; }
        [JsonProperty("typeCode")]
        public string TypeCode { get; set; } = "shipper";
    }
}
