/*
 * Describes an address as a JSON object for the DPD shipment API, with Newtonsoft.Json mapping
 * each property to a lowercase or snake_case key such as zip_code.
 */
using Newtonsoft.Json;

namespace CytaRa.Models.DPDRest.Shipment
{
    public class AddressModel
    {
        /// <summary>
        /// Typed as object and null by default; under default Newtonsoft settings the id key is
        /// still written, with a null value.
        /// </summary>
        private object _Id = null;
        private Country _Country;
        private string _Address;
        private string _ZipCode;
        private string _Location;
        /// <summary>
        /// Defaults to false, so save is sent as false unless set.
        /// </summary>
        private bool _Save = false;

        public AddressModel()
        { }

        [JsonProperty("id")]
        public object Id { get => _Id; set => _Id = value; }

        [JsonProperty("country")]
        public Country Country { get => _Country; set => _Country = value; }

        [JsonProperty("address")]
        public string Address { get => _Address; set => _Address = value; }

        [JsonProperty("zip_code")]
        public string ZipCode { get => _ZipCode; set => _ZipCode = value; }

        [JsonProperty("location")]
        public string Location { get => _Location; set => _Location = value; }

        [JsonProperty("save")]
        public bool Save { get => _Save; set => _Save = value; }
    }
}
