/*
 * Builds a CTT shipment request from an expedition and the issuing company, sends it to the CTT
 * SOAP shipment service, and turns the reply into an ExpeditionResponse with a tracking link, a
 * file name and the label or document content. Authentication and Account are assigned from
 * outside and must hold the CTT-specific types before Issue or Print runs, because both methods
 * cast them. Print later reads the same account to find the printer and print file type, and picks
 * a printer class by file extension. TestConnection reuses Issue with an expedition read from an
 * embedded resource.
 */
using Newtonsoft.Json;
using SmartFramework.Core.Printers;
using SmartFramework.Sage50c.EF;
using SmartFramework.Sage50c.Interfaces;
using SmartFramework.Sage50c.Printers;
using SmartFramework.Sage50c.Utilities;
using CytaRa.CttexpressServiceReference;
using CytaRa.Helpers;
using CytaRa.Interfaces;
using CytaRa.Models;
using CytaRa.Models.CTT;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.ServiceModel;
using System.Windows.Forms;

namespace CytaRa.Provider.CTT
{
    /// <summary>
    /// Controlador para Expedição CTT
    /// </summary>
    public class CTTController : IProvider
    {
        /// <summary>
        /// Backing fields for Authentication and Account; Issue casts them to CTTAuthentication and
        /// CTTAccount, and Print casts the account.
        /// </summary>
        private ICarrierAuthentication authentication;
        private ICarrierAccount account;
        /// <summary>
        /// Supplies the logger, the debug flag and the context passed to the ship, printer and
        /// extensibility helpers.
        /// </summary>
        private ISmartApp smartApp = null;
        /// <summary>
        /// Also used as the provider id, cast to int, in the provider and print file type lookups.
        /// </summary>
        private ShipType shipType = ShipType.CTT;

        public CTTController(ISmartApp smartApp)
        {
            this.smartApp = smartApp;
        }

        public ShipType ShipType { get => shipType; set => shipType = value; }
        public ICarrierAuthentication Authentication { get => authentication; set => authentication = value; }
        public ICarrierAccount Account { get => account; set => account = value; }
        /// <summary>
        /// This provider reports no support for attaching documents, attaching Sage documents or
        /// sending emails.
        /// </summary>
        public bool CanAttachDocuments { get => false; }
        public bool CanAttachDocumentsSage { get => false; }
        public bool CanSendEmails { get => false; }

        /// <summary>
        /// Método responsável pela emissão de Expedições CTT
        /// </summary>
        /// <param name="ExpeditionDetails">Expedição</param>
        public ExpeditionResponse Issue(Models.Expedition ExpeditionDetails, SmartFramework.Core.Models.CompanyType company)
        {
            // Stays null if any step throws, because the catch only logs, so callers get null
            // rather than an exception on failure.
            ExpeditionResponse result = null;

            try
            {
                // A wrong concrete type throws InvalidCastException here, which ends in the catch
                // and a null result.
                CTTAuthentication authentication = (CTTAuthentication)Authentication;
                CTTAccount account = (CTTAccount)Account;

                ShipUtility utility = new ShipUtility(smartApp);

                // Postal codes are split on the hyphen: "1000-123" gives ["1000","123"], the first
                // part becoming PTZipCode4 and the second PTZipCode3. A code without a hyphen
                // yields one element, so only PTZipCode4 is set; a non-numeric part makes
                // Convert.ToInt32 throw.
                var senderPostCode = company.PostalCode.Split('-');
                var receiverPostCode = ExpeditionDetails.Unloading.PostCode.Split('-');

                // The client reference is the expedition reference prefixed with "TSE", the
                // locality fills both the zip location and the city, and the Portuguese "+351"
                // prefix is removed from phone numbers.
                ShipmentCTT shipCTT = new ShipmentCTT()
                {
                    HasSenderInformation = true,
                    ShipmentData = new ShipmentData
                    {
                        Weight = Convert.ToInt32(ExpeditionDetails.Package.Weight),
                        Quantity = ExpeditionDetails.Package.Quantity,
                        ClientReference = "TSE" + ExpeditionDetails.Reference,
                    },
                    SenderData = new AddressData
                    {
                        Type = AddressTypeValues.Sender,
                        Name = company.Name,
                        Address = company.Address,
                        PTZipCodeLocation = company.PostalCodeLocality,
                        City = company.PostalCodeLocality,
                        Country = company.CountryID,
                        Email = company.Email,
                        Phone = company.Telephone
                    },
                    ReceiverData = new AddressData
                    {
                        Type = AddressTypeValues.Receiver,
                        Name = ExpeditionDetails.Unloading.Entity,
                        Address = ExpeditionDetails.Unloading.Address1,
                        PTZipCodeLocation = ExpeditionDetails.Unloading.District,
                        City = ExpeditionDetails.Unloading.District,
                        Country = ExpeditionDetails.Unloading.Country,
                        Email = ExpeditionDetails.Unloading.Email,
                        Phone = ExpeditionDetails.Unloading.PhoneNumber?.Replace("+351", string.Empty),
                        MobilePhone = ExpeditionDetails.Unloading.MobileNumber?.Replace("+351", string.Empty)
                    }
                };

                if (senderPostCode != null && senderPostCode.Length >= 2)
                    if (!string.IsNullOrEmpty(senderPostCode[1]))
                        shipCTT.SenderData.PTZipCode3 = Convert.ToInt32(senderPostCode[1]);

                if (senderPostCode != null && senderPostCode.Length >= 1)
                    if (!string.IsNullOrEmpty(senderPostCode[0]))
                        shipCTT.SenderData.PTZipCode4 = Convert.ToInt32(senderPostCode[0]);

                if (receiverPostCode != null && receiverPostCode.Length >= 2)
                    if (!string.IsNullOrEmpty(receiverPostCode[1]))
                        shipCTT.ReceiverData.PTZipCode3 = Convert.ToInt32(receiverPostCode[1]);

                if (receiverPostCode != null && receiverPostCode.Length >= 1)
                    if (!string.IsNullOrEmpty(receiverPostCode[0]))
                        shipCTT.ReceiverData.PTZipCode4 = Convert.ToInt32(receiverPostCode[0]);

                // Guid.Parse throws FormatException when the stored IDs are not GUIDs; RequestID
                // is new for each call, and SubProductId is null when the account's product is not
                // found.
                CreateShipmentInput input = new CreateShipmentInput
                {
                    AuthenticationID = Guid.Parse(authentication.AuthenticationID),
                    UserID = Guid.Parse(authentication.UserID),
                    RequestID = Guid.NewGuid(),
                    DeliveryNote = new DeliveryNote
                    {
                        ClientId = account.ClientID,
                        ContractId = account.ContractID,
                        DistributionChannelId = account.DistributionChannelId,
                        ShipmentCTT = new List<ShipmentCTT>
                        {
                            shipCTT
                        }.ToArray(),
                        SubProductId = utility.GetProviderProductByID(account.ProductID)?.code
                    }
                };

                // The receive limit is raised to 20 MB so replies carrying label or document files
                // are not rejected.
                BasicHttpBinding binding = new BasicHttpBinding { MaxReceivedMessageSize = 20000000 /* 20 mb*/ };
                EndpointAddress ep = new EndpointAddress(authentication.EndpointShipment);
                CTTShipmentProviderWSClient service = new CTTShipmentProviderWSClient(binding, ep);

                // Only the delivery note is serialized, so the authentication and user IDs are
                // left out of the debug log.
                if ((smartApp?.Debug ?? false))
                    smartApp.Logger.Debug("Request:" + JsonConvert.SerializeObject(input.DeliveryNote));
                
                CreateShipmentOutput response = service.CreateShipment(input);

                // The expedition reference is parsed as a Sage transaction ID string, whose
                // document, serial and number fill the response and the file name.
                S50cSys22.TransactionID transactionID = new S50cSys22.TransactionIDClass();
                transactionID.FromString(ExpeditionDetails.Reference);

                // The shipment id is the first shipment's LastObject on success and an empty
                // string otherwise.
                string id = response.Status == StatusValues.Success ? response.ShipmentData[0].LastObject : string.Empty;

                // The provider's tracking link holds a "[[expeditionID]]" placeholder that is
                // replaced by the shipment id below.
                UX_SD_Ship_Provider provider = utility.GetProviderByID((int)ShipType);
                UX_SD_Ship_Provider_PrintFileType providerPrintFileType = utility.GetProviderPrintFileTypeByID(account.PrintFileTypeID, (int)ShipType);

                // With document "FT", serial "A", number 12, id "X" and extension "pdf", FileName
                // becomes "FT.A.12.X.pdf". Print file type id 1 takes the first document's bytes
                // as Base64; any other id takes the first label's text. ProviderID, TrackingID and
                // FileContent are null when ShipmentData is null.
                result = new ExpeditionResponse
                {
                    Success = response.Status == StatusValues.Success,
                    ProviderID = response.ShipmentData != null ? id : null,
                    TrackingID = response.ShipmentData != null ?
                    provider.trackingLink.Replace("[[expeditionID]]", id) : null,
                    CreatedAt = DateTime.Now,
                    Doc = transactionID.TransDocument,
                    DocSerial = transactionID.TransSerial,
                    DocNumber = (int)transactionID.TransDocNumber,
                    FileName = $"{transactionID.TransDocument}.{transactionID.TransSerial}.{transactionID.TransDocNumber}.{id}.{providerPrintFileType.extension}",
                    IsBase64 = providerPrintFileType.isBase64,
                    FileContent = providerPrintFileType.id == 1
                    ? response.ShipmentData != null ? Convert.ToBase64String(response.ShipmentData[0].DocumentsList[0].File) : null
                    : response.ShipmentData != null ? response.ShipmentData[0].LabelList[0].Label : null
                };

                // On failure the service's error messages are appended to the response.
                if (result.Success == false)
                    result.ReturnMessages.AddRange(response.ErrorsList.Select(x => x.Message).ToList());
            }
            catch (Exception ex)
            {
                // The logged text joins the message, any inner message and the stack trace.
                string error = "[ShipSage - Emissão CTT]: " + ex.Message + " - " + (ex.InnerException != null ? ex.InnerException.Message : string.Empty) + " - " + ex.StackTrace + " - ";
                smartApp.Logger.Error(error);
            }

            return result;
        }

        /// <summary>
        /// Opens the response URL with the system's default handler when it is not empty, then
        /// returns the response unchanged.
        /// </summary>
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
            // Remains false when no print file types exist for this provider, when none matches
            // the account's PrintFileTypeID, or when an exception is caught.
            bool result = false;

            try
            {
                CTTAccount account = (CTTAccount)Account;

                PrinterUtility printerUtility = new PrinterUtility(smartApp);
                var printer = printerUtility.GetPrinterByHardwareID(account.HardwareID);
                var printFileTypeArray = new ExtensibilityHelper(smartApp).GetListOfShipProviderPrintFileTypes(ShipType);

                if (printFileTypeArray != null)
                {
                    var printFileType = printFileTypeArray.Where(x => x.id == account.PrintFileTypeID).FirstOrDefault();
                    if (printFileType != null)
                    {
                        // The extension is compared case-insensitively, so "PDF" and "pdf" both go
                        // to RawPrinter; every other type goes to WindowsPrinter.
                        if (printFileType.extension.ToLower() == "pdf")
                        {
                            result = new RawPrinter(smartApp).Print(printer.DeviceLDNName, fileName);
                        }
                        else
                        {
                            result = new WindowsPrinter(smartApp).Print(printer.DeviceLDNName, fileName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string error = "[ShipSage - Emissão CTT]: " + ex.Message + " - " + (ex.InnerException != null ? ex.InnerException.Message : string.Empty) + " - " + ex.StackTrace + " - ";
                smartApp.Logger.Error(error);
            }

            return result;
        }

        public ExpeditionResponse TestConnection(SmartFramework.Core.Models.CompanyType company)
        {
            // The test expedition is deserialized from an embedded JSON resource and passed
            // through Issue, so a real shipment request is sent to the configured endpoint.
            var shipment = JsonConvert.DeserializeObject<Models.Expedition>(Properties.Resources.expeditionRequest);
            return Issue(shipment, company);
        }

        /// <summary>
        /// This provider has no second connection test; calling it always throws
        /// NotSupportedException.
        /// </summary>
        public System.Threading.Tasks.Task<object> TestConnectionV2() => throw new NotSupportedException();
    }
}
