/*
 * Content block of a DHL shipment request, holding packages, description, incoterm, unit system
 * and declared value.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace CytaRa.Models.DHL.Shipment
{
    public class Content
    {
        [JsonProperty("unitOfMeasurement")]
        public string UnitOfMeasurement { get; set; }
        [JsonProperty("isCustomsDeclarable")]
        public bool IsCustomsDeclarable { get; set; }
        [JsonProperty("incoterm")]
        public string Incoterm { get; set; }
        [JsonProperty("description")]
        public string Description { get; set; }
        [JsonProperty("packages")]
        public List<Package> Packages { get; set; }
        [JsonProperty("declaredValueCurrency")]
        public string DeclaredValueCurrency { get; set; }
        /// <summary>
        /// As a double, the value is written as a JSON number, can carry binary rounding and is
        /// written as 0 when unset.
        /// </summary>
        [JsonProperty("declaredValue")]
        public double DeclaredValue { get; set; }
    }
}
