/*
 * Books a shipment with a remote carrier over HTTP, requests a manifest for the tracking number it
 * gets back, and prints the resulting label files. Issue casts Authentication and Account to the
 * carrier's own types. It fetches a session token through GetMeASessionToken only when AuthToken
 * is still empty, builds a Shipment from the company and the expedition's unloading data, posts
 * it, and maps the reply into an ExpeditionResponse. When a tracking number comes back, Manifest
 * posts a second request with the same cached token and writes the manifest, or an error message,
 * into that same response. The cached AuthToken is shared by Issue, Manifest and TestConnectionV2,
 * and HideSecrets masks the token and role value wherever request or response text is logged.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Newtonsoft.Json;
using S50cSys22;
using SmartFramework.Core.Models;
using SmartFramework.Core.Printers;
using SmartFramework.Sage50c.EF;
using SmartFramework.Sage50c.Interfaces;
using SmartFramework.Sage50c.Printers;
using SmartFramework.Sage50c.Utilities;
using CytaRa.Helpers;
using CytaRa.Interfaces;
using CytaRa.Models;
using CytaRa.Models.Torrestir;
using CytaRa.Models.Torrestir.Auth;
using CytaRa.Models.Torrestir.Shipment;
using CytaRa.Models.Torrestir.ShipmentResponse;
using CytaRa.Models.Torrestir.ShipmentResponseError;




namespace CytaRa.Provider.Torrestir
{
    /// <summary>
    /// Carrier provider plugged in through IProvider; Authentication and Account must hold the
    /// carrier-specific types before Issue, Print or TestConnectionV2 run, because those methods
    /// cast them directly.
    /// </summary>
    public class TorrestirController : IProvider
    {
        private const string RoleType = "bearer";
        /// <summary>
        /// Backing fields for the Authentication and Account properties; both stay null until a
        /// caller assigns them.
        /// </summary>
        ICarrierAuthentication authentication = null;
        ICarrierAccount account = null;
        private readonly ISmartApp _smartApp;

        /// <summary>
        /// Session token cached across calls. It is set only when authentication fully succeeds,
        /// and nothing in this class resets it to null, so later Issue calls reuse it.
        /// </summary>
        private AuthResponse _authToken;

        /// <summary>
        /// Leaves _smartApp unset. The methods that talk to the carrier log through _smartApp, so
        /// they need an instance built with the other constructor.
        /// </summary>
        public TorrestirController() { }

        /// <summary>
        /// Creates default controller
        /// </summary>
        /// <param name="smartApp">Main application instance</param>
        public TorrestirController(ISmartApp smartApp) : this()
        {
            _smartApp = smartApp;
        }

        /// <summary>
        /// Defaults to this carrier. Issue uses its integer value to look up the provider and print
        /// file type, and Print uses it to fetch the list of print file types.
        /// </summary>
        ShipType shipType = ShipType.Torrestir;

        public ShipType ShipType { get => shipType; set => shipType = value; }
        public ICarrierAuthentication Authentication { get => authentication; set => authentication = value; }
        public ICarrierAccount Account { get => account; set => account = value; }
        /// <summary>
        /// Attaching documents is not offered by this provider, either directly or through Sage;
        /// sending emails is.
        /// </summary>
        public bool CanAttachDocuments { get { return false; } }
        public bool CanAttachDocumentsSage { get { return false; } }

        public bool CanSendEmails { get { return true; } }


        private AuthResponse AuthToken { get => _authToken; set => _authToken = value; }

        /// <summary>
        /// Auth execute method
        /// </summary>
        private async Task<bool> GetMeASessionToken(int account, string username, string password, string url)
        {
            bool isAuthenticated = false;
            try
            {
                _smartApp.Logger.Info(TorrestirTexts.GlobalText(39739));
                _smartApp.Logger.Info(TorrestirTexts.GlobalText(3532) + url);
                // Only whether a password exists is logged, never the password itself.
                string passwordState = string.IsNullOrEmpty(password) ? TorrestirTexts.GlobalText(8294) : TorrestirTexts.GlobalText(8277);
                _smartApp.Logger.Info(string.Format(TorrestirTexts.GlobalText(39844), account));
                _smartApp.Logger.Info(TorrestirTexts.GlobalText(39869) + username);
                _smartApp.Logger.Info(TorrestirTexts.GlobalText(39882) + passwordState);
                _smartApp.Logger.Info(TorrestirTexts.GlobalText(39903));

                // Each value is URI-escaped so that characters such as & or = in a password cannot
                // split the query; for example, "a&b" is sent as "a%26b". A null username or
                // password makes EscapeDataString throw, which the catch below turns into a false
                // result.
                string endpointAuthFull = $"{TorrestirTexts.GlobalText(39972)}{Uri.EscapeDataString(account.ToString())}{TorrestirTexts.GlobalText(39989)}{Uri.EscapeDataString(username)}{TorrestirTexts.GlobalText(633)}{Uri.EscapeDataString(password)}";
                // Same URL with the password replaced by its presence marker, built only for the
                // log line that follows.
                string debugEndpointAuthFull = $"{TorrestirTexts.GlobalText(39972)}{Uri.EscapeDataString(account.ToString())}{TorrestirTexts.GlobalText(39989)}{Uri.EscapeDataString(username)}{TorrestirTexts.GlobalText(633)}{passwordState}";

                _smartApp.Logger.Info(TorrestirTexts.GlobalText(40002) + debugEndpointAuthFull);

                var sw = Stopwatch.StartNew();
                _smartApp.Logger.Info(TorrestirTexts.GlobalText(40067));
                // The result is used as a pair: Item1 is the success flag and Item2 is the
                // deserialized AuthResponse, which may be null.
                var result = await HTTPUtility.EXECUTEAsync<AuthResponse, AuthResponse>(
                    url,
                    endpointAuthFull,
                    TorrestirTexts.GlobalText(40172),
                    null, null, string.Empty, string.Empty, 12000, SecurityProtocolType.SystemDefault, string.Empty);

                sw.Stop();
                _smartApp.Logger.Info(string.Format(TorrestirTexts.GlobalText(40179), sw.ElapsedMilliseconds));

                _smartApp.Logger.Info(string.Format(TorrestirTexts.GlobalText(40246), result.Item1));
                if (result.Item2 != null) {
                    _smartApp.Logger.Info(TorrestirTexts.GlobalText(40305) + result.Item2.Message);
                    _smartApp.Logger.Info(TorrestirTexts.GlobalText(40356) + (string.IsNullOrEmpty(result.Item2.AuthRoleValue) ? TorrestirTexts.GlobalText(9944) : TorrestirTexts.GlobalText(40405)));
                    _smartApp.Logger.Info(TorrestirTexts.GlobalText(40426) + (string.IsNullOrEmpty(result.Item2.Token) ? TorrestirTexts.GlobalText(9944) : TorrestirTexts.GlobalText(40405)));
                    // The full reply is dumped with the token and role value masked.
                    _smartApp.Logger.Info(TorrestirTexts.GlobalText(40459) + HideSecrets(JsonConvert.SerializeObject(result.Item2, Formatting.Indented), result.Item2.Token, result.Item2.AuthRoleValue));
                }
                else
                    _smartApp.Logger.Warn(TorrestirTexts.GlobalText(40504));

                // All three conditions are needed. A successful HTTP call whose body lacks either
                // value still counts as failed authentication and leaves AuthToken untouched.
                if (result.Item1 &&
                        !string.IsNullOrEmpty(result.Item2?.AuthRoleValue) &&!string.IsNullOrEmpty(result.Item2?.Token))
                {
                    isAuthenticated = true;
                    // Cached so that Issue and Manifest can put the token into the request body
                    // and the role value into the header.
                    AuthToken = result.Item2;


                    _smartApp.Logger.Info(TorrestirTexts.GlobalText(40549));
                }
                else
                {
                    _smartApp.Logger.Warn(TorrestirTexts.GlobalText(40699));
                    _smartApp.Logger.Warn(string.Format(TorrestirTexts.GlobalText(40839), result.Item1,
                        string.IsNullOrEmpty(result.Item2?.AuthRoleValue) ? TorrestirTexts.GlobalText(3817) : TorrestirTexts.GlobalText(40405),
                        string.IsNullOrEmpty(result.Item2?.Token) ? TorrestirTexts.GlobalText(3817) : TorrestirTexts.GlobalText(40405)));
                }

                _smartApp.Logger.Info(TorrestirTexts.GlobalText(40924));
            }
            catch (Exception ex)
            {
                _smartApp.Logger.Error(TorrestirTexts.GlobalText(41025));
                _smartApp.Logger.Error(TorrestirTexts.GlobalText(10740) + ex.GetType().Name);
                _smartApp.Logger.Error(TorrestirTexts.GlobalText(10773) + ex.Message);
                _smartApp.Logger.Error(TorrestirTexts.GlobalText(10812) + ex.StackTrace);
                if (ex.InnerException != null)
                {
                    _smartApp.Logger.Error(TorrestirTexts.GlobalText(41138) + ex.InnerException.Message);
                }
                _smartApp.Logger.Error(TorrestirTexts.GlobalText(41171));
            }

            return isAuthenticated;
        }

        /// <summary>
        /// Posts one manifest detail for the given tracking number and writes the outcome into
        /// expeditionResponse. On success it fills ManifestFileContent and ManifestFileName; on
        /// failure it appends a message to ReturnMessages. It never changes Success. AuthToken must
        /// be non-null; if it is null, the dereference fails and the catch records the exception
        /// message.
        /// </summary>
        private void Manifest(TorrestirAuthentication tAuth, string customerReference, string trackingNumber, ExpeditionResponse expeditionResponse)
        {
            try
            {
                _smartApp.Logger.Info(TorrestirTexts.GlobalText(7175));

                ManifestRequest _ManifestRequest = new ManifestRequest()
                {
                    CustomerAccount = tAuth.Account,
                    SessionCode = AuthToken.Token,
                    User = tAuth.User,
                    SenderCode = tAuth.SenderCode, 
                    ManifestDetails = new List<ManifestDetail>() { new ManifestDetail() { CustomerReference = customerReference, TrackingNumber = trackingNumber } }
                };

                // The request body carries the session token, so it is masked before logging.
                string endpointManifestString = JsonConvert.SerializeObject(_ManifestRequest, Formatting.Indented);

                _smartApp.Logger.Info(TorrestirTexts.GlobalText(7282) + HideSecrets(endpointManifestString, AuthToken.Token));

                // Same header shape as the shipment request: a fixed prefix followed by the cached
                // role value.
                Dictionary<string, string> headers = new Dictionary<string, string>() { { TorrestirTexts.GlobalText(1002), TorrestirTexts.GlobalText(1029) + AuthToken.AuthRoleValue } };

                // The outcome is judged from the out parameters below, not from the returned flag.
                var isSuccessManifesting = HTTPUtility.EXECUTE<ManifestResponse, ShipmentResponseError>(tAuth.Url + tAuth.UrlManifest, string.Empty, TorrestirTexts.GlobalText(695), endpointManifestString, headers, out ManifestResponse manifestResponse, out ShipmentResponseError shipmentResponseError, out string exception, out string exceptionMessage, TorrestirTexts.GlobalText(1127), 300000000, SecurityProtocolType.SystemDefault);

                _smartApp.Logger.Info(TorrestirTexts.GlobalText(7329) + JsonConvert.SerializeObject(manifestResponse, Formatting.Indented));

                // Only a non-empty base64 manifest counts as success.
                if (manifestResponse != null
                    && !string.IsNullOrEmpty(manifestResponse.ManifestB64))
                {
                    expeditionResponse.ManifestFileContent = manifestResponse.ManifestB64;
                    // The file name is a fixed prefix, then the tracking number, then a fixed
                    // suffix.
                    expeditionResponse.ManifestFileName = $"{TorrestirTexts.GlobalText(7366)}{trackingNumber}{TorrestirTexts.GlobalText(7385)}";
                    _smartApp.Logger.Info(TorrestirTexts.GlobalText(7394) + expeditionResponse.ManifestFileName + TorrestirTexts.GlobalText(7536));
                }
                else
                {
                    // The error text falls back in order: the carrier's own error message, then
                    // the transport exception message, then a fixed text.
                    var errorMessage = shipmentResponseError?.ErrorMessage ?? exceptionMessage ?? TorrestirTexts.GlobalText(7541);
                    _smartApp.Logger.Warn(TorrestirTexts.GlobalText(7606) + errorMessage);
                    expeditionResponse.ReturnMessages.Add(TorrestirTexts.GlobalText(7663) + errorMessage);
                }



            }
            catch (Exception ex)
            {
                _smartApp.Logger.Error(TorrestirTexts.GlobalText(7696) + ex.Message);
                expeditionResponse.ReturnMessages.Add(TorrestirTexts.GlobalText(7749) + ex.Message);

            }

            _smartApp.Logger.Info(TorrestirTexts.GlobalText(7802));
        }

        /// <summary>
        /// Returns a non-null response on every path. The response is built from the shipment reply
        /// when a token is available, holds Success false with a message when authentication fails,
        /// and is created or extended by the catch when an exception occurs.
        /// </summary>
        public ExpeditionResponse Issue(Expedition ExpeditionDetails, CompanyType company)
        {
            ExpeditionResponse expeditionResponse = null;
            try
            {
                _smartApp.Logger.Info(TorrestirTexts.GlobalText(7905));
                _smartApp.Logger.Info(TorrestirTexts.GlobalText(8010) + ExpeditionDetails?.Reference);
                _smartApp.Logger.Info(TorrestirTexts.GlobalText(8055) + company?.Name);
                // A wrong concrete type throws InvalidCastException here, which the outer catch
                // turns into a failed response.
                var tAuth = (TorrestirAuthentication)Authentication;
                var tAccount = (TorrestirAccount)Account;

                var _ShipUtility = new ShipUtility(_smartApp);
                _smartApp.Logger.Info(TorrestirTexts.GlobalText(8074) + tAuth.User);
                _smartApp.Logger.Info(string.Format(TorrestirTexts.GlobalText(8139), tAuth.Account));
                _smartApp.Logger.Info(TorrestirTexts.GlobalText(8218) + (string.IsNullOrEmpty(tAuth.Password) ? TorrestirTexts.GlobalText(8294) : TorrestirTexts.GlobalText(8277)));

                _smartApp.Logger.Info(TorrestirTexts.GlobalText(8309) + tAuth.Url);
                _smartApp.Logger.Info(TorrestirTexts.GlobalText(8358) + tAuth.UrlAuth);
                _smartApp.Logger.Info(TorrestirTexts.GlobalText(8415) + tAuth.UrlShipment);

                // The token is requested only once per instance. Wait blocks this synchronous
                // method until the async call ends; that call catches its own errors, so a failure
                // shows up as AuthToken staying null.
                if (AuthToken == null)
                {
                    _smartApp.Logger.Info(TorrestirTexts.GlobalText(8480));
                    string endPointFullUrl = tAuth.Url + tAuth.UrlAuth;
                    _smartApp.Logger.Info(TorrestirTexts.GlobalText(8575) + endPointFullUrl);
                    GetMeASessionToken(tAuth.Account, tAuth.User, tAuth.Password, endPointFullUrl).Wait();
                    _smartApp.Logger.Info(TorrestirTexts.GlobalText(8638));
                }
                else
                {
                    _smartApp.Logger.Info(TorrestirTexts.GlobalText(8699));
                }

                // Checked again because the authentication attempt above may have left AuthToken
                // null.
                if (AuthToken != null)
                {
                    _smartApp.Logger.Info(TorrestirTexts.GlobalText(8800));
                    // Addressee and receiver fields receive identical values from the unloading
                    // data. Name fields are cut to their first 23 characters, so a 30-character
                    // entity name keeps only characters 1 to 23, and a null entity gives null.
                    // Address2 is appended after a separator only when it is non-empty. District
                    // is used as the locality, with County as the fallback when District is empty.
                    // A null company.FiscalNumber makes Regex.IsMatch throw, which the outer catch
                    // handles; a number that does not match the pattern gets the country ID
                    // prefixed, so CountryID "PT" and number "123" become "PT123".
                    Shipment _Shipment = new Shipment()
                    {
                        CustomerAccount = tAuth.Account,
                        SenderName = company.Name,
                        SenderAddress = company.Address,
                        SenderPostalCode = company.PostalCode?.Replace(TorrestirTexts.GlobalText(2039), string.Empty),
                        SenderPostalCodeName = company.PostalCodeLocality,
                        SenderCountryName = company.CountryID,
                        SenderFiscalNumber = Regex.IsMatch(company.FiscalNumber, TorrestirTexts.GlobalText(8917)) ? company.FiscalNumber : company.CountryID + company.FiscalNumber,
                        SenderPhone = string.Empty,
                        SenderEmail = company.Email,

                        AddresseeName = ExpeditionDetails.Unloading?.Entity?.ToString()?.Substring(0, Math.Min(23, ExpeditionDetails.Unloading?.Entity?.ToString()?.Length ?? 0)),
                        AddresseeAddress = ExpeditionDetails.Unloading?.Address1 + (string.IsNullOrEmpty(ExpeditionDetails.Unloading?.Address2) ? string.Empty : string.Concat(TorrestirTexts.GlobalText(1859), ExpeditionDetails.Unloading?.Address2)),
                        AddresseePostalCode = ExpeditionDetails.Unloading?.PostCode?.Replace(TorrestirTexts.GlobalText(2039), string.Empty),
                        AddresseePostalCodeName = string.IsNullOrEmpty(ExpeditionDetails.Unloading?.District) ? ExpeditionDetails.Unloading?.County : ExpeditionDetails.Unloading?.District,
                        AddresseeCountryName = ExpeditionDetails.Unloading?.Country,
                        AddresseePhone = ExpeditionDetails.Unloading?.PhoneNumber,
                        AddresseeEmail = ExpeditionDetails.Unloading?.Email,

                        ReceiverName = ExpeditionDetails.Unloading?.Entity?.ToString()?.Substring(0, Math.Min(23, ExpeditionDetails.Unloading?.Entity?.ToString()?.Length ?? 0)),
                        ReceiverAddress = ExpeditionDetails.Unloading?.Address1 + (string.IsNullOrEmpty(ExpeditionDetails.Unloading?.Address2) ? string.Empty : string.Concat(TorrestirTexts.GlobalText(1859), ExpeditionDetails.Unloading?.Address2)),
                        ReceiverPostalCode = ExpeditionDetails.Unloading?.PostCode?.Replace(TorrestirTexts.GlobalText(2039), string.Empty),
                        ReceiverPostalCodeName = string.IsNullOrEmpty(ExpeditionDetails.Unloading?.District) ? ExpeditionDetails.Unloading?.County : ExpeditionDetails.Unloading?.District,
                        ReceiverCountryName = ExpeditionDetails.Unloading?.Country,
                        ReceiverPhone = ExpeditionDetails.Unloading?.PhoneNumber,
                        ReceiverEmail = ExpeditionDetails.Unloading?.Email,

                        SessionCode = AuthToken.Token,
                        User = tAuth.User,
                        Comments = ExpeditionDetails.Package?.Comment,
                        TotalNumberPackages = (int)(ExpeditionDetails.Package?.Volumes ?? 1),
                        TotalWeight = ExpeditionDetails.Package != null && ExpeditionDetails.Package.Weight != 0 ? ExpeditionDetails.Package.Weight : 1
                    };

                    // The document code is set only when present; otherwise the Shipment keeps its
                    // default value for it.
                    if (!string.IsNullOrEmpty(ExpeditionDetails.Package?.ATDocCodeID))
                    {
                        _Shipment.AtCUD = ExpeditionDetails.Package.ATDocCodeID;
                    }

                _smartApp.Logger.Info(TorrestirTexts.GlobalText(8942));

                    // Explicitly writes null members as JSON null instead of omitting them.
                    var settings = new JsonSerializerSettings
                    {
                        NullValueHandling = NullValueHandling.Include

                    };


                    string endpointShipmentString = JsonConvert.SerializeObject(_Shipment, Formatting.Indented, settings);

                // The body contains the session token, so it is masked before logging.
                _smartApp.Logger.Info(TorrestirTexts.GlobalText(9072) + HideSecrets(endpointShipmentString, AuthToken.Token));
                    
                    var headers = new Dictionary<string, string>() { { TorrestirTexts.GlobalText(1002), string.Concat(TorrestirTexts.GlobalText(1029), AuthToken.AuthRoleValue) } };

                    string url = tAuth.Url + tAuth.UrlShipment;
                    string method = TorrestirTexts.GlobalText(695);
                    string contentType = TorrestirTexts.GlobalText(1127);
                    // The same timeout value is passed here as in Manifest.
                    int timeOut = 300000000;

                _smartApp.Logger.Info(TorrestirTexts.GlobalText(9119));
                _smartApp.Logger.Info($"{TorrestirTexts.GlobalText(6368)}{url}");
                _smartApp.Logger.Info($"{TorrestirTexts.GlobalText(6379)}{method}");
                _smartApp.Logger.Info($"{TorrestirTexts.GlobalText(6396)}{contentType}");
                _smartApp.Logger.Info(string.Format(TorrestirTexts.GlobalText(6425), timeOut));
                _smartApp.Logger.Info(TorrestirTexts.GlobalText(9212));
                _smartApp.Logger.Info($"{TorrestirTexts.GlobalText(9299)}{HideSecrets(JsonConvert.SerializeObject(headers, Formatting.Indented), AuthToken.AuthRoleValue)}");
                _smartApp.Logger.Info($"{TorrestirTexts.GlobalText(9328)}{HideSecrets(endpointShipmentString, AuthToken.Token)}");
                _smartApp.Logger.Info(TorrestirTexts.GlobalText(9357));

                Stopwatch sw = Stopwatch.StartNew();
                    // The returned flag is not read; success is judged from whether
                    // shipmentResponse was deserialized.
                    var isSuccessShipping = HTTPUtility.EXECUTE<ShipmentResponse, ShipmentResponseError>(url, string.Empty, method, endpointShipmentString, headers, out ShipmentResponse shipmentResponse, out ShipmentResponseError shipmentResponseError, out string exception, out string exceptionMessage, contentType, timeOut, SecurityProtocolType.SystemDefault);
                    sw.Stop();

                    _smartApp.Logger.Info(TorrestirTexts.GlobalText(9426));
                _smartApp.Logger.Info(string.Format(TorrestirTexts.GlobalText(9521), sw.ElapsedMilliseconds));

                _smartApp.Logger.Info(TorrestirTexts.GlobalText(9574) + (shipmentResponse != null ? TorrestirTexts.GlobalText(9622) : TorrestirTexts.GlobalText(9611)));
                _smartApp.Logger.Info(TorrestirTexts.GlobalText(9631) + shipmentResponse?.Message);
                _smartApp.Logger.Info(TorrestirTexts.GlobalText(9684) + JsonConvert.SerializeObject(shipmentResponse, Formatting.Indented));
                _smartApp.Logger.Info(TorrestirTexts.GlobalText(9721) + JsonConvert.SerializeObject(shipmentResponseError, Formatting.Indented));
                _smartApp.Logger.Info(TorrestirTexts.GlobalText(3722) + exception);
                _smartApp.Logger.Info(TorrestirTexts.GlobalText(3745) + exceptionMessage);
                    _smartApp.Logger.Info(TorrestirTexts.GlobalText(9768));



                    var _TransactionID = new TransactionIDClass();
                    // Splits the expedition reference into document type, serial and number for
                    // the response and the label file name.
                    _TransactionID.FromString(ExpeditionDetails.Reference);

                    // An empty tracking code later means no provider ID, no tracking link and no
                    // manifest request.
                    string trackingCode = shipmentResponse != null ? shipmentResponse.TrackingNumber : string.Empty;
                    _smartApp.Logger.Info(TorrestirTexts.GlobalText(9871) + (string.IsNullOrEmpty(trackingCode) ? TorrestirTexts.GlobalText(9944) : trackingCode));

                    // Both lookups may return null. The null-conditional accesses below then leave
                    // the tracking link and file extension null and IsBase64 false.
                    var provider = _ShipUtility.GetProviderByID((int)ShipType);
                    var printFileType = _ShipUtility.GetProviderPrintFileTypeByID(tAccount.PrintFileTypeID, (int)ShipType);

                    // Success depends only on receiving a shipment reply, even when it carries no
                    // tracking number. TrackingID is the provider's tracking link with its
                    // placeholder replaced by the tracking code.
                    expeditionResponse = new ExpeditionResponse()
                    {
                        Success = shipmentResponse != null,
                        ProviderID = string.IsNullOrEmpty(trackingCode) ? null : trackingCode,
                        TrackingID = string.IsNullOrEmpty(trackingCode) ? null : provider?.trackingLink?.Replace(TorrestirTexts.GlobalText(1258), trackingCode),
                        CreatedAt = DateTime.Now,
                        Doc = _TransactionID.TransDocument,
                        DocSerial = _TransactionID.TransSerial,
                        DocNumber = (int)_TransactionID.TransDocNumber,
                        FileName = string.Format(TorrestirTexts.GlobalText(1291), _TransactionID.TransDocument, _TransactionID.TransSerial, _TransactionID.TransDocNumber, trackingCode, printFileType?.extension),
                        FileNameExtension = printFileType?.extension,
                        IsBase64 = printFileType?.isBase64 ?? false,
                        FileContent = shipmentResponse?.Labelb64
                    };


                    _smartApp.Logger.Info(TorrestirTexts.GlobalText(9965));
                    _smartApp.Logger.Info(TorrestirTexts.GlobalText(10074) + JsonConvert.SerializeObject(expeditionResponse, Formatting.Indented));

                    // A carrier error can add up to two messages: the single ErrorMessage, and one
                    // string joining every message from every entry of Errors. For example, two
                    // entries holding one and two messages produce one string with three messages,
                    // while the log reports a count of 2.
                    if (shipmentResponseError != null)
                    {
                        if (shipmentResponseError.ErrorMessage != null)
                        {
                            _smartApp.Logger.Warn(string.Format(TorrestirTexts.GlobalText(10129), shipmentResponseError.ErrorCode, shipmentResponseError.ErrorMessage));
                            expeditionResponse.ReturnMessages.Add(shipmentResponseError.ErrorMessage);
                        }
                        if (shipmentResponseError.Errors != null)
                        {
                            if (shipmentResponseError.Errors?.Count > 0)
                            {
                                string allErrors = string.Join(TorrestirTexts.GlobalText(10246), shipmentResponseError.Errors.SelectMany(s => s.Value));
                                _smartApp.Logger.Warn(string.Format(TorrestirTexts.GlobalText(10251), shipmentResponseError.Errors.Count, allErrors));
                                expeditionResponse.ReturnMessages.Add(allErrors);
                            }
                        }
                    }

                    // The manifest is requested only when the shipment produced a tracking code.
                    // Its outcome adds manifest fields or a message but leaves Success as set
                    // above.
                    if (shipmentResponse != null && !string.IsNullOrEmpty(trackingCode))
                    {
                        Manifest(tAuth, _Shipment.CustomerReference, trackingCode, expeditionResponse);
                    }
                }
                else
                {
                    // Reached when authentication failed; the caller gets Success false and a
                    // fixed message instead of null.
                    _smartApp.Logger.Error(TorrestirTexts.GlobalText(10378));
                    if (expeditionResponse == null)
                    {
                        expeditionResponse = new ExpeditionResponse
                        {
                            Success = false
                        };
                        expeditionResponse.ReturnMessages.Add(TorrestirTexts.GlobalText(10544));
                    }
                }

            }
            catch (Exception ex)
            {
                _smartApp.Logger.Error(TorrestirTexts.GlobalText(10627));
                _smartApp.Logger.Error(TorrestirTexts.GlobalText(10740) + ex.GetType().Name);
                _smartApp.Logger.Error(TorrestirTexts.GlobalText(10773) + ex.Message);
                _smartApp.Logger.Error(TorrestirTexts.GlobalText(10812) + ex.StackTrace);
                if (ex.InnerException != null)
                {
                    _smartApp.Logger.Error(TorrestirTexts.GlobalText(10857) + ex.InnerException.GetType().Name);
                    _smartApp.Logger.Error(TorrestirTexts.GlobalText(10900) + ex.InnerException.Message);
                }
                _smartApp.Logger.Error(TorrestirTexts.GlobalText(10949));
                if (expeditionResponse == null)
                {
                    expeditionResponse = new ExpeditionResponse()
                    {
                        Success = false
                    };
                }
                expeditionResponse.ReturnMessages.Add(TorrestirTexts.GlobalText(11070) + ex.Message);
            }

            _smartApp.Logger.Info(TorrestirTexts.GlobalText(11111));
            // Logs the final Success value and all return messages joined, or a fixed text when
            // there are none.
            _smartApp.Logger.Info(string.Format(TorrestirTexts.GlobalText(11212), expeditionResponse?.Success, expeditionResponse?.ReturnMessages?.Count > 0 ? string.Join(TorrestirTexts.GlobalText(3826), expeditionResponse.ReturnMessages) : TorrestirTexts.GlobalText(11297)));
            return expeditionResponse;
        }

        /// <summary>
        /// This provider has no post-issue step; calling this always throws NotSupportedException.
        /// </summary>
        public ExpeditionResponse OnIssue(ExpeditionResponse expeditionResponse)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Prints a label file on the printer configured by the account's HardwareID. A print file
        /// type whose lower-cased extension equals a fixed text goes to RawPrinter; every other
        /// type goes to WindowsPrinter. The method returns false when the type list is null, no
        /// type matches the account's PrintFileTypeID, or any step throws, for example when no
        /// printer is found.
        /// </summary>
        public bool Print(string fileName)
        {
            bool success = false;

            try
            {
                var tAccount = (TorrestirAccount)Account;
                var printer = new PrinterUtility(_smartApp).GetPrinterByHardwareID(tAccount.HardwareID);


                var list = new ExtensibilityHelper(_smartApp).GetListOfShipProviderPrintFileTypes(ShipType);
                if (list != null)
                {
                    var printFileType = list.Where(w => w.id == tAccount.PrintFileTypeID).FirstOrDefault();
                    if (printFileType != null)
                    {
                        if (printFileType.extension.ToLower() == TorrestirTexts.GlobalText(1401))
                        {
                            success = new RawPrinter(_smartApp).Print(printer.DeviceLDNName, fileName);
                        }
                        else
                        {
                            success = new WindowsPrinter(_smartApp).Print(printer.DeviceLDNName, fileName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string message = TorrestirTexts.GlobalText(11306) + ex.Message + TorrestirTexts.GlobalText(869) +
                                 (ex.InnerException != null ? ex.InnerException.Message : string.Empty) +
                                 TorrestirTexts.GlobalText(906) + ex.StackTrace + TorrestirTexts.GlobalText(935);
                _smartApp.Logger.Error(ex);
            }

            return success;
        }

        /// <summary>
        /// Runs the full Issue flow with a sample expedition read from an embedded resource, so it
        /// sends a real shipment request, and possibly a manifest request, to the configured
        /// endpoint. Null is returned only when something outside Issue's own catch fails, such as
        /// deserializing the sample.
        /// </summary>
        public ExpeditionResponse TestConnection(CompanyType company)
        {
            try
            {
                var tempData = JsonConvert.DeserializeObject<Expedition>(Properties.Resources.expeditionRequest);
                return Issue(tempData, company);
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Always requests a fresh token, ignoring any cached one, and overwrites AuthToken on
        /// success. It returns the token object on success or null otherwise. A wrong
        /// Authentication type throws here because nothing catches the cast.
        /// </summary>
        public async Task<object> TestConnectionV2()
        {
            var shipAuth = (TorrestirAuthentication)Authentication;

            bool IsAuthenticated = await GetMeASessionToken(shipAuth.Account, shipAuth.User, shipAuth.Password, shipAuth.Url + shipAuth.UrlAuth);

            return IsAuthenticated ? AuthToken : null;
        }

        /// <summary>
        /// Replaces every occurrence of each non-empty secret with "***", in the order the secrets
        /// are given; for example, text {"t":"abc"} with secret "abc" becomes {"t":"***"}. Empty or
        /// null text, or a null secrets array, is returned unchanged.
        /// </summary>
        private static string HideSecrets(string text, params string[] secrets)
        {
            if (string.IsNullOrEmpty(text) || secrets == null)
                return text;

            foreach (var secret in secrets.Where(s => !string.IsNullOrEmpty(s)))
                text = text.Replace(secret, "***");

            return text;
        }
    }
}
