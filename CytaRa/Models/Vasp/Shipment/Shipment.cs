/*
 * Wraps a Service under a top-level "service" key, so it serializes as {"service": {...}}.
 */
using Newtonsoft.Json;

namespace CytaRa.Models.Vasp.Shipment
{
    public class Shipment
    {
        [JsonProperty("service")]
        public Service ShipmentService;
    }
}
