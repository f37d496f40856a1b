/*
 * Maps the CREATE step of a TNT request, which carries only the consignment reference as CONREF.
 */
#region

using System.Xml.Serialization;

#endregion

using System.Xml.Serialization;

namespace CytaRa.Models.TNT.Shipment
{
    public class Create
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
