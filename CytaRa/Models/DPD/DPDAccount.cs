/*
 * Holds one DPD carrier account's settings as plain integer IDs behind the ICarrierAccount
 * interface, plus a logo image. Every ID except PrintFileTypeID starts at 0 until a caller sets
 * it, and no property checks its value or ties it to another.
 */
namespace CytaRa.Models.DPD
{
    public class DPDAccount : Interfaces.ICarrierAccount
    {
        private int carrierID;
        private int workstationID;
        private int hardwareID;
        private int paperID;
        private int productID;
        /// <summary>
        /// Starts at 1 rather than 0, so an account that never sets this still has a print file
        /// type ID.
        /// </summary>
        private int printFileTypeID = 1;
        public DPDAccount()
        {
        }
        public int CarrierID
        {
            get
            {
                return carrierID;
            }
            set
            {
                carrierID = value;
            }
        }
        public int WorkstationID
        {
            get
            {
                return workstationID;
            }
            set
            {
                workstationID = value;
            }
        }
        public int HardwareID
        {
            get
            {
                return hardwareID;
            }
            set
            {
                hardwareID = value;
            }
        }
        public int PaperID
        {
            get
            {
                return paperID;
            }
            set
            {
                paperID = value;
            }
        }
        public int ProductID
        {
            get
            {
                return productID;
            }
            set
            {
                productID = value;
            }
        }
        public int PrintFileTypeID
        {
            get
            {
                return printFileTypeID;
            }
            set
            {
                printFileTypeID = value;
            }
        }
        public System.Drawing.Bitmap Image
        {
            get
            {
                // Builds a new Bitmap from the embedded dpd resource on every read, so each caller
                // gets its own copy, which it owns and can dispose without affecting the resource
                // or other callers' images.
                return new System.Drawing.Bitmap(Properties.Resources.dpd);
            }
        }
    }
}
