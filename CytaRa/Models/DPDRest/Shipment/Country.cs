/*
 * Carries a country's id and iso2 value as unchecked strings, mapped by Newtonsoft.Json to the
 * JSON keys of the same names.
 */
using Newtonsoft.Json;

namespace CytaRa.Models.DPDRest.Shipment
{
    public class Country
    {
        private string _id;

        private string _iso2;

        [JsonProperty("id")]
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [JsonProperty("iso2")]
        public string Iso2
        {
            get { return _iso2; }
            set { _iso2 = value; }
        }
    }
}
