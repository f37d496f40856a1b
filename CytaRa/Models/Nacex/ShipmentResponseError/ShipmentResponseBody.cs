/*
 * Maps a SOAP Body that may hold a Response element, a putExpedicionResponse element, or both.
 * After deserializing, a caller can tell which reply arrived by checking which property is
 * non-null, since any absent child leaves its property null.
 */
using CytaRa.Models.Nacex.ShipmentResponse;
using System.Xml.Serialization;

namespace CytaRa.Models.Nacex.ShipmentResponseError
{
    [XmlRootAttribute(ElementName = "Body", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    public class ShipmentResponseBody
    {
        private Response _Response;
        private PutExpedicionResponse _PutExpedicionResponse;

        public ShipmentResponseBody()
        { }

        [XmlElementAttribute(ElementName = "Response", Namespace = "urn:soap/types")]
        public Response Response { get => _Response; set => _Response = value; }

        [XmlElementAttribute(ElementName = "putExpedicionResponse", Namespace = "urn:soap/types")]
        public PutExpedicionResponse PutExpedicionResponse { get => _PutExpedicionResponse; set => _PutExpedicionResponse = value; }
    }
}
