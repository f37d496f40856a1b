/*
 * Holds one tracking result as plain strings, dates included. With no JsonProperty attributes,
 * Newtonsoft matches the JSON keys to these property names, ignoring case when reading.
 */
using Newtonsoft.Json;

namespace CytaRa.Models.Vasp
{
    public class VaspTrackShipmentResponse
    {
        public string Cod { get; set; }
        public string Estado { get; set; }
        public string DataEstado { get; set; }
        public string DataRetorno { get; set; }
        public string DataDevolucao { get; set; }
        public string DataServico { get; set; }
    }
}
