/*
 * Holds the Nacex account settings behind ICarrierAccount: carrier, workstation and hardware
 * identifiers, the service name, the print file type and a logo bitmap.
 */
using System.Drawing;
using CytaRa.Interfaces;

namespace CytaRa.Models.Nacex
{
    public class NacexAccount : ICarrierAccount
    {
        private int _CarrierID;
        private int _WorkstationID;
        private int _HardwareID;
        /// <summary>
        /// Default service name, used until a different one is set.
        /// </summary>
        private string _ServiceID = "NACEX INT. EXPRESS";
        private int _PrintFileTypeID = 1;

        public NacexAccount()
        { }

        public int CarrierID { get { return _CarrierID; } set { _CarrierID = value; } }
        public int WorkstationID { get { return _WorkstationID; } set { _WorkstationID = value; } }
        public int HardwareID { get { return _HardwareID; } set { _HardwareID = value; } }
        public string ServiceID { get { return _ServiceID; } set { _ServiceID = value; } }
        public int PrintFileTypeID { get { return _PrintFileTypeID; } set { _PrintFileTypeID = value; } }
        /// <summary>
        /// Returns a new copy of the resource bitmap on every read, and the caller owns that copy.
        /// </summary>
        public Bitmap Image { get { using (Bitmap image = Properties.Resources.ctt) { return new Bitmap(image); } } }
    }
}
