/*
 * Describes one shipment request as public fields that Newtonsoft.Json writes and reads under the
 * camelCase keys named in each JsonProperty attribute. The fields fall into service options,
 * sender contact and address, receiver contact and address, free-text notes, and a list of Volume
 * entries. Nothing in the class checks or derives values. Counts, weights and dates are whatever
 * the caller sets, and unset value-type fields keep their C# defaults (0, false,
 * DateTime.MinValue) and are still serialized.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace CytaRa.Models.Vasp.Shipment
{
    public class Service
    {
        [JsonProperty("serviceTypeId")]
        public int ServiceTypeId;

        [JsonProperty("mustDeliverAtKiosStore")]
        public bool MustDeliverAtKiosStore;

        /// <summary>
        /// Sent whatever MustDeliverAtKiosStore holds, since the class does not tie this code to
        /// that flag.
        /// </summary>
        [JsonProperty("kiosStoreCode")]
        public string KiosStoreCode;

        [JsonProperty("serviceFlow")]
        public int ServiceFlow;

        [JsonProperty("clientReference")]
        public string ClientReference;

        [JsonProperty("clientBarCode")]
        public string ClientBarCode;

        [JsonProperty("pinCode")]
        public string PinCode;

        /// <summary>
        /// Set separately from Volumes, and nothing here keeps the two equal. Three Volume entries
        /// with this left at 0 are sent exactly as written.
        /// </summary>
        [JsonProperty("numberOfVolumes")]
        public int NumberOfVolumes;

        /// <summary>
        /// Not summed from each Volume.Weight, so the caller supplies this total on its own.
        /// </summary>
        [JsonProperty("totalWeightOfVolumes")]
        public double TotalWeightOfVolumes;

        [JsonProperty("amount")]
        public double Amount;

        [JsonProperty("pod")]
        public bool Pod;

        [JsonProperty("sms")]
        public bool Sms;

        [JsonProperty("instructions")]
        public string Instructions;

        /// <summary>
        /// DateTime cannot be null, so an unset date is written as 0001-01-01T00:00:00 rather than
        /// left out.
        /// </summary>
        [JsonProperty("deliveryDate")]
        public DateTime DeliveryDate;

        /// <summary>
        /// Takes the same MinValue default as DeliveryDate when it is left unset.
        /// </summary>
        [JsonProperty("pickingDate")]
        public DateTime PickingDate;

        [JsonProperty("preferentialPeriodOfDelivery")]
        public string PreferentialPeriodOfDelivery;

        [JsonProperty("senderClientCode")]
        public string SenderClientCode;

        [JsonProperty("senderName")]
        public string SenderName;

        [JsonProperty("senderContactName")]
        public string SenderContactName;

        [JsonProperty("senderContactPhoneNumber")]
        public string SenderContactPhoneNumber;

        [JsonProperty("senderContactEmail")]
        public string SenderContactEmail;

        [JsonProperty("senderAddressStreet")]
        public string SenderAddressStreet;

        [JsonProperty("senderAddressDoorNumber")]
        public string SenderAddressDoorNumber;

        [JsonProperty("senderAddressFloor")]
        public string SenderAddressFloor;

        [JsonProperty("senderAddressPlace")]
        public string SenderAddressPlace;

        [JsonProperty("senderAddressPostalCode")]
        public string SenderAddressPostalCode;

        [JsonProperty("senderAddressPostalCodePlace")]
        public string SenderAddressPostalCodePlace;

        [JsonProperty("senderAddressCountryCode")]
        public string SenderAddressCountryCode;

        [JsonProperty("receiverClientCode")]
        public string ReceiverClientCode;

        [JsonProperty("receiverName")]
        public string ReceiverName;

        [JsonProperty("receiverContactName")]
        public string ReceiverContactName;

        [JsonProperty("receiverContactPhoneNumber")]
        public string ReceiverContactPhoneNumber;

        [JsonProperty("receiverContactEmail")]
        public string ReceiverContactEmail;

        [JsonProperty("receiverAddressStreet")]
        public string ReceiverAddressStreet;

        [JsonProperty("receiverAddressDoorNumber")]
        public string ReceiverAddressDoorNumber;

        [JsonProperty("receiverAddressFloor")]
        public string ReceiverAddressFloor;

        [JsonProperty("receiverAddressPlace")]
        public string ReceiverAddressPlace;

        [JsonProperty("receiverAddressPostalCode")]
        public string ReceiverAddressPostalCode;

        [JsonProperty("receiverAddressPostalCodePlace")]
        public string ReceiverAddressPostalCodePlace;

        [JsonProperty("receiverAddressCountryCode")]
        public string ReceiverAddressCountryCode;

        [JsonProperty("receiverFixedInstructions")]
        public string ReceiverFixedInstructions;

        [JsonProperty("clientObservations1")]
        public string ClientObservations1;

        [JsonProperty("clientObservations2")]
        public string ClientObservations2;

        /// <summary>
        /// Stays null unless assigned, and with default serializer settings it is then written as
        /// "volumes": null rather than an empty array.
        /// </summary>
        [JsonProperty("volumes")]
        public List<Volume> Volumes;
    }
}
