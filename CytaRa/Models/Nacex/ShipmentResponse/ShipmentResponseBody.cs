/*
 * Maps the SOAP envelope Body of a Nacex shipment reply. Its putExpedicionResponse child is read
 * into PutExpedicionResponse, which stays null when that child is absent.
 */
using System.Xml.Serialization;

namespace CytaRa.Models.Nacex.ShipmentResponse
{
    [XmlRootAttribute(ElementName = "Body", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    public class ShipmentResponseBody
    {
        private PutExpedicionResponse _PutExpedicionResponse;

        public ShipmentResponseBody()
        { }

        [XmlElementAttribute(ElementName = "putExpedicionResponse", Namespace = "urn:soap/types")]
        public PutExpedicionResponse PutExpedicionResponse { get => _PutExpedicionResponse; set => _PutExpedicionResponse = value; }
    }
}
