using CytaRa.Helpers;
using CytaRa.Interfaces;
using CytaRa.Models;
using Newtonsoft.Json.Linq;
using S50cBL22;
using SmartFramework.Core.Models;
using SmartFramework.Sage50c;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Web.Http.SelfHost;
using Xunit;

namespace Suite.Tests
{
    /// <summary>The SmartAPI self-host started in-process on 127.0.0.1 over a new company, called as curl calls it.</summary>
    public sealed class SmartApiTests : IClassFixture<CarriersServer>, IDisposable
    {
        /// <summary>
        /// Set afresh for every test, since xunit builds a new instance per test; the self-host and
        /// StoreProfiles both use this file.
        /// </summary>
        private readonly string _db = Path.Combine(Programs.TempFolder(), "company.db");
        private readonly string _carriers;
        private readonly string _address;
        private readonly HttpSelfHostServer _server;

        public SmartApiTests(CarriersServer carriers)
        {
            _carriers = carriers.Address;
            // Port 0 lets the OS pick a free loopback port. The probe is stopped before Start so
            // the host can bind that port itself.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            _address = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
            probe.Stop();
            // Set before Start, so the variable is already in place while the host starts.
            Environment.SetEnvironmentVariable("SAGE50C_DB", _db);
            _server = SmartAPI.Sage50c.SelfHost.Program.Start(_address);
        }

        public void Dispose()
        {
            _server.Dispose();
            // Cleared after the server is gone, because the variable is process-wide and would
            // otherwise outlive this test.
            Environment.SetEnvironmentVariable("SAGE50C_DB", null);
        }

        /// <summary>
        /// Returns the status and the JSON body for error statuses too, because a WebException that
        /// carries a response is read like a success. A failure with no response still throws, and
        /// so does a body that is not JSON.
        /// </summary>
        private (HttpStatusCode Status, JToken Body) Send(string method, string path, string json = null)
        {
            var request = (HttpWebRequest)WebRequest.Create(_address + path);
            request.Method = method;
            byte[] body = Encoding.UTF8.GetBytes(json ?? string.Empty);
            request.ContentType = "application/json";
            // A GET sends no body, because HttpWebRequest refuses one for GET. Other methods
            // always send a body, which is empty when json is null.
            if (method != "GET")
                using (Stream stream = request.GetRequestStream()) stream.Write(body, 0, body.Length);
            HttpWebResponse response;
            try { response = (HttpWebResponse)request.GetResponse(); }
            catch (WebException ex) when (ex.Response != null) { response = (HttpWebResponse)ex.Response; }
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream()))
                return (response.StatusCode, JToken.Parse(reader.ReadToEnd()));
        }

        /// <summary>Stores the profiles as the add-in does: passwords encrypted, in CytaRa's settings.</summary>
        private void StoreProfiles(params Profile<object>[] profiles)
        {
            var app = new SageSmartApp(new SageEngine(_db), "CytaRa");
            // The tables are created before the settings are written, in the same file as _db.
            new SQL(app).CreateTables();
            var settings = new SettingsModel();
            settings.Shipment.Company = new CompanyType { Name = "ACME", Address = "Rua A, 1", PostalCode = "1000-001", PostalCodeLocality = "Lisboa", CountryID = "PT" };
            settings.Shipment.Profiles.AddRange(profiles);
            // Stored encrypted, so a passing PerformExpedition shows the host decrypting the
            // password before it calls the carrier.
            app.Settings.SetLocalSetttings(new ExtensibilityHelper(app).EncryptSettings(settings));
        }

        /// <summary>
        /// Json.NET accepts the single quotes. Both endpoints are under the CarriersServer
        /// fixture's address, and the credentials are the fixture's own.
        /// </summary>
        private Profile<object> Vasp(string id, string name) => new Profile<object>
        {
            ID = id, Name = name, ShipType = ShipType.VASP,
            Carrier = JObject.Parse($"{{'Authentications':[{{'Username':'{CarriersServer.User}','Password':'{CarriersServer.Password}','EndpointRequestToken':'{_carriers}vasp/token'," +
                $"'EndpointShipment':'{_carriers}vasp/shipment'}}],'Accounts':[{{'WorkstationID':1,'ServiceID':93,'PrintFileTypeID':1,'HardwareID':7}}]}}")
        };

        private static string ExpeditionRequest(string profile) =>
            new JObject { ["ProfileIDOrName"] = profile, ["Expedition"] = JObject.Parse(CytaRa.Properties.Resources.expeditionRequest) }.ToString();

        [Fact]
        public void CytaRaGetProfilesListsTheStoredProfilesByCarrier()
        {
            // With no settings stored yet, the answer is an empty array, not an error.
            Assert.Equal("[]", Send("GET", "CytaRa/GetProfiles").Body.ToString());
            StoreProfiles(Vasp("v1", "Vasp Lisboa"), new Profile<object> { ID = "d1", Name = "Via Direta", ShipType = ShipType.ViaDireta, Carrier = new JObject() });

            // Names come back in stored order, and the Provider filter keeps only the VASP
            // profile.
            Assert.Equal(new[] { "Vasp Lisboa", "Via Direta" }, Send("GET", "CytaRa/GetProfiles").Body.Select(p => (string)p["Name"]));
            var (status, vasp) = Send("GET", "CytaRa/GetProfiles?Provider=VASP");
            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Equal("v1", (string)vasp.Single()["ID"]);
        }

        [Fact]
        public void PerformExpeditionIssuesTheShipmentWithTheStoredPassword()
        {
            StoreProfiles(Vasp("v1", "Vasp Lisboa"));
            // A profile is found either by its name or by its ID.
            foreach (string profile in new[] { "Vasp Lisboa", "v1" })
            {
                var (status, result) = Send("POST", "CytaRa/PerformExpedition", ExpeditionRequest(profile));
                Assert.Equal(HttpStatusCode.OK, status);
                Assert.True((bool)result["Success"], (string)result["Message"]);
                Assert.StartsWith("VA", (string)result["ExpeditionResponse"]["ProviderID"]);
                // The label PDF carries the sender company's name from the stored settings.
                Assert.Contains("De: ACME", Encoding.ASCII.GetString(Convert.FromBase64String((string)result["ExpeditionResponse"]["PDF"])));
            }
        }

        [Fact]
        public void CytaRaCheckedErrors()
        {
            StoreProfiles(Vasp("v1", "Vasp Lisboa"), new Profile<object> { ID = "n1", Name = "None", ShipType = ShipType.None, Carrier = new JObject() });
            // An unknown profile and a profile whose ShipType has no provider both give 404, and
            // only the message tells them apart.
            var (status, result) = Send("POST", "CytaRa/PerformExpedition", ExpeditionRequest("Other"));
            Assert.Equal((HttpStatusCode.NotFound, "Profile not found"), (status, (string)result["Message"]));
            (status, result) = Send("POST", "CytaRa/PerformExpedition", ExpeditionRequest("n1"));
            Assert.Equal((HttpStatusCode.NotFound, "Provider not found"), (status, (string)result["Message"]));
            (status, result) = Send("POST", "CytaRa/PerformExpedition", "{'ProfileIDOrName':'v1'}");
            Assert.Equal(HttpStatusCode.InternalServerError, status);
            Assert.False((bool)result["Success"]);
            Assert.NotEmpty((string)result["Message"]);
        }

        [Fact]
        public void SmartCashlessProfilesTransactionsAndPeriods()
        {
            var (status, saved) = Send("POST", "SmartCashless/SaveProfile?Provider=PaymentTerminal", "{'ProfileName':'Balcao'}");
            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Equal("Balcao", (string)Send("GET", "SmartCashless/GetProfiles?Provider=PaymentTerminal").Body["Profiles"].Single()["ProfileName"]);

            // ProfileID takes the profile name here. The amount is echoed with two decimals, so
            // 12.5 becomes 12.50.
            JToken payment = Send("POST", "SmartCashless/PerformTransaction", "{'ProfileID':'Balcao','CashFlow':'Plus','TransactionAmount':12.5}").Body;
            Assert.Equal("Payment of 12.50 approved on terminal 'Balcao', workstation 1", (string)payment["Message"]);
            // Period is addressed by the ID that SaveProfile returned.
            Assert.True((bool)Send("POST", $"SmartCashless/Period?ProfileIdOrName={saved["ID"]}&TpaPeriodState=Close").Body["Success"]);

            Assert.Equal(HttpStatusCode.OK, Send("DELETE", $"SmartCashless/DeleteProfile?ProfileIdOrName={saved["ID"]}").Status);
            // Without a Provider filter, the list is empty once the only profile is deleted.
            Assert.Empty(Send("GET", "SmartCashless/GetProfiles").Body["Profiles"]);
        }

        [Fact]
        public void SmartCashlessCheckedErrors()
        {
            Send("POST", "SmartCashless/SaveProfile?Provider=PaymentTerminal", "{'ProfileName':'Balcao'}");
            // A profile body without ProfileName gives a 400.
            Assert.Equal(HttpStatusCode.BadRequest, Send("POST", "SmartCashless/SaveProfile?Provider=PaymentTerminal", "{}").Status);
            Assert.Equal(HttpStatusCode.NotFound, Send("DELETE", "SmartCashless/DeleteProfile?ProfileIdOrName=Other").Status);
            // An unknown profile gives a 404 here even when CashFlow is given as a number.
            Assert.Equal(HttpStatusCode.NotFound, Send("POST", "SmartCashless/PerformTransaction", "{'ProfileID':'Other','CashFlow':43,'TransactionAmount':1}").Status);
            Assert.Equal(HttpStatusCode.NotFound, Send("POST", "SmartCashless/Period?ProfileIdOrName=Other&TpaPeriodState=Open").Status);
            // A zero amount is turned down with Success false. Its status is not checked.
            JToken zero = Send("POST", "SmartCashless/PerformTransaction", "{'ProfileID':'Balcao','CashFlow':'Minus','TransactionAmount':0}").Body;
            Assert.False((bool)zero["Success"]);
        }
    }
}
