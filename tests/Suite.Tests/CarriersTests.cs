/*
 * Runs each supported carrier's issue path end to end against a local HTTP server process, which
 * CarriersServer starts once for the whole test class. Each CarriersTests instance builds its own
 * company database in a new temp folder, creates the add-in tables and registers hardware 7 as
 * printer 'EtiquetasLDN'. It also points printer output and the DPD and Torrestir URLs at the
 * server through process-wide environment variables. For each carrier, Profile builds the stored
 * profile and the theory issues a two-package expedition, saves and prints the results, then
 * issues again with another password and expects a refusal.
 */
using CytaRa.Helpers;
using CytaRa.Interfaces;
using CytaRa.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using S50cBL22;
using SmartFramework.Core.Models;
using SmartFramework.Sage50c;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using System.Threading;
using Xunit;

namespace Suite.Tests
{
    /// <summary>The carriers' stand-in server (stubs/Carriers), started once for the carriers' tests.</summary>
    public sealed class CarriersServer : IDisposable
    {
        /// <summary>
        /// The same pair goes to the server on its command line; the tests expect an issue to
        /// succeed with Password and fail with any other value.
        /// </summary>
        public const string User = "3f2b8c9e-1d4a-4c7b-9e2f-5a6b7c8d9e0f", Password = "a1b2c3d4-e5f6-4a7b-8c9d-0e1f2a3b4c5d";
        public readonly string Address;
        private readonly Process _process;

        public CarriersServer()
        {
            // Port 0 lets the OS pick a free loopback port; the listener is stopped right away so
            // the server process can bind that port itself.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Address = $"http://127.0.0.1:{port}/";
            string exe = Path.Combine(Programs.OutputOf(Path.Combine("stubs", "Carriers")), "Carriers.exe");
            _process = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" {port} {User} {Password}") { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the server writes its first line to stdout, taken as the sign it is
            // listening, so the first request does not race its start-up.
            _process.StandardOutput.ReadLine();
        }

        /// <summary>
        /// xUnit disposes the class fixture after the last test in CarriersTests, which ends the
        /// server process.
        /// </summary>
        public void Dispose() => _process.Kill();
    }

    public class CarriersTests : IClassFixture<CarriersServer>
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own folder, database
        /// and label files.
        /// </summary>
        private readonly string _folder = Programs.TempFolder();
        private readonly string _server;
        private readonly SageSmartApp _app;
        private readonly CompanyType _company = new CompanyType
        {
            Name = "Empresa Exemplo, SA", Address = "Av. da Liberdade, 1", PostalCode = "1250-096", PostalCodeLocality = "Lisboa",
            CountryID = "PT", Telephone = "210000000", Email = "geral@example.pt", FiscalNumber = "500000000"
        };

        public CarriersTests(CarriersServer server)
        {
            _server = server.Address;
            var engine = new SageEngine(Path.Combine(_folder, "company.db"));
            _app = new SageSmartApp(engine, "CytaRa");
            new SQL(_app).CreateTables();
            // The theory expects labels printed through the account with HardwareID 7 to land
            // under printers/EtiquetasLDN.
            engine.DataManager.MainProvider.Execute("INSERT INTO ConfWorkstationHardware VALUES (1, 2, 7, 'Etiquetas', 'EtiquetasLDN')");
            // Printing is expected to copy the label file into a subfolder of this folder, which
            // the theory then checks.
            Environment.SetEnvironmentVariable("SMARTFRAMEWORK_PRINTERS", Path.Combine(_folder, "printers"));
            // The DPD profile carries only UrlAuth and the Torrestir profile no URL at all, so
            // their service addresses come from these two variables.
            Environment.SetEnvironmentVariable("CYTARA_DPDURLDEV", _server + "dpd/");
            Environment.SetEnvironmentVariable("CYTARA_TORRESTIRURLDEV", _server + "torrestir/");
        }

        /// <summary>A profile as the add-in stores it: the carrier's settings with one authentication and the workstation's account.</summary>
        private Profile<object> Profile(ShipType type, string password)
        {
            // Lowercase hex of the MD5 of the UTF-8 password, e.g. byte 0x0A gives "0a"; only the
            // NACEX authentication uses it.
            string md5 = string.Concat(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(password)).Select(b => b.ToString("x2")));
            string u = CarriersServer.User, s = _server;
            // Single-quoted JSON, which JObject.Parse accepts; doubled braces are literal braces
            // in the interpolated string. The default branch serves DHL, the only type in the
            // theory not listed.
            string authentication = type switch
            {
                ShipType.CTT => $"{{'UserID':'{u}','AuthenticationID':'{password}','EndpointShipment':'{s}ctt'}}",
                ShipType.DPDRest => $"{{'Username':'{u}','Password':'{password}','UrlAuth':'{s}dpd/auth/token'}}",
                ShipType.UPS => $"{{'ClientID':'{u}','ClientSecret':'{password}','ShipperNumber':'A1B2C3','EndpointShipment':'{s}ups'}}",
                ShipType.ViaDireta => $"{{'Username':'{u}','Password':'{password}','Account':'4711','EndpointRequestToken':'{s}viadireta/token','EndpointShipment':'{s}viadireta/'}}",
                ShipType.VASP => $"{{'Username':'{u}','Password':'{password}','EndpointRequestToken':'{s}vasp/token','EndpointShipment':'{s}vasp/shipment'}}",
                ShipType.Torrestir => $"{{'Account':12,'User':'{u}','Password':'{password}'}}",
                ShipType.TNT => $"{{'Company':'{u}','Password':'{password}','Account':'123','EndpointShipment':'{s}tnt'}}",
                ShipType.NACEX => $"{{'Username':'{u}','PasswordMD5':'{md5}','CustomerCode':'55','CustomerAgency':8,'EndpointShipment':'{s}nacex'}}",
                _ => $"{{'Username':'{u}','Password':'{password}','ExportAccountNumber':'123456789','EndpointShipment':'{s}dhl/shipments','EndpointShipmentUploadCustomsDocumentation':'{s}dhl/upload/customs'}}",
            };
            // Two accounts; the workstation 1 account with HardwareID 7 matches the registered
            // printer row. CTT alone gets PrintFileTypeID 2, and its label is later expected to
            // start with "^XA".
            return new Profile<object>
            {
                ShipType = type,
                Carrier = JObject.Parse($"{{'Authentications':[{authentication}],'Accounts':[{{'WorkstationID':2,'HardwareID':9}},{{'WorkstationID':1,'HardwareID':7,'PrintFileTypeID':{(type == ShipType.CTT ? 2 : 1)},'ProductID':1,'ServiceID':93,'ClientID':'1','ContractID':'1'}}]}}")
            };
        }

        /// <summary>
        /// Loads the sample expedition from the CytaRa resources and sets 2 volumes weighing 3.5 in
        /// total.
        /// </summary>
        private static Expedition TwoPackages()
        {
            Expedition expedition = JsonConvert.DeserializeObject<Expedition>(CytaRa.Properties.Resources.expeditionRequest);
            expedition.Package.Volumes = 2;
            expedition.Package.Weight = 3.5;
            return expedition;
        }

        [Theory]
        [InlineData(ShipType.CTT)]
        [InlineData(ShipType.DPDRest)]
        [InlineData(ShipType.UPS)]
        [InlineData(ShipType.ViaDireta)]
        [InlineData(ShipType.VASP)]
        [InlineData(ShipType.Torrestir)]
        [InlineData(ShipType.TNT)]
        [InlineData(ShipType.NACEX)]
        [InlineData(ShipType.DHL)]
        public void EachCarrierIssuesSavesAndPrintsTheLabelAndRefusesWrongCredentials(ShipType type)
        {
            IProvider carrier = new ShipHelper(_app).GetProviderToWork(Profile(type, CarriersServer.Password));
            ExpeditionResponse response = carrier.Issue(TwoPackages(), _company);

            Assert.True(response.Success, string.Join("; ", response.ReturnMessages));
            Assert.False(string.IsNullOrEmpty(response.TrackingID));
            // Separators differ by carrier, so they are stripped first: "FT_A-1.pdf" becomes
            // "FTA1pdf", which passes.
            Assert.StartsWith("FTA1", response.FileName.Replace("_", "").Replace("-", "").Replace(".", ""));
            string labels = Path.Combine(_folder, "labels");
            Directory.CreateDirectory(labels);
            var helper = new ExtensibilityHelper(_app);
            Assert.True(helper.SaveManifestToDisk(response, labels));
            // TNT is checked only for its manifest and SuccessCode; it skips label saving and
            // printing.
            if (type != ShipType.TNT)
            {
                Assert.True(helper.SaveLabelToDisk(response, labels));
                string file = Path.Combine(labels, response.FileName);
                Assert.True(new FileInfo(file).Length > 0);
                // ISO-8859-1 maps every byte to one character, so binary labels such as GIF can be
                // read and checked by prefix without decoding errors.
                string text = File.ReadAllText(file, Encoding.GetEncoding("ISO-8859-1"));
                if (type == ShipType.CTT) Assert.StartsWith("^XA", text);
                if (type == ShipType.UPS) Assert.StartsWith("GIF8", text);
                if (type == ShipType.NACEX) Assert.Contains("Cliente Exemplo, Lda", text);
                Assert.True(carrier.Print(file));
                Assert.True(File.Exists(Path.Combine(_folder, "printers", "EtiquetasLDN", response.FileName)));
                // A file that does not exist must make Print return false instead of throwing.
                if (type == ShipType.DPDRest) Assert.False(carrier.Print(Path.Combine(labels, "missing.pdf")));
            }
            // For these carriers, OnIssue is expected to return the very response instance it was
            // given.
            if (new[] { ShipType.CTT, ShipType.UPS, ShipType.ViaDireta, ShipType.VASP, ShipType.TNT }.Contains(type))
                Assert.Same(response, carrier.OnIssue(response));
            if (type == ShipType.TNT)
                Assert.False(string.IsNullOrEmpty(response.SuccessCode));
            if (type == ShipType.DPDRest)
            {
                Expedition noPostCode = TwoPackages();
                noPostCode.Unloading.PostCode = null;
                // DPD must refuse an expedition whose unloading address has no postcode.
                Assert.False(carrier.Issue(noPostCode, _company).Success);
            }
            if (type == ShipType.Torrestir)
                Assert.StartsWith("%PDF", File.ReadAllText(Path.Combine(labels, response.ManifestFileName)));

            // Same profile with a different password; the refusal must carry at least one
            // non-empty message.
            ExpeditionResponse refused = new ShipHelper(_app).GetProviderToWork(Profile(type, "b0000000-0000-0000-0000-000000000000")).Issue(TwoPackages(), _company);
            Assert.False(refused.Success);
            Assert.NotEmpty(refused.ReturnMessages.Where(m => !string.IsNullOrEmpty(m)));
        }

        [Fact]
        public void ChronopostProxyCallsTheService()
        {
            // A SOAP client with a basic HTTP binding at the server's chronopost path; the token
            // check should pass only for Password.
            var client = new CytaRa.ChronopostServiceReference.ServicesSoapClient(new BasicHttpBinding(), new EndpointAddress(_server + "chronopost"));
            Assert.True(client.ConfirmarToken(CarriersServer.Password));
            Assert.False(client.ConfirmarToken("other"));
        }
    }
}
