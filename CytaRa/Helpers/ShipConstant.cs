namespace CytaRa.Helpers
{
    /// <summary>
    /// Constants shared by the carriers.
    /// </summary>
    public static class ShipConstant
    {
        /// <summary>Placeholder for the tracking code in a carrier's tracking link (UX_SD_Ship_Provider.trackingLink).</summary>
        public const string INFO_TRACKING = "@@TrackingCode@@";
    }
}
