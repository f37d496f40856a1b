/*
 * Describes the BOOK step of a TNT request: a ShowBookingRef attribute on the BOOK element and a
 * CONREF child naming the consignment to book.
 */
#region

using System.Xml.Serialization;

#endregion

using System.Xml.Serialization;

namespace CytaRa.Models.TNT.Shipment
{
    public class Book
    {
        private string _showBookingRef;

        [XmlAttribute("ShowBookingRef")]
        public string ShowBookingRef
        {
            get { return _showBookingRef; }
            set { _showBookingRef = value; }
        }

        private string _conref;

        [XmlElement("CONREF")]
        public string CONREF
        {
            get { return _conref; }
            set { _conref = value; }
        }
    }
}
