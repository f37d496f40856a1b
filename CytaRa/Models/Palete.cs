/*
 * Groups a company's info with its labels; the label list starts empty, not null, so callers can
 * add to it straight away.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CytaRa.Models
{
    public class Palete
    {
        private CompanyInfo _CompanyInfo;
        private List<Label> _Labels = new List<Label>();

        public Palete()
        {
        }

        public CompanyInfo CompanyInfo { get => _CompanyInfo; set => _CompanyInfo = value; }

        /// <summary>
        /// In JSON the list uses the key "label" and is read and written through LabelConverter
        /// rather than default list handling.
        /// </summary>
        [JsonConverter(typeof(LabelConverter))]
        [JsonProperty(PropertyName = "label")]
        public List<Label> Labels { get => _Labels; set => _Labels = value; }
    }
}
