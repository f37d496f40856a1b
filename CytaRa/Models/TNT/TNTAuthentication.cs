/*
 * Holds the carrier login credentials, the export account and the shipment endpoint URL, which
 * starts with a default address. The DisplayName attributes give Portuguese labels to property
 * editors; CustomsDeclarationID has no label.
 */
using CytaRa.Interfaces;
using System.ComponentModel;

namespace CytaRa.Models.TNT {
    public class TNTAuthentication : ICarrierAuthentication {
        [DisplayName("Empresa")]
        public string Company { get; set; }
        [DisplayName("Palavra-passe")]
        public string Password { get; set; }
        [DisplayName("Número da conta de exportação")]
        public string Account { get; set; }
        [DisplayName("Endpoint para Expedição")]
        public string EndpointShipment { get; set; } = "https://express.tnt.com/expressconnect/xml/importer";

        public string CustomsDeclarationID { get; set; }
    }

}
