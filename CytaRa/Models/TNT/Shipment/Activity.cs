/*
 * Groups the step elements of a TNT shipment request, CREATE, BOOK, SHIP and PRINT, each an
 * optional child element written by XmlSerializer.
 */
#region

using System.Xml.Serialization;

#endregion

using System.Xml.Serialization;



namespace CytaRa.Models.TNT.Shipment
{
    public class Activity
    {
        /// <summary>
        /// A step left null is dropped from the serialized XML, so a request carries only the steps
        /// that were set.
        /// </summary>
        private Create _create;

        [XmlElement("CREATE")]
        public Create CREATE
        {
            get { return _create; }
            set { _create = value; }
        }
        private Book _book;

        [XmlElement("BOOK")]
        public Book BOOK
        {
            get { return _book; }
            set { _book = value; }
        }
        private Ship _ship;

        [XmlElement("SHIP")]
        public Ship SHIP
        {
            get { return _ship; }
            set { _ship = value; }
        }
        private Print _print;

        [XmlElement("PRINT")]
        public Print PRINT
        {
            get { return _print; }
            set { _print = value; }
        }
    }

}
