/*
 * Groups stored authentications and accounts, and both lists start empty rather than null, so
 * callers can add without checking.
 */
using System.Collections.Generic;

namespace CytaRa.Models.Vasp
{
    public class VaspCarrierSettings
    {
        public List<VaspAuthentication> Authentications { get; set; } = new List<VaspAuthentication>();

        public List<VaspAccount> Accounts { get; set; } = new List<VaspAccount>();
    }
}
