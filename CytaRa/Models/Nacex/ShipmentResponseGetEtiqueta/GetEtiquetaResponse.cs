/*
 * Holds the result strings of a Nacex label reply. The XmlRoot name applies only when this class
 * is deserialized as a root; inside ShipmentResponseBody, the getEtiquetaResponse element name is
 * used instead.
 */
using System.Xml.Serialization;

namespace CytaRa.Models.Nacex.ShipmentResponseGetEtiqueta
{
    [XmlRoot(Namespace = "urn:soap/types", ElementName = "putExpedicionResponse")]
    public class GetEtiquetaResponse
    {
        private string[] _Results;

        public GetEtiquetaResponse()
        { }

        [XmlElement(ElementName = "result", Namespace = "")]
        public string[] Results { get => _Results; set => _Results = value; }
    }
}
