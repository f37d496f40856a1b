/*
 * Wraps one pickup store number under the JSON key "number", typed object so either a numeric or a
 * string value fits.
 */
using Newtonsoft.Json;

namespace CytaRa.Models.DPDRest.Shipment
{
    public class RecipientPickupStore
    {
        private object _number;

        [JsonProperty("number")]
        public object Number
        {
            get { return _number; }
            set { _number = value; }
        }
    }
}
