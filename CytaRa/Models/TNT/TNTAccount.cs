/*
 * Ties a carrier to a workstation, hardware and print-file type, which defaults to 1, and supplies
 * the carrier's logo.
 */
using System.Drawing;
using CytaRa.Interfaces;

namespace CytaRa.Models.TNT {

    public class TNTAccount : ICarrierAccount {
        public int CarrierID { get; set; }
        public int WorkstationID { get; set; }
        public int HardwareID { get; set; }
        public int PrintFileTypeID { get; set; } = 1;

        /// <summary>
        /// Each read returns a new Bitmap, which the caller must dispose; the resource bitmap is
        /// disposed once it has been copied.
        /// </summary>
        public Bitmap Image { get { using (Bitmap image = Properties.Resources.TNT) { return new Bitmap(image); } } }
    }
}
