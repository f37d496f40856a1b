/*
 * Holds recipient fields mapped by Newtonsoft.Json to snake_case JSON keys, with each property
 * passing straight through to its backing field.
 */
using System;
using Newtonsoft.Json;

namespace CytaRa.Models.DPDRest.Shipment
{
    public class Recipient
    {
        /// <summary>
        /// Id, client code and type are typed object, so any JSON value fits and the runtime type
        /// depends on the incoming data.
        /// </summary>
        private object _id;

        private string _name;

        private object _clientCode;

        private object _type;

        /// <summary>
        /// Save is a bool, so it cannot be null and defaults to false.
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

        [JsonProperty("client_code")]
        public object ClientCode
        {
            get { return _clientCode; }
            set { _clientCode = value; }
        }

        [JsonProperty("type")]
        public object Type
        {
            get { return _type; }
            set { _type = value; }
        }

        [JsonProperty("save")]
        public bool Save
        {
            get { return _save; }
            set { _save = value; }
        }
    }
}
