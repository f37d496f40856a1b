/*
 * Holds the Nacex web service credentials and settings behind ICarrierAuthentication, with
 * Portuguese DisplayName values for any UI that reads them. Unlike the DPD authentication, every
 * value here, including the shipment endpoint, is stored exactly as set, with no sandbox switch.
 */
using CytaRa.Interfaces;
using System.ComponentModel;

namespace CytaRa.Models.Nacex
{
    public class NacexAuthentication : ICarrierAuthentication
    {
        private string _Username;
        /// <summary>
        /// Stored as given. Nothing here hashes it, so it has to be supplied already in MD5 form.
        /// </summary>
        private string _PasswordMD5;
        private string _CustomerCode;
        private int _CustomerAgency;
        /// <summary>
        /// Default shipment endpoint, which EndpointShipment can override.
        /// </summary>
        private string _EndpointShipment = "https://www.nacex.pt/ws";
        private string _CustomsDeclarationID;

        public NacexAuthentication()
        { }

        [DisplayName("Utilizador")]
        public string Username { get { return _Username; } set { _Username = value; } }
        [DisplayName("Palavra-passe MD5")]
        public string PasswordMD5 { get { return _PasswordMD5; } set { _PasswordMD5 = value; } }
        [DisplayName("Cod. Cliente")]
        public string CustomerCode { get { return _CustomerCode; } set { _CustomerCode = value; } }
        [DisplayName("Cod. Agência Cliente")]
        public int CustomerAgency { get { return _CustomerAgency; } set { _CustomerAgency = value; } }
        [DisplayName("Endpoint para Expedição")]
        public string EndpointShipment { get { return _EndpointShipment; } set { _EndpointShipment = value; } }
        public string CustomsDeclarationID { get => _CustomsDeclarationID; set => _CustomsDeclarationID = value; }
    }
}
