/*
 * Maps the two error replies TNT can send. One has a document root holding ERROR entries with a
 * code and description. The other has a parse_error root telling where the submitted XML failed to
 * parse. The root names differ, so deserializing a reply into the wrong type fails on the root
 * element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CytaRa.Models.TNT.ShipmentResponseError
{
    [XmlRoot(ElementName = "document")]
    public class ShipmentResponseError
    {
        private List<Error> _errors;

        /// <summary>
        /// XmlElement on a list writes each entry as a repeated ERROR element directly under
        /// document, with no wrapping element.
        /// </summary>
        [XmlElement(ElementName = "ERROR")]
        public List<Error> ERRORS
        {
            get { return _errors; }
            set { _errors = value; }
        }
    }

    [XmlRoot(ElementName = "parse_error")]
    public class ShipmentResponseErrorParse
    {
        private string _errorReason;

        [XmlElement(ElementName = "error_reason")]
        public string ErrorReason
        {
            get { return _errorReason; }
            set { _errorReason = value; }
        }

        /// <summary>
        /// Line and position are ints, so non-numeric text makes deserialization throw and a
        /// missing element leaves 0.
        /// </summary>
        private int _errorLine;

        [XmlElement(ElementName = "error_line")]
        public int ErrorLine
        {
            get { return _errorLine; }
            set { _errorLine = value; }
        }

        private int _errorLinePos;

        [XmlElement(ElementName = "error_linepos")]
        public int ErrorLinePos
        {
            get { return _errorLinePos; }
            set { _errorLinePos = value; }
        }

        private string _errorSrcText;

        [XmlElement(ElementName = "error_srcText")]
        public string ErrorSrcText
        {
            get { return _errorSrcText; }
            set { _errorSrcText = value; }
        }
    }

    /// <summary>
    /// This XmlRoot applies only when Error itself is the root. Inside ShipmentResponseError, the
    /// ERROR name comes from the ERRORS property.
    /// </summary>
    [XmlRoot(ElementName = "ERROR")]
    public class Error
    {
        private string _code;

        [XmlElement(ElementName = "CODE")]
        public string CODE
        {
            get { return _code; }
            set { _code = value; }
        }

        private string _description;

        [XmlElement(ElementName = "DESCRIPTION")]
        public string DESCRIPTION
        {
            get { return _description; }
            set { _description = value; }
        }
    }
}
