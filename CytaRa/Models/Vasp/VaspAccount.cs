/*
 * Carries the numeric IDs that make up an ICarrierAccount, with PrintFileTypeID starting at 1
 * unless set.
 */
using CytaRa.Interfaces;
using CytaRa.Models.Vasp;

namespace CytaRa.Models.Vasp
{
    public class VaspAccount : ICarrierAccount
    {
        public int CarrierID { get; set; }

        public int WorkstationID { get; set; }

        public int HardwareID { get; set; }

        public int ServiceID { get; set; }

        public int PrintFileTypeID { get; set; } = 1;

        /// <summary>
        /// Each read builds a new Bitmap from the dpd resource, so every caller gets a separate
        /// disposable instance.
        /// </summary>
        public System.Drawing.Bitmap Image => new System.Drawing.Bitmap(RessourceImages.dpd);
    }
}
