/*
 * Stores one DHL authentication entry for ICarrierAuthentication: credentials, export account
 * number, API endpoints and feature switches. The DisplayName attributes give Portuguese labels to
 * properties shown in component-model editors such as a PropertyGrid. Properties without that
 * attribute are labelled by their own names.
 */
using CytaRa.Interfaces;
using System.ComponentModel;

namespace CytaRa.Models.DHL
{
    public class DHLAuthentication : ICarrierAuthentication
    {
        private string _username;
        private string _password;
        private string _exportAccountNumber;
        /// <summary>
        /// Defaults to the API's test shipments path until a different endpoint is assigned.
        /// </summary>
        private string _endpointShipment = @"https://express.api.dhl.com/mydhlapi/test/shipments";
        private string _endpointShipmentUploadCustomsDocumentation = @"https://express.api.dhl.com/mydhlapi/upload/customs";
        private bool _canAttachDocuments;
        private bool _canAttachCustomsDeclaration;
        private string _customsDeclarationID;
        /// <summary>
        /// Email sending starts enabled, while both attachment switches start false.
        /// </summary>
        private bool _canSendEmails = true;

        public DHLAuthentication()
        {

        }

        [DisplayName("Utilizador")]
        public string Username { get => _username; set => _username = value; }
        [DisplayName("Palavra-passe")]
        public string Password { get => _password; set => _password = value; }
        [DisplayName("Número da conta de exportação")]
        public string ExportAccountNumber { get => _exportAccountNumber; set => _exportAccountNumber = value; }
        [DisplayName("Endpoint para Expedição")]
        public string EndpointShipment { get => _endpointShipment; set => _endpointShipment = value; }
        public string EndpointShipmentUploadCustomsDocumentation { get => _endpointShipmentUploadCustomsDocumentation; set => _endpointShipmentUploadCustomsDocumentation = value; }
        [DisplayName("Pode Anexar Documentos")]
        public bool CanAttachDocuments { get => _canAttachDocuments; set => _canAttachDocuments = value; }
        [DisplayName("Pode Anexar Declaração Aduaneira")]
        public bool CanAttachCustomsDeclaration { get => _canAttachCustomsDeclaration; set => _canAttachCustomsDeclaration = value; }
        [DisplayName("Pode Enviar Emails")]
        public bool CanSendEmails { get => _canSendEmails; set => _canSendEmails = value; }
        /// <summary>
        /// This has no DisplayName, so editors show the raw property name, as they do for the
        /// customs upload endpoint.
        /// </summary>
        public string CustomsDeclarationID { get => _customsDeclarationID; set => _customsDeclarationID = value; }
    }
}
