/*
 * Maps a failed shipment reply that may carry either an error code and message or title, status,
 * type and trace fields with per-field messages; whichever fields the reply leaves out stay null
 * or 0.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace CytaRa.Models.Torrestir.ShipmentResponseError
{
    public class Errors
    {
        [JsonProperty("createExpeditionRequest")]
        public List<string> CreateExpeditionRequest { get; set; }
    }

    public class ShipmentResponseError
    {
        [JsonProperty("errorCode")]
        public int ErrorCode { get; set; }

        [JsonProperty("errorMessage")]
        public string ErrorMessage { get; set; }


        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        /// <summary>
        /// Maps each key to an array of messages for that key; a separate Errors class exists but
        /// is not this property's type.
        /// </summary>
        [JsonProperty("errors")]
        public Dictionary<string, string[]> Errors { get; set; }

        [JsonProperty("traceId")]
        public string TraceId { get; set; }
    }
}
