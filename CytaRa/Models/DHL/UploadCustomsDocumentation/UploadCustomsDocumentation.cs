/*
 * Request body for uploading customs documents to DHL, naming the shipment tracking number,
 * planned date, accounts, product code and document images.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace CytaRa.Models.DHL.UploadCustomsDocumentation
{
    public class UploadCustomsDocumentation
    {
        [JsonProperty("shipmentTrackingNumber")]
        public long ShipmentTrackingNumber { get; set; }
        /// <summary>
        /// Kept as a string, so the date is sent exactly as the caller formats it.
        /// </summary>
        [JsonProperty("originalPlannedShippingDate")]
        public string OriginalPlannedShippingDate { get; set; }
        [JsonProperty("accounts")]
        public List<Shipment.Account> Accounts { get; set; }
        [JsonProperty("productCode")]
        public string ProductCode { get; set; } = "X";
        [JsonProperty("documentImages")]
        public List<DocumentImage> DocumentImages { get; set; }
    }
}
