/*
 * Adds Vasp username, password, account ID and a bearer-token slot to CarrierSettings.
 */
using CytaRa.Interfaces;

namespace CytaRa.Models.Vasp.Auth
{
    public class VaspAuth : CarrierSettings
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string AccountID { get; set; }
        public string BearerToken { get; set; }
    }
}
