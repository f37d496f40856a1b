/*
 * Holds one shipment request that Newtonsoft.Json serializes under the camelCase names given by
 * each JsonProperty attribute, so renaming a C# property leaves the wire name unchanged but
 * editing an attribute string changes the JSON. The constructor fills in references, dates, fixed
 * codes, flags and label settings. Callers then set the party details, account, weight and other
 * values. Anything the constructor skips keeps the type default: 0 for numbers and null for
 * strings and object.
 */
using Newtonsoft.Json;
using System;

namespace CytaRa.Models.Torrestir.Shipment
{
    public class Shipment
    {
        public Shipment() 
        {
            // A "N"-formatted Guid is 32 hex digits with no hyphens, and Substring(0, 25) keeps
            // the first 25 of them, so the reference is always exactly 25 characters long.
            Guid guid = Guid.NewGuid();
            CustomerReference = guid.ToString("N").Substring(0, 25);
            // A fresh Guid is drawn so the sender reference does not share characters with the
            // customer reference.
            guid = Guid.NewGuid();
            SenderReference = guid.ToString("N").Substring(0, 25);
            // DateTime.Now uses the machine's local clock, and "yyyy-MM-dd" writes a four-digit
            // year with a two-digit month and day, separated by hyphens.
            DateTime now = DateTime.Now;
            SendDate = now.ToString("yyyy-MM-dd");
            // These codes and country values are fixed defaults that all three parties share; a
            // caller must overwrite them for any other country or service.
            DivisionCode = "IBERIA";
            ServiceType = 4;
            SenderCountryCode = "IT";
            AddresseeCountryCode = "IT";
            ReceiverCountryCode = "IT";
            // The clock is read a second time rather than reusing the earlier value. If midnight
            // passes between the two reads, the requested delivery date lands two calendar days
            // after SendDate instead of one.
            now = DateTime.Now;
            now = now.AddDays(1);
            RequestDeliveryDate = now.ToString("yyyy-MM-dd");
            // The yes/no options are strings that serialize as "N", not JSON booleans; other
            // values must match whatever strings the receiver accepts.
            Booking = "N";
            LargeSurface = "N";
            Pod = "N";
            CallReceiver = "N";
            // The default is one package with a volume of 1.00. TotalWeight and TotalNumberPallets
            // are not set here, so they stay 0 unless the caller assigns them.
            SenderCode = 1;
            TotalNumberPackages = 1;
            TotalM3 = 1.00;
            // Label output defaults to the "PDF" format and the "ETIQ" type.
            LabelFormat = "PDF";
            LabelType = "ETIQ";
        }
        /// <summary>
        /// CustomerAccount and DepartmentCode get no default and serialize as 0 unless set.
        /// </summary>
        [JsonProperty("customerAccount")]
        public int CustomerAccount {
            get; set; 
        }
        [JsonProperty("departmentCode")]
        public int DepartmentCode {
            get; set; 
        }
        [JsonProperty("customerReference")]
        public string CustomerReference {
            get; set; 
        }
        [JsonProperty("senderReference")]
        public string SenderReference {
            get; set; 
        }
        [JsonProperty("sendDate")]
        public string SendDate {
            get; set; 
        }
        [JsonProperty("divisionCode")]
        public string DivisionCode {
            get; set; 
        }
        [JsonProperty("serviceType")]
        public int ServiceType {
            get; set; 
        }
        [JsonProperty("senderName")]
        public string SenderName {
            get; set; 
        }
        [JsonProperty("senderAddress")]
        public string SenderAddress {
            get; set; 
        }
        [JsonProperty("senderPostalCode")]
        public string SenderPostalCode {
            get; set; 
        }
        [JsonProperty("senderPostalCodeName")]
        public string SenderPostalCodeName {
            get; set; 
        }
        [JsonProperty("senderCountryCode")]
        public string SenderCountryCode {
            get; set; 
        }
        [JsonProperty("senderCountryName")]
        public string SenderCountryName {
            get; set; 
        }
        [JsonProperty("senderFiscalNumber")]
        public string SenderFiscalNumber {
            get; set; 
        }
        [JsonProperty("senderPhone")]
        public string SenderPhone {
            get; set; 
        }
        [JsonProperty("senderEmail")]
        public string SenderEmail {
            get; set; 
        }
        /// <summary>
        /// The addressee and receiver each have their own name, address, postal and contact fields;
        /// only their country codes are prefilled, so the rest stay null until assigned.
        /// </summary>
        [JsonProperty("addresseeName")]
        public string AddresseeName {
            get; set; 
        }
        [JsonProperty("addresseeAddress")]
        public string AddresseeAddress {
            get; set; 
        }
        [JsonProperty("addresseePostalCode")]
        public string AddresseePostalCode {
            get; set; 
        }
        [JsonProperty("addresseePostalCodeName")]
        public string AddresseePostalCodeName {
            get; set; 
        }
        [JsonProperty("addresseeCountryCode")]
        public string AddresseeCountryCode {
            get; set; 
        }
        [JsonProperty("addresseeCountryName")]
        public string AddresseeCountryName {
            get; set; 
        }
        [JsonProperty("addresseeFiscalNumber")]
        public string AddresseeFiscalNumber {
            get; set; 
        }
        [JsonProperty("addresseePhone")]
        public string AddresseePhone {
            get; set; 
        }
        [JsonProperty("addresseeEmail")]
        public string AddresseeEmail {
            get; set; 
        }
        [JsonProperty("receiverName")]
        public string ReceiverName {
            get; set; 
        }
        [JsonProperty("receiverAddress")]
        public string ReceiverAddress {
            get; set; 
        }
        [JsonProperty("receiverPostalCode")]
        public string ReceiverPostalCode {
            get; set; 
        }
        [JsonProperty("receiverPostalCodeName")]
        public string ReceiverPostalCodeName {
            get; set; 
        }
        [JsonProperty("receiverCountryCode")]
        public string ReceiverCountryCode {
            get; set; 
        }
        [JsonProperty("receiverCountryName")]
        public string ReceiverCountryName {
            get; set; 
        }
        [JsonProperty("receiverFiscalNumber")]
        public string ReceiverFiscalNumber {
            get; set; 
        }
        [JsonProperty("receiverPhone")]
        public string ReceiverPhone {
            get; set; 
        }
        [JsonProperty("receiverEmail")]
        public string ReceiverEmail {
            get; set; 
        }
        [JsonProperty("requestDeliveryDate")]
        public string RequestDeliveryDate {
            get; set; 
        }
        [JsonProperty("booking")]
        public string Booking {
            get; set; 
        }
        [JsonProperty("largeSurface")]
        public string LargeSurface {
            get; set; 
        }
        [JsonProperty("pod")]
        public string Pod {
            get; set; 
        }
        [JsonProperty("callReceiver")]
        public string CallReceiver {
            get; set; 
        }
        /// <summary>
        /// These are int, so only whole amounts can be sent; any fraction must be dropped or
        /// rounded before assignment.
        /// </summary>
        [JsonProperty("reimbursementValue")]
        public int ReimbursementValue {
            get; set; 
        }
        [JsonProperty("safeValue")]
        public int SafeValue {
            get; set; 
        }
        [JsonProperty("comments")]
        public string Comments {
            get; set; 
        }
        /// <summary>
        /// SessionCode and User are never set here and stay null until the caller supplies them.
        /// </summary>
        [JsonProperty("sessionCode")]
        public string SessionCode {
            get; set; 
        }
        [JsonProperty("user")]
        public string User {
            get; set; 
        }
        [JsonProperty("senderCode")]
        public int SenderCode {
            get; set; 
        }
        [JsonProperty("totalNumberPallets")]
        public int TotalNumberPallets {
            get; set; 
        }
        [JsonProperty("totalNumberPackages")]
        public int TotalNumberPackages {
            get; set; 
        }
        /// <summary>
        /// TotalWeight is a double that starts at 0, unlike TotalM3, which the constructor sets to
        /// 1.00.
        /// </summary>
        [JsonProperty("totalWeight")]
        public double TotalWeight {
            get; set; 
        }
        [JsonProperty("totalM3")]
        public double TotalM3 {
            get; set; 
        }
        [JsonProperty("labelFormat")]
        public string LabelFormat {
            get; set; 
        }
        [JsonProperty("labelType")]
        public string LabelType {
            get; set; 
        }
        /// <summary>
        /// AtCUD is typed as object, so its JSON shape depends on the runtime type assigned, and it
        /// stays null if left unset.
        /// </summary>
        [JsonProperty("atCUD")]
        public object AtCUD {
            get; set; 
        }
    }
}
