/*
 * Holds the DPD carrier configuration as two lists, authentication entries and accounts, in the
 * same shape as the CTT settings; each authentication entry keeps a username, a password, an
 * e-mail flag and a customs declaration ID.
 */
using System.Collections.Generic;
using System.ComponentModel;
using CytaRa.Interfaces;
using CytaRa.Properties;

namespace CytaRa.Models.DPD
{
    public class DPDCarrierSettings
    {
        /// <summary>
        /// Both lists start empty so a new instance never yields null, though the public setters
        /// still accept null.
        /// </summary>
        private List<DPDAuthentication> authentications = new List<DPDAuthentication>();
        private List<DPDAccount> accounts = new List<DPDAccount>();
        
        public List<DPDAuthentication> Authentications
        {
            get { return authentications; }
            set { authentications = value; }
        }

        public List<DPDAccount> Accounts
        {
            get { return accounts; }
            set { accounts = value; }
        }
    }

    public class DPDAuthentication : ICarrierAuthentication
    {
        private string username;
        private string password;
        private bool sendEmail;
        private string customsDeclarationID;

        [DisplayName("Utilizador")]
        public string Username
        {
            get { return username; }
            set { username = value; }
        }

        [DisplayName("Palavra-passe")]
        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        /// <summary>
        /// A plain bool, so it reads false unless it is set.
        /// </summary>
        [DisplayName("Enviar e-mail?")]
        public bool SendEmail
        {
            get { return sendEmail; }
            set { sendEmail = value; }
        }

        /// <summary>
        /// Has no DisplayName, so a property grid labels it with the property name, unlike the
        /// Portuguese labels above.
        /// </summary>
        public string CustomsDeclarationID
        {
            get { return customsDeclarationID; }
            set { customsDeclarationID = value; }
        }
    }
}
