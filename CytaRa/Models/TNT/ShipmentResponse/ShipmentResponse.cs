/*
 * Reads the TNT reply whose root is document, with one optional section for each of CREATE,
 * TRANSITTIMES, BOOK, SHIP and PRINT. Its Create, Book, Ship and Print classes live in their own
 * namespace and differ from the request types of the same names, so code using both must qualify
 * them. Sections missing from the reply stay null after deserialization, so each must be checked
 * before use.
 */
#region

using System.Xml.Serialization;

#endregion

using System;
using System.Xml.Serialization;

namespace CytaRa.Models.TNT.ShipmentResponse
{
    [XmlRoot("document")]
    public class ShipmentResponse
    {
        private Create _create;

        [XmlElement("CREATE")]
        public Create Create
        {
            get { return _create; }
            set { _create = value; }
        }

        private TransitTimes _transitTimes;

        [XmlElement("TRANSITTIMES")]
        public TransitTimes TransitTimes
        {
            get { return _transitTimes; }
            set { _transitTimes = value; }
        }

        private Book _book;

        [XmlElement("BOOK")]
        public Book Book
        {
            get { return _book; }
            set { _book = value; }
        }

        private Ship _ship;

        [XmlElement("SHIP")]
        public Ship Ship
        {
            get { return _ship; }
            set { _ship = value; }
        }
        
        private Print _print;

        [XmlElement("PRINT")]
        public Print Print
        {
            get { return _print; }
            set { _print = value; }
        }
    }

    /// <summary>
    /// Holds the CREATE reply: the reference sent, the consignment number given back and a success
    /// flag. Success is kept as text, so callers compare the string rather than read a bool.
    /// </summary>
    public class Create
    {
        private string _conRef;

        [XmlElement("CONREF")]
        public string ConRef
        {
            get { return _conRef; }
            set { _conRef = value; }
        }

        private string _conNumber;

        [XmlElement("CONNUMBER")]
        public string ConNumber
        {
            get { return _conNumber; }
            set { _conNumber = value; }
        }

        private string _success;

        [XmlElement("SUCCESS")]
        public string Success
        {
            get { return _success; }
            set { _success = value; }
        }
    }

    /// <summary>
    /// The element names here are mixed case and must match the reply exactly. XML names are
    /// case-sensitive, and an element that matches no property is ignored.
    /// </summary>
    public class TransitTimes
    {
        /// <summary>
        /// XmlSerializer parses these DateTime values in the xs:dateTime format. Text in another
        /// format makes deserialization throw, while a missing element leaves DateTime.MinValue.
        /// </summary>
        private DateTime _estimatedTimeOfArrival;

        [XmlElement("estimatedTimeOfArrival")]
        public DateTime EstimatedTimeOfArrival
        {
            get { return _estimatedTimeOfArrival; }
            set { _estimatedTimeOfArrival = value; }
        }

        private DateTime _pickupDate;

        [XmlElement("PickupDate")]
        public DateTime PickupDate
        {
            get { return _pickupDate; }
            set { _pickupDate = value; }
        }

        /// <summary>
        /// Cut-off times stay as raw text with no parsing.
        /// </summary>
        private string _serviceCallCutOffTimes;

        [XmlElement("serviceCallCutOffTimes")]
        public string ServiceCallCutOffTimes
        {
            get { return _serviceCallCutOffTimes; }
            set { _serviceCallCutOffTimes = value; }
        }
    }

    /// <summary>
    /// The BOOK and SHIP replies both wrap one CONSIGNMENT and reuse Consignment, so reference,
    /// number and success read the same way for each step.
    /// </summary>
    public class Book
    {
        private Consignment _consignment;

        [XmlElement("CONSIGNMENT")]
        public Consignment Consignment
        {
            get { return _consignment; }
            set { _consignment = value; }
        }
    }

    public class Ship
    {
        private Consignment _consignment;

        [XmlElement("CONSIGNMENT")]
        public Consignment Consignment
        {
            get { return _consignment; }
            set { _consignment = value; }
        }
    }

    /// <summary>
    /// Unlike the request Print, each document here is the text content of its element, not an
    /// object holding a CONREF.
    /// </summary>
    public class Print
    {
        private string _conNote;

        [XmlElement("CONNOTE")]
        public string ConNote
        {
            get { return _conNote; }
            set { _conNote = value; }
        }

        private string _label;

        [XmlElement("LABEL")]
        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        private string _manifest;

        [XmlElement("MANIFEST")]
        public string Manifest
        {
            get { return _manifest; }
            set { _manifest = value; }
        }

        private string _invoice;

        [XmlElement("INVOICE")]
        public string Invoice
        {
            get { return _invoice; }
            set { _invoice = value; }
        }
    }

    /// <summary>
    /// Has the same three elements as Create, so a CREATE result and a BOOK or SHIP result can be
    /// read alike.
    /// </summary>
    public class Consignment
    {
        private string _conRef;

        [XmlElement("CONREF")]
        public string ConRef
        {
            get { return _conRef; }
            set { _conRef = value; }
        }

        private string _conNumber;

        [XmlElement("CONNUMBER")]
        public string ConNumber
        {
            get { return _conNumber; }
            set { _conNumber = value; }
        }

        private string _success;

        [XmlElement("SUCCESS")]
        public string Success
        {
            get { return _success; }
            set { _success = value; }
        }
    }
}
