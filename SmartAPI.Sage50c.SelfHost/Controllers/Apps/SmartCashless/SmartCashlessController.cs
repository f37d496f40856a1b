/*
 * Exposes HTTP endpoints for cashless payment profiles kept by ProviderHelper: listing, saving and
 * deleting profiles, running a transaction against one profile and running a period operation.
 * Every endpoint that touches stored profiles passes the Sage system settings' Offline flag to
 * ProviderHelper, and the transaction and period calls also pass the workstation ID. Both values
 * are always read from Shared.SmartApp, whichever constructor created the controller. Profiles are
 * looked up with one string compared against both ID and profile name, and the first match wins.
 * Exceptions become 500 responses with the exception message.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using S50cSys22;
using SmartAPI.Sage50c.SelfHost.Models;
using SmartDigit.SmartCashless.Sage;
using SmartDigit.SmartCashless.Sage.Enums;
using SmartDigit.SmartCashless.Sage.Helpers;
using SmartDigit.SmartCashless.Sage.Interfaces;
using SmartDigit.SmartCashless.Sage.Localization;
using SmartDigit.SmartCashless.Sage.Models;
using SmartFramework.Core.Interfaces;
using SmartFramework.Sage50c;
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;

namespace SmartAPI.Sage50c.SelfHost.Controllers.Apps.SmartCashless
{
    public class SmartCashlessController : ApiController
    {
        #region Private Properties

        private readonly ProviderHelper providerHelper;

        #endregion

        #region Constructor

        /// <summary>
        /// Builds the helper from the shared app; the other constructor accepts an app instance,
        /// but that instance reaches only this field.
        /// </summary>
        public SmartCashlessController()
        {
            providerHelper = new ProviderHelper((ISmartApp)Shared.SmartApp);
        }

        public SmartCashlessController(ISmartApp smartApp)
        {
            providerHelper = new ProviderHelper(smartApp);
        }

        #endregion

        #region API

        /// <summary>
        /// Provider binds from the query string; omitting it leaves Undefined, which returns every
        /// profile.
        /// </summary>
        [HttpGet]
        [Route("SmartCashless/GetProfiles")]
        [ResponseType(typeof(ProfileContainer))]
        public HttpResponseMessage GetProfiles(Enums.Provider Provider = Enums.Provider.Undefined)
        {
            ProfileContainer container = null;
            try
            {
                // Decodificar el JSON de perfiles con POCOs de SmartCashless
                container = providerHelper.ReadProfilesDataBase(((S50cSys22._SystemSettings)Shared.SmartApp.Engine.SystemSettings).Offline);

                // Si el container no es null, filtramos perfiles por proveedor
                if (container != null)
                {
                    // Rebuilds the container with only the Profiles list; FindAll keeps every
                    // profile when Provider is Undefined, otherwise those whose ProviderID equals
                    // it. A null container skips this and is returned as a 200 with a null body.
                    container = new ProfileContainer
                    {
                        Profiles = container.Profiles.FindAll(p => Provider == Enums.Provider.Undefined || p.ProviderID == Provider)
                    };
                }
            }
            catch (Exception ex)
            {
                return Request.CreateResponse(HttpStatusCode.InternalServerError, ex.Message);
            }

            return Request.CreateResponse(HttpStatusCode.OK, container);
        }

        [HttpPost]
        [Route("SmartCashless/SaveProfile")]
        [ResponseType(typeof(IProviderSettings))]
        public HttpResponseMessage SaveProfile(Enums.Provider Provider, [FromBody] JObject Body)
        {
            // Provider is handed to DeserializeSettings together with the body text, so Undefined
            // is refused before any parsing.
            if (Provider == Enums.Provider.Undefined)
            {
                return Request.CreateResponse(HttpStatusCode.BadRequest, "Provider is required");
            }

            if (Body == null)
            {
                return Request.CreateResponse(HttpStatusCode.BadRequest, "JSON body required");
            }


            try
            {
                // The body is turned back into JSON text because DeserializeSettings takes a
                // string.
                string settingsValue = Body.ToString();

                // Use your exact deserialization method
                IProviderSettings settings = ProviderHelper.DeserializeSettings(Provider, settingsValue);

                if (settings == null)
                {
                    return Request.CreateResponse(HttpStatusCode.BadRequest, "Invalid settings JSON");
                }

                // Validate profile name
                if (string.IsNullOrEmpty(settings.ProfileName))
                {
                    return Request.CreateResponse(HttpStatusCode.BadRequest, "Profile name is required");
                }

                // Save profile using ProviderHelper
                if (!new ProviderHelper((ISmartApp)Shared.SmartApp).SaveProvider(settings, settings.ProfileName, ((S50cSys22._SystemSettings)Shared.SmartApp.Engine.SystemSettings).Offline))
                {
                    return Request.CreateResponse(HttpStatusCode.InternalServerError, "Could not save profile");
                }

                return Request.CreateResponse(HttpStatusCode.OK, settings);
            }
            catch (Exception ex)
            {
                return Request.CreateResponse(HttpStatusCode.InternalServerError, ex.Message);
            }
        }

        /// <summary>
        /// Parameters bind from the query string; a blank or whitespace identifier is refused
        /// before any read.
        /// </summary>
        [HttpDelete]
        [Route("SmartCashless/DeleteProfile")]
        public HttpResponseMessage DeleteProfile(string ProfileIdOrName)
        {
            // Validar parámetro
            if (string.IsNullOrWhiteSpace(ProfileIdOrName))
            {
                return Request.CreateResponse(HttpStatusCode.BadRequest, "Profile name is required");
            }

            try
            {
                // Leer base de datos para validar
                ProfileContainer container = providerHelper.ReadProfilesDataBase(((S50cSys22._SystemSettings)Shared.SmartApp.Engine.SystemSettings).Offline);

                // This lookup only confirms the profile exists; a null container or no ID or name
                // match gives 404 with a PerformTransactionResult body.
                IProviderSettings settings = container?.Profiles.Find(p => p.ID == ProfileIdOrName || p.ProfileName == ProfileIdOrName);

                if (settings == null)
                {
                    PerformTransactionResult performTransactionResult = new PerformTransactionResult
                    {
                        Success = false,
                        Message = Global.ProfileNotFound
                    };

                    return Request.CreateResponse(HttpStatusCode.NotFound, performTransactionResult);
                }

                // Eliminar la Profile
                if (!new ProviderHelper((ISmartApp)Shared.SmartApp).DeleteProvider(ProfileIdOrName, ((S50cSys22._SystemSettings)Shared.SmartApp.Engine.SystemSettings).Offline))
                {
                    // DeleteProvider receives the caller's original string, which may be either
                    // the ID or the name that matched above.
                    return Request.CreateResponse(HttpStatusCode.InternalServerError, "Could not delete profile");
                }

                return Request.CreateResponse(HttpStatusCode.OK, $"Profile '{ProfileIdOrName}' deleted successfully");
            }

            catch (Exception ex)
            {
                return Request.CreateResponse(HttpStatusCode.InternalServerError, ex.Message);
            }
        }

        [HttpPost]
        [Route("SmartCashless/PerformTransaction")]
        [ResponseType(typeof(PerformTransactionResult))]
        public HttpResponseMessage PerformTransaction([FromBody] PerformTransactionRequest request)
        {
            PerformTransactionResult performTransactionResult = null;

            // Perform transaction
            try
            {
                ProfileContainer profileContainerResult = providerHelper.ReadProfilesDataBase(((S50cSys22._SystemSettings)Shared.SmartApp.Engine.SystemSettings).Offline);

                // request.ProfileID is compared with both ID and ProfileName, so a profile name
                // works here too.
                IProviderSettings settings = profileContainerResult?.Profiles.Find(p => p.ID == request.ProfileID || p.ProfileName == request.ProfileID);

                if (settings == null)
                {
                    performTransactionResult = new PerformTransactionResult
                    {
                        Success = false,
                        Message = Global.ProfileNotFound
                    };

                    return Request.CreateResponse(HttpStatusCode.NotFound, performTransactionResult);
                }

                // The cash flow enum's character value becomes a one-character string, e.g. Plus
                // gives "+" and Minus gives "-". The helper's result is returned as is with 200,
                // so a failed payment shows in Success rather than in the status code.
                performTransactionResult = providerHelper.PerformTransaction(((char)request.CashFlow).ToString(),
                                                                          request.TransactionAmount,
                                                                          settings,
                                                                          request.CustomData,
                                                                          request.Printer,
                                                                          ((S50cSys22._ConfWorkstation)((S50cSys22._SystemSettings)Shared.SmartApp.Engine.SystemSettings).WorkstationInfo).WorkstationID.ToString(),
                                                                          ((S50cSys22._SystemSettings)Shared.SmartApp.Engine.SystemSettings).Offline);
            }

            catch (Exception ex)
            {
                return Request.CreateResponse(HttpStatusCode.InternalServerError, new PerformTransactionResult { Success = false, Message = ex.Message });
            }

            return Request.CreateResponse(HttpStatusCode.OK, performTransactionResult);
        }

        /// <summary>
        /// All parameters bind from the query string; Printer defaults to empty and TpaPeriodState
        /// to Undefined, which is not refused here.
        /// </summary>
        [HttpPost]
        [Route("SmartCashless/Period")]
        [ResponseType(typeof(PerformTransactionResult))]
        public HttpResponseMessage Period(string ProfileIdOrName, 
                                          Enums.TpaPeriodState TpaPeriodState = Enums.TpaPeriodState.Undefined, 
                                          string Printer = "")
        {
            PerformTransactionResult performTransactionResult = null;

            // Perform Period
            try
            {
                ProfileContainer profileContainerResult = providerHelper.ReadProfilesDataBase(((S50cSys22._SystemSettings)Shared.SmartApp.Engine.SystemSettings).Offline);

                IProviderSettings settings = profileContainerResult?.Profiles.Find(p => p.ID == ProfileIdOrName || p.ProfileName == ProfileIdOrName);

                if (settings == null)
                {
                    performTransactionResult = new PerformTransactionResult
                    {
                        Success = false,
                        Message = Global.ProfileNotFound
                    };

                    return Request.CreateResponse(HttpStatusCode.NotFound, performTransactionResult);
                }

                // PerformPeriod gets the caller's original identifier rather than the matched
                // profile, plus the Offline flag, the workstation ID, an empty string and the
                // printer.
                Task<Tuple<bool, string>> task = providerHelper.PerformPeriod(TpaPeriodState,
                                                                              ProfileIdOrName,
                                                                              ((S50cSys22._SystemSettings)Shared.SmartApp.Engine.SystemSettings).Offline,
                                                                              ((S50cSys22._ConfWorkstation)((S50cSys22._SystemSettings)Shared.SmartApp.Engine.SystemSettings).WorkstationInfo).WorkstationID.ToString(),
                                                                              string.Empty,
                                                                              Printer);


                // Blocks the request thread until the period finishes; a fault inside the task is
                // rethrown as an AggregateException, so the 500 message is that wrapper's message.
                task.Wait();

                Tuple<bool, string> result = task.Result;

                // Resultado
                performTransactionResult = new PerformTransactionResult
                {
                    Success = result.Item1,
                    Message = result.Item2,
                };
            }

            catch (Exception ex)
            {
                return Request.CreateResponse(HttpStatusCode.InternalServerError, new PerformTransactionResult { Success = false, Message = ex.Message });
            }

            return Request.CreateResponse(HttpStatusCode.OK, performTransactionResult);
        }

        #endregion
    }
}
