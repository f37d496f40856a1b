/*
 * Keeps the add-in's Portuguese user texts as static read-only properties, each returning one
 * fixed literal, so callers read them like fields and any change of wording stays in this class.
 */
namespace CytaRa.Sage50c.Localization
{
    /// <summary>The add-in's texts (Portuguese, the language of its forms).</summary>
    public static class Global
    {
        public static string ProductCytaRa => "CytaRa";
        public static string LabelSSCC => "SSCC";

        /// <summary>
        /// Captions for carrier and print settings: carrier, workstation, printer, print file type
        /// and paper, then the carrier-side product, client, contract and distribution channel.
        /// </summary>
        public static string Transport => "Transportadora";
        public static string Workstation => "Posto";
        public static string Printer => "Impressora";
        public static string FileTypePrint => "Tipo de ficheiro de impressão";
        public static string Paper => "Papel";
        public static string ProductID => "Produto";
        public static string ClientID => "Cliente";
        public static string ContractID => "Contrato";
        public static string DistributionChannelId => "Canal de distribuição";
        public static string InfoServiceType => "Tipo de serviço";
        public static string ModelMono => "Modelo mono";
        public static string ModelMista => "Modelo mista";

        /// <summary>
        /// Texts for the column and variable lists: column, type, active, variable list and
        /// example, plus a notice that the query was copied to the clipboard.
        /// </summary>
        public static string InfoColumn => "Coluna";
        public static string InfoType => "Tipo";
        public static string InfoActive => "Ativo";
        public static string InfoListVars => "Lista de variáveis";
        public static string InfoExample => "Exemplo";
        public static string InfoQueryCopiedToClipboard => "A consulta foi copiada para a área de transferência.";

        /// <summary>
        /// Connection test messages. The NotOk ones report a failed connection, and the CheckLogs
        /// one also points the user to the logs.
        /// </summary>
        public static string InfoConnectionTesting => "A testar...";
        public static string InfoConnectionOk => "Ligação efetuada com sucesso.";
        public static string InfoConnectionOkNot => "Não foi possível efetuar a ligação.";
        public static string InfoConnectionCarrierOk => "Ligação à transportadora efetuada com sucesso.";
        public static string InfoConnectionCarrierNotOk => "Não foi possível efetuar a ligação à transportadora.";
        public static string InfoConnectionCarrierNotOkCheckLogs => "Não foi possível efetuar a ligação à transportadora. Consulte os registos.";

        public static string ErrorTextDirectoryDoesNotExists => "A pasta não existe.";
        /// <summary>
        /// Says the GS1 company prefix may contain only digits.
        /// </summary>
        public static string ErrorInvalidCompanyPrefix => "O prefixo da empresa (GS1) só pode conter dígitos.";

        public static string ErrorGeneratingShipment => "Erro ao gerar a expedição.";
        /// <summary>
        /// The literal keeps the #LABELTYPE# token and nothing here replaces it, so a caller must
        /// substitute the layout type before showing the text.
        /// </summary>
        public static string ErrorNodefinedLayoutForWorkstation => "Não está definido o modelo #LABELTYPE# para este posto.";
        public static string ErrorSavingLabelToDisk => "Erro ao guardar a etiqueta no disco.";
        public static string ErrorShipProviderRequest => "Erro no pedido à transportadora.";
        /// <summary>
        /// Shipment wizard messages: missing fields, talking to the carrier, printed, saving, no
        /// document or profile chosen, profile printer not found, lines still to add, and total
        /// quantity not matching.
        /// </summary>
        public static string InfoAllFieldsShouldBeFilled => "Todos os campos devem ser preenchidos.";
        public static string InfoConnectionWithProvider => "A comunicar com a transportadora...";
        public static string InfoPrintWithSucess => "Impressão efetuada com sucesso.";
        public static string InfoSavingInfo => "A guardar a informação...";
        public static string InfoShipmentDocumentNotSelected => "Não foi selecionado nenhum documento.";
        public static string InfoShipmentProfileNotSelected => "Não foi selecionado nenhum perfil de expedição.";
        public static string InfoShipmentProfilePrinterNotFound => "Não foi encontrada a impressora do perfil de expedição.";
        /// <summary>
        /// Shown by SsccStep1.CheckIfIsFinished when no line is ticked and messages are asked for.
        /// </summary>
        public static string InfoSsccLineNotSelected => "Não foi selecionada nenhuma linha.";
        public static string InfoStillLineToAdd => "Ainda há linhas por adicionar.";
        public static string InfoTotalQuantityDoesNotMatch => "A quantidade total não corresponde.";

        /// <summary>
        /// Wizard button captions for next, cancel and finish, followed by the details caption.
        /// </summary>
        public static string WizardNext => "Seguinte >";
        public static string WizardCancel => "Cancelar";
        public static string WizardFinish => "Concluir";
        public static string DocumentDetails => "Detalhes";
    }
}
