/*
 * Holds the CTT carrier configuration: a container keeps lists of authentication entries and
 * accounts, each implementing the shared carrier interfaces. Authentication entries hold the
 * shipment endpoint and credentials, while accounts link carrier, workstation and hardware to
 * client, contract, product and print-file settings and supply the carrier logo.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using CytaRa.Interfaces;
using CytaRa.Properties;

namespace CytaRa.Models.CTT
{
    public class CTTCarrierSettings
    {
        /// <summary>
        /// Both lists start empty so a new instance never yields null, though the public setters
        /// further down accept any list, null included.
        /// </summary>
        private List<CTTAuthentication> authentications = new List<CTTAuthentication>();
        private List<CTTAccount> accounts = new List<CTTAccount>();

        public List<CTTAuthentication> Authentications
        {
            get { return authentications; }
            set { authentications = value; }
        }

        public List<CTTAccount> Accounts
        {
            get { return accounts; }
            set { accounts = value; }
        }
    }

    public class CTTAuthentication : ICarrierAuthentication
    {
        private string userID;
        private string authenticationID;
        private string customsDeclarationID;

        /// <summary>
        /// DisplayName sets the Portuguese label shown by a property grid or other
        /// TypeDescriptor-based editor; CustomsDeclarationID has none, so such an editor shows its
        /// own property name.
        /// </summary>
        [DisplayName("Endpoint para Expedição")]
        public string EndpointShipment { get; set; } = "https://testexpress.cttcorreios.pt/SHIPMENT_PV/PROVIDERS/CorreEXPSHIPMENT.svc/basic";

        [DisplayName("ID Utilizador")]
        public string UserID
        {
            get { return userID; }
            set { userID = value; }
        }

        [DisplayName("ID de Autenticação")]
        public string AuthenticationID
        {
            get { return authenticationID; }
            set { authenticationID = value; }
        }

        public string CustomsDeclarationID
        {
            get { return customsDeclarationID; }
            set { customsDeclarationID = value; }
        }
    }

    public class CTTAccount : ICarrierAccount
    {
        #region Default
        public int CarrierID { get; set; }
        public int WorkstationID { get; set; }
        public int HardwareID { get; set; }
        #endregion

        public string ClientID { get; set; }

        public string ContractID { get; set; }

        public int DistributionChannelId { get; set; }

        public int ProductID { get; set; }

        public int PrintFileTypeID { get; set; } = 1;

        /// <summary>
        /// Each read copies the embedded logo into a new Bitmap and disposes the bitmap taken from
        /// resources, so the caller owns the returned copy and should dispose it.
        /// </summary>
        public Bitmap Image { get { using (Bitmap image = Properties.Resources.ctt) { return new Bitmap(image); } } }
    }
}
