/*
 * Maps the SOAP envelope Body of a Nacex label reply. Its getEtiquetaResponse child is read into
 * GetEtiquetaResponse, which stays null when that child is missing.
 */
using System.Xml.Serialization;

namespace CytaRa.Models.Nacex.ShipmentResponseGetEtiqueta
{
    [XmlRootAttribute(ElementName = "Body", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    public class ShipmentResponseBody
    {
        private GetEtiquetaResponse _GetEtiquetaResponse;

        public ShipmentResponseBody()
        { }

        [XmlElementAttribute(ElementName = "getEtiquetaResponse", Namespace = "urn:soap/types")]
        public GetEtiquetaResponse GetEtiquetaResponse { get => _GetEtiquetaResponse; set => _GetEtiquetaResponse = value; }
    }
}
