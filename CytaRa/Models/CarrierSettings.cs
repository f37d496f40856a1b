namespace CytaRa.Models
{
    /// <summary>
    /// Base of a carrier's stored credentials.
    /// </summary>
    public abstract class CarrierSettings
    {
    }
}
