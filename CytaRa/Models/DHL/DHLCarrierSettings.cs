/*
 * Groups the DHL authentication entries and accounts, and both lists start empty rather than null.
 */
using CytaRa.Interfaces;
using System.Collections.Generic;

namespace CytaRa.Models.DHL
{
    public class DHLCarrierSettings
    {
        public DHLCarrierSettings()
        {

        }

        public List<DHLAuthentication> Authentications { get; set; } = new List<DHLAuthentication>();
        public List<DHLAccount> Accounts { get; set; } = new List<DHLAccount>();
        
    }
}
