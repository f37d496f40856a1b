// Stand-in for the carriers' JSON services: DPD (token + shipment), UPS (OAuth + Shipping), ViaDireta (token, expedition, detail, PDF),
// Vasp (token + services), Torrestir (login, expedition, manifest) and DHL (MyDHL shipments + customs upload).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Carriers
{
    public static class Rest
    {
        private static readonly ConcurrentDictionary<string, JObject> ViaDiretaShipments = new ConcurrentDictionary<string, JObject>();

        private static Reply Json(int status, object body) => Reply.Text(status, "application/json", JsonConvert.SerializeObject(body));

        /// <summary>The first property of that name (any case, any depth) as text.</summary>
        private static string Field(JToken token, string name) =>
            (token as JContainer)?.Descendants().OfType<JProperty>().FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase))?.Value.ToString();

        private static string Last(Request request) => request.Segments.Last().ToLowerInvariant();

        private static Reply OAuthToken(Dictionary<string, string> form)
        {
            form.TryGetValue("username", out string user);
            form.TryGetValue("password", out string password);
            return Server.Matches(user, password)
                ? Json(200, new { access_token = Server.NewToken(), token_type = "bearer", expires_in = 3600 })
                : Json(400, new { error = "invalid_grant", error_description = "The user name or password is incorrect." });
        }

        public static Reply Dpd(Request request)
        {
            if (request.Path.EndsWith("/token"))
            {
                var form = Server.Form(request.Body);
                if (!form.TryGetValue("grant_type", out string grant) || grant != "password" || !Server.Matches(form["username"], form["password"]))
                    return Json(401, new { status_code = 401, message = "Invalid user credentials" });
                return Json(200, new { status_code = 200, message = "OK", result = new { token_type = "Bearer", expires_in = 300, access_token = Server.NewToken() } });
            }
            if (!Server.HasToken(request))
                return Json(401, new { status_code = 401, message = "Invalid or expired token" });
            JObject shipment = JObject.Parse(request.Body);
            if (string.IsNullOrEmpty(Field(shipment["address"], "zip_code")))
                return Json(200, new { status_code = 400, message = "O código postal do destinatário é obrigatório." });
            string number = $"09{Server.Next():D12}";
            byte[] label = Server.Label(Field(shipment, "pdf_response") == "True" ? "pdf" : "zpl", "DPD " + number, Field(shipment, "encomenda_referencia"),
                Field(shipment["recipient"], "name"), Field(shipment["address"], "address"), Field(shipment["address"], "zip_code") + " " + Field(shipment["address"], "location"));
            return Json(200, new { status_code = 200, message = "OK", result = new { num_guia = new[] { number }, pdf = Convert.ToBase64String(label) } });
        }

        public static Reply Ups(Request request)
        {
            if (request.Path.EndsWith("/oauth/token"))
            {
                if (!Server.HasBasic(request) || !Server.Form(request.Body).TryGetValue("grant_type", out string grant) || grant != "client_credentials")
                    return Json(401, new { response = new { errors = new[] { new { code = "10401", message = "ClientId is Invalid" } } } });
                return Json(200, new { token_type = "Bearer", issued_at = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString(), client_id = Server.User, access_token = Server.NewToken(), expires_in = "14399", status = "approved" });
            }
            if (!Server.HasToken(request))
                return Json(401, new { response = new { errors = new[] { new { code = "250002", message = "Invalid Authentication Information." } } } });
            JToken shipment = JObject.Parse(request.Body)["ShipmentRequest"]["Shipment"];
            string number = $"1Z999AA1{Server.Next():D8}";
            string format = Field(JObject.Parse(request.Body)["ShipmentRequest"]["LabelSpecification"], "Code") ?? "GIF";
            byte[] label = Server.Label(format, "UPS " + number, Field(shipment["ShipTo"], "Name"), Field(shipment["ShipTo"], "AddressLine"), Field(shipment["ShipTo"], "PostalCode") + " " + Field(shipment["ShipTo"], "City"));
            return Json(200, new
            {
                ShipmentResponse = new
                {
                    Response = new { ResponseStatus = new { Code = "1", Description = "Success" } },
                    ShipmentResults = new
                    {
                        ShipmentIdentificationNumber = number,
                        PackageResults = new[] { new { TrackingNumber = number, ShippingLabel = new { ImageFormat = new { Code = format, Description = format }, GraphicImage = Convert.ToBase64String(label) } } }
                    }
                }
            });
        }

        public static Reply ViaDireta(Request request)
        {
            if (Last(request) == "token")
                return OAuthToken(Server.Form(request.Body));
            if (!Server.HasToken(request))
                return Json(401, new { Message = "Authorization has been denied for this request." });
            if (request.Method == "POST")
            {
                JObject shipment = JObject.Parse(request.Body);
                string reference = (string)shipment["Referencia"];
                if (string.IsNullOrEmpty(reference) || string.IsNullOrEmpty((string)shipment["Nome"]) || string.IsNullOrEmpty((string)shipment["CodPost"]))
                    return Json(400, new { Message = "Referencia, Nome e CodPost são obrigatórios." });
                shipment["Cod"] = $"VD{Server.Next():D9}";
                ViaDiretaShipments[reference] = shipment;
                return Json(200, new { Cod = shipment["Cod"], Referencia = reference });
            }
            // get/Detalhe/{reference}/C/{account}[/N]
            int at = Array.FindIndex(request.Segments, s => s.Equals("Detalhe", StringComparison.OrdinalIgnoreCase));
            if (at < 0 || request.Segments.Length < at + 4 || !ViaDiretaShipments.TryGetValue(request.Segments[at + 1], out JObject found) || (string)found["NumConta"] != request.Segments[at + 3])
                return Json(404, new { Message = "Serviço não encontrado para esta conta." });
            if (request.Segments.Length > at + 4)
                return new Reply { ContentType = "application/pdf", Body = Server.Label("pdf", "Via Directa " + found["Cod"], (string)found["Referencia"], (string)found["Nome"], (string)found["Morada"], found["CodPost"] + " " + found["LocPost"]) };
            return Json(200, new { Cod = found["Cod"], Estado = "Registado", DataEstado = DateTime.Now, DataServico = found["DataServico"] });
        }

        public static Reply Vasp(Request request)
        {
            if (Last(request) == "token")
            {
                var form = Server.Form(request.Body);
                return form.TryGetValue("grant_type", out string grant) && grant == "password" ? OAuthToken(form) : Json(400, new { error = "unsupported_grant_type" });
            }
            object[] Exception(string code, string pt, string en) => new object[]
            {
                new { exceptionCode = code, exceptionMessage = pt, language = "pt" }, new { exceptionCode = code, exceptionMessage = en, language = "en" }
            };
            if (!Server.HasToken(request))
                return Json(401, new { statusCode = 401, exceptions = Exception("401", "Token inválido ou expirado.", "Invalid or expired token.") });
            if (!(request.Headers.Get("Content-Type") ?? string.Empty).StartsWith("application/json"))
                return Json(415, new { statusCode = 415, exceptions = Exception("415", "O pedido deve ser JSON.", "The request must be JSON.") });
            JToken service = JObject.Parse(request.Body)["service"];
            if (string.IsNullOrEmpty(Field(service, "senderName")) || string.IsNullOrEmpty(Field(service, "receiverName")))
                return Json(200, new { statusCode = 400, exceptions = Exception("100", "Remetente e destinatário são obrigatórios.", "Sender and receiver are required.") });
            string number = $"VA{Server.Next():D10}";
            byte[] label = Server.Label("pdf", "VASP " + number, Field(service, "clientReference"), "De: " + Field(service, "senderName"),
                "Para: " + Field(service, "receiverName"), Field(service, "receiverAddressStreet"), Field(service, "receiverAddressPostalCode") + " " + Field(service, "receiverAddressPostalCodePlace"),
                "Peso: " + Field(service, "totalWeightOfVolumes"));
            return Json(200, new { statusCode = 200, labels = new[] { Convert.ToBase64String(label) }, service = new { clientBarCode = number, clientReference = Field(service, "clientReference") } });
        }

        private static readonly ConcurrentDictionary<string, string> TorrestirSessions = new ConcurrentDictionary<string, string>();

        public static Reply Torrestir(Request request)
        {
            string last = Last(request);
            if (last == "login")
            {
                var query = Server.Form(request.Query.TrimStart('?'));
                if (!query.ContainsKey("client") || !query.TryGetValue("user", out string user) || !query.TryGetValue("password", out string password) || !Server.Matches(user, password))
                    return Json(401, new { message = "Credenciais inválidas." });
                string token = Server.NewToken(), role = Server.NewToken();
                TorrestirSessions[role] = token;
                return Json(200, new { message = "OK", token, authRoleName = "CLIENT", authRoleValue = role });
            }
            string header = request.Headers.Get("Authorization") ?? string.Empty;
            JObject body = JObject.Parse(request.Body);
            if (!header.StartsWith("Bearer ") || !TorrestirSessions.TryGetValue(header.Substring(7), out string session) || (string)body["sessionCode"] != session)
                return Json(401, new { errorCode = "401", errorMessage = "Sessão inválida ou expirada.", status = 401 });
            if (last == "createmanifest")
            {
                string[] tracking = body["manifestDetails"].Select(d => (string)d["trackingNumber"]).ToArray();
                return Json(200, new { message = "OK", manifestb64 = Convert.ToBase64String(Server.Label("pdf", new[] { "Manifesto Torrestir " + body["customerAccount"] }.Concat(tracking).ToArray())) });
            }
            var errors = new Dictionary<string, string[]>();
            foreach (string name in new[] { "addresseeName", "addresseeAddress", "addresseePostalCode", "senderName" })
                if (string.IsNullOrEmpty((string)body[name])) errors[name] = new[] { $"The {name} field is required." };
            if (errors.Count > 0)
                return Json(400, new { type = "validation", title = "One or more validation errors occurred.", status = 400, errors });
            string number = $"TRZ{Server.Next():D9}";
            byte[] label = Server.Label((string)body["labelFormat"], "Torrestir " + number, (string)body["customerReference"], (string)body["addresseeName"],
                (string)body["addresseeAddress"], body["addresseePostalCode"] + " " + body["addresseePostalCodeName"]);
            return Json(200, new { customerReference = body["customerReference"], trackingNumber = number, labelb64 = Convert.ToBase64String(label), message = "OK" });
        }

        /// <summary>MyDHL: Basic authentication; a shipment is checked field by field and refused with every problem found.</summary>
        public static Reply Dhl(Request request)
        {
            if (!Server.HasBasic(request))
                return Json(401, new { title = "Unauthorized", status = 401, detail = "Invalid Credentials" });
            JObject body = JObject.Parse(request.Body);
            if (Last(request) == "customs")
                return body["documentImages"]?.Any() == true ? Json(200, new { status = "Success" }) : Json(400, new { title = "Bad request", status = 400, detail = "documentImages is required" });

            var problems = new List<string>();
            if (!Regex9((string)body["accounts"]?.FirstOrDefault()?["number"])) problems.Add("accounts/0/number: must be a 9-digit account number");
            if (!DateTime.TryParse(((string)body["plannedShippingDateAndTime"])?.Split(' ')[0], CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime planned) || planned.Date < DateTime.Today)
                problems.Add("plannedShippingDateAndTime: must be today or later");
            foreach (string party in new[] { "shipperDetails", "receiverDetails" })
            {
                JToken details = body["customerDetails"]?[party];
                foreach (string name in new[] { "postalCode", "cityName", "countryCode", "addressLine1" })
                    if (string.IsNullOrEmpty((string)details?["postalAddress"]?[name])) problems.Add($"customerDetails/{party}/postalAddress/{name}: is required");
                foreach (string name in new[] { "phone", "companyName", "fullName" })
                    if (string.IsNullOrEmpty((string)details?["contactInformation"]?[name])) problems.Add($"customerDetails/{party}/contactInformation/{name}: is required");
            }
            JToken packages = body["content"]?["packages"];
            if (packages == null || !packages.Any()) problems.Add("content/packages: at least one package is required");
            else if (packages.Any(p => (double?)p["weight"] <= 0)) problems.Add("content/packages/weight: must be greater than 0");
            if (problems.Count > 1)
                return Json(422, new { title = "Validation error", status = 422, detail = "Multiple problems found, see Additional Details", additionalDetails = problems });
            if (problems.Count == 1)
                return Json(422, new { title = "Validation error", status = 422, detail = problems[0] });

            string number = Server.Next().ToString("D10");
            string format = (string)body["outputImageProperties"]?["encodingFormat"] ?? "pdf";
            JToken receiver = body["customerDetails"]["receiverDetails"];
            byte[] label = Server.Label(format, "DHL Express " + number, (string)body["productCode"], (string)receiver["contactInformation"]["companyName"],
                (string)receiver["postalAddress"]["addressLine1"], receiver["postalAddress"]["postalCode"] + " " + receiver["postalAddress"]["cityName"] + " " + receiver["postalAddress"]["countryCode"]);
            return Json(201, new
            {
                shipmentTrackingNumber = number,
                trackingUrl = "https://express.api.dhl.com/mydhlapi/shipments/" + number + "/tracking",
                documents = new[] { new { imageFormat = format.ToUpperInvariant(), content = Convert.ToBase64String(label), typeCode = "label" } }
            });
        }

        private static bool Regex9(string account) => account != null && account.Length == 9 && account.All(char.IsDigit);
    }
}
