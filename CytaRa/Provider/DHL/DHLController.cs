/*
 * Builds a MyDHL shipment request from an expedition and the issuing company, posts it as JSON
 * with Basic credentials, and turns the reply into an ExpeditionResponse carrying the tracking
 * number, tracking link and label content. Authentication and Account must hold a
 * DHLAuthentication and a DHLAccount before Issue or Print is called, because both cast them
 * directly. After a successful issue, Issue passes its account list, tracking number and shipping
 * date to UploadAttachments, so customs files are sent against the shipment just created. OnIssue
 * and Print act later on the saved response or label file, and TestConnection reuses Issue with an
 * embedded sample expedition.
 */
using CytaRa.Helpers;
using CytaRa.Interfaces;
using CytaRa.Models;
using CytaRa.Models.DHL;
using CytaRa.Models.DHL.Shipment;
using CytaRa.Models.DHL.ShipmentResponse;
using CytaRa.Models.DHL.UploadCustomsDocumentation;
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
using System.Text;
using System.Threading.Tasks;

namespace CytaRa.Provider.DHL
{
    /// <summary>
    /// Controller to manage DHL Express expeditions (MyDHL API, JSON with basic authentication).
    /// </summary>
    public class DHLController : IProvider
    {
        private ICarrierAuthentication _authentication;
        private ICarrierAccount _account;
        private readonly ISmartApp _smartApp;
        /// <summary>
        /// Cast to int, this value is the provider ID for the print file type and tracking link
        /// lookups in Issue.
        /// </summary>
        private ShipType _shipType = ShipType.DHL;

        public DHLController(ISmartApp smartApp)
        {
            _smartApp = smartApp;
        }

        public ShipType ShipType { get => _shipType; set => _shipType = value; }
        public ICarrierAuthentication Authentication { get => _authentication; set => _authentication = value; }
        public ICarrierAccount Account { get => _account; set => _account = value; }

        /// <summary>
        /// A null Authentication yields false. An Authentication of any other type throws
        /// InvalidCastException, since this is a direct cast and not an as-cast.
        /// </summary>
        public bool CanAttachDocuments => ((DHLAuthentication)Authentication)?.CanAttachDocuments ?? false;

        /// <summary>
        /// Reads the same CanAttachDocuments flag as the property above, so the two always agree.
        /// </summary>
        public bool CanAttachDocumentsSage => ((DHLAuthentication)Authentication)?.CanAttachDocuments ?? false;

        public bool CanSendEmails => ((DHLAuthentication)Authentication)?.CanSendEmails ?? false;

        /// <summary>
        /// Builds a new header for each call: username and password are joined by a colon, UTF-8
        /// encoded and then Base64 encoded, as HTTP Basic authentication requires. A null part
        /// becomes an empty string in the concatenation.
        /// </summary>
        private static Dictionary<string, string> Headers(DHLAuthentication auth)
        {
            return new Dictionary<string, string>
            {
                { "Authorization", "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(auth.Username + ":" + auth.Password)) }
            };
        }

        public ExpeditionResponse Issue(Expedition ExpeditionDetails, CompanyType company)
        {
            ExpeditionResponse expeditionResponse = null;
            try
            {
                var auth = (DHLAuthentication)Authentication;
                var account = (DHLAccount)Account;
                var shipUtility = new ShipUtility(_smartApp);
                // The planned shipping time is always the next calendar day at 10:00 local time,
                // whatever the hour of the call. A call at 18:45 and a call at 00:05 both give the
                // following day at 10:00:00.
                DateTime shippingDate = DateTime.Now.AddDays(1).Date.AddHours(10);
                var accounts = new List<Models.DHL.Shipment.Account> { new Models.DHL.Shipment.Account { Number = auth.ExportAccountNumber } };
                // The shipment is domestic when the company and unloading countries match,
                // ignoring case. This decides the product code and whether the content is
                // customs-declarable. Two null countries also count as equal.
                bool domestic = string.Equals(company.CountryID, ExpeditionDetails.Unloading?.Country, StringComparison.OrdinalIgnoreCase);
                // There is always at least one package: a missing, zero or negative count becomes
                // 1.
                int volumes = Math.Max(1, (int)(ExpeditionDetails.Package?.Volumes ?? 1));

                // The timestamp is local time followed by a GMT offset, for example 10:00:00
                // GMT+01:00 on a machine at UTC+1. The total weight is split evenly over the
                // packages with a floor of 0.001, so 10 kg over 4 volumes gives four 2.5 kg
                // packages. Every package repeats the same dimensions, each raised to at least 1.
                // The receiver city falls back from District to County, the phone falls back from
                // PhoneNumber to MobileNumber, and an empty Address2 is sent as null. The
                // description falls back to the Reference, and the declared value is 0 when
                // Delivery is missing.
                var shipmentRequest = new ShipmentRequest
                {
                    PlannedShippingDateAndTime = shippingDate.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture) + " GMT" + shippingDate.ToString("zzz", CultureInfo.InvariantCulture),
                    ProductCode = domestic ? "N" : "P",
                    Accounts = accounts,
                    CustomerDetails = new CustomerDetails
                    {
                        ShipperDetails = new PartyDetails
                        {
                            PostalAddress = new PostalAddress
                            {
                                PostalCode = company.PostalCode,
                                CityName = company.PostalCodeLocality,
                                CountryCode = company.CountryID,
                                AddressLine1 = company.Address
                            },
                            ContactInformation = new ContactInformation
                            {
                                Phone = company.Telephone,
                                CompanyName = company.Name,
                                FullName = company.Name,
                                Email = company.Email
                            }
                        },
                        ReceiverDetails = new PartyDetails
                        {
                            PostalAddress = new PostalAddress
                            {
                                PostalCode = ExpeditionDetails.Unloading?.PostCode,
                                CityName = string.IsNullOrEmpty(ExpeditionDetails.Unloading?.District) ? ExpeditionDetails.Unloading?.County : ExpeditionDetails.Unloading?.District,
                                CountryCode = ExpeditionDetails.Unloading?.Country,
                                AddressLine1 = ExpeditionDetails.Unloading?.Address1,
                                AddressLine2 = string.IsNullOrEmpty(ExpeditionDetails.Unloading?.Address2) ? null : ExpeditionDetails.Unloading.Address2
                            },
                            ContactInformation = new ContactInformation
                            {
                                Phone = string.IsNullOrEmpty(ExpeditionDetails.Unloading?.PhoneNumber) ? ExpeditionDetails.Unloading?.MobileNumber : ExpeditionDetails.Unloading?.PhoneNumber,
                                CompanyName = ExpeditionDetails.Unloading?.Entity,
                                FullName = ExpeditionDetails.Unloading?.Entity,
                                Email = ExpeditionDetails.Unloading?.Email
                            }
                        }
                    },
                    Content = new Content
                    {
                        UnitOfMeasurement = "metric",
                        IsCustomsDeclarable = !domestic,
                        Incoterm = "DAP",
                        Description = string.IsNullOrEmpty(ExpeditionDetails.Package?.Description) ? ExpeditionDetails.Reference : ExpeditionDetails.Package.Description,
                        Packages = Enumerable.Range(0, volumes).Select(i => new Models.DHL.Shipment.Package
                        {
                            Weight = Math.Max(0.001, (ExpeditionDetails.Package?.Weight ?? 1) / volumes),
                            Dimensions = new Dimensions
                            {
                                Length = Math.Max(1, ExpeditionDetails.Package?.Length ?? 1),
                                Width = Math.Max(1, ExpeditionDetails.Package?.Width ?? 1),
                                Height = Math.Max(1, ExpeditionDetails.Package?.Height ?? 1)
                            }
                        }).ToList(),
                        DeclaredValueCurrency = "EUR",
                        DeclaredValue = ExpeditionDetails.Delivery?.DocumentValue ?? 0
                    },
                    OutputImageProperties = new OutputImageProperties { EncodingFormat = "pdf" }
                };

                // When a print file type is found, its lowercased extension replaces the default
                // pdf encoding. The same object is reused below for the file name and the Base64
                // flag, which become null and true when no type is found.
                var printFileType = shipUtility.GetProviderPrintFileTypeByID(account.PrintFileTypeID, (int)ShipType);
                if (printFileType != null)
                {
                    shipmentRequest.OutputImageProperties.EncodingFormat = printFileType.extension.ToLower();
                }

                string json = JsonConvert.SerializeObject(shipmentRequest, Formatting.Indented);
                _smartApp.Logger.Info($"DHLController.Issue :: endpoint {auth.EndpointShipment} :: request {json}");

                // Results come back through the out parameters: the typed reply, the typed error
                // reply, and the exception text. The return value is not read here, so success is
                // judged by the tracking number instead.
                HTTPUtility.EXECUTE<ShipmentResponse, ShipmentResponseError>(auth.EndpointShipment, string.Empty, "POST", json, Headers(auth),
                    out ShipmentResponse shipmentResponse, out ShipmentResponseError shipmentResponseError, out string exception, out string exceptionMessage,
                    "application/json", 120000, SecurityProtocolType.Tls12);

                _smartApp.Logger.Info($"DHLController.Issue :: response {JsonConvert.SerializeObject(shipmentResponse)} :: error {JsonConvert.SerializeObject(shipmentResponseError)} {exceptionMessage}");

                // The expedition Reference is parsed as a transaction ID to recover the document
                // type, serial and number for the response and the label file name.
                TransactionID transactionID = new TransactionIDClass();
                transactionID.FromString(ExpeditionDetails.Reference);

                var provider = shipUtility.GetProviderByID((int)ShipType);
                // Success depends only on getting a tracking number back.
                string trackingNumber = shipmentResponse?.ShipmentTrackingNumber;

                // The tracking link is the provider's template with ShipConstant.INFO_TRACKING
                // replaced by the tracking number. The file name joins document, serial and
                // number, then the tracking number and the extension. For example, FT, A, 12,
                // tracking 1234567890 and pdf give FTA12-1234567890.pdf. The label is the Content
                // of the first returned document whose TypeCode is label, or null if there is
                // none.
                expeditionResponse = new ExpeditionResponse
                {
                    Success = !string.IsNullOrEmpty(trackingNumber),
                    ProviderID = trackingNumber,
                    TrackingID = string.IsNullOrEmpty(trackingNumber) ? null : provider?.trackingLink?.Replace(ShipConstant.INFO_TRACKING, trackingNumber),
                    URL = shipmentResponse?.TrackingUrl,
                    CreatedAt = DateTime.Now,
                    Doc = transactionID.TransDocument,
                    DocSerial = transactionID.TransSerial,
                    DocNumber = (int)transactionID.TransDocNumber,
                    FileName = $"{transactionID.TransDocument}{transactionID.TransSerial}{transactionID.TransDocNumber}-{trackingNumber}.{printFileType?.extension}",
                    FileNameExtension = printFileType?.extension,
                    IsBase64 = printFileType?.isBase64 ?? true,
                    FileContent = shipmentResponse?.Documents?.FirstOrDefault(d => d.TypeCode == "label")?.Content
                };

                // An error reply takes precedence, and its Detail and AdditionalDetails are added.
                // The exception text is added only when there was no error reply and no tracking
                // number.
                if (shipmentResponseError != null)
                {
                    if (!string.IsNullOrEmpty(shipmentResponseError.Detail))
                        expeditionResponse.ReturnMessages.Add(shipmentResponseError.Detail);
                    if (shipmentResponseError.AdditionalDetails != null)
                        expeditionResponse.ReturnMessages.AddRange(shipmentResponseError.AdditionalDetails);
                }
                else if (!expeditionResponse.Success && !string.IsNullOrEmpty(exceptionMessage))
                {
                    expeditionResponse.ReturnMessages.Add(exceptionMessage);
                }

                // Attachments are uploaded only after a successful issue, only when there is at
                // least one, and only when customs or document attachment is enabled.
                if (expeditionResponse.Success && ExpeditionDetails.Attachments?.Count > 0 && (auth.CanAttachCustomsDeclaration || auth.CanAttachDocuments))
                {
                    UploadAttachments(auth, accounts, trackingNumber, shippingDate, ExpeditionDetails.Attachments, expeditionResponse);
                }
            }
            catch (Exception e)
            {
                _smartApp.Logger.Error($"DHLController.Issue: {e.Message}\n {(e.InnerException != null ? e.InnerException.Message : string.Empty)}\n {e.StackTrace}");
                // If the failure happens after the response was built, for example inside
                // UploadAttachments, the response keeps its Success value and tracking data and
                // only gains the exception message.
                if (expeditionResponse == null)
                {
                    expeditionResponse = new ExpeditionResponse { Success = false };
                }
                expeditionResponse.ReturnMessages.Add(e.Message);
            }

            return expeditionResponse;
        }

        /// <summary>Sends the expedition's documents (PDF files) to DHL as customs documentation of the shipment.</summary>
        private void UploadAttachments(DHLAuthentication auth, List<Models.DHL.Shipment.Account> accounts, string trackingNumber, DateTime shippingDate,
            List<string> attachments, ExpeditionResponse expeditionResponse)
        {
            // The tracking number must parse as a long. Otherwise long.Parse throws, and Issue's
            // catch appends the message while keeping the issued shipment. Paths that do not exist
            // are skipped without notice, and each remaining file is read whole and sent as
            // Base64. Only the date part of the planned shipping time is sent.
            var upload = new UploadCustomsDocumentation
            {
                ShipmentTrackingNumber = long.Parse(trackingNumber, CultureInfo.InvariantCulture),
                OriginalPlannedShippingDate = shippingDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                Accounts = accounts,
                DocumentImages = attachments.Where(File.Exists).Select(file => new DocumentImage { Content = Convert.ToBase64String(File.ReadAllBytes(file)) }).ToList()
            };

            // Nothing is added on success. On failure, one message prefixed with DHL is added,
            // using the error Detail when present and the exception text otherwise.
            bool uploaded = HTTPUtility.EXECUTE<UploadCustomsDocumentationResponse, ShipmentResponseError>(auth.EndpointShipmentUploadCustomsDocumentation, string.Empty, "POST",
                JsonConvert.SerializeObject(upload), Headers(auth), out UploadCustomsDocumentationResponse response, out ShipmentResponseError error,
                out string exception, out string exceptionMessage, "application/json", 120000, SecurityProtocolType.Tls12);

            if (!uploaded)
            {
                expeditionResponse.ReturnMessages.Add("DHL: " + (error?.Detail ?? exceptionMessage));
            }
        }

        public ExpeditionResponse OnIssue(ExpeditionResponse expeditionResponse)
        {
            // Opens the returned tracking URL with the system's default handler. Nothing happens
            // when the response or its URL is empty.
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
                var account = (DHLAccount)Account;
                // The printer is found by the account's hardware ID, and the file type is taken
                // from the provider's list by the account's print file type ID.
                var printer = new PrinterUtility(_smartApp).GetPrinterByHardwareID(account.HardwareID);
                var printFileType = new ExtensibilityHelper(_smartApp).GetListOfShipProviderPrintFileTypes(ShipType)?.FirstOrDefault(t => t.id == account.PrintFileTypeID);

                // With no matching file type, nothing prints and false is returned. A zpl file
                // goes to the raw printer and any other extension to the Windows printer. Any
                // exception, such as one from a null printer, is logged and yields false.
                if (printFileType != null)
                {
                    result = printFileType.extension.ToLower() == "zpl"
                        ? new RawPrinter(_smartApp).Print(printer.DeviceLDNName, fileName)
                        : new WindowsPrinter(_smartApp).Print(printer.DeviceLDNName, fileName);
                }
            }
            catch (Exception e)
            {
                _smartApp.Logger.Error($"DHLController.Print: {e.Message}\n {e.StackTrace}");
            }

            return result;
        }

        public ExpeditionResponse TestConnection(CompanyType company)
        {
            // Runs Issue on the embedded expeditionRequest sample with a new CompanyType, so the
            // shipper fields hold that object's defaults instead of the given company's data. The
            // result is a real Issue result, including any upload.
            return Issue(JsonConvert.DeserializeObject<Expedition>(Properties.Resources.expeditionRequest), new CompanyType());
        }

        public Task<object> TestConnectionV2()
        {
            // This provider does not offer TestConnectionV2, so callers get NotSupportedException.
            throw new NotSupportedException();
        }
    }
}
