/*
 * Plain models for a shipment record: Details holds consignment-level values and the Receiver and
 * Delivery address blocks, and it lists Package entries, each of which can carry an Article. Every
 * type has a public parameterless constructor and public read-write properties over private
 * fields, with no logic, validation or cross-field checks. With XmlSerializer, each property maps
 * to a child element named exactly as the upper-case property, so renaming a property changes the
 * XML contract. Every scalar is a string, so values are written and read verbatim, with no numeric
 * parsing or formatting.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CytaRa.Models.TNT.Shipment
{
    /// <summary>
    /// Root of the shipment data; nested objects are only linked by reference, and nothing here
    /// creates them, so RECEIVER, DELIVERY and PACKAGES stay null until a caller or a deserializer
    /// sets them.
    /// </summary>
    public class Details
    {
        /// <summary>
        /// An explicit public parameterless constructor is required by XmlSerializer to instantiate
        /// the type during deserialization; removing it while adding another constructor would
        /// break that.
        /// </summary>
        public Details() { }

        private Receiver _receiver;
        /// <summary>
        /// Serialized as a RECEIVER element holding the Receiver fields; when null, XmlSerializer
        /// writes no element for it.
        /// </summary>
        public Receiver RECEIVER
        {
            get { return this._receiver; }
            set { this._receiver = value; }
        }

        private Delivery _delivery;
        /// <summary>
        /// Delivery has the same fields as Receiver but is a separate type, so the two blocks can
        /// change independently; it serializes as DELIVERY.
        /// </summary>
        public Delivery DELIVERY
        {
            get { return this._delivery; }
            set { this._delivery = value; }
        }

        private string _conNumber;
        public string CONNUMBER
        {
            get { return this._conNumber; }
            set { this._conNumber = value; }
        }

        private string _customerRef;
        public string CUSTOMERREF
        {
            get { return this._customerRef; }
            set { this._customerRef = value; }
        }

        private string _conType;
        public string CONTYPE
        {
            get { return this._conType; }
            set { this._conType = value; }
        }

        private string _paymentInd;
        public string PAYMENTIND
        {
            get { return this._paymentInd; }
            set { this._paymentInd = value; }
        }

        private string _items;
        /// <summary>
        /// Held as a string and not compared with the number of entries in PACKAGES, so the two can
        /// disagree without any error here.
        /// </summary>
        public string ITEMS
        {
            get { return this._items; }
            set { this._items = value; }
        }

        private string _totalWeight;
        /// <summary>
        /// Not derived from the Package WEIGHT values; a caller must keep the total consistent, for
        /// example packages of "2.5" and "1.5" need "4.0" set here by hand.
        /// </summary>
        public string TOTALWEIGHT
        {
            get { return this._totalWeight; }
            set { this._totalWeight = value; }
        }

        private string _totalVolume;
        /// <summary>
        /// Like the weight, this total is stored as given and never computed from package LENGTH,
        /// WIDTH and HEIGHT.
        /// </summary>
        public string TOTALVOLUME
        {
            get { return this._totalVolume; }
            set { this._totalVolume = value; }
        }

        private string _currency;
        public string CURRENCY
        {
            get { return this._currency; }
            set { this._currency = value; }
        }

        /// <summary>
        /// Stored as a string, so any decimal separator or precision chosen by the caller passes
        /// through unchanged alongside CURRENCY.
        /// </summary>
        private string _goodsValue;
        public string GOODSVALUE
        {
            get { return this._goodsValue; }
            set { this._goodsValue = value; }
        }

        private string _insuranceValue;
        public string INSURANCEVALUE
        {
            get { return this._insuranceValue; }
            set { this._insuranceValue = value; }
        }

        private string _insuranceCurrency;
        public string INSURANCECURRENCY
        {
            get { return this._insuranceCurrency; }
            set { this._insuranceCurrency = value; }
        }

        private string _division;
        public string DIVISION
        {
            get { return this._division; }
            set { this._division = value; }
        }

        private string _service;
        public string SERVICE
        {
            get { return this._service; }
            set { this._service = value; }
        }

        private string _option;
        public string OPTION
        {
            get { return this._option; }
            set { this._option = value; }
        }

        private string _description;
        public string DESCRIPTION
        {
            get { return this._description; }
            set { this._description = value; }
        }

        private string _deliveryInst;
        public string DELIVERYINST
        {
            get { return this._deliveryInst; }
            set { this._deliveryInst = value; }
        }

        private string _hazardous;
        /// <summary>
        /// HAZARDOUS, UNNUMBER and PACKINGGROUP are independent strings; setting one does not
        /// require or clear the others.
        /// </summary>
        public string HAZARDOUS
        {
            get { return this._hazardous; }
            set { this._hazardous = value; }
        }

        private string _unNumber;
        public string UNNUMBER
        {
            get { return this._unNumber; }
            set { this._unNumber = value; }
        }

        private string _packingGroup;
        public string PACKINGGROUP
        {
            get { return this._packingGroup; }
            set { this._packingGroup = value; }
        }

        private List<Package> _packages;
        /// <summary>
        /// XmlElement("PACKAGE") flattens the list: each Package becomes its own PACKAGE element
        /// directly inside the parent, with no PACKAGES wrapper. Three packages give three sibling
        /// PACKAGE elements, read back into the list in document order. A null or empty list writes
        /// no PACKAGE elements at all.
        /// </summary>
        [XmlElement("PACKAGE")]
        public List<Package> PACKAGES
        {
            get { return this._packages; }
            set { this._packages = value; }
        }

        private string _invoiceNumber;
        /// <summary>
        /// INVOICENUMBER, PURCHASEORDERNUMBER, INCOTERMS and INSURANCECHARGES follow the packages,
        /// and XmlSerializer emits elements in declaration order, so moving these properties
        /// reorders the output.
        /// </summary>
        public string INVOICENUMBER
        {
            get { return this._invoiceNumber; }
            set { this._invoiceNumber = value; }
        }

        private string _purchaseOrderNumber;
        public string PURCHASEORDERNUMBER
        {
            get { return this._purchaseOrderNumber; }
            set { this._purchaseOrderNumber = value; }
        }

        private string _incoterms;
        public string INCOTERMS
        {
            get { return this._incoterms; }
            set { this._incoterms = value; }
        }

        private string _insuranceCharges;
        public string INSURANCECHARGES
        {
            get { return this._insuranceCharges; }
            set { this._insuranceCharges = value; }
        }

        #region(Other Charges)

        /// <summary>
        /// The charge fields below are plain strings like the rest; nothing sums them or applies
        /// DISCOUNT to the other amounts.
        /// </summary>
        private string _discount;
        public string DISCOUNT
        {
            get { return this._discount; }
            set { this._discount = value; }
        }

        private string _freightCharges;
        public string FREIGHTCHARGES
        {
            get { return this._freightCharges; }
            set { this._freightCharges = value; }
        }

        private string _otherCharges;
        public string OTHERCHARGES
        {
            get { return this._otherCharges; }
            set { this._otherCharges = value; }
        }

        #endregion

    }
    /// <summary>
    /// Address and contact block serialized under RECEIVER; any field left null is simply omitted
    /// from the XML.
    /// </summary>
    public class Receiver
    {
        /// <summary>
        /// Required for deserialization, as with Details.
        /// </summary>
        public Receiver() { }

        private string _companyName;
        public string COMPANYNAME
        {
            get { return this._companyName; }
            set { this._companyName = value; }
        }

        private string _streetAddress1;
        /// <summary>
        /// Three separate street lines rather than a list, so each keeps its own element name
        /// STREETADDRESS1 to STREETADDRESS3.
        /// </summary>
        public string STREETADDRESS1
        {
            get { return this._streetAddress1; }
            set { this._streetAddress1 = value; }
        }

        private string _streetAddress2;
        public string STREETADDRESS2
        {
            get { return this._streetAddress2; }
            set { this._streetAddress2 = value; }
        }

        private string _streetAddress3;
        public string STREETADDRESS3
        {
            get { return this._streetAddress3; }
            set { this._streetAddress3 = value; }
        }

        private string _city;
        public string CITY
        {
            get { return this._city; }
            set { this._city = value; }
        }

        private string _province;
        public string PROVINCE
        {
            get { return this._province; }
            set { this._province = value; }
        }

        private string _postCode;
        public string POSTCODE
        {
            get { return this._postCode; }
            set { this._postCode = value; }
        }

        private string _country;
        public string COUNTRY
        {
            get { return this._country; }
            set { this._country = value; }
        }

        private string _vat;
        public string VAT
        {
            get { return this._vat; }
            set { this._vat = value; }
        }

        private string _contactName;
        public string CONTACTNAME
        {
            get { return this._contactName; }
            set { this._contactName = value; }
        }

        private string _contactDialCode;
        /// <summary>
        /// Dial code and telephone number are kept in separate strings and never combined here.
        /// </summary>
        public string CONTACTDIALCODE
        {
            get { return this._contactDialCode; }
            set { this._contactDialCode = value; }
        }

        private string _contactTelephone;
        public string CONTACTTELEPHONE
        {
            get { return this._contactTelephone; }
            set { this._contactTelephone = value; }
        }

        private string _contactEmail;
        public string CONTACTEMAIL
        {
            get { return this._contactEmail; }
            set { this._contactEmail = value; }
        }
    }
    /// <summary>
    /// Same field set and order as Receiver, serialized under DELIVERY; a change to one class is
    /// not reflected in the other.
    /// </summary>
    public class Delivery
    {
        public Delivery() { }
        private string _companyName;
        public string COMPANYNAME
        {
            get { return this._companyName; }
            set { this._companyName = value; }
        }

        private string _streetAddress1;
        public string STREETADDRESS1
        {
            get { return this._streetAddress1; }
            set { this._streetAddress1 = value; }
        }

        private string _streetAddress2;
        public string STREETADDRESS2
        {
            get { return this._streetAddress2; }
            set { this._streetAddress2 = value; }
        }

        private string _streetAddress3;
        public string STREETADDRESS3
        {
            get { return this._streetAddress3; }
            set { this._streetAddress3 = value; }
        }

        private string _city;
        public string CITY
        {
            get { return this._city; }
            set { this._city = value; }
        }

        private string _province;
        public string PROVINCE
        {
            get { return this._province; }
            set { this._province = value; }
        }

        private string _postCode;
        public string POSTCODE
        {
            get { return this._postCode; }
            set { this._postCode = value; }
        }

        private string _country;
        public string COUNTRY
        {
            get { return this._country; }
            set { this._country = value; }
        }

        private string _vat;
        public string VAT
        {
            get { return this._vat; }
            set { this._vat = value; }
        }

        private string _contactName;
        public string CONTACTNAME
        {
            get { return this._contactName; }
            set { this._contactName = value; }
        }

        private string _contactDialCode;
        public string CONTACTDIALCODE
        {
            get { return this._contactDialCode; }
            set { this._contactDialCode = value; }
        }

        private string _contactTelephone;
        public string CONTACTTELEPHONE
        {
            get { return this._contactTelephone; }
            set { this._contactTelephone = value; }
        }

        private string _contactEmail;
        public string CONTACTEMAIL
        {
            get { return this._contactEmail; }
            set { this._contactEmail = value; }
        }
    }
    /// <summary>
    /// One entry of Details.PACKAGES, serialized as a PACKAGE element; several instances are
    /// written as repeated siblings.
    /// </summary>
    public class Package
    {
        public Package() { }

        private string _items;
        /// <summary>
        /// Count of items in this package as a string, not checked against any total in Details.
        /// </summary>
        public string ITEMS
        {
            get { return this._items; }
            set { this._items = value; }
        }

        private string _description;
        public string DESCRIPTION
        {
            get { return this._description; }
            set { this._description = value; }
        }

        private string _length;
        /// <summary>
        /// LENGTH, HEIGHT and WIDTH are independent strings with no unit attached, so callers must
        /// use the same units consistently.
        /// </summary>
        public string LENGTH
        {
            get { return this._length; }
            set { this._length = value; }
        }

        private string _height;
        public string HEIGHT
        {
            get { return this._height; }
            set { this._height = value; }
        }

        private string _width;
        public string WIDTH
        {
            get { return this._width; }
            set { this._width = value; }
        }

        private string _weight;
        /// <summary>
        /// Per-package weight; the consignment total lives separately in Details.TOTALWEIGHT and is
        /// not kept in sync by this class.
        /// </summary>
        public string WEIGHT
        {
            get { return this._weight; }
            set { this._weight = value; }
        }

        private Article _article;
        /// <summary>
        /// Single nested ARTICLE element per package; when null it is omitted, and a package cannot
        /// hold more than one through this property.
        /// </summary>
        public Article ARTICLE
        {
            get { return this._article; }
            set { this._article = value; }
        }
    }
}
