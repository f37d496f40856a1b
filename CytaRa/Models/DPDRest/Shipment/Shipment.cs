/*
 * Describes one shipment request as a flat JSON object for Newtonsoft.Json: nested Shipper,
 * Sender, Recipient, AddressModel, Contact, RecipientPickupStore and EtiquetaFormato objects sit
 * alongside scalar options, each bound to the key in its JsonProperty attribute. Only SubAccount
 * starts with a value, so a fresh instance serializes an empty sub_account object where the other
 * nested objects come out as null. Many option and contact fields are typed as object, so they
 * carry whatever JSON token arrives without conversion. Value-typed fields (bools, int, DateTime)
 * always serialize, falling back to their defaults when unset.
 */
using System;
using Newtonsoft.Json;

namespace CytaRa.Models.DPDRest.Shipment
{
    public class Shipment
    {
        #region SubAccount

        /// <summary>
        /// Created eagerly so callers can set SubAccount members right after construction without a
        /// null check; assigning null through the setter drops this default.
        /// </summary>
        private SubAccount _subAccount = new SubAccount();

        [JsonProperty("sub_account")]
        public SubAccount SubAccount
        {
            get { return _subAccount; }
            set { _subAccount = value; }
        }

        #endregion

        [JsonProperty("shipper")]
        public Shipper Shipper { get; set; }
        [JsonProperty("sender")]
        public Sender Sender { get; set; }
        [JsonProperty("recipient")]
        public Recipient Recipient { get; set; }
        [JsonProperty("address")]
        public AddressModel Address { get; set; }
        [JsonProperty("contact")]
        public Contact Contact { get; set; }
        /// <summary>
        /// The pickup-store fields below are independent properties: setting this flag does not
        /// fill or clear RecipientPickupStore or the pickup_store_* values.
        /// </summary>
        [JsonProperty("destinatario_usar_endereco_pickup")]
        public bool DestinatarioUsarEnderecoPickup { get; set; }

        [JsonProperty("recipient_pickup_store")]
        public RecipientPickupStore RecipientPickupStore { get; set; }

        [JsonProperty("pickup_store_name")]
        public string PickupStoreName { get; set; }

        [JsonProperty("pickup_store_mobile")]
        public string PickupStoreMobile { get; set; }

        [JsonProperty("pickup_store_mobile_code")]
        public string PickupStoreMobileCode { get; set; }

        [JsonProperty("pickup_store_email")]
        public string PickupStoreEmail { get; set; }

        /// <summary>
        /// Object-typed options are written back in whatever form they were given, such as a number
        /// or a string, so the JSON type comes from the caller.
        /// </summary>
        [JsonProperty("opcoes_servico_contacto_telefone")]
        public object OpcoesServicoContactoTelefone { get; set; }

        [JsonProperty("opcoes_servico_contacto_telefone_code")]
        public object OpcoesServicoContactoTelefoneCode { get; set; }

        [JsonProperty("opcoes_servico_contacto_telefone_country")]
        public object OpcoesServicoContactoTelefoneCountry { get; set; }

        [JsonProperty("opcoes_servico_enviar_a_cobranca")]
        public bool OpcoesServicoEnviarACobranca { get; set; }

        [JsonProperty("opcoes_servico_predict_para_entrega")]
        public bool OpcoesServicoPredictParaEntrega { get; set; }

        [JsonProperty("opcoes_servico_montante")]
        public object OpcoesServicoMontante { get; set; }

        [JsonProperty("etiqueta_enviar_etiqueta_por_email")]
        public bool EtiquetaEnviarEtiquetaPorEmail { get; set; }

        [JsonProperty("opcoes_servico_etiqueta_impressa_dpd")]
        public bool OpcoesServicoEtiquetaImpressaDpd { get; set; }

        [JsonProperty("opcoes_servico_codigo_at")]
        public object OpcoesServicoCodigoAt { get; set; }

        [JsonProperty("etiqueta_formato")]
        public EtiquetaFormato EtiquetaFormato { get; set; }

        /// <summary>
        /// The three response flags are separate bools, and none of them excludes the others.
        /// </summary>
        [JsonProperty("zpl_response")]
        public bool ZplResponse { get; set; }

        [JsonProperty("pdf_response")]
        public bool PdfResponse { get; set; }

        [JsonProperty("qr_response")]
        public bool QrResponse { get; set; }

        [JsonProperty("hide_recipient_info")]
        public bool HideRecipientInfo { get; set; }

        [JsonProperty("encomenda_referencia")]
        public string EncomendaReferencia { get; set; }

        /// <summary>
        /// Non-nullable, so an unset shipment serializes DateTime.MinValue; the time of day travels
        /// separately as the string ExpeditionTime.
        /// </summary>
        [JsonProperty("expedition_date")]
        public DateTime ExpeditionDate { get; set; }

        [JsonProperty("expedition_time")]
        public string ExpeditionTime { get; set; }

        /// <summary>
        /// Weight is held as a string, so its number format is passed through unchanged, while the
        /// volume count below is an int that defaults to 0 when not set.
        /// </summary>
        [JsonProperty("encomenda_peso_envio")]
        public string EncomendaPesoEnvio { get; set; }

        [JsonProperty("encomenda_num_volumes")]
        public int EncomendaNumVolumes { get; set; }

        [JsonProperty("encomenda_observacao")]
        public string EncomendaObservacao { get; set; }

        [JsonProperty("etiqueta_hide_telemovel")]
        public bool EtiquetaHideTelemovel { get; set; }

        [JsonProperty("etiqueta_hide_nome")]
        public bool EtiquetaHideNome { get; set; }

        [JsonProperty("etiqueta_hide_email")]
        public bool EtiquetaHideEmail { get; set; }

        /// <summary>
        /// These remetente_contacto_* fields are separate from the Sender object, and nothing here
        /// keeps the two in step.
        /// </summary>
        [JsonProperty("remetente_contacto_nome")]
        public object RemetenteContactoNome { get; set; }

        [JsonProperty("remetente_contacto_telefone")]
        public object RemetenteContactoTelefone { get; set; }

        [JsonProperty("remetente_contacto_telefone_code")]
        public object RemetenteContactoTelefoneCode { get; set; }

        [JsonProperty("remetente_contacto_telefone_country")]
        public object RemetenteContactoTelefoneCountry { get; set; }

        [JsonProperty("remetente_contacto_telemovel")]
        public object RemetenteContactoTelemovel { get; set; }

        [JsonProperty("remetente_contacto_telemovel_code")]
        public object RemetenteContactoTelemovelCode { get; set; }

        [JsonProperty("remetente_contacto_telemovel_country")]
        public object RemetenteContactoTelemovelCountry { get; set; }

        [JsonProperty("remetente_contacto_email")]
        public object RemetenteContactoEmail { get; set; }
    }

}
