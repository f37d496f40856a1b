/*
 * Defines the getEtiqueta SOAP request that asks Nacex for a label by tracking number. The root is
 * qualified with urn:soap/types, while Form = Unqualified leaves the four String_n child elements
 * without a namespace.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

namespace CytaRa.Models.Nacex.Shipment
{
    [XmlRootAttribute("getEtiqueta", Namespace = "urn:soap/types", IsNullable = false)]
    public class ShipmentGetLabel
    {
        private string _NacexUsername;
        private string _NacexPasswordMD5;
        private string _TrackingNumber;
        /// <summary>
        /// Defaults to PDF, so the label format element carries PDF unless Type is changed.
        /// </summary>
        private string _Type = "PDF"; 

        public ShipmentGetLabel()
        {
        }
     
        [XmlElementAttribute("String_1", Form = XmlSchemaForm.Unqualified)]
        public string NacexUsername { get => _NacexUsername; set => _NacexUsername = value; }
     
        [XmlElementAttribute("String_2", Form = XmlSchemaForm.Unqualified)]
        public string NacexPasswordMD5 { get => _NacexPasswordMD5; set => _NacexPasswordMD5 = value; }
     
        [XmlElementAttribute("String_3", Form = XmlSchemaForm.Unqualified)]
        public string TrackingNumber { get => _TrackingNumber; set => _TrackingNumber = value; }
     
        [XmlElementAttribute("String_4", Form = XmlSchemaForm.Unqualified)]
        public string Type { get => _Type; set => _Type = value; }
    }
}
