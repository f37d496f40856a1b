// Stand-in for the carriers' XML services: CTT Expresso's ShipmentProvider (SOAP, WCF basicHttp), Chronopost's Services (SOAP),
// Nacex's web service (SOAP, urn:soap/types) and TNT's ExpressConnect (sdf= then CONFIRM=).
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Security;
using System.Xml.Linq;

namespace Carriers
{
    public static class Soap
    {
        private const string Envelope = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly ConcurrentDictionary<string, XElement> TntUploads = new ConcurrentDictionary<string, XElement>();
        private static readonly ConcurrentDictionary<string, string[]> NacexExpeditions = new ConcurrentDictionary<string, string[]>();

        private static string Value(XElement root, string name) =>
            root.Descendants().FirstOrDefault(e => e.Name.LocalName == name)?.Value;

        private static string X(string text) => SecurityElement.Escape(text ?? string.Empty);

        private static Reply Answer(string body) =>
            Reply.Text(200, "text/xml; charset=utf-8", $"<s:Envelope xmlns:s=\"{Envelope}\"><s:Body>{body}</s:Body></s:Envelope>");

        /// <summary>CTT CreateShipment: AuthenticationID and UserID must be the server's password and user.</summary>
        public static Reply Ctt(Request request)
        {
            XElement input = XElement.Parse(request.Body).Descendants().First(e => e.Name.LocalName == "Input");
            const string result = "<CreateShipmentResponse xmlns=\"http://tempuri.org/\"><CreateShipmentResult xmlns:a=\"http://schemas.datacontract.org/2004/07/CTTExpressoWS\" xmlns:b=\"http://schemas.datacontract.org/2004/07/CTTExpressoWS.Models.ShipmentProvider\">{0}</CreateShipmentResult></CreateShipmentResponse>";
            if (!string.Equals(Value(input, "UserID"), Server.User, StringComparison.OrdinalIgnoreCase) ||
                !string.Equals(Value(input, "AuthenticationID"), Server.Password, StringComparison.OrdinalIgnoreCase))
                return Answer(string.Format(result, "<a:ErrorsList><a:ErrorData><a:Message>Autenticação inválida: AuthenticationID ou UserID desconhecido.</a:Message></a:ErrorData></a:ErrorsList><a:Status>Failure</a:Status>"));

            string number = $"EA{Server.Next():D9}PT";
            XElement receiver = input.Descendants().First(e => e.Name.LocalName == "ReceiverData");
            string[] lines = { "CTT Expresso " + number, Value(input, "ClientReference"), Value(receiver, "Name"), Value(receiver, "Address"),
                $"{Value(receiver, "PTZipCode4")}-{Value(receiver, "PTZipCode3")} {Value(receiver, "City")}", "Peso: " + Value(input, "Weight") };
            return Answer(string.Format(result,
                "<a:ErrorsList/><a:ShipmentData><b:ShipmentDataOutput>" +
                $"<b:DocumentsList><b:DocumentData><b:File>{Convert.ToBase64String(Server.Label("pdf", lines))}</b:File></b:DocumentData></b:DocumentsList>" +
                $"<b:LabelList><b:LabelData><b:Label>{X(System.Text.Encoding.ASCII.GetString(Server.Label("zpl", lines)))}</b:Label></b:LabelData></b:LabelList>" +
                $"<b:LastObject>{number}</b:LastObject></b:ShipmentDataOutput></a:ShipmentData><a:Status>Success</a:Status>"));
        }

        /// <summary>Chronopost ConfirmarToken: a token is confirmed when it is the server's password.</summary>
        public static Reply Chronopost(Request request)
        {
            string token = Value(XElement.Parse(request.Body), "token");
            return Answer($"<ConfirmarTokenResponse xmlns=\"http://tempuri.org/\"><ConfirmarTokenResult>{(token == Server.Password).ToString().ToLowerInvariant()}</ConfirmarTokenResult></ConfirmarTokenResponse>");
        }

        /// <summary>Nacex putExpedicion (answers the expedition code and agency/number) and getEtiqueta (the label in base64).</summary>
        public static Reply Nacex(Request request)
        {
            XElement call = XElement.Parse(request.Body).Descendants().First(e => e.Name.LocalName == "Body").Elements().First();
            const string ns = "xmlns:ns0=\"urn:soap/types\"";
            if (Value(call, "String_1") != Server.User || !string.Equals(Value(call, "String_2"), Server.Md5(Server.Password), StringComparison.OrdinalIgnoreCase))
                return Answer($"<ns0:Response {ns}><result>ERROR</result><result>Usuario o password incorrectos</result></ns0:Response>");

            if (call.Name.LocalName == "getEtiqueta")
            {
                string code = Value(call, "String_3");
                if (!NacexExpeditions.TryGetValue(code ?? string.Empty, out string[] lines))
                    return Answer($"<ns0:Response {ns}><result>ERROR</result><result>Expedición desconocida: {X(code)}</result></ns0:Response>");
                string label = Convert.ToBase64String(Server.Label(Value(call, "String_4"), lines));
                return Answer($"<ns0:getEtiquetaResponse {ns}><result>{label}</result></ns0:getEtiquetaResponse>");
            }

            var parameters = call.Elements().Where(e => e.Name.LocalName.StartsWith("arrayOfString")).Select(e => e.Value.Split(new[] { '=' }, 2))
                .Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1]);
            string[] missing = new[] { "del_cli", "num_cli", "tip_ser", "nom_ent", "dir_ent", "cp_ent", "pob_ent" }
                .Where(key => !parameters.ContainsKey(key) || string.IsNullOrWhiteSpace(parameters[key])).ToArray();
            if (missing.Length > 0)
                return Answer($"<ns0:Response {ns}><result>ERROR</result><result>Faltan datos: {string.Join(", ", missing)}</result></ns0:Response>");
            int number = Server.Next();
            parameters.TryGetValue("ref_cli", out string reference);
            NacexExpeditions[$"{number:D8}"] = new[] { $"NACEX {number:D8}", reference, parameters["nom_ent"], parameters["dir_ent"], parameters["cp_ent"] + " " + parameters["pob_ent"] };
            return Answer($"<ns0:putExpedicionResponse {ns}><result>{number:D8}</result><result>{parameters["del_cli"]}/{number:D8}</result></ns0:putExpedicionResponse>");
        }

        /// <summary>TNT ExpressConnect: "sdf=" uploads the shipment and answers "ok=&lt;key&gt;"; "CONFIRM=&lt;key&gt;" checks the login and creates it.</summary>
        public static Reply Tnt(Request request)
        {
            if (request.Body.StartsWith("sdf="))
            {
                string key = Server.Next().ToString("D8");
                TntUploads[key] = XElement.Parse(request.Body.Substring(4));
                return Reply.Text(200, "text/plain", "ok=" + key);
            }
            if (!request.Body.StartsWith("CONFIRM=") || !TntUploads.TryRemove(request.Body.Substring(8).Trim(), out XElement shipment))
                return Reply.Text(200, "text/xml", "<parse_error><error_reason>Unknown request or key</error_reason><error_line>1</error_line></parse_error>");
            if (Value(shipment, "COMPANY") != Server.User || Value(shipment, "PASSWORD") != Server.Password)
                return Reply.Text(200, "text/xml", "<document><ERROR><CODE>101</CODE><DESCRIPTION>Login details not recognised</DESCRIPTION></ERROR></document>");
            string conref = Value(shipment, "CONREF");
            return Reply.Text(200, "text/xml", $"<document><CREATE><CONREF>{X(conref)}</CONREF><CONNUMBER>GE{Server.Next():D9}PT</CONNUMBER><SUCCESS>Y</SUCCESS></CREATE></document>");
        }
    }
}
