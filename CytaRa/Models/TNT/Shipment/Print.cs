/*
 * Describes the PRINT step of a TNT request: optional email addresses plus four document requests,
 * each naming a consignment by CONREF. ConNote, Label, Manifest and Invoice share one shape but
 * stay separate types. Each is bound to its element name through its property on Print.
 */
#region

using System.Xml.Serialization;

#endregion

using System.Xml.Serialization;

namespace CytaRa.Models.TNT.Shipment
{
    public class Print
    {
        /// <summary>
        /// EMAILTO and EMAILFROM are plain strings, and a null one is left out of the XML.
        /// </summary>
        private string _emailTo;
        [XmlElement("EMAILTO")]
        public string EMAILTO
        {
            get { return _emailTo; }
            set { _emailTo = value; }
        }

        private string _emailFrom;
        [XmlElement("EMAILFROM")]
        public string EMAILFROM
        {
            get { return _emailFrom; }
            set { _emailFrom = value; }
        }

        /// <summary>
        /// Only the document sections that are set appear under PRINT, so leaving one null drops it
        /// from the request.
        /// </summary>
        private ConNote _connote;
        [XmlElement("CONNOTE")]
        public ConNote CONNOTE
        {
            get { return _connote; }
            set { _connote = value; }
        }

        private Label _label;
        [XmlElement("LABEL")]
        public Label LABEL
        {
            get { return _label; }
            set { _label = value; }
        }

        private Manifest _manifest;
        [XmlElement("MANIFEST")]
        public Manifest MANIFEST
        {
            get { return _manifest; }
            set { _manifest = value; }
        }

        private Invoice _invoice;
        [XmlElement("INVOICE")]
        public Invoice INVOICE
        {
            get { return _invoice; }
            set { _invoice = value; }
        }
    }
    /// <summary>
    /// Wraps the consignment reference for the connote request. The element name CONNOTE comes from
    /// the property on Print, not from this class.
    /// </summary>
    public class ConNote
    {
        private string _conref;

        [XmlElement("CONREF")]
        public string CONREF
        {
            get { return _conref; }
            set { _conref = value; }
        }
    }
    public class Label
    {
        private string _conref;

        [XmlElement("CONREF")]
        public string CONREF
        {
            get { return _conref; }
            set { _conref = value; }
        }
    }

    public class Manifest
    {
        private string _conref;

        [XmlElement("CONREF")]
        public string CONREF
        {
            get { return _conref; }
            set { _conref = value; }
        }
    }
    public class Invoice
    {
        private string _conref;

        [XmlElement("CONREF")]
        public string CONREF
        {
            get { return _conref; }
            set { _conref = value; }
        }
    }
}
