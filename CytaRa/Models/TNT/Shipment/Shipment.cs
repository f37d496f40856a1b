/*
 * Describes a shipment request as an object graph for System.Xml.Serialization. The root is
 * written as an ESHIPPER element. Because no member carries an attribute, each public property
 * becomes a child element named exactly after the property, so the upper-case names are the
 * element names in the XML. Login carries credentials, and ConsignmentBatch carries the sender,
 * its nested collection details and the consignment.
 */
using System.Xml.Serialization;

namespace CytaRa.Models.TNT.Shipment {
    /// <summary>
    /// Changing this value changes the document's root element; the class name Shipment never
    /// appears in the XML.
    /// </summary>
    [XmlRootAttribute("ESHIPPER")]
    public class Shipment {
        public Login LOGIN { get; set; }
        public ConsignmentBatch CONSIGNMENTBATCH { get; set; }
        public Activity ACTIVITY { get; set; }
    }

    public class Login {
        public string COMPANY { get; set; }
        public string PASSWORD { get; set; }
        /// <summary>
        /// APPID and APPVERSION start with fixed values, so they are written even when a caller
        /// sets only COMPANY and PASSWORD; string properties left null are omitted from the output.
        /// </summary>
        public string APPID { get; set; } = "CYTARA-INTERN";
        public string APPVERSION { get; set; } = "3.1";
    }

    public class ConsignmentBatch {
        public Sender SENDER { get; set; }
        public Consignment CONSIGNMENT { get; set; }
    }

    public class Sender {
        public string COMPANYNAME { get; set; }
        public string STREETADDRESS1 { get; set; }
        public string STREETADDRESS2 { get; set; }
        public string STREETADDRESS3 { get; set; }
        public string CITY { get; set; }
        public string PROVINCE { get; set; }
        public string POSTCODE { get; set; }
        public string COUNTRY { get; set; }
        public string ACCOUNT { get; set; }
        public string VAT { get; set; }
        public string CONTACTNAME { get; set; }
        public string CONTACTDIALCODE { get; set; }
        public string CONTACTTELEPHONE { get; set; }
        public string CONTACTEMAIL { get; set; }
        /// <summary>
        /// Because COLLECTION is a member of Sender, the collection block is emitted inside SENDER
        /// rather than beside it.
        /// </summary>
        public Collection COLLECTION { get; set; }
    }

    public class Collection {
        public CollectionAddress COLLECTIONADDRESS { get; set; }
        public string SHIPDATE { get; set; }
        public PrefCollectTime PREFCOLLECTTIME { get; set; }
        public AltCollectTime ALTCOLLECTTIME { get; set; }
        public string COLLINSTRUCTIONS { get; set; }
    }

    /// <summary>
    /// Repeats Sender's address and contact fields but has no ACCOUNT element.
    /// </summary>
    public class CollectionAddress {
        public string COMPANYNAME { get; set; }
        public string STREETADDRESS1 { get; set; }
        public string STREETADDRESS2 { get; set; }
        public string STREETADDRESS3 { get; set; }
        public string CITY { get; set; }
        public string PROVINCE { get; set; }
        public string POSTCODE { get; set; }
        public string COUNTRY { get; set; }
        public string VAT { get; set; }
        public string CONTACTNAME { get; set; }
        public string CONTACTDIALCODE { get; set; }
        public string CONTACTTELEPHONE { get; set; }
        public string CONTACTEMAIL { get; set; }
    }

    /// <summary>
    /// The element name comes from the property (PREFCOLLECTTIME or ALTCOLLECTTIME), not from the
    /// type, so these two identical shapes still serialize differently.
    /// </summary>
    public class PrefCollectTime {
        public string FROM { get; set; }
        public string TO { get; set; }
    }

    public class AltCollectTime {
        public string FROM { get; set; }
        public string TO { get; set; }
    }

    public class Consignment {
        public string CONREF { get; set; }
        public Details DETAILS { get; set; }
    }
}
