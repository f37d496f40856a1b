/*
 * Maps a Vasp shipment reply onto classes for Newtonsoft.Json. ShipmentResponse carries label
 * strings, an integer StatusCode, a list of Exception entries and one Service. Service describes
 * the sender, the receiver, the service type and one Volume per parcel with its barcode and
 * weight. Several fields are typed object, so they store whatever JSON value arrives. The local
 * Exception class shares its name with System.Exception, and inside this namespace the unqualified
 * name resolves to the local class.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;

#pragma warning disable 1591

namespace CytaRa.Models.Vasp.ShipmentResponse
{
    public class Receiver
    {
        [JsonProperty("address")]
        public string Address;

        /// <summary>
        /// Typed object: Newtonsoft.Json stores a string or number as that value and an object or
        /// array as a JToken.
        /// </summary>
        [JsonProperty("code")]
        public object Code;

        [JsonProperty("contact")]
        public string Contact;

        [JsonProperty("email")]
        public object Email;

        [JsonProperty("name")]
        public string Name;

        [JsonProperty("place")]
        public string Place;

        [JsonProperty("postalCode")]
        public string PostalCode;

        [JsonProperty("postalPlace")]
        public string PostalPlace;

        [JsonProperty("telephone")]
        public string Telephone;
    }

    public class ShipmentResponse
    {
        [JsonProperty("labels")]
        public List<string> Labels;

        [JsonProperty("service")]
        public Service Service;

        /// <summary>
        /// If the key is absent this stays 0, which can't be told apart from a status of 0.
        /// </summary>
        [JsonProperty("statusCode")]
        public int StatusCode;

        /// <summary>
        /// Null rather than empty when the key is absent, so check before iterating.
        /// </summary>
        [JsonProperty("exceptions")]
        public List<Exception> Exceptions;
    }

    public class Sender
    {
        [JsonProperty("address")]
        public string Address;

        [JsonProperty("code")]
        public object Code;

        [JsonProperty("contact")]
        public string Contact;

        [JsonProperty("email")]
        public object Email;

        [JsonProperty("name")]
        public string Name;

        [JsonProperty("postalCode")]
        public string PostalCode;

        [JsonProperty("postalPlace")]
        public string PostalPlace;

        [JsonProperty("telephone")]
        public string Telephone;
    }

    public class Service
    {
        [JsonProperty("serviceFlow")]
        public int ServiceFlow;

        [JsonProperty("amount")]
        public double Amount;

        [JsonProperty("clientBarCode")]
        public string ClientBarCode;

        /// <summary>
        /// Non-nullable DateTime: a JSON null here makes deserialization throw, and a missing key
        /// leaves DateTime.MinValue.
        /// </summary>
        [JsonProperty("pickingDate")]
        public DateTime PickingDate;

        [JsonProperty("kiosStore")]
        public object KiosStore;
        
        [JsonProperty("deliveryDate")]
        public DateTime DeliveryDate;

        [JsonProperty("mustDeliverAtKiosStore")]
        public bool MustDeliverAtKiosStore;

        [JsonProperty("receiver")]
        public Receiver Receiver;

        [JsonProperty("serviceType")]
        public ServiceType ServiceType;

        [JsonProperty("sender")]
        public Sender Sender;

        [JsonProperty("volumes")]
        public List<Volume> Volumes;

        /// <summary>
        /// Taken as sent; nothing here checks it against Volumes.Count.
        /// </summary>
        [JsonProperty("numberOfVolumes")]
        public int NumberOfVolumes;

        [JsonProperty("receiverFixedInstructions")]
        public object ReceiverFixedInstructions;

        [JsonProperty("clientReference")]
        public string ClientReference;
    }

    public class ServiceType
    {
        [JsonProperty("name")]
        public string Name;

        /// <summary>
        /// The JSON key "serviceType" maps to ServiceTypeDescription because a C# member cannot
        /// share its enclosing class's name.
        /// </summary>
        [JsonProperty("serviceType")]
        public string ServiceTypeDescription;

        [JsonProperty("serviceTypeId")]
        public int ServiceTypeId;
    }

    public class Volume
    {
        [JsonProperty("volumeBarCode")]
        public string VolumeBarCode;

        /// <summary>
        /// Per-parcel number, paired with that parcel's barcode and weight.
        /// </summary>
        [JsonProperty("volumeNumber")]
        public int VolumeNumber;

        [JsonProperty("weight")]
        public double Weight;
    }

    public class Exception
    {
        [JsonProperty("exceptionCode")]
        public string ExceptionCode;
        
        [JsonProperty("exceptionMessage")]
        public string ExceptionMessage;

        [JsonProperty("language")]
        public string Language;
    }
}
