/*
 * Holds one DHL account's settings for the ICarrierAccount contract: carrier, workstation,
 * hardware and print file type identifiers. The print file type starts at 1, and the carrier logo
 * is exposed as a bitmap.
 */
using CytaRa.Interfaces;
using System.Drawing;

namespace CytaRa.Models.DHL
{
    public class DHLAccount : ICarrierAccount
    {
        private int _carrierID;
        private int _workstationID;
        private int _hardwareID;
        private int _printFileTypeID = 1;

        public DHLAccount()
        {

        }

        public int CarrierID { get => _carrierID; set => _carrierID = value; }
        public int WorkstationID { get => _workstationID; set => _workstationID = value; }
        public int HardwareID { get => _hardwareID; set => _hardwareID = value; }
        public int PrintFileTypeID { get => _printFileTypeID; set => _printFileTypeID = value; }
        /// <summary>
        /// Each read returns a new copy that the caller owns. The resource bitmap fetched here is
        /// disposed when the using block ends.
        /// </summary>
        public Bitmap Image { get { using (Bitmap image = DHLCarrierResources.DHL) { return new Bitmap(image); } } }
    }
}
