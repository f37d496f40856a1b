/*
 * Maps one article line of a TNT shipment to XML elements: item count, description, weight,
 * invoice value and description, HTS code, country and EMRN.
 */
#region

using System.Xml.Serialization;

#endregion

using System.Xml.Serialization;

namespace CytaRa.Models.TNT.Shipment
{
    public class Article
    {
        /// <summary>
        /// Every field is a string, so counts, weights and values are written exactly as set, with
        /// no number formatting by the serializer, and the caller owns their format.
        /// </summary>
        private string _items;

        [XmlElement("ITEMS")]
        public string ITEMS
        {
            get { return _items; }
            set { _items = value; }
        }
        private string _description;

        [XmlElement("DESCRIPTION")]
        public string DESCRIPTION
        {
            get { return _description; }
            set { _description = value; }
        }
        private string _weight;

        [XmlElement("WEIGHT")]
        public string WEIGHT
        {
            get { return _weight; }
            set { _weight = value; }
        }
        private string _invoiceValue;

        [XmlElement("INVOICEVALUE")]
        public string INVOICEVALUE
        {
            get { return _invoiceValue; }
            set { _invoiceValue = value; }
        }
        private string _invoiceDesc;

        [XmlElement("INVOICEDESC")]
        public string INVOICEDESC
        {
            get { return _invoiceDesc; }
            set { _invoiceDesc = value; }
        }
        private string _hts;

        [XmlElement("HTS")]
        public string HTS
        {
            get { return _hts; }
            set { _hts = value; }
        }
        private string _country;

        [XmlElement("COUNTRY")]
        public string COUNTRY
        {
            get { return _country; }
            set { _country = value; }
        }

        /// <summary>
        /// Like the other fields, EMRN stays null unless set, and a null property produces no
        /// element.
        /// </summary>
        private string _emrn;

        [XmlElement("EMRN")]
        public string EMRN
        {
            get { return _emrn; }
            set { _emrn = value; }
        }
    }
}
