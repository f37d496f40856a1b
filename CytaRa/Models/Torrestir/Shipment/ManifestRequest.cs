/*
 * Builds the JSON body of a manifest request: account, session and user identify the caller, and
 * manifestDetails lists the shipments to include.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CytaRa.Models.Torrestir.Shipment
{
    public class ManifestRequest
    {

        [JsonProperty("customerAccount")]
        public int CustomerAccount { get; set; }

        [JsonProperty("sessionCode")]
        public string SessionCode { get; set; }

        [JsonProperty("user")]
        public string User { get; set; }

        [JsonProperty("senderCode")]
        public int SenderCode { get; set; } = 1;

        /// <summary>
        /// Starts as an empty list, so callers can add details without a null check, and an
        /// unfilled request sends an empty array.
        /// </summary>
        [JsonProperty("manifestDetails")]
        public List<ManifestDetail> ManifestDetails { get; set; } = new List<ManifestDetail>();

        /// <summary>
        /// Sent as the string "1", not a number.
        /// </summary>
        [JsonProperty("printPage")]
        public string PrintPage { get; set; } = "1";

    }
}
