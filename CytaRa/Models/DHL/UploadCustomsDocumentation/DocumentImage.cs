/*
 * One document in a DHL customs upload, sent as string content. Type and format default to invoice
 * and PDF.
 */
using Newtonsoft.Json;

namespace CytaRa.Models.DHL.UploadCustomsDocumentation
{
    public class DocumentImage
    {
        [JsonProperty("content")]
        public string Content { get; set; }
        [JsonProperty("typeCode")]
        public string TypeCode { get; set; } = "invoice";
        [JsonProperty("imageFormat")]
        public string ImageFormat { get; set; } = "PDF";
    }
}
