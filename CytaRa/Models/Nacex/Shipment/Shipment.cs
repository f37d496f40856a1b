/*
 * Defines the putExpedicion SOAP request body for Nacex. XmlSerializer writes it as a root in the
 * urn:soap/types namespace, and its children are named by position: String_1, String_2 and
 * arrayOfString_3.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CytaRa.Models.Nacex.Shipment
{
    [XmlRootAttribute("putExpedicion", Namespace = "urn:soap/types")]
    public class Shipment
    {
        private string _NacexUsername;
        private string _NacexPasswordMD5;
        private List<string> _Parameters = new List<string>();

        public Shipment()
        { }

        [XmlElementAttribute(ElementName = "String_1", Namespace = "urn:soap/types")]
        public string NacexUsername { get => _NacexUsername; set => _NacexUsername = value; }

        [XmlElementAttribute(ElementName = "String_2", Namespace = "urn:soap/types")]
        public string NacexPasswordMD5 { get => _NacexPasswordMD5; set => _NacexPasswordMD5 = value; }

        /// <summary>
        /// With XmlElement on a List, each string becomes its own arrayOfString_3 element, with no
        /// wrapper element around them.
        /// </summary>
        [XmlElementAttribute("arrayOfString_3", Namespace = "urn:soap/types")]
        public List<string> Parameters { get => _Parameters; set => _Parameters = value; }
    }
}
