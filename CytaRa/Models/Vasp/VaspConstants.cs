namespace CytaRa.Models.Vasp
{
    /// <summary>
    /// Default addresses of the Vasp Expresso API (a profile can set others).
    /// </summary>
    public static class VaspConstants
    {
        /// <summary>
        /// Full addresses including the path, unlike the UPS defaults, which keep host and path
        /// apart.
        /// </summary>
        public const string EndpointShipment = "https://api.vaspexpresso.pt/api/services";

        public const string EndpointRequestToken = "https://api.vaspexpresso.pt/token";
    }

    /// <summary>
    /// Logo of the carrier.
    /// </summary>
    public static class RessourceImages
    {
        public static System.Drawing.Bitmap dpd => Properties.Resources.dpd;
    }
}
