/*
 * Exposes two HTTP endpoints over the shipping profile database read through ProviderHelper.
 * GetProfiles parses that JSON directly, optionally filters the Shipment.Profiles array by ship
 * type and returns only ID and Name pairs. PerformExpedition reads the same database and decrypts
 * it through ExtensibilityHelper. It then picks a profile and the Shipment.Company block, lets
 * ShipHelper resolve the carrier for that profile, and has the carrier issue the expedition. All
 * three helpers are built from one ISmartApp in the constructor, and exceptions that escape the
 * endpoint bodies become 500 responses carrying the exception message.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SmartAPI.Sage50c.SelfHost.Localization;
using SmartAPI.Sage50c.SelfHost.Models;
using SmartFramework.Core.Models;
using SmartFramework.Sage50c;
using SmartFramework.Sage50c.Interfaces;
using CytaRa.Helpers;
using CytaRa.Interfaces;
using CytaRa.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Description;

namespace SmartAPI.Sage50c.SelfHost.Controllers.Apps.CytaRaController
{
    public class CytaRaController : ApiController
    {
        #region Private Properties

        private readonly ProviderHelper providerHelper;
        private readonly ShipHelper shipHelper;
        private readonly ExtensibilityHelper extensibilityHelper;

        #endregion

        #region Constructor

        /// <summary>
        /// Uses the process-wide Shared.SmartApp, while the other constructor takes the app
        /// instance as an argument; either way all three helpers are built from the same app.
        /// </summary>
        public CytaRaController()
        {
            providerHelper = new ProviderHelper(SmartFramework.Sage50c.Shared.SmartApp);
            shipHelper = new ShipHelper(SmartFramework.Sage50c.Shared.SmartApp);
            extensibilityHelper = new ExtensibilityHelper(SmartFramework.Sage50c.Shared.SmartApp);
        }

        public CytaRaController(ISmartApp smartApp)
        {
            providerHelper = new ProviderHelper(smartApp);
            shipHelper = new ShipHelper(smartApp);
            extensibilityHelper = new ExtensibilityHelper(smartApp);
        }

        #endregion

        #region API

        [HttpGet]
        [Route("CytaRa/GetProfiles")]
        [ResponseType(typeof(IEnumerable<ProfileSummary>))]
        public HttpResponseMessage GetProfiles(CytaRa.Interfaces.ShipType Provider = CytaRa.Interfaces.ShipType.Undefined)
        {
            string container = null;
            try
            {
                // Decodificar el JSON de perfiles con POCOs de CytaRa
                container = providerHelper.ReadProfilesDataBase();
                // A null or empty database skips parsing and falls through to the 200 response
                // with an empty list at the end.
                if (!string.IsNullOrEmpty(container))
                {
                    try
                    {
                        var json = JToken.Parse(container);
                        // Expects a shape like {"Shipment":{"Profiles":[...]}}; a missing Shipment
                        // or Profiles key, or a Profiles value that is not an array, yields null
                        // and a 404.
                        var profilesArray = json["Shipment"]?["Profiles"] as JArray;

                        if (profilesArray == null)
                            return Request.CreateResponse(HttpStatusCode.NotFound, Global.NoProfilesFound);

                        // Each profile's ShipType is read as a nullable int and compared with the
                        // enum's numeric value, so a profile without ShipType never matches;
                        // Undefined turns the filter off.
                        if (Provider != CytaRa.Interfaces.ShipType.Undefined)
                            profilesArray = new JArray(
                                profilesArray.Where(p =>
                                    (int?)p["ShipType"] == (int?)Provider
                                )
                            );

                        // Only ID and Name are projected; a missing key gives a null field rather
                        // than an error.
                        var result = profilesArray
                            .Select(p => new ProfileSummary
                            {
                                ID = (string)p["ID"],
                                Name = (string)p["Name"]
                            })
                            .ToList();

                        return Request.CreateResponse(HttpStatusCode.OK, result);
                    }
                    catch
                    {
                        // Any exception while parsing, filtering or projecting, not only malformed
                        // JSON, is reported as 400 here before the outer catch could see it.
                        return Request.CreateResponse(HttpStatusCode.BadRequest, "Invalid JSON in database");
                    }
                }
            }

            catch (Exception ex)
            {
                return Request.CreateResponse(HttpStatusCode.InternalServerError, ex.Message);
            }

            return Request.CreateResponse(HttpStatusCode.OK, new List<ProfileSummary>());
        }

        [HttpPost]
        [Route("CytaRa/PerformExpedition")]
        [ResponseType(typeof(PerformExpeditionResult))]
        public HttpResponseMessage PerformExpedition([FromBody] PerformExpeditionRequest request)

        {
            PerformExpeditionResult performExpeditionResult = null;
            try
            {
                // Round-trips the stored JSON through SettingsModel so DecryptSettings works on
                // typed settings, then back to a JObject for the key lookups below.
                JObject jDatabase = JObject.FromObject(extensibilityHelper.DecryptSettings(JsonConvert.DeserializeObject<SettingsModel>(providerHelper.ReadProfilesDataBase())));
                string idToFind = request.ProfileIDOrName;
                // The same request value is compared with both ID and Name; when several profiles
                // match, the first in array order wins.
                JToken profileToken = jDatabase["Shipment"]?["Profiles"]
                                 .FirstOrDefault(p => (string)p["ID"] == idToFind || (string)p["Name"] == idToFind);

                if (profileToken == null)
                {
                    return Request.CreateResponse(HttpStatusCode.NotFound, new PerformExpeditionResult
                    {
                        Success = false,
                        Message = Global.ProfileNotFound
                    });
                }

                // Read from Shipment.Company rather than from the chosen profile, so every profile
                // issues with the same company data.
                CompanyType company = JsonConvert.DeserializeObject<CompanyType>(jDatabase["Shipment"]["Company"].ToString());

                if (company == null)
                {
                    return Request.CreateResponse(HttpStatusCode.NotFound, new PerformExpeditionResult
                    {
                        Success = false,
                        Message = Global.CompanyNotFound
                    });
                }

                Profile<object> profileToUse = JsonConvert.DeserializeObject<Profile<object>>(profileToken.ToString());
                // ShipHelper chooses the carrier implementation from the deserialized profile;
                // null means no provider fits it.
                IProvider carrier = shipHelper.GetProviderToWork(profileToUse);

                if (carrier == null)
                {
                    return Request.CreateResponse(HttpStatusCode.NotFound, new PerformExpeditionResult
                    {
                        Success = false,
                        Message = Global.ProviderNotFound
                    });
                }

                // Copies the request's expedition parts into a new Expedition and attaches the
                // resolved carrier, which then receives itself inside the payload it issues.
                ExpeditionResponse response = carrier.Issue(new Expedition
                {
                    Carrier = carrier,
                    Attachments = request.Expedition.Attachments,
                    Delivery = request.Expedition.Delivery,
                    Package = request.Expedition.Package,
                    Reference = request.Expedition.Reference,
                    Unloading = request.Expedition.Unloading
                }, company);


                // Return messages are joined with commas, e.g. ["Created","Label ready"] becomes
                // "Created,Label ready"; the full carrier response is returned alongside.
                performExpeditionResult = new PerformExpeditionResult
                {
                    Success = response.Success,
                    Message = string.Join(",", response.ReturnMessages) ?? "",
                    ExpeditionResponse = response
                };
            }

            catch (Exception ex)
            {
                return Request.CreateResponse(HttpStatusCode.InternalServerError, new PerformExpeditionResult { Success = false, Message = ex.Message });
            }

            // A carrier-level failure still returns 200, so callers must check Success in the
            // body.
            return Request.CreateResponse(HttpStatusCode.OK, performExpeditionResult);
        }

        #endregion
    }
}
