/*
 * Maps one sender's name, phone, mobile and email, each with its own code and country field, to
 * and from JSON with Newtonsoft.Json. Each property is bound to the snake_case key named in its
 * attribute.
 */
using System;
using Newtonsoft.Json;

namespace CytaRa.Models.DPDRest.Shipment
{
    public class Sender 
    {
        /// <summary>
        /// Typed as object, so any JSON token (number, string, null) is kept as read, and is
        /// written back in that same form.
        /// </summary>
        [JsonProperty("id")]
        public object Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("phone")]
        public string Phone { get; set; }

        [JsonProperty("phone_code")]
        public string PhoneCode { get; set; }

        [JsonProperty("phone_country")]
        public string PhoneCountry { get; set; }

        [JsonProperty("mobile")]
        public string Mobile { get; set; }

        [JsonProperty("mobile_code")]
        public string MobileCode { get; set; }

        [JsonProperty("mobile_country")]
        public string MobileCountry { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("type")]
        public object Type { get; set; }

        /// <summary>
        /// Edited and Save are plain bools, so a key missing from the JSON leaves them false.
        /// </summary>
        [JsonProperty("edited")]
        public bool Edited { get; set; }

        [JsonProperty("save")]
        public bool Save { get; set; }
    }
}
