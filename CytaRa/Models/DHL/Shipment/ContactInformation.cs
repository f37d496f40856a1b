/*
 * Contact details serialized to DHL JSON under camelCase keys. Unset properties are written as
 * null under the serializer's default settings.
 */
using Newtonsoft.Json;

namespace CytaRa.Models.DHL.Shipment
{
    public class ContactInformation
    {
        [JsonProperty("phone")]
        public string Phone { get; set; }
        [JsonProperty("companyName")]
        public string CompanyName { get; set; }
        [JsonProperty("fullName")]
        public string FullName { get; set; }        
        [JsonProperty("email")]
        public string Email { get; set; }
    }
}
