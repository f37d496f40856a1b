/*
 * Maps the sender block of a shipment request to JSON with Newtonsoft; Country goes out as a
 * nested object, not a plain string.
 */
using Newtonsoft.Json;

namespace CytaRa.Models.DPDRest.Shipment
{
    public class Shipper
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("address")]
        public string Address { get; set; }

        [JsonProperty("zip_code")]
        public string ZipCode { get; set; }

        [JsonProperty("location")]
        public string Location { get; set; }

        [JsonProperty("country")]
        public Country Country { get; set; }
    }
}
