/*
 * Holds DPD REST credentials and endpoints behind ICarrierAuthentication. The Sandbox flag picks
 * between development and production resource values for the base Url, ClientID and ClientSecret
 * on every read, so switching it changes all three together. The username, password, token
 * endpoint, shipment path and grant type are stored as set.
 */
using CytaRa.Interfaces;
using System;
using System.ComponentModel;

namespace CytaRa.Models.DPDRest
{
    public class DPDRestAuthentication : ICarrierAuthentication
    {
        private string _Username;
        private string _Password;
        
        private string _UrlAuth = "https://identity.dpdgroup.com/auth/realms/dpd-pt/protocol/openid-connect/token";
        /// <summary>
        /// A relative path, unlike the absolute UrlAuth.
        /// </summary>
        private string _UrlShipment = "api/rest/v1/shipment";
        /// <summary>
        /// The OAuth 2.0 resource-owner password grant, which uses Username and Password to obtain
        /// the token.
        /// </summary>
        private string _GrantType = "password";
        private string _CustomsDeclarationID;
        /// <summary>
        /// Starts true, so a new instance reads the development resources until Sandbox is set to
        /// false.
        /// </summary>
        private bool _Sandbox = true;

        public DPDRestAuthentication()
        { 
       
        }

        [DisplayName("Url")]
        public string Url { get { return _Sandbox ? Properties.Resources.dpdUrlDev : Properties.Resources.dpdUrlProd; } }

        [DisplayName("UrlAuth")]
        public string UrlAuth { get { return _UrlAuth; } set { _UrlAuth = value; } }

        [DisplayName("UrlShipment")]
        public string UrlShipment { get { return _UrlShipment; } set { _UrlShipment = value; } }

        [DisplayName("Utilizador")]
        public string Username { get { return _Username; } set { _Username = value; } }
        [DisplayName("Palavra-passe")]
        public string Password { get { return _Password; } set { _Password = value; } }
        /// <summary>
        /// Convert.ToInt32 parses the chosen resource string: non-numeric text throws
        /// FormatException, while a null string yields 0.
        /// </summary>
        [DisplayName("ClientID")]
        public int ClientID { get { return Convert.ToInt32( _Sandbox ? Properties.Resources.dpdUrlDevClientID : Properties.Resources.dpdUrlProdClientID ); } }
        [DisplayName("ClientSecret")]
        public string ClientSecret { get { return _Sandbox ? Properties.Resources.dpdUrlDevClientSecret : Properties.Resources.dpdUrlProdClientSecret; } }
        [DisplayName("GrantType")]
        public string GrantType { get { return _GrantType; } set { _GrantType = value; } }
        [DisplayName("Sandbox")]
        public bool Sandbox { get { return _Sandbox; } set { _Sandbox = value; } }
        public string CustomsDeclarationID { get => _CustomsDeclarationID; set => _CustomsDeclarationID = value; }
    }
}
