using System.Drawing;

namespace CytaRa.Models.DHL
{
    /// <summary>
    /// Logo of the carrier (blank placeholder art).
    /// </summary>
    public static class DHLCarrierResources
    {
        /// <summary>
        /// Every access creates a new 48 by 48 bitmap, which the caller must dispose.
        /// </summary>
        public static Bitmap DHL => new Bitmap(48, 48);
    }
}
