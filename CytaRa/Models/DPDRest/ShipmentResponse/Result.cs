/*
 * Maps the payload of a successful shipment reply: tracking numbers, a PDF link or inline PDF
 * string, and a list of untyped entries.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace CytaRa.Models.DPDRest.ShipmentResponse
{
    public class Result
    {
        [JsonProperty("num_guia")]
        public List<string> NumGuia { get; set; }

        /// <summary>
        /// Entries are typed as object, so Newtonsoft keeps each one in whatever JSON shape
        /// arrives.
        /// </summary>
        [JsonProperty("guias_seur")]
        public List<object> GuiasSeur { get; set; }

        [JsonProperty("pdf_url")]
        public string PdfUrl { get; set; }

        [JsonProperty("pdf")]
        public string Pdf { get; set; }
    }
}
