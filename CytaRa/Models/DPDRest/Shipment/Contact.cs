/*
 * Holds a contact's name, phone, mobile and email details as a plain data object that
 * Newtonsoft.Json maps to and from snake_case JSON keys through the JsonProperty attributes. Each
 * property only reads or writes its own backing field, so values pass through unchecked and
 * nothing is normalised or combined.
 */
using Newtonsoft.Json;

namespace CytaRa.Models.DPDRest.Shipment
{
    public class Contact
    {
        /// <summary>
        /// Typed object rather than a number or string, so it takes whatever JSON value arrives;
        /// callers must check the runtime type before using it.
        /// </summary>
        private object _id;

        private string _name;

        private string _phone;

        /// <summary>
        /// The phone number, its code and its country are kept as three separate strings, and
        /// nothing here joins or validates them; the mobile fields follow the same pattern.
        /// </summary>
        private string _phoneCode;

        private string _phoneCountry;

        private string _mobile;

        private string _mobileCode;

        private string _mobileCountry;

        private string _email;

        /// <summary>
        /// As a bool this cannot be null: an unset contact carries false.
        /// </summary>
        private bool _save;

        [JsonProperty("id")]
        public object Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [JsonProperty("name")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [JsonProperty("phone")]
        public string Phone
        {
            get { return _phone; }
            set { _phone = value; }
        }

        [JsonProperty("phone_code")]
        public string PhoneCode
        {
            get { return _phoneCode; }
            set { _phoneCode = value; }
        }

        [JsonProperty("phone_country")]
        public string PhoneCountry
        {
            get { return _phoneCountry; }
            set { _phoneCountry = value; }
        }

        [JsonProperty("mobile")]
        public string Mobile
        {
            get { return _mobile; }
            set { _mobile = value; }
        }

        [JsonProperty("mobile_code")]
        public string MobileCode
        {
            get { return _mobileCode; }
            set { _mobileCode = value; }
        }

        [JsonProperty("mobile_country")]
        public string MobileCountry
        {
            get { return _mobileCountry; }
            set { _mobileCountry = value; }
        }

        [JsonProperty("email")]
        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }

        /// <summary>
        /// Always written as true or false, since a bool has no null value to leave out.
        /// </summary>
        [JsonProperty("save")]
        public bool Save
        {
            get { return _save; }
            set { _save = value; }
        }
    }
}
