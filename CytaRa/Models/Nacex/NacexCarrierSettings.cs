/*
 * Holds lists of Nacex authentications and accounts. Both start as empty lists, so callers can add
 * to them without a null check, but either setter can replace a list with null.
 */
using System.Collections.Generic;

namespace CytaRa.Models.Nacex
{
    public class NacexCarrierSettings
    {
        private List<NacexAuthentication> authentications = new List<NacexAuthentication>();

        private List<NacexAccount> accounts = new List<NacexAccount>();

        #region Public Properties

        public List<NacexAuthentication> Authentications
        {
            get { return authentications; }
            set { authentications = value; }
        }

        public List<NacexAccount> Accounts
        {
            get { return accounts; }
            set { accounts = value; }
        }

        #endregion
    }
}
