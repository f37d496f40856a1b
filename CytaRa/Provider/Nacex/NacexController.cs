/*
 * Issues Nacex shipments over SOAP. Issue turns the expedition and company into a list of
 * key=value parameters and posts it through Call; when an expedition code comes back, it makes a
 * second Call for the label in the print file type's format. Call wraps any XmlSerializer-ready
 * request in a SOAP envelope and reads back only the Body element, so the shipment and label
 * requests share one transport path and one endpoint. Authentication and Account must hold a
 * NacexAuthentication and a NacexAccount, because Issue and Print cast them directly. Print later
 * sends the saved label to a raw or Windows printer according to its extension.
 */
using CytaRa.Helpers;
using CytaRa.Interfaces;
using CytaRa.Models;
using CytaRa.Models.Nacex;
using CytaRa.Models.Nacex.Shipment;
using Newtonsoft.Json;
using S50cSys22;
using SmartFramework.Core.Models;
using SmartFramework.Core.Printers;
using SmartFramework.Sage50c.Interfaces;
using SmartFramework.Sage50c.Printers;
using SmartFramework.Sage50c.Utilities;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;
using EtiquetaBody = CytaRa.Models.Nacex.ShipmentResponseGetEtiqueta.ShipmentResponseBody;
using ExpedicionBody = CytaRa.Models.Nacex.ShipmentResponseError.ShipmentResponseBody;

namespace CytaRa.Provider.Nacex
{
    /// <summary>
    /// Controller to manage Nacex expeditions (SOAP web service: putExpedicion, then getEtiqueta for the label).
    /// </summary>
    public class NacexController : IProvider
    {
        /// <summary>
        /// The SOAP 1.1 envelope namespace, used both to write the Envelope and Body elements and
        /// to find the Body in the answer.
        /// </summary>
        private const string SoapEnvelope = "http://schemas.xmlsoap.org/soap/envelope/";

        private ICarrierAuthentication _authentication;
        private ICarrierAccount _account;
        private readonly ISmartApp _smartApp;
        private ShipType _shipType = ShipType.NACEX;

        public NacexController(ISmartApp smartApp)
        {
            _smartApp = smartApp;
        }

        public ShipType ShipType { get => _shipType; set => _shipType = value; }
        public ICarrierAuthentication Authentication { get => _authentication; set => _authentication = value; }
        public ICarrierAccount Account { get => _account; set => _account = value; }

        /// <summary>
        /// This provider never attaches documents or sends emails.
        /// </summary>
        public bool CanAttachDocuments => false;

        public bool CanAttachDocumentsSage => false;

        public bool CanSendEmails => false;

        /// <summary>Posts one SOAP call and reads the answer's Body as TBody.</summary>
        private TBody Call<TBody>(string endpoint, object request)
        {
            // The request is serialized inside soapenv:Envelope/soapenv:Body, with its own
            // namespace bound to the ns prefix. No XML declaration is written, because the output
            // must form one envelope and not start an extra document.
            var namespaces = new XmlSerializerNamespaces();
            namespaces.Add("ns", "urn:soap/types");
            string body;
            using (var writer = new StringWriter())
            {
                using (var xml = XmlWriter.Create(writer, new XmlWriterSettings { OmitXmlDeclaration = true }))
                {
                    xml.WriteStartElement("soapenv", "Envelope", SoapEnvelope);
                    xml.WriteStartElement("soapenv", "Body", SoapEnvelope);
                    new XmlSerializer(request.GetType()).Serialize(xml, request, namespaces);
                    xml.WriteEndElement();
                    xml.WriteEndElement();
                }
                body = writer.ToString();
            }

            string user = null, password = null;
            // An empty quoted SOAPAction header is sent. User and password are passed as null, and
            // the Nacex credentials travel inside the request object instead.
            var headers = new Dictionary<string, string> { { "SOAPAction", "\"\"" } };
            _smartApp.Logger.Debug($"NacexController :: {endpoint} :: request {body}");
            string response = HTTPUtility.EXECUTE(endpoint, string.Empty, ContentType.xml, body, headers, ref user, ref password, "POST", 120000, SecurityProtocolType.SystemDefault);
            _smartApp.Logger.Debug($"NacexController :: response {response}");

            // An empty answer gives default(TBody), which is null for the body types used here;
            // Issue treats that as no answer.
            if (string.IsNullOrEmpty(response))
            {
                return default(TBody);
            }
            var document = new XmlDocument();
            document.LoadXml(response);
            // The Body is found by local name and envelope namespace, so any prefix the server
            // chooses works. The Body node itself is deserialized, so TBody must map the Body
            // element and not its first child. Malformed XML makes LoadXml throw, and Issue's
            // catch reports it.
            XmlNode bodyNode = document.SelectSingleNode("//*[local-name()='Body' and namespace-uri()='" + SoapEnvelope + "']");
            return bodyNode == null ? default(TBody) : (TBody)new XmlSerializer(typeof(TBody)).Deserialize(new XmlNodeReader(bodyNode));
        }

        /// <summary>
        /// Formats with up to three decimals, no trailing zeros and a dot separator in any culture:
        /// 2.5 gives 2.5, 3 gives 3, and 1.23456 gives 1.235.
        /// </summary>
        private static string Number(double value) => value.ToString("0.###", CultureInfo.InvariantCulture);

        public ExpeditionResponse Issue(Expedition ExpeditionDetails, CompanyType company)
        {
            ExpeditionResponse expeditionResponse = null;
            try
            {
                var auth = (NacexAuthentication)Authentication;
                var account = (NacexAccount)Account;
                var shipUtility = new ShipUtility(_smartApp);
                // A missing unloading is replaced by an empty one, so the parameter list can read
                // its fields without null checks; those parameters then carry empty values.
                var unloading = ExpeditionDetails.Unloading ?? new LoadingUnloading();
                var printFileType = shipUtility.GetProviderPrintFileTypeByID(account.PrintFileTypeID, (int)ShipType);

                // Each parameter is a key=value string. The agency is padded to four digits (7
                // becomes 0007), and the date is today as dd/MM/yyyy. The package count and the
                // weight are each at least 1, so 0.4 kg is sent as 1. The _rec keys take the
                // company's data and the _ent keys take the unloading address. Address1 and
                // Address2 are joined by a space and trimmed, the district falls back to the
                // county, and the phone falls back to the mobile number.
                var shipment = new Shipment
                {
                    NacexUsername = auth.Username,
                    NacexPasswordMD5 = auth.PasswordMD5,
                    Parameters = new List<string>
                    {
                        "del_cli=" + auth.CustomerAgency.ToString("0000", CultureInfo.InvariantCulture),
                        "num_cli=" + auth.CustomerCode,
                        "fec=" + DateTime.Now.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture),
                        "tip_ser=" + account.ServiceID,
                        "tip_cob=O",
                        "ref_cli=" + ExpeditionDetails.Reference,
                        "bul=" + Math.Max(1, (int)(ExpeditionDetails.Package?.Volumes ?? 1)),
                        "kil=" + Number(Math.Max(1, ExpeditionDetails.Package?.Weight ?? 1)),
                        "nom_rec=" + company.Name,
                        "dir_rec=" + company.Address,
                        "cp_rec=" + company.PostalCode,
                        "pob_rec=" + company.PostalCodeLocality,
                        "tel_rec=" + company.Telephone,
                        "nom_ent=" + unloading.Entity,
                        "dir_ent=" + (unloading.Address1 + " " + unloading.Address2).Trim(),
                        "pais_ent=" + unloading.Country,
                        "cp_ent=" + unloading.PostCode,
                        "pob_ent=" + (string.IsNullOrEmpty(unloading.District) ? unloading.County : unloading.District),
                        "tel_ent=" + (string.IsNullOrEmpty(unloading.PhoneNumber) ? unloading.MobileNumber : unloading.PhoneNumber),
                        "email_ent=" + unloading.Email,
                        "obs1=" + ExpeditionDetails.Package?.Comment
                    }
                };
                // The two charge parameters are added only when ChargesCollectDestination is true,
                // with the amount formatted by Number.
                if (ExpeditionDetails.Delivery?.ChargesCollectDestination == true)
                {
                    shipment.Parameters.Add("tip_ree=O");
                    shipment.Parameters.Add("ree=" + Number(ExpeditionDetails.Delivery.ChargesCollectDestinationValue));
                }

                ExpedicionBody expedicion = Call<ExpedicionBody>(auth.EndpointShipment, shipment);
                // The first result is the expedition code. A second result, when present, is the
                // tracking code; otherwise the expedition code serves for both. For example,
                // results 123 and 456 give ProviderID 123 and a tracking link built from 456.
                string[] results = expedicion?.PutExpedicionResponse?.Results;
                string expeditionCode = results?.FirstOrDefault();
                string trackingCode = results?.Length > 1 ? results[1] : expeditionCode;

                string label = null;
                // The label is requested only for an issued expedition, from the same endpoint and
                // by expedition code. Its format is the print file type's extension in upper case,
                // or PDF when no type is set.
                if (!string.IsNullOrEmpty(expeditionCode))
                {
                    EtiquetaBody etiqueta = Call<EtiquetaBody>(auth.EndpointShipment, new ShipmentGetLabel
                    {
                        NacexUsername = auth.Username,
                        NacexPasswordMD5 = auth.PasswordMD5,
                        TrackingNumber = expeditionCode,
                        Type = (printFileType?.extension ?? "pdf").ToUpperInvariant()
                    });
                    label = etiqueta?.GetEtiquetaResponse?.Results?.FirstOrDefault();
                }

                TransactionID transactionID = new TransactionIDClass();
                transactionID.FromString(ExpeditionDetails.Reference);
                var provider = shipUtility.GetProviderByID((int)ShipType);

                // Success rests on the expedition code alone, so a missing label still counts as
                // issued, with FileContent null. URL is not set here, so OnIssue opens nothing for
                // these responses.
                expeditionResponse = new ExpeditionResponse
                {
                    Success = !string.IsNullOrEmpty(expeditionCode),
                    ProviderID = expeditionCode,
                    TrackingID = string.IsNullOrEmpty(trackingCode) ? null : provider?.trackingLink?.Replace(ShipConstant.INFO_TRACKING, trackingCode),
                    CreatedAt = DateTime.Now,
                    Doc = transactionID.TransDocument,
                    DocSerial = transactionID.TransSerial,
                    DocNumber = (int)transactionID.TransDocNumber,
                    FileName = $"{transactionID.TransDocument}{transactionID.TransSerial}{transactionID.TransDocNumber}-{expeditionCode}.{printFileType?.extension}",
                    FileNameExtension = printFileType?.extension,
                    IsBase64 = printFileType?.isBase64 ?? true,
                    FileContent = label
                };

                // Messages from the answer's Response results are copied as they are. When no
                // answer or no Body came back, a single no-answer message naming the endpoint is
                // added instead.
                if (expedicion?.Response?.Results != null)
                {
                    expeditionResponse.ReturnMessages.AddRange(expedicion.Response.Results);
                }
                else if (expedicion == null)
                {
                    expeditionResponse.ReturnMessages.Add("Nacex: no answer from " + auth.EndpointShipment);
                }
            }
            catch (Exception e)
            {
                _smartApp.Logger.Error($"NacexController.Issue: {e.Message}\n {(e.InnerException != null ? e.InnerException.Message : string.Empty)}\n {e.StackTrace}");
                // An exception raised after the response was built keeps its Success value and
                // codes and only adds the message.
                if (expeditionResponse == null)
                {
                    expeditionResponse = new ExpeditionResponse { Success = false };
                }
                expeditionResponse.ReturnMessages.Add(e.Message);
            }

            return expeditionResponse;
        }

        public ExpeditionResponse OnIssue(ExpeditionResponse expeditionResponse)
        {
            if (!string.IsNullOrEmpty(expeditionResponse?.URL))
            {
                Process.Start(expeditionResponse.URL);
            }
            return expeditionResponse;
        }

        public bool Print(string fileName)
        {
            bool result = false;
            try
            {
                var account = (NacexAccount)Account;
                var printer = new PrinterUtility(_smartApp).GetPrinterByHardwareID(account.HardwareID);
                var printFileType = new ExtensibilityHelper(_smartApp).GetListOfShipProviderPrintFileTypes(ShipType)?.FirstOrDefault(t => t.id == account.PrintFileTypeID);

                if (printFileType != null)
                {
                    // zpl and epl go to the raw printer, and any other extension goes to the
                    // Windows printer. With no matching file type nothing prints and false is
                    // returned; exceptions are logged and also give false.
                    string extension = printFileType.extension.ToLower();
                    result = extension == "zpl" || extension == "epl"
                        ? new RawPrinter(_smartApp).Print(printer.DeviceLDNName, fileName)
                        : new WindowsPrinter(_smartApp).Print(printer.DeviceLDNName, fileName);
                }
            }
            catch (Exception e)
            {
                _smartApp.Logger.Error($"NacexController.Print: {e.Message}\n {e.StackTrace}");
            }

            return result;
        }

        public ExpeditionResponse TestConnection(CompanyType company)
        {
            // Runs a real Issue on the embedded expeditionRequest sample, with the caller's
            // company filling the _rec parameters.
            return Issue(JsonConvert.DeserializeObject<Expedition>(Properties.Resources.expeditionRequest), company);
        }

        public Task<object> TestConnectionV2()
        {
            // This provider does not offer TestConnectionV2, so callers get NotSupportedException.
            throw new NotSupportedException();
        }
    }
}
