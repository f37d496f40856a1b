/*
 * Holds the DPD REST account settings behind ICarrierAccount: carrier, workstation, hardware,
 * paper, product and print file type identifiers, plus the carrier logo.
 */
using System.Drawing;
using CytaRa.Interfaces;

namespace CytaRa.Models.DPDRest
{
    public class DPDRestAccount : ICarrierAccount
    {
        private int _CarrierID;
        private int _WorkstationID;
        private int _HardwareID;
        private int _PaperID;
        private string _ProductID;
        private int _PrintFileTypeID = 1;

        public DPDRestAccount()
        { }

        public int CarrierID { get { return _CarrierID; } set { _CarrierID = value; } }
        public int WorkstationID { get { return _WorkstationID; } set { _WorkstationID = value; } }
        public int HardwareID { get { return _HardwareID; } set { _HardwareID = value; } }
        public int PaperID { get { return _PaperID; } set { _PaperID = value; } }
        public string ProductID { get { return _ProductID; } set { _ProductID = value; } }
        public int PrintFileTypeID { get { return _PrintFileTypeID; } set { _PrintFileTypeID = value; } }
        /// <summary>
        /// Each read disposes the bitmap taken from the resources and returns a fresh copy, so
        /// every caller gets its own Bitmap and should dispose it.
        /// </summary>
        public Bitmap Image { get { using (Bitmap image = Properties.Resources.dpd) { return new Bitmap(image); } } }
    }
}
