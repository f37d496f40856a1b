/*
 * Creates UPS shipments and prints their labels. Issue first makes sure a token is held,
 * requesting one through GenerateAuthToken with the client-credentials grant when none is stored.
 * It then builds a shipment request with the company as shipper and the expedition's unloading
 * data as recipient, posts it as JSON, and maps the reply into an ExpeditionResponse carrying the
 * shipment number, tracking link and label image. The token lives in a private field shared by
 * every call on the instance, and Authentication and Account must be set before Issue or Print
 * runs. Print sends a saved label file to the account's printer, and TestConnection runs Issue on
 * a sample expedition.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;

using HtmlAgilityPack;

using S50cSys22;

using Newtonsoft.Json;

using SmartFramework.Core.Models;
using SmartFramework.Core.Printers;
using SmartFramework.Sage50c.EF;
using SmartFramework.Sage50c.Interfaces;
using SmartFramework.Sage50c.Printers;
using SmartFramework.Sage50c.Utilities;

using CytaRa.Helpers;
using CytaRa.Interfaces;
using CytaRa.Models;
using CytaRa.Models.UPS;
using CytaRa.Models.UPS.Auth;
using CytaRa.Models.UPS.Shipment;
using CytaRa.Models.UPS.ShipmentResponse;
using CytaRa.Models.UPS.ShipmentResponseError;

namespace CytaRa.Provider.UPS
{
    public class UPSController : IProvider
    {

        #region Propriedades
        private ICarrierAuthentication _authentication;
        private ICarrierAccount _account;
        private ISmartApp _smartApp;

        /// <summary>
        /// Backing field for the token; it stays null until GenerateAuthToken stores a response,
        /// and Issue requests a token only while it is null.
        /// </summary>
        private UPSAuthResponse uPSAuthToken;
        /// <summary>
        /// Defaults to UPS; its integer value is the ID used to look up the provider record and its
        /// print file types.
        /// </summary>
        private ShipType _shipType = ShipType.UPS;
        #endregion


        #region InfoTranspPlugin

        public UPSController(ISmartApp smartApp)
        {
            _smartApp = smartApp;
        }

        public ShipType ShipType { get => _shipType; set => _shipType = value; }

        public ICarrierAuthentication Authentication { get => _authentication; set => _authentication = value; }
        public ICarrierAccount Account { get => _account; set => _account = value; }

        public bool CanAttachDocuments => false;
        public bool CanAttachDocumentsSage => false;
        public bool CanSendEmails => false;


        /// <summary>
        /// Holds the error text from the last token request, which Issue returns to the caller when
        /// no token could be obtained.
        /// </summary>
        private string AuthMessage { get; set; }

        private UPSAuthResponse UPSAuthToken
        {
            get => uPSAuthToken;
            set => uPSAuthToken = value;
        }


        #endregion



        #region IProvider

        #region Métodos Privados

        /// <summary>
        /// Requests an OAuth client-credentials token, stores the response and any error text in
        /// the shared fields, and returns true only for a non-null response of type bearer with a
        /// non-empty access token. Issue does not use this return value; it checks only whether
        /// UPSAuthToken is non-null. Exceptions are logged and give false.
        /// </summary>
        private bool GenerateAuthToken(string clientId, string clientSecret, string endpoint)
        {
            var authToken = false;
            try
            {
                string grant_type = "client_credentials";

                // Basic credentials are "clientId:clientSecret" as ASCII, Base64-encoded; for
                // example, clientId "id" and secret "s" give "id:s", which encodes to "aWQ6cw==".
                var merchantCredentials = Convert.ToBase64String(Encoding.ASCII.GetBytes(clientId + ":" + clientSecret));

                var additionalheaders = new Dictionary<string, string>
                {
                     { "Authorization", "Basic " + merchantCredentials}
                };

                UPSAuthResponse response;
                string responseText, errorMessage;

                // The grant goes in a form-urlencoded body, "grant_type=client_credentials", with
                // the Basic header added to the request.
                HTTPUtility.EXECUTE(endpoint, "", "POST", "grant_type=" + grant_type, additionalheaders, out response, out responseText, out errorMessage, "application/x-www-form-urlencoded");

                // The response is stored even when the check below fails, so a later Issue call
                // sees a non-null token and skips re-authentication.
                UPSAuthToken = response;
                AuthMessage = errorMessage;

                // The token type is compared case-insensitively by lowering it, so "Bearer" and
                // "bearer" both pass.
                authToken = (UPSAuthToken != null) && (UPSAuthToken.TokenType.ToLower() == "bearer") && (!string.IsNullOrEmpty(UPSAuthToken.AccessToken));
            }
            catch (Exception e)
            {
                var message = "Error: " + e.Message + " - InnerEx: " + (e.InnerException != null ? e.InnerException.Message : string.Empty) + " - StackTrace: " + e.StackTrace + " - ";
                _smartApp.Logger.Error(message);
            }

            return authToken;
        }




        #endregion


        #region Métodos Públicos
        /// <summary>
        /// Builds and posts one shipment and returns the mapped result. If an exception occurs
        /// before the response object is created, the catch logs it and null is returned. If no
        /// token can be obtained, a failed response holding the authentication error is returned.
        /// </summary>
        public CytaRa.Models.ExpeditionResponse Issue(Expedition ExpeditionDetails, CompanyType company)
        {
            ExpeditionResponse expeditionResponse = null;
            try
            {
                // Both casts require UPS-specific Authentication and Account objects. Any other
                // type throws here, and the catch turns that into a logged error and a null
                // result.
                var authentication = (UPSAuthentication)Authentication;
                var account = (UPSAccount)Account;
                var shipUtility = new ShipUtility(_smartApp);

                if (UPSAuthToken == null)
                {
                    UPSAuthentication UPSAuth = (UPSAuthentication)Authentication;
                    // The token URL is the shipment base endpoint with the auth path appended
                    // directly, with no separator inserted, so one of the two parts must carry the
                    // slash.
                    GenerateAuthToken(UPSAuth.ClientID, UPSAuth.ClientSecret, UPSAuth.EndpointShipment + UPSAuth.EndpointShipmentAuth); //Get a new token
                }


                if (UPSAuthToken != null)
                {
                    //Issue shipment
                    var shipping = new ShippingModel();

                    var shipmentRequest = new ShipmentRequest()
                    {
                        Request = new Request()
                        {
                            SubVersion = "1801",
                            RequestOption = "nonvalidate",
                            TransactionReference = new TransactionReference()
                            {
                                CustomerContext = ""
                            }
                        }
                    };

                    // The shipper is the company record, and its ShipperNumber comes from the
                    // authentication settings. The expedition reference is appended to the
                    // description text.
                    Shipment shipment = new Shipment()
                    {
                        Description = "Packages 2 lbs" + ExpeditionDetails.Reference,
                        Shipper = new Shipper()
                        {
                            Name = company.Name,
                            AttentionName = company.Name,
                            TaxIdentificationNumber = company.FiscalNumber,
                            Phone = new Phone()
                            {
                                Number = company.Telephone,
                                Extension = ""
                            },
                            ShipperNumber = authentication.ShipperNumber,
                            FaxNumber = "",
                            Address = new Address()
                            {
                                AddressLine = company.Address,
                                City = company.PostalCodeLocality,
                                StateProvinceCode = "",
                                PostalCode = company.PostalCode,
                                CountryCode = company.CountryID
                            }
                        }
                    };

                    // Recipient details all come from the expedition's Unloading section, with
                    // County used as the city.
                    shipment.ShipTo = new ShipTo()
                    {
                        Name = ExpeditionDetails.Unloading.Entity,
                        AttentionName = ExpeditionDetails.Unloading.Entity,
                        Phone = new Phone()
                        {
                            Number = ExpeditionDetails.Unloading.PhoneNumber
                        },
                        Address = new Address()
                        {
                            AddressLine = ExpeditionDetails.Unloading.Address1,
                            City = ExpeditionDetails.Unloading.County,
                            PostalCode = ExpeditionDetails.Unloading.PostCode,
                            CountryCode = ExpeditionDetails.Unloading.Country
                        },
                        Residential = ""
                    };

                    // Ship-from repeats the shipper's company data field for field.
                    shipment.ShipFrom = new ShipFrom()
                    {
                        Name = company.Name,
                        AttentionName = company.Name,
                        Phone = new Phone()
                        {
                            Number = company.Telephone,
                            Extension = ""
                        },
                        FaxNumber = "",
                        Address = new Address()
                        {
                            AddressLine = company.Address,
                            City = company.PostalCodeLocality,
                            StateProvinceCode = "",
                            PostalCode = company.PostalCode,
                            CountryCode = company.CountryID
                        }
                    };

                    // Charges are billed to the same shipper number used above.
                    shipment.PaymentInformation = new PaymentInformation()
                    {
                        ShipmentCharge = new ShipmentCharge()
                        {
                            Type = "01",
                            BillShipper = new BillShipper()
                            {
                                AccountNumber = authentication.ShipperNumber
                            }
                        }
                    };

                    shipment.Service = new Service()
                    {
                        Code = "03"
                    };

                    // Package dimensions are sent in centimetres and the weight in kilograms; the
                    // numeric values are converted to strings with ToString.
                    shipment.Package = new Models.UPS.Shipment.Package()
                    {
                        Packaging = new Packaging()
                        {
                            Code = "02",
                            Description = "Packaging"
                        },
                        Dimensions = new Dimensions()
                        {
                            UnitOfMeasurement = new UnitOfMeasurement()
                            {
                                Code = "CM"
                            },
                            Length = ExpeditionDetails.Package.Length.ToString(),
                            Width = ExpeditionDetails.Package.Width.ToString(),
                            Height = ExpeditionDetails.Package.Height.ToString(),
                        },
                        PackageWeight = new PackageWeight()
                        {
                            UnitOfMeasurement = new UnitOfMeasurement()
                            {
                                Code = "KGS"
                            },
                            Weight = ExpeditionDetails.Package.Weight.ToString(),
                        }
                    };

                    shipmentRequest.Shipment = shipment;

                    // The label is requested as a GIF image, and its content ends up in
                    // FileContent below.
                    shipmentRequest.LabelSpecification = new LabelSpecification()
                    {
                        LabelImageFormat = new LabelImageFormat()
                        {
                            Code = "GIF"
                        }
                    };

                    shipping.ShipmentRequest = shipmentRequest;

                    // The request is wrapped in ShippingModel so the serialized JSON has
                    // ShipmentRequest as its top-level property.
                    var jsonShipRequest = JsonConvert.SerializeObject(shipping, Formatting.Indented);

                    var additionalheaders = new Dictionary<string, string>()
                    {
                        { "Authorization", "Bearer " + UPSAuthToken.AccessToken }
                    };

                    ShipmentResponseModel shipmentResponse;
                    ShipmentResponseError shipmentResponseError;
                    string exception, exceptionMessage;


                    // The POST goes to the base endpoint plus the request path. shipmentResponse
                    // feeds the success fields and the label, and shipmentResponseError feeds the
                    // error messages.
                    HTTPUtility.EXECUTE(authentication.EndpointShipment + authentication.EndpointShipmentRequest, "", "POST", jsonShipRequest, additionalheaders, out shipmentResponse, out shipmentResponseError, out exception, out exceptionMessage);


                    // The expedition reference is parsed into document, serial and number, which
                    // name the label file and fill the Doc fields of the response.
                    TransactionID trans = new TransactionIDClass();
                    trans.FromString(ExpeditionDetails.Reference);
                    // Stays empty, so nothing is inserted between the number and the extension in
                    // the file name.
                    string copyHeader = string.Empty;

                    var provider = shipUtility.GetProviderByID((int)ShipType);

                    //print file type info
                    var printFileType = shipUtility.GetProviderPrintFileTypeByID(account.PrintFileTypeID, (int)ShipType);

                    // Success only means a response body was parsed, whereas ProviderID and
                    // TrackingID are filled only when the response status code reads "1".
                    expeditionResponse = new ExpeditionResponse()
                    {
                        Success = (shipmentResponse != null),
                        ProviderID = shipmentResponse?.ShipmentResponse?.Response?.ResponseStatus?.Code?.ToString() == "1" ? shipmentResponse?.ShipmentResponse?.ShipmentResults?.ShipmentIdentificationNumber : null,
                        TrackingID = shipmentResponse?.ShipmentResponse?.Response?.ResponseStatus?.Code?.ToString() == "1" ? provider.trackingLink.Replace(ShipConstant.INFO_TRACKING, shipmentResponse?.ShipmentResponse?.ShipmentResults?.ShipmentIdentificationNumber) : null,
                        CreatedAt = DateTime.Now,
                        Doc = trans.TransDocument,
                        DocSerial = trans.TransSerial,
                        DocNumber = (int)trans.TransDocNumber,
                        FileName = string.Format("{0}_{1}_{2}{3}.{4}", trans.TransDocument, trans.TransSerial, trans.TransDocNumber, copyHeader, printFileType.extension),
                        FileNameExtension = printFileType.extension,
                        IsBase64 = printFileType.isBase64,
                        FileContent = shipmentResponse?.ShipmentResponse?.ShipmentResults?.PackageResults?.FirstOrDefault()?.ShippingLabel?.GraphicImage
                    };

                    // Error messages are collected only when the error model and its Errors list
                    // are both non-null, and each error's Message is appended in order.
                    if ((shipmentResponseError != null) && (shipmentResponseError?.Response?.Errors != null))
                        expeditionResponse.ReturnMessages.AddRange(shipmentResponseError.Response.Errors.Select(x => x.Message).ToList());
                }
                else
                {
                    expeditionResponse = new ExpeditionResponse() { Success = false };
                    expeditionResponse.ReturnMessages.Add(AuthMessage);
                }
            }
            catch (Exception e)
            {
                var message = "Ship Error: " + e.Message + " - InnerEx: " + (e.InnerException != null ? e.InnerException.Message : string.Empty) + " - StackTrace: " + e.StackTrace + " - ";
                _smartApp.Logger.Error(message);
            }
            return expeditionResponse;
        }


        /// <summary>
        /// Opens the response URL with the system's default handler when one is set. A null
        /// response or an empty URL passes through unchanged.
        /// </summary>
        public ExpeditionResponse OnIssue(ExpeditionResponse expeditionResponse)
        {
            if (!string.IsNullOrEmpty(expeditionResponse?.URL))
            {
                Process.Start(expeditionResponse.URL);
            }
            return expeditionResponse;
        }


        /// <summary>
        /// Prints a label file on the printer tied to the account's HardwareID and returns false
        /// when no matching print file type is found or an exception is logged.
        /// </summary>
        public bool Print(string fileName)
        {
            var success = false;

            try
            {
                //select printers
                var account = (UPSAccount)Account;
                var printerUtility = new PrinterUtility(_smartApp);
                var printer = printerUtility.GetPrinterByHardwareID(account.HardwareID);

                var extensibilityHelper = new ExtensibilityHelper(_smartApp);
                // The print file type is looked up by the account's PrintFileTypeID; a null list
                // or no match leaves printFileType null, and nothing is printed.
                var printFileType = extensibilityHelper.GetListOfShipProviderPrintFileTypes(ShipType)?.Where(x => x.id == account.PrintFileTypeID).FirstOrDefault();
                if (printFileType != null)
                {
                    //print pdf
                    if (printFileType.extension.ToLower() == "pdf")
                    {
                        var rawPrinter = new SmartFramework.Sage50c.Printers.RawPrinter(_smartApp);
                        success = rawPrinter.Print(printer.DeviceLDNName, fileName);
                    }
                    else //print image
                    {
                        var windowsPrinter

                 = new SmartFramework.Core.Printers.WindowsPrinter(_smartApp);
                        success = windowsPrinter.Print(printer.DeviceLDNName, fileName);
                    }
                }
            }
            catch (Exception e)
            {
                var message = "Ship Error: " + e.Message + " - InnerEx: " + (e.InnerException != null ? e.InnerException.Message : string.Empty) + " - StackTrace: " + e.StackTrace + " - ";
                _smartApp.Logger.Error(message);
            }

            return success;
        }

        /// <summary>
        /// Deserializes a sample expedition from the embedded resources and runs a full Issue with
        /// it, so a successful test performs a real shipment request.
        /// </summary>
        public ExpeditionResponse TestConnection(CompanyType company)
        {
            var expeditionRequest = JsonConvert.DeserializeObject<Expedition>(Properties.Resources.expeditionRequest);
            return Issue(expeditionRequest, company);
        }

        /// <summary>
        /// This provider has no asynchronous connection test, so the call always throws
        /// NotSupportedException.
        /// </summary>
        public Task<object> TestConnectionV2()
        {
            throw new NotSupportedException();
        }

        #endregion
        #endregion
    }
}
