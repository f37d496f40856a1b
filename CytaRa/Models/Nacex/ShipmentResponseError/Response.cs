/*
 * Maps a Response element in urn:soap/types, collecting each of its unqualified result children as
 * a string in Results.
 */
using System.Xml.Serialization;

namespace CytaRa.Models.Nacex.ShipmentResponseError
{
    [XmlRoot(Namespace = "urn:soap/types", ElementName = "Response")]
    public class Response
    {
        private string[] _Results;

        public Response()
        { }

        [XmlElement(ElementName = "result", Namespace = "")]
        public string[] Results { get => _Results; set => _Results = value; }
    }
}
