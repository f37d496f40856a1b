/*
 * Describes one package in a Service's volumes list, serialized under the camelCase keys given on
 * each field.
 */
using Newtonsoft.Json;

namespace CytaRa.Models.Vasp.Shipment
{
    public class Volume
    {
        [JsonProperty("volumeBarCode")]
        public string VolumeBarCode;

        [JsonProperty("volumeNumber")]
        public int VolumeNumber;

        [JsonProperty("weight")]
        public double Weight;
    }
}
