/*
 * Plain settable holder that pairs a profile reference string with an ExpeditionApi.
 */
using CytaRa.Models;

namespace SmartAPI.Sage50c.SelfHost.Models
{
    public class PerformExpeditionRequest
    {
        public string ProfileIDOrName { get; set; }
        public ExpeditionApi Expedition { get; set; }
    }
}
