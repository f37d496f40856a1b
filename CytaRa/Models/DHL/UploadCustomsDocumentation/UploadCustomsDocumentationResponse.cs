/*
 * Reads only the status field of the DHL customs upload reply.
 */
using Newtonsoft.Json;

namespace CytaRa.Models.DHL.UploadCustomsDocumentation
{
    public class UploadCustomsDocumentationResponse
    {
        [JsonProperty("status")]
        public string Status { get; set; }
    }
}
