/*
 * Connects the carrier's HTTP API to the shipping provider contract: it gets a bearer token,
 * creates a shipment, reads its details and label, and builds the expedition response. Issue is
 * the main path. It reuses a cached token or calls GetAccessToken, posts the shipment as JSON,
 * then uses the same generated reference to fetch tracking details and a PDF label that is encoded
 * as Base64. The Authentication and Account properties must be set to the carrier's own types
 * before Issue, Print or the connection tests run, because each of those methods casts them. The
 * token is kept on the instance and shared by later Issue calls.
 */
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
using CytaRa.Models.Viadireta;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace CytaRa.Provider.ViaDireta
{
    public class ViaDiretaController : IProvider
    {

        public ViaDiretaController(ISmartApp smartApp)
        {
            // The app supplies the logger, and every utility created below is given it.
            _app = smartApp;
        }

        #region Properties

        /// <summary>
        /// Defaults to this carrier. It is the key for the provider and print-file-type lookups in
        /// Issue and Print.
        /// </summary>
        private ShipType _shipType = ShipType.ViaDireta;
        public ShipType ShipType { get => _shipType; set => _shipType = value; }

        private ICarrierAuthentication _authentication;
        public ICarrierAuthentication Authentication { get => _authentication; set => _authentication = value; }

        private ICarrierAccount _account;
        public ICarrierAccount Account { get => _account; set => _account = value; }

        private ISmartApp _app;

        public bool CanAttachDocuments => false;

        public bool CanAttachDocumentsSage => false;

        public bool CanSendEmails => false;

        /// <summary>
        /// Cached across Issue calls. Issue requests a new token only while this is null, and it
        /// sets it back to null when authentication fails.
        /// </summary>
        private ViaDiretaAuthResponse _viadiretaAuthToken;
        /// <summary>
        /// Holds the error text from the last token request, which Issue returns when it cannot
        /// authenticate.
        /// </summary>
        private string AuthMessage { get; set; }
        private ViaDiretaAuthResponse ViadiretaAuthToken
        {
            get { return _viadiretaAuthToken; }
            set { _viadiretaAuthToken = value; }
        }

        #endregion


        #region Private Functions


        /// <summary>
        /// Posts the credentials as a form body and stores both the parsed response and the error
        /// text. It returns true only when the token type equals "bearer" in any letter case and
        /// the access token is not empty. If an exception is thrown, it is logged and the result is
        /// false. The stored token then keeps whatever value it had before.
        /// </summary>
        private bool GetAccessToken(string username, string password, string endpoint)
        {
            bool result = false;
            // SystemDefault leaves the choice of TLS version to the operating system.
            System.Net.SecurityProtocolType SecurityProtocol = System.Net.SecurityProtocolType.SystemDefault;

            try
            {
                // Escaping keeps an '&' or '=' inside a credential from splitting the form fields,
                // and a null credential is sent as an empty value.
                string strBody = $"username={Uri.EscapeDataString(username ?? string.Empty)}&password={Uri.EscapeDataString(password ?? string.Empty)}";

                // Only this masked copy of the body is logged, so the password never reaches the
                // log.
                string strLog = $"username={username}&password=*****";

                _app.Logger.Info(string.Format("ViaDiretaController ::  GetAccessToken ::  cd: {0} :: request {1}", endpoint, strLog));

                HTTPUtility.EXECUTE<ViaDiretaAuthResponse>(endpoint,
                    "",
                    "POST",
                    strBody,
                    null,
                    out ViaDiretaAuthResponse response,
                    out string responseout,
                    out string errorMessage,
                    "application/x-www-form-urlencoded",
                    30000,
                    SecurityProtocol
                    );

                ViadiretaAuthToken = response;
                AuthMessage = errorMessage;

                result = ViadiretaAuthToken != null && ViadiretaAuthToken.token_type.ToLower() == "bearer" && !string.IsNullOrEmpty(ViadiretaAuthToken.access_token);

            }
            catch (Exception e)
            {
                var message = $"ViaDiretaController:GetAccessToken:error occurred: {e.Message}\n {(e.InnerException != null ? e.InnerException.Message : string.Empty)}\n {e.StackTrace}";

                _app.Logger.Error(message);
            }

            return result;
        }



        #endregion


        #region Public Functions

        /// <summary>
        /// Returns null when any step throws, for example when Authentication or Account is not of
        /// the carrier's type. Otherwise it returns a response whose Success depends only on
        /// whether the shipment details could be read back.
        /// </summary>
        public ExpeditionResponse Issue(Expedition ExpeditionDetails, CompanyType company)
        {
            ExpeditionResponse expeditionResponse = null;

            try
            {
                var auth = (ViaDiretaAuthentication)this.Authentication;
                var account = (ViaDiretaAccount)this.Account;
                ShipUtility shipUtility = new ShipUtility(_app);


                if (ViadiretaAuthToken == null)
                {
                    // If authentication fails, the token cleared below sends control to the else
                    // branch, which reports AuthMessage.
                    var authenticated = GetAccessToken(auth.Username, auth.Password, auth.EndpointRequestToken);
                    if (!authenticated)
                    {
                        ViadiretaAuthToken = null;
                    }
                }

                if (ViadiretaAuthToken != null)
                {


                    // The reference is a random number padded with zeros to at least seven digits.
                    // For example, 4321 becomes "0004321", and values up to 999999998 give nine
                    // digits. The same value is used as NumServico, as Referencia and in the
                    // detail URLs.
                    string referencia = new string(string.Format("{0:D7}", new Random().Next(0, 999999999)).Take(26).ToArray());
                    // Each field is cut to its length limit with Take. A null source with ?. gives
                    // new string(null), which is an empty string. The two address lines and the
                    // description and comment are each joined with a newline only when the second
                    // part is present.
                    var viadiretaCreateShipment = new ViaDiretaCreateShipment
                    {
                        NumConta = auth.Account,
                        NumServico = referencia,
                        DataServico = DateTime.Now.AddDays(1).ToString("dd/MM/yyyy"),
                        Nome = new string(ExpeditionDetails.Unloading.Entity?.Take(120).ToArray()),
                        Morada = new string((ExpeditionDetails.Unloading.Address1 + (!string.IsNullOrEmpty(ExpeditionDetails.Unloading.Address2) ? "\n" + ExpeditionDetails.Unloading.Address2 : string.Empty)).Take(170).ToArray()),
                        CodPost = new string(ExpeditionDetails.Unloading.PostCode?.Take(8).ToArray()),
                        LocPost = new string(ExpeditionDetails.Unloading.County?.Take(50).ToArray()),
                        EMAIL = new string(ExpeditionDetails.Unloading.Email?.Take(120).ToArray()),
                        Contacto = new string(ExpeditionDetails.Unloading.PhoneNumber?.Take(80).ToArray()),
                        Telefone = new string(ExpeditionDetails.Unloading.MobileNumber?.Take(12).ToArray()),
                        Pais = new string(ExpeditionDetails.Unloading.Country?.Take(2).ToArray()),
                        NumVolumes = (int)ExpeditionDetails.Package.Volumes,
                        Peso = (float)ExpeditionDetails.Package.Weight,
                        Valor = 16f,
                        SlotHoraria = new string("TIME_SLOT".Take(20).ToArray()),
                        TipoServico = new string("SRV".Take(3).ToArray()),
                        Material_Recolha = new string(string.Empty.Take(150).ToArray()),
                        Material_Entrega = new string(string.Empty.Take(150).ToArray()),
                        Observacoes = new string((ExpeditionDetails.Package.Description + (!string.IsNullOrEmpty(ExpeditionDetails.Package.Comment) ? "\n" + ExpeditionDetails.Package.Comment : string.Empty)).Take(300).ToArray()),
                        Referencia = new string(referencia.Take(30).ToArray()),
                    };

                    var jsonrequest = JsonConvert.SerializeObject(viadiretaCreateShipment);

                    Dictionary<string, string> httpHeaders = new Dictionary<string, string>();
                    // The same header dictionary is reused for the create call and both detail
                    // calls.
                    httpHeaders.Add("Authorization", "Bearer " + ViadiretaAuthToken.access_token);


                    _app.Logger.Info($"ViaDiretaExpeditionController:Issue -- :: endpoint {auth.EndpointShipment} :: request {jsonrequest}");


                    // The response body is discarded. Only errorMessage decides whether the detail
                    // calls run, and result is overwritten below.
                    bool result = HTTPUtility.EXECUTE<object>(
                        auth.EndpointShipment,
                        "",
                        "POST",
                        jsonrequest,
                        httpHeaders,
                        out _,
                        out string responseout,
                        out string errorMessage,
                        "application/json",
                        30000,
                        System.Net.SecurityProtocolType.SystemDefault
                        );


                    ViaDiretaTrackShipmentResponse track = null;
                    string fileContent = string.Empty;


                    if (string.IsNullOrEmpty(errorMessage))
                    {
                        string responseoutDetails = null, http_metaDetails = null, errorDetails = null;
                        // Builds the details path from the reference and account. For reference
                        // "0004321" and account "123", the path is "get/Detalhe/0004321/C/123".
                        result = HTTPUtility.GET(auth.EndpointShipment, "get/Detalhe/" + referencia + "/C/" + auth.Account,
                                        httpHeaders, ref responseoutDetails, ref http_metaDetails, ref errorDetails);

                        if (result && !string.IsNullOrEmpty(responseoutDetails))
                        {

                            // Success later depends on this object, so a create call that worked
                            // but has no readable details is reported as a failure.
                            track = JsonConvert.DeserializeObject<ViaDiretaTrackShipmentResponse>(responseoutDetails);
                            // The same path with "/N" returns the label. Only a response with a
                            // PDF content type is stored. Any other content leaves fileContent
                            // empty.
                            using (var res = HTTPUtility.GETHttpWebResponse(auth.EndpointShipment, "get/Detalhe/" + referencia + "/C/" + auth.Account + "/N", httpHeaders))
                            {

                                //has fileContent
                                if (res != null && res.ContentType.ToLower() == "application/pdf")
                                {
                                    // The stream is copied into a temp file and read back as bytes
                                    // for Base64. The file is deleted after the read.
                                    string tempFile = Path.GetTempFileName();
                                    using (FileStream fs = File.OpenWrite(tempFile))
                                    {
                                        using (Stream rrs = res.GetResponseStream())
                                        {
                                            rrs.CopyTo(fs);
                                            rrs.Close();
                                        }

                                        fs.Close();
                                    }

                                    if (File.Exists(tempFile))
                                    {
                                        fileContent = Convert.ToBase64String(File.ReadAllBytes(tempFile));
                                        File.Delete(tempFile);
                                    }


                                    res.Close();
                                }
                            }
                        }
                    }


                    TransactionID transID = new TransactionID();
                    // Splits the expedition reference into the document, serial and number that
                    // are used in the response and the file name.
                    transID.FromString(ExpeditionDetails.Reference);


                    var provider = shipUtility.GetProviderByID((int)ShipType);
                    // Looks up the account's chosen print file type, which gives the file name
                    // extension and the IsBase64 flag.
                    var filetype = shipUtility.GetProviderPrintFileTypeByID(account.PrintFileTypeID, (int)ShipType);


                    // TrackingID is the provider's tracking link with "%p" replaced by the
                    // reference. A sample file name has the form "FT-A-12-0004321.pdf".
                    expeditionResponse = new ExpeditionResponse
                    {
                        Success = track != null,
                        ProviderID = referencia,
                        TrackingID = provider.trackingLink.Replace("%p", referencia),
                        URL = string.Empty,
                        FileContent = fileContent,
                        CreatedAt = DateTime.Now,
                        Doc = transID.TransDocument,
                        DocSerial = transID.TransSerial,
                        DocNumber = (int)transID.TransDocNumber,
                        FileName = string.Format("{0}-{1}-{2}-{3}.{4}", transID.TransDocument, transID.TransSerial, transID.TransDocNumber, referencia, filetype.extension),
                        IsBase64 = filetype.isBase64
                    };


                    // track is set only when errorMessage is empty, so in this branch track is
                    // always null and the error text is added.
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        expeditionResponse.ReturnMessages.Add(track != null ? track.Estado : errorMessage);
                    }

                    // On success the shipment status is the only message added.
                    if (track != null)
                    {
                        expeditionResponse.ReturnMessages.Add(track.Estado);
                    }

                }
                else
                {
                    // No token means no shipment is sent, and the failure carries the error text
                    // from the token request.
                    expeditionResponse = new ExpeditionResponse { Success = false };
                    expeditionResponse.ReturnMessages.Add(AuthMessage);
                }

            }
            catch (Exception e)
            {
                var error = $"ViaDiretaExpeditionController:Issue:error occurred: {e.Message}\n {(e.InnerException != null ? e.InnerException.Message : string.Empty)}\n {e.StackTrace}";
                _app.Logger.Error(error);
            }


            return expeditionResponse;
        }

        /// <summary>
        /// Opens the URL with its default handler when one is set. Issue always sets URL to an
        /// empty string, so for its responses this only passes the object through.
        /// </summary>
        public ExpeditionResponse OnIssue(ExpeditionResponse expeditionResponse)
        {
            if (!string.IsNullOrEmpty(expeditionResponse?.URL))
            {
                System.Diagnostics.Process.Start(expeditionResponse.URL);
            }
            return expeditionResponse;
        }

        /// <summary>
        /// Finds the printer by the account's hardware ID and the print file type by the account's
        /// type ID. It sends "epl" files as raw data and any other type through the Windows
        /// printer. It returns false when the type list is null, when no type matches, or when
        /// anything throws.
        /// </summary>
        public bool Print(string fileName)
        {
            bool result = false;
            try
            {
                var account = (ViaDiretaAccount)this.Account;

                var printerUtility = new PrinterUtility(_app);


                var confHardware = printerUtility.GetPrinterByHardwareID(account.HardwareID);



                var dataSource = new ExtensibilityHelper(_app);

                var fileTypeList = dataSource.GetListOfShipProviderPrintFileTypes(this.ShipType);

                if (fileTypeList != null)
                {
                    var printFileType = fileTypeList.Where(o => o.id == account.PrintFileTypeID).FirstOrDefault();
                    if (printFileType != null)
                    {
                        switch (printFileType.extension.ToLower())
                        {
                            case "epl":
                                var rawPrinter = new RawPrinter(_app);
                                result = rawPrinter.Print(confHardware.DeviceLDNName, fileName);
                                break;
                            default:
                                var printer = new WindowsPrinter(SmartApp: _app);
                                result = printer.Print(confHardware.DeviceLDNName, fileName);
                                break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                var message = $"ViaDireta:Print:error occurred: {e.Message}\n {(e.InnerException != null ? e.InnerException.Message : string.Empty)}\n {e.StackTrace}";

                _app.Logger.Error(message);
            }

            return result;
        }


        /// <summary>
        /// Runs a full Issue with a sample expedition stored as an embedded JSON resource, so the
        /// test sends a real create request to the configured endpoint.
        /// </summary>
        public ExpeditionResponse TestConnection(CompanyType company)
        {
            var result = JsonConvert.DeserializeObject<Expedition>(Properties.Resources.expeditionRequest);

            return Issue(result, company);
        }

        /// <summary>
        /// Checks only that a token can be obtained and wraps the result in a completed Task. As a
        /// side effect, the token is stored on the instance.
        /// </summary>
        public Task<object> TestConnectionV2()
        {
            var auth = (ViaDiretaAuthentication)this.Authentication;

            return Task.FromResult((object)GetAccessToken(auth.Username, auth.Password, auth.EndpointRequestToken));
        }


        #endregion


    }
}
