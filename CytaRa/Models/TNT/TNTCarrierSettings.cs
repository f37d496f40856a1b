/*
 * Holds a TNT carrier's configuration as two lists, authentications and accounts, each starting
 * empty rather than null; each setter swaps in the whole list object, null included.
 */
#pragma warning disable 1591

using System.Collections.Generic;
using CytaRa.Interfaces;

namespace CytaRa.Models.TNT
{
    public class TNTCarrierSettings
    {
        List<TNTAuthentication> _authentications = new List<TNTAuthentication>();

        public List<TNTAuthentication> Authentications
        {
            get { return _authentications; }
            set { _authentications = value; }
        }


        List<TNTAccount> _accounts = new List<TNTAccount>();
        public List<TNTAccount> Accounts
        {
            get { return _accounts; }
            set { _accounts = value; }
        }
    }
}
