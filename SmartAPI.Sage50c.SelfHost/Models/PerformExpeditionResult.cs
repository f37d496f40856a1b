/*
 * Plain settable holder of a success flag, a message text and an ExpeditionResponse.
 */
using CytaRa.Models;

namespace SmartAPI.Sage50c.SelfHost.Models
{
    public class PerformExpeditionResult
    {
        public bool Success { get; set; }
        public string Message { get; set; }
        public ExpeditionResponse ExpeditionResponse { get; set; }
    }
}
