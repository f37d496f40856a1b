/*
 * Maps the putExpedicionResponse element. Each unqualified result child becomes one string in
 * Results, in document order.
 */
using System.Xml.Serialization;

namespace CytaRa.Models.Nacex.ShipmentResponse
{
    [XmlRoot(Namespace = "urn:soap/types", ElementName = "putExpedicionResponse")]
    public class PutExpedicionResponse
    {
        private string[] _Results;

        public PutExpedicionResponse()
        { }

        [XmlElement(ElementName = "result", Namespace = "")]
        public string[] Results { get => _Results; set => _Results = value; }
    }
}
