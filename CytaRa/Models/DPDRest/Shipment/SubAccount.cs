/*
 * Maps a sub-account to JSON as an object holding one code string.
 */
using Newtonsoft.Json;


namespace CytaRa.Models.DPDRest.Shipment
{
    public class SubAccount
    {
        [JsonProperty("code")]
        public string Code { get; set; }
    }
}
