/*
 * Holds carrier configuration as a settings object with two lists: authentication entries, which
 * carry credentials and two service endpoints, and account entries, which carry numeric printing
 * and workstation identifiers plus a logo image. Both lists start empty rather than null, so
 * callers can add entries straight away, but the setters accept any list, including null. The
 * entry types implement the shared carrier interfaces, so carrier-agnostic code can work with
 * them.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using CytaRa.Interfaces;

namespace CytaRa.Models.Viadireta
{
    public class ViaDiretaCarrierSettings
    {
        /// <summary>
        /// Starts as an empty list, so Authentications returns null only if a caller assigns null.
        /// </summary>
        private List<ViaDiretaAuthentication> _authentications = new List<ViaDiretaAuthentication>();

        private List<ViaDiretaAccount> _accounts = new List<ViaDiretaAccount>();

        /// <summary>
        /// The setter swaps the whole list reference, so a list a caller fetched earlier is no
        /// longer the one the settings hold.
        /// </summary>
        public List<ViaDiretaAuthentication> Authentications
        {
            get
            {
                return _authentications;
            }

            set
            {
                _authentications = value;
            }
        }

        /// <summary>
        /// Same swap behaviour as Authentications: after a set, an earlier fetched list is detached
        /// from the settings.
        /// </summary>
        public List<ViaDiretaAccount> Accounts
        {
            get
            {
                return _accounts;
            }

            set
            {
                _accounts = value;
            }
        }
    }

    public class ViaDiretaAuthentication : ICarrierAuthentication
    {
        private string _username;

        private string _password;

        private string _account;

        /// <summary>
        /// Default shipment endpoint, used by any configuration that never assigns
        /// EndpointShipment.
        /// </summary>
        private string _endpointShipment = "https://external.viadireta.pt/ws/v2.0/expedition.asmx";

        /// <summary>
        /// Default token endpoint, used by any configuration that never assigns
        /// EndpointRequestToken.
        /// </summary>
        private string _endpointRequestToken = "https://auth.viadireta.pt/ws/v2.0/authentication.asmx";

        /// <summary>
        /// Has no default, so it stays null until assigned, and unlike the other properties it
        /// carries no DisplayName caption.
        /// </summary>
        private string _customsDeclarationID;

        /// <summary>
        /// Utilizador de autenticação para o serviço
        /// </summary>
        [DisplayName("Utilizador")]
        public string Username
        {
            get
            {
                return _username;
            }

            set
            {
                _username = value;
            }
        }

        /// <summary>
        /// Password de utilizador para autenticação do serviço
        /// </summary>
        [DisplayName("Palavra-passe")]
        public string Password
        {
            get
            {
                return _password;
            }

            set
            {
                _password = value;
            }
        }

        /// <summary>
        /// Conta utilizada para o serviço
        /// </summary>
        [DisplayName("Conta")]
        public string Account
        {
            get
            {
                return _account;
            }

            set
            {
                _account = value;
            }
        }

        /// <summary>
        /// Ponto de entrada para realizar o pedido dos serviços de expedição ViaDireta
        /// </summary>
        [DisplayName("Endpoint para Expedição")]
        public string EndpointShipment
        {
            get
            {
                return _endpointShipment;
            }

            set
            {
                _endpointShipment = value;
            }
        }

        /// <summary>
        /// Ponto de entrada para realizar o pedido dos serviços de autorização ViaDireta
        /// </summary>
        [DisplayName("Endpoint para Autorização")]
        public string EndpointRequestToken
        {
            get
            {
                return _endpointRequestToken;
            }

            set
            {
                _endpointRequestToken = value;
            }
        }

        /// <summary>
        /// ID da opção de Declaração de aduana no formulário de expedição
        /// </summary>
        public string CustomsDeclarationID
        {
            get
            {
                return _customsDeclarationID;
            }

            set
            {
                _customsDeclarationID = value;
            }
        }
    }


    public class ViaDiretaAccount : ICarrierAccount
    {
        /// <summary>
        /// The numeric identifiers below default to 0 until assigned.
        /// </summary>
        private int _carrierID;

        private int _workstationID;

        private int _hardwareID;

        private int _paperID;

        /// <summary>
        /// The only identifier with a non-zero default, so a new account already has a print file
        /// type set.
        /// </summary>
        private int _printFileTypeID = 1;

        public int CarrierID
        {
            get
            {
                return _carrierID;
            }

            set
            {
                _carrierID = value;
            }
        }

        public int WorkstationID
        {
            get
            {
                return _workstationID;
            }

            set
            {
                _workstationID = value;
            }
        }

        public int HardwareID
        {
            get
            {
                return _hardwareID;
            }

            set
            {
                _hardwareID = value;
            }
        }

        public int PaperID
        {
            get
            {
                return _paperID;
            }

            set
            {
                _paperID = value;
            }
        }

        public int PrintFileTypeID
        {
            get
            {
                return _printFileTypeID;
            }

            set
            {
                _printFileTypeID = value;
            }
        }

        /// <summary>
        /// Each read builds a new Bitmap, so repeated reads allocate separate images, and the
        /// caller owns and should dispose each one.
        /// </summary>
        public Bitmap Image
        {
            get
            {
                // The resource image is copied into a new Bitmap before the using block disposes
                // it, so the returned bitmap stays valid after the block exits.
                using (Image myImg = Properties.Resources.dpd)
                {
                    return new Bitmap(myImg);
                }
            }
        }
    }
}
