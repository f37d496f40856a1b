/*
 * Sends shipments to the VASP carrier over HTTP and turns its replies into expedition responses.
 * The caller must set Authentication and Account before calling Issue, Print or TestConnection,
 * and both must be the Vasp types. Issue and TestConnection log in through Login only when no
 * token is held yet, and keep the token in a field so later calls reuse it. Issue then posts a
 * JSON shipment built from the expedition and company, and maps the reply, the label and the print
 * file type into an ExpeditionResponse. Print sends a saved label file to the account's printer,
 * and IgnoreDateTimePropertiesResolver keeps date values out of the shipment JSON.
 */
namespace CytaRa.Provider.Vasp {
    using Newtonsoft.Json;
    using Newtonsoft.Json.Serialization;
    using SmartFramework.Core.Models;
    using SmartFramework.Sage50c.EF;
    using SmartFramework.Sage50c.Interfaces;
    using SmartFramework.Sage50c.Utilities;
    using CytaRa;
    using CytaRa.Helpers;
    using CytaRa.Interfaces;
    using CytaRa.Models;
    using CytaRa.Models.Vasp;
    using CytaRa.Models.Vasp.Auth;
    using CytaRa.Models.Vasp.Shipment;
    using CytaRa.Models.Vasp.ShipmentResponse;
    using CytaRa.Properties;
    using S50cSys22;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.Globalization;
    using System.Linq;
    using System.Net;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;
    
    public class VaspController : IProvider {
        private ICarrierAuthentication _Authentication;
        private ICarrierAccount _Account;
        private ISmartApp _smartApp;
        /// <summary>
        /// Stays null until Login stores a reply; nothing shown here clears it, so once set it is
        /// reused by every later Issue and TestConnection.
        /// </summary>
        private VaspAuthResponse _vaspAuthToken;
        /// <summary>
        /// Cast to int, this value is the provider id for the provider and print type lookups in
        /// Issue, and it selects the print file type list in Print.
        /// </summary>
        private ShipType _ShipType = ShipType.VASP;

        public VaspController(ISmartApp smartApp) {
            this._smartApp = smartApp;
        }
        
        public ShipType ShipType {
            get {
                return _ShipType;
            }
            set {
                _ShipType = value;
            }
        }

        public ICarrierAuthentication Authentication {
            get {
                return _Authentication;
            }
            set {
                _Authentication = value;
            }
        }

        public ICarrierAccount Account {
            get {
                return _Account;
            }
            set {
                _Account = value;
            }
        }

        public bool CanAttachDocuments {
            get {
                return false;
            }
        }

        public bool CanAttachDocumentsSage {
            get {
                return false;
            }
        }

        public bool CanSendEmails {
            get {
                return false;
            }
        }

        /// <summary>
        /// Raw text of the last token reply; Issue shows it to the user when no token object could
        /// be obtained.
        /// </summary>
        private string AuthMessage { get; set; }

        private VaspAuthResponse VaspAuthToken {
            get {
                return _vaspAuthToken;
            }
            set {
                _vaspAuthToken = value;
            }
        }

        /// <summary>
        /// Posts the credentials as a form-encoded password grant with scope OO-API and stores
        /// whatever token object comes back, even one that fails the checks below. Returns true
        /// only when the token type is bearer in any letter case and an access token is present;
        /// any exception is logged and yields false.
        /// </summary>
        private bool Login(string Username, string Password, string EndpointRequestToken) {
            bool success = false;

            try {
                // Escaping stops characters such as & or = in a password from splitting the form
                // fields; a null username or password is sent as empty.
                string body = "grant_type=password&username=" + Uri.EscapeDataString(Username ?? string.Empty) + "&password=" + Uri.EscapeDataString(Password ?? string.Empty) + "&scope=OO-API";

                SmartFramework.Sage50c.Utilities.HTTPUtility.EXECUTE(EndpointRequestToken, "", "POST", body, null, out VaspAuthResponse vaspAuthToken, out string Payload, out string Response, "application/x-www-form-urlencoded", 30000, SecurityProtocolType.SystemDefault);
                this.VaspAuthToken = vaspAuthToken;
                this.AuthMessage = Response;

                if (this.VaspAuthToken != null && this.VaspAuthToken.token_type.ToLower() == "bearer" && !string.IsNullOrEmpty(this.VaspAuthToken.access_token)) {
                    success = true;
                }
            } catch (System.Exception ex) {
                string message = "VaspController.Login()" + Environment.NewLine
                                                        + ex.Message + Environment.NewLine
                                                        + ((ex.InnerException != null) ? ex.InnerException.Message : string.Empty) + Environment.NewLine
                                                        + ex.StackTrace + Environment.NewLine;

                _smartApp.Logger.Error(message);
            }

            return success;
        }

        /// <summary>
        /// Returns null when any step throws, for example when Authentication or Account cannot be
        /// cast to the Vasp types. Otherwise it returns either a failed response carrying the token
        /// reply text or a response mapped from the shipment reply.
        /// </summary>
        public ExpeditionResponse Issue(Expedition ExpeditionDetails, CompanyType company) {
            ExpeditionResponse expeditionResponse = null;

            try {
                var oAuthentication = (VaspAuthentication)Authentication;
                var oAccount = (VaspAccount)Account;
                ShipUtility shipUtility = new ShipUtility(_smartApp);

                // The return value of Login is not used; the next check depends only on whether a
                // token object was stored.
                if (VaspAuthToken == null) {
                    Login(oAuthentication.Username, oAuthentication.Password, oAuthentication.EndpointRequestToken);
                }

                if (VaspAuthToken != null) {
                    // A random number from 0 to 999999998 written in decimal has at most nine
                    // digits, so Take(26) keeps it whole. It only makes label file names differ
                    // between issues, e.g. 123456789.
                    string trackingId = new string(string.Format("{0}", new Random().Next(0, 999999999)).Take(26).ToArray());

                    // Null properties are left out and DateTime properties are dropped by the
                    // resolver. The sender comes from the company and the receiver from the
                    // unloading address. The locality fills both the place and the
                    // postal-code-place fields, and volumes and weight are narrowed to int and
                    // float.
                    string json = JsonConvert.SerializeObject(new CytaRa.Models.Vasp.Shipment.Shipment() {
                        ShipmentService = new CytaRa.Models.Vasp.Shipment.Service() {
                            ServiceTypeId = oAccount.ServiceID,
                            ClientReference = ExpeditionDetails.Reference,
                            NumberOfVolumes = (int)ExpeditionDetails.Package.Volumes,
                            TotalWeightOfVolumes = (float)ExpeditionDetails.Package.Weight,
                            SenderName = company.Name,
                            SenderContactName = company.Name,
                            SenderAddressStreet = company.Address,
                            SenderAddressPlace = company.PostalCodeLocality,
                            SenderAddressPostalCode = company.PostalCode,
                            SenderAddressPostalCodePlace = company.PostalCodeLocality,
                            SenderAddressCountryCode = company.CountryID,
                            ReceiverName = ExpeditionDetails.Unloading.Entity,
                            ReceiverContactName = ExpeditionDetails.Unloading.Entity,
                            ReceiverAddressStreet = ExpeditionDetails.Unloading.Address1,
                            ReceiverAddressPlace = ExpeditionDetails.Unloading.County,
                            ReceiverAddressPostalCode = ExpeditionDetails.Unloading.PostCode,
                            ReceiverAddressPostalCodePlace = ExpeditionDetails.Unloading.County,
                            ReceiverAddressCountryCode = ExpeditionDetails.Unloading.Country,
                        }
                    }, Newtonsoft.Json.Formatting.Indented, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, ContractResolver = new IgnoreDateTimePropertiesResolver() });

                    Dictionary<string, string> headers = new Dictionary<string, string>();
                    headers.Add("Authorization", "Bearer " + VaspAuthToken.access_token);

                    SmartFramework.Sage50c.Utilities.HTTPUtility.EXECUTE(oAuthentication.EndpointShipment, "", "POST", json, headers, out ShipmentResponse vasResponse, out string Payload, out string Response, "application/json", 30000, SecurityProtocolType.SystemDefault);

                    TransactionID transactionID = new TransactionIDClass();
                    // The expedition reference is parsed as a document transaction id; its
                    // document, serial and number name the label file and fill the response.
                    transactionID.FromString(ExpeditionDetails.Reference);

                    // Both lookups use the ship type value as the provider id, so the tracking
                    // link template and the file extension belong to this carrier.
                    SmartFramework.Sage50c.EF.UX_SD_Ship_Provider provider = shipUtility.GetProviderByID((int)ShipType);
                    SmartFramework.Sage50c.EF.UX_SD_Ship_Provider_PrintFileType printType = shipUtility.GetProviderPrintFileTypeByID(oAccount.PrintFileTypeID, (int)ShipType);

                    // Success means a reply arrived with no exception list. The [ID] marker in the
                    // tracking template is replaced by the client barcode, so track/[ID] with
                    // barcode AB12 gives track/AB12. Only the first label is kept. The file name
                    // joins document, serial, number and the random id, e.g. FT_A_42_123456789.pdf
                    // for a pdf print type.
                    expeditionResponse = new ExpeditionResponse {
                        Success     = vasResponse != null && vasResponse.Exceptions == null,
                        ProviderID  = vasResponse?.Service?.ClientBarCode,
                        TrackingID  = provider.trackingLink.Replace("[ID]", vasResponse?.Service?.ClientBarCode),
                        URL   = string.Empty,    
                        FileContent = vasResponse?.Labels?.FirstOrDefault(),
                        CreatedAt   = DateTime.Now,
                        Doc         = transactionID.TransDocument,
                        DocSerial   = transactionID.TransSerial,
                        DocNumber   = (int)transactionID.TransDocNumber,
                        FileName    = string.Format("{0}_{1}_{2}_{3}.{4}", transactionID.TransDocument, transactionID.TransSerial, transactionID.TransDocNumber, trackingId, printType.extension),
                        IsBase64    = printType.isBase64
                    };

                    // Only carrier messages whose lowercased language matches the current UI
                    // language code are kept. With a Portuguese UI, messages tagged PT or pt are
                    // added and the rest are dropped.
                    if (vasResponse != null && vasResponse.Exceptions != null) {
                        expeditionResponse.ReturnMessages.AddRange(vasResponse.Exceptions.Where(p => p.Language.ToLower() == CultureInfo.CurrentUICulture.TwoLetterISOLanguageName).Select(p => p.ExceptionMessage).ToArray());
                    }
                } else {
                    // No token object was stored, so the last token reply text becomes the only
                    // message.
                    expeditionResponse = new ExpeditionResponse { Success = false };
                    expeditionResponse.ReturnMessages.Add(AuthMessage);
                }
            } catch (System.Exception ex) {
                string message = "TRezelaController.Issue()" + Environment.NewLine
                                                       + ex.Message + Environment.NewLine
                                                       + ((ex.InnerException != null) ? ex.InnerException.Message : string.Empty) + Environment.NewLine
                                                       + ex.StackTrace + Environment.NewLine;

                _smartApp.Logger.Error(message);
            }

            return expeditionResponse;
        }

        /// <summary>
        /// Opens the URL with the shell only when one is set. Responses from Issue always carry an
        /// empty URL, so for them this just returns the response unchanged.
        /// </summary>
        public ExpeditionResponse OnIssue(ExpeditionResponse expeditionResponse) {
            if (!string.IsNullOrEmpty(expeditionResponse?.URL)) {
                Process.Start(expeditionResponse.URL);
            }
            
            return expeditionResponse;
        }

        /// <summary>
        /// Chooses the printer from the account's hardware id and the output path from the
        /// account's print file type: ZPL files go as raw data to the device, and any other type
        /// goes through the Windows printer. Returns false without printing when the type list is
        /// null, when it has no entry for the account's type, or when any step throws.
        /// </summary>
        public bool Print(string fileName) {
            bool success = false;

            try {
                var oAccount = (VaspAccount)Account;
                PrinterUtility printerUtility = new PrinterUtility(_smartApp);
               
                ConfWorkstationHardware confWorkstationHardware = printerUtility.GetPrinterByHardwareID(oAccount.HardwareID);
                List<SmartFramework.Sage50c.EF.UX_SD_Ship_Provider_PrintFileType> list = new ExtensibilityHelper(_smartApp).GetListOfShipProviderPrintFileTypes(ShipType);

                if (list != null) {
                    SmartFramework.Sage50c.EF.UX_SD_Ship_Provider_PrintFileType providerPrintFileType = list.Where(p => p.id == oAccount.PrintFileTypeID).FirstOrDefault();

                    if (providerPrintFileType != null) {
                        if (providerPrintFileType.extension.ToLower() == "zpl") {
                            success = new SmartFramework.Sage50c.Printers.RawPrinter(_smartApp).Print(confWorkstationHardware.DeviceLDNName, fileName);
                        } else {
                            success = new SmartFramework.Core.Printers.WindowsPrinter(_smartApp).Print(confWorkstationHardware.DeviceLDNName, fileName);
                        }
                    }
                }
            } catch (System.Exception ex) {
                string message = "VaspController.Print()" + Environment.NewLine
                                                           + ex.Message + Environment.NewLine
                                                           + ((ex.InnerException != null) ? ex.InnerException.Message : string.Empty) + Environment.NewLine
                                                           + ex.StackTrace + Environment.NewLine;

                _smartApp.Logger.Error(message);
            }

            return success;
        }

        /// <summary>
        /// Checks only that a token can be obtained or is already held: an empty response means
        /// success and null means failure. The company argument is not read.
        /// </summary>
        public ExpeditionResponse TestConnection(CompanyType company) {
            ExpeditionResponse expeditionResponse = null;

            try {
                var oAuthentication = (VaspAuthentication)Authentication;
                var oAccount = (VaspAccount)Account;
                ShipUtility shipUtility = new ShipUtility(_smartApp);

                if (VaspAuthToken == null) {
                    Login(oAuthentication.Username, oAuthentication.Password, oAuthentication.EndpointRequestToken);
                }

                if (VaspAuthToken != null) {
                    expeditionResponse = new ExpeditionResponse();
                }
            } catch (System.Exception ex) {
                string message = "TRezelaController.Issue()" + Environment.NewLine
                                                       + ex.Message + Environment.NewLine
                                                       + ((ex.InnerException != null) ? ex.InnerException.Message : string.Empty) + Environment.NewLine
                                                       + ex.StackTrace + Environment.NewLine;

                _smartApp.Logger.Error(message);
            }

            return expeditionResponse;
        }

        /// <summary>
        /// Runs the synchronous check with no company and returns, as a completed task, whether it
        /// produced a response.
        /// </summary>
        public System.Threading.Tasks.Task<object> TestConnectionV2() => System.Threading.Tasks.Task.FromResult((object)(TestConnection(null) != null));
    }

    /// <summary>
    /// Serializes properties as the default resolver does, except that every DateTime or nullable
    /// DateTime property gets a ShouldSerialize that always returns false, so date values never
    /// appear in the JSON.
    /// </summary>
    public class IgnoreDateTimePropertiesResolver : DefaultContractResolver {
        public IgnoreDateTimePropertiesResolver() : base() {

        }

        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization) {
            JsonProperty property = base.CreateProperty(member, memberSerialization);

            if (property.PropertyType == typeof(DateTime) || property.PropertyType == typeof(DateTime?)) {
                property.ShouldSerialize = instance =>
                {
                    return false;
                };
            }


            return property;
        }
    }
}
