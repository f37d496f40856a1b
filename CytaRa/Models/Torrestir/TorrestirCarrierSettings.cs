/*
 * Holds the settings for one carrier as two lists: credential sets and account/printing setups. A
 * credential set chooses its base URL from one of two resource strings by its Sandbox flag and
 * carries relative paths for login, shipment creation and manifest creation. An account setup
 * carries numeric IDs for carrier, workstation, hardware, paper, print file type and product, plus
 * an image.
 */
using CytaRa.Interfaces;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace CytaRa.Models.Torrestir
{
    public class TorrestirCarrierSettings
    {
        public TorrestirCarrierSettings()
        {
           
        }

        /// <summary>
        /// Both lists start empty, so they can be enumerated without a null check.
        /// </summary>
        public List<TorrestirAuthentication> Authentications { get; set; } = new List<TorrestirAuthentication>();
        public List<TorrestirAccount> Accounts { get; set; } = new List<TorrestirAccount>();
    }

    public class TorrestirAuthentication : ICarrierAuthentication
    {
        private int account;
        private string userName;
        private string password;
        private string customsDeclarationID;

        #region Constructor
        public TorrestirAuthentication()
        {

        }
        #endregion

        #region Public Properties
        /// <summary>
        /// DisplayName sets the label that component-model tools such as a PropertyGrid show in
        /// place of the property name.
        /// </summary>
        [DisplayName("Url")]
        public string Url
        {
            // Worked out on every read with no setter, so flipping Sandbox switches the endpoint
            // at once and the URLs themselves change only in the resources.
            get
            {
                if (Sandbox)
                {
                    return Properties.Resources.torrestirUrlDev;
                }
                else
                {
                    return Properties.Resources.torrestirUrlProd;
                }
            }
        }

        /// <summary>
        /// These three hold relative paths with no leading slash, kept apart from the base Url.
        /// </summary>
        [DisplayName("UrlAuth")]
        public string UrlAuth { get; set; } = "Auth/login";

        [DisplayName("UrlShipment")]
        public string UrlShipment { get; set; } = "Shipment/createExpedition";

        [DisplayName("UrlManifest")]
        public string UrlManifest { get; set; } = "Manifest/createManifest";

        [DisplayName("Conta")]
        public int Account
        {
            get
            {
                return account;
            }
            set
            {
                account = value;
            }
        }

        [DisplayName("Utilizador")]
        public string User
        {
            get
            {
                return userName;
            }

            set
            {
                userName = value;
            }
        }

        [DisplayName("Palavra-passe")]
        public string Password
        {
            get
            {
                return password;
            }

            set
            {
                password = value;
            }
        }

        /// <summary>
        /// Defaults to true, so a new credential set points at the development URL until it is
        /// cleared.
        /// </summary>
        [DisplayName("Sandbox")]
        public bool Sandbox { get; set; } = true;

        /// <summary>
        /// Has no DisplayName, so tools show it under its property name.
        /// </summary>
        public string CustomsDeclarationID
        {
            get
            {
                return customsDeclarationID;
            }

            set
            {
                customsDeclarationID = value;
            }
        }

        /// <summary>
        /// Defaults to 1, the same as the SenderCode default on ManifestRequest.
        /// </summary>
        public int SenderCode { get; set; } = 1;
        #endregion

    }

    public class TorrestirAccount : ICarrierAccount
    {

        #region Constructor
        public TorrestirAccount()
        {

        }
        #endregion

        #region Public Properties
        public int CarrierID { get; set; }
        public int WorkstationID { get; set; }
        public int HardwareID { get; set; }
        public int PaperID { get; set; }
        /// <summary>
        /// Defaults to 1, while the other IDs start at 0.
        /// </summary>
        public int PrintFileTypeID { get; set; } = 1;
        public int ProductID { get; set; }
        public Bitmap Image
        {
            // Each read returns a new Bitmap copied from the resource image; the resource object
            // is disposed when the using block ends, and the copy belongs to the caller, who must
            // dispose it.
            get
            {
                using (Bitmap image = Properties.Resources.dpd)
                {
                    return new Bitmap(image);
                }
            }
        }
        #endregion

    }
}
