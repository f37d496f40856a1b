/*
 * Groups the DPD REST authentication entries and account entries in two lists. Both start empty
 * rather than null, but the setters accept any replacement, including null.
 */
using System.Collections.Generic;

namespace CytaRa.Models.DPDRest
{
    public class DPDRestCarrierSettings
    {
        private List<DPDRestAuthentication> _Authentications = new List<DPDRestAuthentication>();
        private List<DPDRestAccount> _Accounts = new List<DPDRestAccount>();

        public DPDRestCarrierSettings()
        { }

        public List<DPDRestAuthentication> Authentications { get { return _Authentications; } set { _Authentications = value; } }
        public List<DPDRestAccount> Accounts { get { return _Accounts; } set { _Accounts = value; } }
    }
}
