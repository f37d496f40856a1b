/*
 * Holds UPS configuration. UPSCarrierSettings keeps two lists, one of UPSAuthentication credential
 * sets and one of UPSAccount entries, and both start empty. UPSAuthentication stores the client
 * ID, secret and shipper number plus a host and two paths. The host has no trailing slash and each
 * path starts with '/', so host plus path forms the token or shipment URL. DisplayName attributes
 * give editor labels. UPSAccount ties a carrier to a workstation and to hardware by integer IDs
 * and supplies a UPS icon.
 */
#pragma warning disable 1591

using System.Collections.Generic;
using System.ComponentModel;
using CytaRa.Interfaces;

namespace CytaRa.Models.UPS
{
    public class UPSCarrierSettings
    {
        /// <summary>
        /// Assigning through the setter replaces the list object instead of merging into it.
        /// </summary>
        List<UPSAuthentication> _authentications = new List<UPSAuthentication>();

        public List<UPSAuthentication> Authentications
        {
            get { return _authentications; }
            set { _authentications = value; }
        }

        
        List<UPSAccount> _accounts = new List<UPSAccount>();
        public List<UPSAccount> Accounts
        {
            get { return _accounts; }
            set { _accounts = value; }
        }
    }


    public class UPSAuthentication : ICarrierAuthentication
    {
        private string _clientID;
        private string _clientSecret;
        private string _shipperNumber;
        /// <summary>
        /// The host holds no path; the auth and request defaults below are paths meant to be
        /// appended to it.
        /// </summary>
        private string _endPointShipment = "https://wwwcie.ups.com";
        private string _endPointShipmentAuth = "/security/v1/oauth/token";
        private string _endPointShipmentRequest = "/ship/v1801/shipments";
        /// <summary>
        /// CustomsDeclarationID has no DisplayName, unlike the other properties, so property
        /// editors show its plain property name.
        /// </summary>
        private string _customsdeclarationID;

        [DisplayName("ID Cliente")]
        public string ClientID
        {
            get { return _clientID; }
            set { _clientID = value; }
        }

        [DisplayName("Segredo Cliente")]
        public string ClientSecret
        {
            get { return _clientSecret; }
            set { _clientSecret = value; }
        }

        [DisplayName("Número do Expedidor")]
        public string ShipperNumber
        {
            get { return _shipperNumber; }
            set { _shipperNumber = value; }
        }

        [DisplayName("Endpoint para Expedição")]
        public string EndpointShipment
        {
            get { return _endPointShipment; }
            set { _endPointShipment = value; }
        }

        [DisplayName("Endpoint para Expedição Autenticação")]
        public string EndpointShipmentAuth
        {
            get { return _endPointShipmentAuth; }
            set { _endPointShipmentAuth = value; }
        }

        [DisplayName("Endpoint para Expedição Pedido")]
        public string EndpointShipmentRequest
        {
            get { return _endPointShipmentRequest; }
            set { _endPointShipmentRequest = value; }
        }

        public string CustomsDeclarationID
        {
            get { return _customsdeclarationID; }
            set { _customsdeclarationID = value; }
        }

    }

    public class UPSAccount : ICarrierAccount
    {
        private int _carrierID;
        private int _workstationID;
        private int _hardwareID;
        /// <summary>
        /// Defaults to 1, while the other three IDs default to 0.
        /// </summary>
        private int _printFileTypeID = 1;

        public int CarrierID
        {
            get { return _carrierID; }
            set { _carrierID = value; }
        }

        public int WorkstationID
        {
            get { return _workstationID; }
            set { _workstationID = value; }
        }

        public int HardwareID
        {
            get { return _hardwareID; }
            set { _hardwareID = value; }
        }

        public int PrintFileTypeID
        {
            get { return _printFileTypeID; }
            set { _printFileTypeID = value; }
        }

        /// <summary>
        /// Each read builds a new Bitmap from the resource image, so every call returns a separate
        /// object with its own GDI+ resources.
        /// </summary>
        public System.Drawing.Bitmap Image
        {
            get { return new System.Drawing.Bitmap(CytaRa.Properties.Resources.UPS_48x48); }
        }
    }
}
