/*
 * Books a shipment with TNT and prints its labels. Issue builds a shipment object from the sending
 * company and the expedition, serializes it to XML through a temp file and posts it to the
 * configured shipment endpoint. If the reply starts with "ok=", it posts a CONFIRM request with
 * the returned token and parses that reply into a success, error or parse-error object. It then
 * maps the result into an ExpeditionResponse, using the Sage transaction reference and provider
 * records. Authentication and Account must be set to TNTAuthentication and TNTAccount first, or
 * the casts fail. Print sends a file to the account's printer using raw or Windows printing.
 */
using SmartFramework.Core.Converters;
using SmartFramework.Core.Interfaces;
using SmartFramework.Core.Models;
using SmartFramework.Core.Printers;
using SmartFramework.Core.Utilities;
using SmartFramework.Sage50c.EF;
using SmartFramework.Sage50c.Printers;
using SmartFramework.Sage50c.Utilities;
using Newtonsoft.Json;
using S50cSys22;
using CytaRa.Helpers;
using CytaRa.Interfaces;
using CytaRa.Models;
using CytaRa.Models.TNT;
using CytaRa.Models.TNT.Shipment;
using CytaRa.Models.TNT.ShipmentResponse;
using CytaRa.Models.TNT.ShipmentResponseError;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Xml.Serialization;
using ISmartApp = SmartFramework.Sage50c.Interfaces.ISmartApp;

namespace CytaRa.Provider.TNT
{
    /// <summary>
    /// Controller to manage TNT expeditions
    /// </summary>
    public class TNTController : IProvider
    {
        #region Variables
        // Local
        private ICarrierAuthentication _authentication;
        private ICarrierAccount _account;
        /// <summary>
        /// May be null when the parameterless constructor is used; Issue then skips the provider
        /// lookups and logging.
        /// </summary>
        private ISmartApp _smartApp;

        // Constant
        private ShipType _shipType = ShipType.TNT;
        #endregion

        #region Constructors
        /// <summary>
        /// Leaves the smart app null, so only Issue, which null-checks it, can run fully.
        /// </summary>
        public TNTController()
        {
        }

        public TNTController(ISmartApp smartApp) : this()
        {
            this._smartApp = smartApp;
        }
        #endregion

        #region Properties
        public ShipType ShipType { get => _shipType; set => _shipType = value; }
        public ICarrierAuthentication Authentication { get => _authentication; set => _authentication = value; }
        public ICarrierAccount Account { get => _account; set => _account = value; }

        /// <summary>
        /// The provider offers no document attachment and no email sending.
        /// </summary>
        public bool CanAttachDocuments => false;
        public bool CanAttachDocumentsSage => false;
        public bool CanSendEmails => false;
        #endregion

        #region Public Methods
        /// <summary>
        /// Management of Issue Expedition
        /// </summary>
        /// <param name="ExpeditionDetails"></param>
        /// <returns></returns>
        public ExpeditionResponse Issue(Expedition ExpeditionDetails, CompanyType company)
        {
            // Passed by ref to both HTTPUtility.EXECUTE calls, so whatever the first post writes
            // into them is carried into the confirm post.
            string authenticationUsername = null;
            string authenticationPassword = null;
            // Stays null if any step throws, so callers get null rather than a failed response on
            // an exception.
            ExpeditionResponse expeditionResponse = null;
            string filenamepath = string.Empty;
            try
            {
                TNTAuthentication TNTAuthentication = (TNTAuthentication)Authentication;
                TNTAccount tNTAccount = (TNTAccount)Account;

                ShipUtility shipProcessor = new ShipUtility(this._smartApp);

                // GetTempFileName creates the file on disk; the finally block deletes it whether
                // or not the shipment succeeds.
                filenamepath = Path.GetTempFileName();

                // SHIPMENTBUILD
                Shipment shipmentBuild = new Shipment();
                shipmentBuild.LOGIN = new Login
                {
                    COMPANY = TNTAuthentication.Company,
                    PASSWORD = TNTAuthentication.Password,
                };

                #region SHIPMENT
                ConsignmentBatch consignmentBatch = new ConsignmentBatch();
                // Province and city both come from the company's postal locality with accents
                // removed; the contact name repeats the company name and the dial code repeats the
                // telephone.
                Sender sender = new Sender
                {
                    ACCOUNT = TNTAuthentication.Account,
                    COMPANYNAME = company.Name,
                    STREETADDRESS1 = company.Address,
                    STREETADDRESS2 = company.Address2,
                    POSTCODE = company.PostalCode,
                    PROVINCE = company.PostalCodeLocality.RemoveAccents(),
                    CITY = company.PostalCodeLocality.RemoveAccents(),
                    COUNTRY = company.CountryID,
                    CONTACTTELEPHONE = company.Telephone,
                    CONTACTEMAIL = company.Email,
                    CONTACTNAME = company.Name,
                    CONTACTDIALCODE = company.Telephone,
                };
                // Now
                DateTime now = DateTime.Now;
                // The collection date is the day after the run, formatted day-month-year with
                // dashes.
                now = now.AddDays(1);
                // The preferred and alternative collection windows are both fixed at 09:00 to
                // 18:00, and the collection address repeats the sender's data.
                sender.COLLECTION = new Collection
                {
                    SHIPDATE = now.ToString("dd-MM-yyyy"),
                    PREFCOLLECTTIME = new PrefCollectTime
                    {
                        FROM = "09:00",
                        TO = "18:00"
                    },
                    ALTCOLLECTTIME = new AltCollectTime
                    {
                        FROM = "09:00",
                        TO = "18:00"
                    },
                    COLLINSTRUCTIONS = string.Empty,
                    COLLECTIONADDRESS = new CollectionAddress
                    {
                        COMPANYNAME = company.Name,
                        STREETADDRESS1 = company.Address,
                        STREETADDRESS2 = company.Address2,
                        POSTCODE = company.PostalCode,
                        PROVINCE = company.PostalCodeLocality.RemoveAccents(),
                        CITY = company.PostalCodeLocality.RemoveAccents(),
                        COUNTRY = company.CountryID,
                        CONTACTTELEPHONE = company.Telephone,
                        CONTACTEMAIL = company.Email,
                        CONTACTNAME = company.Name,
                        CONTACTDIALCODE = company.Telephone,
                    }
                };
                consignmentBatch.SENDER = sender;

                // The expedition reference is reused as CONREF, CUSTOMERREF and the ACTIVITY
                // CREATE reference, which tie the create request to this consignment.
                Models.TNT.Shipment.Consignment consignment = new Models.TNT.Shipment.Consignment
                {
                    CONREF = ExpeditionDetails.Reference
                };

                Details details = new Details();

                // CITY uses District when it is non-empty and otherwise County, with accents
                // removed; PROVINCE takes County unchanged.
                Receiver receiver = new Receiver
                {
                    COMPANYNAME = ExpeditionDetails.Unloading.Entity,
                    STREETADDRESS1 = ExpeditionDetails.Unloading.Address1,
                    STREETADDRESS2 = ExpeditionDetails.Unloading.Address2,
                    POSTCODE = ExpeditionDetails.Unloading.PostCode,
                    PROVINCE = ExpeditionDetails.Unloading.County,
                    CITY = ((!string.IsNullOrEmpty(ExpeditionDetails.Unloading.District)) ? ExpeditionDetails.Unloading.District : ExpeditionDetails.Unloading.County).RemoveAccents(),
                    COUNTRY = ExpeditionDetails.Unloading.Country,
                    CONTACTTELEPHONE = ExpeditionDetails.Unloading.PhoneNumber,
                    CONTACTEMAIL = ExpeditionDetails.Unloading.Email,
                    CONTACTNAME = ExpeditionDetails.Unloading.Entity,
                    CONTACTDIALCODE = ExpeditionDetails.Unloading.PhoneNumber
                };
                details.RECEIVER = receiver;

                details.CONNUMBER = ExpeditionDetails.Package.Description;
                // "#.##" rounds to two decimals and drops trailing zeros, and a comma decimal
                // separator becomes a dot: 12.345 gives "12.35", 2.5 gives "2.5", 0.5 gives ".5"
                // and 0 gives an empty string.
                details.TOTALWEIGHT = ExpeditionDetails.Package.Weight.ToString("#.##").Replace(",", ".");
                details.TOTALVOLUME = ExpeditionDetails.Package.Volumes.ToString("#.##").Replace(",", ".");
                details.CURRENCY = ExpeditionDetails.Package.Charge;
                details.CUSTOMERREF = ExpeditionDetails.Reference;
                // These codes are fixed values sent with every shipment, independent of the
                // expedition.
                details.CONTYPE = "N";
                details.PAYMENTIND = "S";
                // The item count is the number of package detail entries, sent as text.
                details.ITEMS = ExpeditionDetails.Package.PackageDetails.Count.ToString();
                details.DIVISION = "01";
                details.SERVICE = "T12";
                details.DESCRIPTION = ExpeditionDetails.Package.Description;
                details.DELIVERYINST = string.Empty;

                consignment.DETAILS = details;
                consignmentBatch.CONSIGNMENT = consignment;
                shipmentBuild.CONSIGNMENTBATCH = consignmentBatch;

                #endregion

                #region ACTIVITY
                shipmentBuild.ACTIVITY = new Models.TNT.Shipment.Activity
                {
                    CREATE = new Models.TNT.Shipment.Create
                    {
                        CONREF = ExpeditionDetails.Reference
                    }
                };

                #endregion

                #region POST SHIPMENT

                string xmlString = string.Empty;
                // The XML is written to the temp file and read back as text so it can be embedded
                // in the form body.
                var serializer = new XmlSerializer(typeof(Shipment));
                using (var stream = new FileStream(filenamepath, FileMode.OpenOrCreate))
                {
                    serializer.Serialize(stream, shipmentBuild);
                }

                xmlString = File.ReadAllText(filenamepath);

                #region POST CONFIRM SHIPMENT

                ShipmentResponse shipmentResponseObject = null;
                ShipmentResponseError shipmentResponseErrorObject = null;
                ShipmentResponseErrorParse shipmentResponseErrorParseObject = null;
                // The first post sends the XML as "sdf=" followed by the document; a reply
                // beginning with "ok=" carries the token needed for confirmation.
                string response = HTTPUtility.EXECUTE(TNTAuthentication.EndpointShipment, string.Empty, ContentType.xml, "sdf=" + xmlString, null, ref authenticationUsername, ref authenticationPassword, "POST", 999999999, SecurityProtocolType.SystemDefault);

                if (!string.IsNullOrEmpty(response))
                {
                    // Any other reply, including an empty one, leaves all three result objects
                    // null, so Success is false and no messages are added.
                    if (response.StartsWith("ok="))
                    {
                        // Replace removes every "ok=" in the reply, not only the prefix;
                        // "ok=12345" becomes "CONFIRM=12345".
                        string responsePostShipment = HTTPUtility.EXECUTE(TNTAuthentication.EndpointShipment, string.Empty, ContentType.xml, "CONFIRM=" + response.Replace("ok=", string.Empty), null, ref authenticationUsername, ref authenticationPassword, "POST", 999999999, SecurityProtocolType.SystemDefault);

                        if (!string.IsNullOrEmpty(responsePostShipment))
                        {
                            // The three checks are independent, not else-if, so a reply containing
                            // several markers is deserialized into each matching type.
                            if (responsePostShipment.Contains("<parse_error"))
                            {
                                shipmentResponseErrorParseObject = XmlConverter.DeserializeXml<ShipmentResponseErrorParse>(responsePostShipment);
                            }
                            if (responsePostShipment.Contains("<ERROR"))
                            {
                                shipmentResponseErrorObject = XmlConverter.DeserializeXml<ShipmentResponseError>(responsePostShipment);
                            }
                            if (responsePostShipment.Contains("<CREATE>"))
                            {
                                shipmentResponseObject = XmlConverter.DeserializeXml<ShipmentResponse>(responsePostShipment);
                            }

                        }
                    }
                }

                #endregion
                // Parses the expedition reference as a Sage transaction ID, whose document, serial
                // and number feed the response fields and the file name.
                TransactionID TransactionIDObject = new TransactionIDClass();

                TransactionIDObject.FromString(ExpeditionDetails.Reference);

                UX_SD_Ship_Provider uxShipProvider = null;
                UX_SD_Ship_Provider_PrintFileType uxShipProviderPrintFileType = null;
                string shipmentCode;
                string conNumber;

                // With no consignment number, shipmentCode becomes empty for the file name while
                // conNumber stays null, which suppresses the tracking link.
                shipmentCode = shipmentResponseObject?.Create?.ConNumber ?? string.Empty;
                conNumber = shipmentResponseObject?.Create?.ConNumber;

                // Without a smart app both provider records stay null, so TrackingID is null and
                // the file name ends with a bare dot.
                if (this._smartApp != null)
                {

                    uxShipProvider = shipProcessor.GetProviderByID(((int)this.ShipType));

                    uxShipProviderPrintFileType = shipProcessor.GetProviderPrintFileTypeByID(tNTAccount.PrintFileTypeID, ((int)this.ShipType));

                }

                // Success depends only on a parsed CREATE reply. For document "FT", serial "A",
                // number 12, consignment "GE1" and extension "pdf", FileName is "FTA12GE1.pdf".
                // The tracking link has its "<ID>" placeholder replaced by the consignment number.
                expeditionResponse = new ExpeditionResponse
                {
                    Success = (shipmentResponseObject != null),
                    SuccessCode = (shipmentResponseErrorObject == null) ? conNumber : string.Empty,
                    ProviderID = conNumber,
                    TrackingID = (conNumber != null) ? uxShipProvider?.trackingLink.Replace("<ID>", conNumber) : null,
                    CreatedAt = DateTime.Now,
                    Doc = TransactionIDObject.TransDocument,
                    DocSerial = TransactionIDObject.TransSerial,
                    DocNumber = (int)TransactionIDObject.TransDocNumber,
                    FileName = $"{TransactionIDObject.TransDocument}{TransactionIDObject.TransSerial}{TransactionIDObject.TransDocNumber}{shipmentCode}.{uxShipProviderPrintFileType?.extension}",
                    IsBase64 = false
                };

                // The parse-error reason and each error description are collected so the caller
                // can show why the shipment was not created.
                if (shipmentResponseErrorParseObject != null)
                {
                    expeditionResponse.ReturnMessages.Add(shipmentResponseErrorParseObject.ErrorReason);
                }
                if (shipmentResponseErrorObject?.ERRORS != null)
                {
                    expeditionResponse.ReturnMessages.AddRange(shipmentResponseErrorObject.ERRORS.Select(e => e.DESCRIPTION).ToList());
                }

                #endregion


            }
            catch (Exception ex)
            {
                string errorMessage;

                errorMessage = "Error: " + ex.Message + "\nInner: " + (ex.InnerException != null ? ex.InnerException.Message : String.Empty) + "\nStack: " + ex.StackTrace + "\n";

                // The exception is only logged; the method then returns the null response.
                this._smartApp?.Logger.Error(errorMessage);
            }
            finally
            {
                // Cleanup failures are swallowed so a locked or missing temp file never replaces
                // the shipment result with an exception.
                try
                {
                    if (!string.IsNullOrEmpty(filenamepath))
                    {
                        if (File.Exists(filenamepath))
                        {
                            File.Delete(filenamepath);
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            return expeditionResponse;
        }

        /// <summary>
        /// When the response carries a URL, it is opened with Process.Start; the response is
        /// returned unchanged either way.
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
        /// Prints the document on the printer configured in the account.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public bool Print(string fileName)
        {
            bool result;
            result = false;

            try
            {
                // The printer comes from the account's HardwareID, and the file type is matched by
                // the account's PrintFileTypeID within the file types listed for this ship type.
                var tNTAccount = (TNTAccount)Account;
                PrinterUtility printerUtility = new PrinterUtility(this._smartApp);

                // Get printer using HardwareID from account
                ConfWorkstationHardware printer = printerUtility.GetPrinterByHardwareID(tNTAccount.HardwareID);

                // Get list of filetypes
                var printerFileType = new ExtensibilityHelper(this._smartApp).GetListOfShipProviderPrintFileTypes(ShipType);

                // If no file types are listed or none matches the account, nothing is printed and
                // the result stays false.
                if (printerFileType != null)
                {
                    var actualPrinterFileType = printerFileType.Where(x => x.id == tNTAccount.PrintFileTypeID).FirstOrDefault();

                    if (actualPrinterFileType != null)
                    {
                        // The comparison is case-insensitive: "txt" and "TXT" both go to the raw
                        // printer, and every other extension uses standard Windows printing.
                        switch (actualPrinterFileType.extension.ToLower())
                        {
                            case "txt":

                                // Print raw
                                result = new RawPrinter(this._smartApp).Print(printer.DeviceLDNName, fileName);
                                break;

                            default:

                                // Windows standard print
                                result = new WindowsPrinter(this._smartApp).Print(printer.DeviceLDNName, fileName);
                                break;

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string errorMessage = "Error: " + ex.Message + "\nInner: " + (ex.InnerException != null ? ex.InnerException.Message : String.Empty) + "\nStack: " + ex.StackTrace + "\n";

                this._smartApp.Logger.Error(errorMessage);
            }

            return result;
        }

        public ExpeditionResponse TestConnection(CompanyType company)
        {
            // Deserializes the bundled JSON expedition sample and runs it through Issue, so the
            // test performs the same two posts as a real shipment.
            return Issue(JsonConvert.DeserializeObject<Models.Expedition>(CytaRa.Properties.Resources.expeditionRequestTNT), company);
        }

        public Task<object> TestConnectionV2()
        {
            // Always throws; this provider has no second connection test.
            throw new NotSupportedException();
        }

        #endregion

    }
}
