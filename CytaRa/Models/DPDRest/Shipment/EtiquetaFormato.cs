/*
 * Wraps one integer id under the JSON key "id"; an unset value stays 0.
 */
using Newtonsoft.Json;

namespace CytaRa.Models.DPDRest.Shipment
{
    public class EtiquetaFormato
    {
        private int _id;

        [JsonProperty("id")]
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
    }
}
