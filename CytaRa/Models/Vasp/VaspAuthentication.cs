/*
 * Holds login credentials and the two service URLs for one authentication entry. The DisplayName
 * attributes supply the Portuguese labels that ComponentModel-aware UIs show. Both endpoints start
 * from VaspConstants and can be overridden. CustomsDeclarationID has no label, so such UIs show
 * its property name.
 */
using CytaRa.Interfaces;
using System.ComponentModel;

namespace CytaRa.Models.Vasp
{
    public class VaspAuthentication : ICarrierAuthentication
    {
        [DisplayName("Utilizador")]
        public string Username { get; set; }

        [DisplayName("Palavra-passe")]
        public string Password { get; set; }

        [DisplayName("Endpoint para Expedição")]
        public string EndpointShipment { get; set; } = VaspConstants.EndpointShipment;

        [DisplayName("Endpoint para Autorização")]
        public string EndpointRequestToken { get; set; } = VaspConstants.EndpointRequestToken;

        public string CustomsDeclarationID { get; set; }
    }
}
