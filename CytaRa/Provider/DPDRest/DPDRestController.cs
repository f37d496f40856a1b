/*
 * Sends DPD shipments over a REST API and prints the label files that come back. AuthenticateDPD
 * posts a form-encoded password grant and keeps the token response in AuthToken. Issue fetches
 * that token once while it is still null, then reuses it for later calls. Issue maps an expedition
 * and the sending company into a Shipment, posts it as JSON with a bearer header, and turns the
 * reply into an ExpeditionResponse with a tracking code, tracking link, file name and PDF content.
 * Authentication and Account must hold DPD REST types before Issue, Print or TestConnectionV2 run,
 * because each casts them.
 */
using Newtonsoft.Json;
using NLog;
using S50cDL22;
using S50cSys22;
using SmartFramework.Core.Enums;
using SmartFramework.Core.Models;
using SmartFramework.Core.Printers;
using SmartFramework.Sage50c.EF;
using SmartFramework.Sage50c.Interfaces;
using SmartFramework.Sage50c.Printers;
using SmartFramework.Sage50c.Utilities;
using CytaRa.Helpers;
using CytaRa.Interfaces;
using CytaRa.Models;
using CytaRa.Models.DPDRest;
using CytaRa.Models.DPDRest.Auth;
using CytaRa.Models.DPDRest.Shipment;
using CytaRa.Models.DPDRest.ShipmentResponse;
using CytaRa.Models.DPDRest.ShipmentResponseError;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using static SmartFramework.Core.Enums.Enums;

namespace CytaRa.Provider.DPDRest
{
    public class DPDRestController : IProvider
    {
        private const string BEARER = "bearer";
        private ICarrierAuthentication _authentication;
        private ICarrierAccount _account;
        private readonly ISmartApp _smartApp;
        /// <summary>
        /// Holds the last successful auth response. Only AuthenticateDPD sets it, and only on
        /// success, so a failed call leaves an earlier token in place.
        /// </summary>
        private AuthResponse _authToken;
        /// <summary>
        /// Used as an integer provider ID when looking up the provider row and its print file
        /// types.
        /// </summary>
        private ShipType _shipType = ShipType.DPDRest;

        public DPDRestController()
        {
        }

        /// <summary>
        /// Every method logs or builds helpers through _smartApp. Because the field is readonly,
        /// this constructor is the only place it can be supplied.
        /// </summary>
        public DPDRestController(ISmartApp smartApp) : this()
        {
            _smartApp = smartApp;
        }

        public ShipType ShipType { get => _shipType; set => _shipType = value; }
        public ICarrierAuthentication Authentication { get => _authentication; set => _authentication = value; }
        public ICarrierAccount Account { get => _account; set => _account = value; }

        public bool CanAttachDocuments => false;

        public bool CanAttachDocumentsSage => false;

        public bool CanSendEmails => true;

        private AuthResponse AuthToken { get => _authToken; set => _authToken = value; }

        /// <summary>
        /// Error text from the last failed authentication. Issue copies it into ReturnMessages when
        /// no token could be obtained.
        /// </summary>
        private string AuthMessage { get; set; }

        #region Authentication

        /// <summary>
        /// Returns true only when the HTTP call reports success, status 200 and a non-empty access
        /// token, and only then does it store the response in AuthToken. Any other outcome leaves
        /// AuthToken unchanged and returns false. That includes exceptions, which are logged and
        /// swallowed.
        /// </summary>
        private async Task<bool> AuthenticateDPD(string username, string password, int clientID, string clientSecret, string url)
        {
            bool result = false;
            try
            {
                _smartApp.Logger.Info($"");
                // Password-grant form fields. ClientID is an int, so it is turned into text before
                // encoding.
                Dictionary<string, string> _body = new Dictionary<string, string>
                                {
                                    { "username", username },
                                    { "password", password },
                                    { "client_id", clientID.ToString() },
                                    { "client_secret", clientSecret },
                                    { "grant_type", "password" }
                                };

                _smartApp.Logger.Debug($"" + url);
                _smartApp.Logger.Debug($"");
                foreach (KeyValuePair<string, string> item in _body)
                {
                    // The key check ignores case. Password and client_secret are logged as XXXX,
                    // while username, client_id and grant_type are logged as they are.
                    if (item.Key.ToLower().Contains("password") || item.Key.ToLower().Contains("secret"))
                    {
                        _smartApp.Logger.Debug(item.Key + ": " + "XXXX");
                    }
                    else
                    {
                        _smartApp.Logger.Debug(item.Key + ": " + item.Value);
                    }
                }
                // Builds key=value pairs joined by '&', with both sides URL-encoded and null
                // values sent as empty. For example, username "a b" becomes "username=a+b".
                string bodyUrl = string.Join("&", _body.Select(kvp => WebUtility.UrlEncode(kvp.Key) + "=" + WebUtility.UrlEncode(kvp.Value ?? string.Empty)));

                // The error type is also AuthResponse, so a failed reply can still be read for its
                // Message through Item3. The request is limited to TLS 1.2, and the reply is
                // expected as JSON.
                Stopwatch stopwatch = Stopwatch.StartNew();
                (bool, AuthResponse, AuthResponse, string, string) resultCarrier = await HTTPUtility.EXECUTEAsync<AuthResponse, AuthResponse>(
                                        url
                                        , ""
                                        , METHOD_POST
                                        , bodyUrl
                                        , null
                                        , string.Empty
                                        , CONTENT_TYPE_URLENCONDED // "application/x-www-form-urlencoded"
                                        , 12000
                                        , SecurityProtocolType.Tls12
                                        , CONTENT_TYPE_JSON
                                        );
                stopwatch.Stop();

                _smartApp.Logger.Info($"TIMES ELAPSED (ms): {stopwatch.ElapsedMilliseconds}");
                _smartApp.Logger.Debug($"Service Returned: {resultCarrier.Item1}");
                _smartApp.Logger.Debug($"Returned http status code: {resultCarrier.Item2?.StatusCode}");
                // The response is serialized in full and every occurrence of the access token is
                // replaced before logging, so the token never reaches the debug log.
                string authLog = JsonConvert.SerializeObject(resultCarrier.Item2, Newtonsoft.Json.Formatting.Indented);
                string accessToken = resultCarrier.Item2?.Result?.AccessToken;
                if (!string.IsNullOrEmpty(accessToken))
                {
                    authLog = authLog.Replace(accessToken, "XXXX");
                }
                _smartApp.Logger.Debug($"{authLog}");

                if (resultCarrier.Item1 && resultCarrier.Item2 != null && resultCarrier.Item2.StatusCode == 200 && !string.IsNullOrEmpty(resultCarrier.Item2.Result?.AccessToken))
                {
                    result = true;
                    AuthToken = resultCarrier.Item2;
                    _smartApp.Logger.Info($"");
                }
                else
                {
                    _smartApp.Logger.Warn($"");
                    // Prefers the message from the parsed error body and falls back to Item5 when
                    // there is none.
                    AuthMessage = resultCarrier.Item3?.Message ?? resultCarrier.Item5;
                }
            }
            catch (Exception ex)
            {
                _smartApp.Logger.Error($"");
                _smartApp.Logger.Error(ex);
            }

            return result;
        }
        #endregion

        /// <summary>
        /// Returns null if an exception is thrown before the response is built. If no token could
        /// be obtained, it returns a failed response carrying AuthMessage. Otherwise Success is
        /// true only when DPD answers with status 200.
        /// </summary>
        public ExpeditionResponse Issue(Models.Expedition ExpeditionDetails, CompanyType company)
        {
            ExpeditionResponse result = null;

            try
            {
                _smartApp.Logger.Info($"");
                // These casts throw when the configured objects are not DPD REST types. The catch
                // below then logs the error and the method returns null.
                DPDRestAuthentication auth = (DPDRestAuthentication)Authentication;
                DPDRestAccount accountConfig = (DPDRestAccount)Account;
                ShipUtility shipUtility = new ShipUtility(_smartApp);

                _smartApp.Logger.Info($""+ auth.Username);
                _smartApp.Logger.Info($"" + accountConfig.ProductID);

                if (AuthToken == null)
                {
                    _smartApp.Logger.Info($"");
                    // Blocks on the async call. AuthenticateDPD catches its own exceptions, so a
                    // failure shows up only as AuthToken still being null.
                    AuthenticateDPD(auth.Username, auth.Password, auth.ClientID, auth.ClientSecret, auth.UrlAuth).Wait();
                }

                if (AuthToken != null)
                {
                    _smartApp.Logger.Info($"");
                    // Recipient name is cut to 23 characters, so a 30-character entity keeps its
                    // first 23, and a null entity gives null. Volumes default to 0. Location uses
                    // District and falls back to County when District is empty. Address2 is
                    // appended after a space only when present. Predict is requested when
                    // SendPredict is true or the delivery type is "3". Country Id and Iso2 both
                    // receive the same country value.
                    Shipment shipment = new Shipment()
                    {
                        ExpeditionDate = DateTime.Now,
                        EncomendaReferencia = ExpeditionDetails.Reference,
                        EncomendaPesoEnvio = ExpeditionDetails.Package?.Weight.ToString(),
                        EncomendaNumVolumes = (int?)ExpeditionDetails.Package?.Volumes ?? 0,
                        EncomendaObservacao = ExpeditionDetails.Package?.Comment,
                        Shipper = new Shipper()
                        {
                            Name = company.Name,
                            Address = company.Address,
                            ZipCode = company.PostalCode,
                            Location = company.PostalCodeLocality,
                            Country = new Country()
                            {
                                Id = company.CountryID,
                                Iso2 = company.CountryID,
                            },
                        },
                        Sender = new Sender()
                        {
                            Name = company.Name,
                        },
                        Address = new AddressModel()
                        {
                            Address = ExpeditionDetails.Unloading?.Address1 + (string.IsNullOrEmpty(ExpeditionDetails.Unloading?.Address2) ? string.Empty : " " + ExpeditionDetails.Unloading?.Address2),
                            ZipCode = ExpeditionDetails.Unloading?.PostCode,
                            Location = string.IsNullOrEmpty(ExpeditionDetails.Unloading?.District) ? ExpeditionDetails.Unloading?.County : ExpeditionDetails.Unloading?.District,
                            Country = new Country()
                            {
                                Id = ExpeditionDetails.Unloading?.Country,
                                Iso2 = ExpeditionDetails.Unloading?.Country,
                            },
                        },
                        Contact = new Contact()
                        {
                            Phone = ExpeditionDetails.Unloading?.PhoneNumber,
                            Mobile = ExpeditionDetails.Unloading?.MobileNumber,
                            Email = ExpeditionDetails.Unloading?.Email,
                        },
                        Recipient = new Recipient()
                        {
                            Name = ExpeditionDetails.Unloading?.Entity?.ToString()?.Substring(0, Math.Min(23, ExpeditionDetails.Unloading?.Entity?.ToString()?.Length ?? 0)),
                        },
                        OpcoesServicoPredictParaEntrega = ExpeditionDetails.Delivery?.SendPredict == true || ExpeditionDetails.Delivery?.Type == "3",
                        EtiquetaEnviarEtiquetaPorEmail = true,
                        ZplResponse = true,
                        PdfResponse = true,
                        QrResponse = true,
                        EtiquetaFormato = new EtiquetaFormato
                        {
                            Id = 3
                        },
                    };

                    // The AT document code is sent only when one exists, so the field otherwise
                    // keeps the Shipment default.
                    if (!string.IsNullOrEmpty(ExpeditionDetails.Package?.ATDocCodeID))
                    {
                        shipment.OpcoesServicoCodigoAt = ExpeditionDetails.Package.ATDocCodeID;
                    }

                    // Cash on delivery rounds the amount to two decimals. Math.Round on decimal
                    // rounds half to even by default, so 12.345 becomes 12.34 and 12.355 becomes
                    // 12.36.
                    if (ExpeditionDetails.Delivery?.ChargesCollectDestination == true)
                    {
                        shipment.OpcoesServicoEnviarACobranca = true;
                        shipment.OpcoesServicoMontante = Math.Round((decimal)ExpeditionDetails.Delivery.ChargesCollectDestinationValue, 2);

                        _smartApp.Logger.Info($"Valor a cobrar a entidade origem '{shipment.OpcoesServicoMontante}'");
                    }

                    // Writes into the SubAccount object supplied by the Shipment, using the
                    // configured product ID as the sub-account code.
                    shipment.SubAccount.Code = accountConfig.ProductID;

                    _smartApp.Logger.Info($"");
                    string body = JsonConvert.SerializeObject(shipment, Newtonsoft.Json.Formatting.Indented);
                    _smartApp.Logger.Debug($"{body}");

                    Dictionary<string, string> headers = new Dictionary<string, string>
                    {
                        { "Authorization", $"Bearer {AuthToken.Result.AccessToken}" }
                    };

                    // The base URL and the shipment path are joined with no separator, so the
                    // configured values must supply the slash between them.
                    string url = $"{auth.Url}{auth.UrlShipment}";
                    string httpMethod = METHOD_POST;
                    string contentType = CONTENT_TYPE_JSON;
                    int timeoutShipment = 300000000;

                    _smartApp.Logger.Info($"");
                    _smartApp.Logger.Debug($"URL = {url}");
                    _smartApp.Logger.Debug($"METHOD = {httpMethod}");
                    _smartApp.Logger.Debug($"CONTENT TYPE = {contentType}");
                    _smartApp.Logger.Debug($"TIMEOUT = {timeoutShipment}");
                    // Logs a copy of the headers with the Authorization value replaced, leaving
                    // the real header untouched.
                    _smartApp.Logger.Debug($"HEADERS: {JsonConvert.SerializeObject(headers.ToDictionary(header => header.Key, header => header.Key == "Authorization" ? "Bearer XXXX" : header.Value), Newtonsoft.Json.Formatting.Indented)}");
                    _smartApp.Logger.Debug($"REQUEST: {body}");

                    // Synchronous call. A success body fills shipmentResponse and an error body
                    // fills errorResponse, and either may be null.
                    bool executionResult = HTTPUtility.EXECUTE<ShipmentResponse, ShipmentResponseError>(
                                url
                                , ""
                                , httpMethod
                                , body
                                , headers
                                , out ShipmentResponse shipmentResponse
                                , out ShipmentResponseError errorResponse
                                , out string requestURL
                                , out string requestProperties
                                , contentType
                                , timeoutValue: timeoutShipment
                        );

                    _smartApp.Logger.Info($"");
                    _smartApp.Logger.Debug($"Returned http status code: {shipmentResponse?.StatusCode}");
                    _smartApp.Logger.Debug($"{JsonConvert.SerializeObject(shipmentResponse, Newtonsoft.Json.Formatting.Indented)}");
                    _smartApp.Logger.Debug($"{JsonConvert.SerializeObject(errorResponse, Newtonsoft.Json.Formatting.Indented)}");
                    _smartApp.Logger.Debug($"{requestURL}");
                    _smartApp.Logger.Debug($"{requestProperties}");


                    // Logs the HTTP status under this label, or 0 when there is no response.
                    _smartApp.Logger.Info($"NumExpedição: {shipmentResponse?.StatusCode ?? 0}");

                    // The expedition reference is parsed as a transaction ID, and its document,
                    // serial and number feed the response and the file name.
                    TransactionID transactionID = new TransactionIDClass();
                    transactionID.FromString(ExpeditionDetails.Reference);

                    // The tracking code is the first NumGuia entry when the status is 200 and the
                    // list is not empty. Otherwise it is an empty string.
                    string trackingCode = shipmentResponse != null && shipmentResponse.StatusCode == 200 && shipmentResponse.Result?.NumGuia?.Count > 0
                                                    ? shipmentResponse.Result?.NumGuia?.FirstOrDefault()
                                                    : string.Empty;

                    _smartApp.Logger.Info($"" + trackingCode);

                    // The provider row supplies trackingLink, and the print file type chosen by
                    // the account config supplies the extension and the base64 flag used below.
                    UX_SD_Ship_Provider shipProvider = shipUtility.GetProviderByID((int)ShipType);
                    UX_SD_Ship_Provider_PrintFileType providerPrintFileType = shipUtility.GetProviderPrintFileTypeByID(accountConfig.PrintFileTypeID, (int)ShipType);

                    // ProviderID and TrackingID are null unless the status is 200. TrackingID
                    // replaces INFO_TRACKING in the provider link with the code. FileName joins
                    // document, serial, number, code and extension: "FT", "A", 15, "ABC" and "pdf"
                    // give "FTA15-ABC.pdf". FileContent always comes from the Pdf field.
                    result = new ExpeditionResponse()
                    {
                        Success = shipmentResponse != null && shipmentResponse.StatusCode == 200,
                        ProviderID = shipmentResponse == null ? null : shipmentResponse.StatusCode == 200 ? trackingCode : null,
                        TrackingID = shipmentResponse == null ? null : shipmentResponse.StatusCode == 200 ? shipProvider.trackingLink.Replace(ShipConstant.INFO_TRACKING, trackingCode) : null,
                        CreatedAt = DateTime.Now,
                        Doc = transactionID.TransDocument,
                        DocSerial = transactionID.TransSerial,
                        DocNumber = (int)transactionID.TransDocNumber,
                        FileName = $"{transactionID.TransDocument}{ transactionID.TransSerial}{transactionID.TransDocNumber}-{trackingCode}.{providerPrintFileType.extension}",
                        FileNameExtension = providerPrintFileType.extension,
                        IsBase64 = providerPrintFileType.isBase64,
                        FileContent = shipmentResponse?.Result?.Pdf
                    };

                    _smartApp.Logger.Info($"");
                    // A DPD error message is passed on to the caller, even alongside a response
                    // that succeeded.
                    if (errorResponse != null && errorResponse.Message != null)
                    {
                        _smartApp.Logger.Warn($"" + errorResponse.Message);
                        result.ReturnMessages.Add(errorResponse.Message);
                    }
                }
                else
                {
                    // Authentication failed, so a failed response is returned without contacting
                    // the shipment endpoint.
                    _smartApp.Logger.Error($"");
                    result = new ExpeditionResponse { Success = false };
                    result.ReturnMessages.Add(AuthMessage);
                }
            }
            catch (Exception ex)
            {
                // After an exception, result keeps whatever was assigned before the throw, and
                // null if the response was not yet built.
                _smartApp.Logger.Error($"");
                _smartApp.Logger.Error(ex);
            }

            _smartApp.Logger.Info($"");

            return result;
        }

        /// <summary>
        /// Finds the printer through the account's hardware ID and the print file type matching the
        /// configured ID. A "zpl" extension, in any case, is sent to the raw printer and anything
        /// else to the Windows printer. Returns false when the type list is null, no type matches,
        /// or an exception is thrown.
        /// </summary>
        public bool Print(string fileName)
        {
            bool result = false;
            try
            {
                DPDRestAccount accountConfig = (DPDRestAccount)Account;

                PrinterUtility printerUtility = new PrinterUtility(_smartApp);
                ConfWorkstationHardware printerByHardwareID = printerUtility.GetPrinterByHardwareID(accountConfig.HardwareID);


                var listPrintfileTypes = new ExtensibilityHelper(_smartApp).GetListOfShipProviderPrintFileTypes(ShipType);

                if (listPrintfileTypes != null)
                {
                    var printFileType = listPrintfileTypes.Where(item => item.id == accountConfig.PrintFileTypeID).FirstOrDefault();
                    if (printFileType != null)
                    {
                        if (printFileType.extension.ToLower() == "zpl")
                        {
                            //Print ZPL RAW
                            result = new RawPrinter(_smartApp).Print(printerByHardwareID.DeviceLDNName, fileName);
                        }
                        else
                        {
                            //Print pdf
                            result = new WindowsPrinter(_smartApp).Print(printerByHardwareID.DeviceLDNName, fileName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _smartApp.Logger.Error(ex);
            }
            return result;
        }

        /// <summary>
        /// Issues a shipment built from the sample expedition JSON, so the test creates a real
        /// request with the current credentials. Deserialization errors are swallowed and give
        /// null.
        /// </summary>
        public ExpeditionResponse TestConnection(CompanyType company)
        {
            try
            {
                string JsonData = ExampleExpeditionHelper.expeditionRequest;
                Models.Expedition exp = JsonConvert.DeserializeObject<Models.Expedition>(JsonData);

                return Issue(exp, company);
            }
            catch (Exception)
            {}

            return null;
        }

        /// <summary>
        /// Always throws, so this provider offers no post-issue step.
        /// </summary>
        public ExpeditionResponse OnIssue(ExpeditionResponse expeditionResponse) => throw new NotSupportedException();

        /// <summary>
        /// Authenticates again even when a token is already cached, then returns AuthToken. If this
        /// attempt fails, the result is any earlier token, or null if none was ever obtained.
        /// </summary>
        public async Task<object> TestConnectionV2()
        {
            await AuthenticateDPD(((DPDRestAuthentication)Authentication).Username
                                                    , ((DPDRestAuthentication)Authentication).Password
                                                    , ((DPDRestAuthentication)Authentication).ClientID
                                                    , ((DPDRestAuthentication)Authentication).ClientSecret
                                                    , ((DPDRestAuthentication)Authentication).UrlAuth
                                                    );

            return AuthToken;
        }
    }
}
