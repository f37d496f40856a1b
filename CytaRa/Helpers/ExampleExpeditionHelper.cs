namespace CytaRa.Helpers
{
    /// <summary>
    /// Sample expeditions a carrier is tested with.
    /// </summary>
    public static class ExampleExpeditionHelper
    {
        /// <summary>
        /// The sample expedition request kept in the project resources.
        /// </summary>
        public static string expeditionRequest => Properties.Resources.expeditionRequest;
    }
}
