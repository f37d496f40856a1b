/*
 * Holds a named shipping profile: a ship type, a carrier object of type T, and a string ID taken
 * from a new GUID for each instance. Carrier settings are left out of JSON, so they must be set
 * again after a profile is loaded.
 */
using Newtonsoft.Json;
using CytaRa.Interfaces;
using System;

namespace CytaRa.Models
{
    public class Profile<T>
    {
        private ShipType _ShipType;
        private string _Name;
        private T _Carrier;
        private IProviderSettings _CarrierSettings;
        /// <summary>
        /// An ID read from JSON replaces this generated one through the setter.
        /// </summary>
        private string _ID = Guid.NewGuid().ToString();

        public Profile()
        {
        }

        public ShipType ShipType { get => _ShipType; set => _ShipType = value; }
        public string ID { get => _ID; set => _ID = value; }
        public string Name { get => _Name; set => _Name = value; }
        public T Carrier { get => _Carrier; set => _Carrier = value; }

        [JsonIgnore]
        public IProviderSettings CarrierSettings { get => _CarrierSettings; set => _CarrierSettings = value; }
    }
}
