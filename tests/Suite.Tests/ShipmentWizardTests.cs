using CytaRa.Interfaces;
using CytaRa.Models;
using CytaRa.Models.Wizard;
using CytaRa.Sage50c;
using CytaRa.Sage50c.Forms.Shipment;
using Newtonsoft.Json.Linq;
using S50cBL22;
using S50cBO22;
using SmartFramework.Core.Models;
using SmartFramework.Sage50c;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Suite.Tests
{
    /// <summary>The shipment wizard, as the host starts it on a saved sales document, driven through its window against the carriers' stand-in.</summary>
    public class ShipmentWizardTests : IClassFixture<CarriersServer>
    {
        private readonly string _folder = Programs.TempFolder();
        private readonly string _server;

        public ShipmentWizardTests(CarriersServer server)
        {
            _server = server.Address;
            string db = Path.Combine(_folder, "company.db");
            Environment.SetEnvironmentVariable("SAGE50C_MSGBOX", "0");
            Environment.SetEnvironmentVariable("SMARTFRAMEWORK_PRINTERS", Path.Combine(_folder, "printers"));
            var engine = new SageEngine(db);
            engine.DSOCache.CustomerProvider.Save(new PartyClass
            {
                PartyID = 21, OrganizationName = "Cliente Exemplo, Lda", AddressLine1 = "Rua das Flores, 10", PostalCode = "4050-262 Porto", CountryID = "PT", Telephone1 = "220000000"
            });
            engine.DSOCache.ItemProvider.Save(new ItemClass { ItemID = "CAD1", Description = "Cadeira", GrossWeight = 4.5, MeasureLength = 0.5, MeasureWidth = 0.5, MeasureDepth = 0.9 });
            engine.DSOCache.ItemProvider.Save(new ItemClass { ItemID = "MES1", Description = "Mesa", GrossWeight = 20, MeasureLength = 1.6, MeasureWidth = 0.9, MeasureDepth = 0.2 });
            engine.DataManager.MainProvider.Execute("INSERT INTO ConfWorkstationHardware VALUES (1, 2, 7, 'Etiquetas', 'EtiquetasLDN')");
        }

        /// <summary>Starts the add-in with the shipment wizard on FT A documents and one profile (CTT's SOAP or UPS's REST service) with that password.</summary>
        private Extender Start(ShipType type, string password)
        {
            string authentication = type == ShipType.CTT
                ? $"{{'UserID':'{CarriersServer.User}','AuthenticationID':'{password}','EndpointShipment':'{_server}ctt'}}"
                : $"{{'ClientID':'{CarriersServer.User}','ClientSecret':'{password}','ShipperNumber':'A1B2C3','EndpointShipment':'{_server}ups'}}";
            var settings = new SettingsModel();
            settings.Shipment.PluginActive = true;
            settings.Shipment.LabelLocation = Path.Combine(_folder, "labels");
            settings.Shipment.DocumentList = new List<string> { "FT" };
            settings.Shipment.SeriesList = new List<string> { "A" };
            settings.Shipment.Company = new CompanyType { Name = "Empresa Exemplo, SA", Address = "Av. da Liberdade, 1", PostalCode = "1250-096", PostalCodeLocality = "Lisboa", CountryID = "PT" };
            settings.Shipment.Profiles.Add(new Profile<object>
            {
                ShipType = type, Name = type.ToString(),
                Carrier = JObject.Parse($"{{'Authentications':[{authentication}],'Accounts':[{{'WorkstationID':1,'HardwareID':7,'PrintFileTypeID':1,'ServiceID':93}}]}}")
            });
            settings.Shipment.DynamicColumns.Add(new DynamicColumn { HeaderText = "Peso Bruto Total", ColumnType = DynamicColumnType.SumBasic, Active = true,
                Query = "SELECT GrossWeight * @Quantity FROM ItemMeasures WHERE ItemID = '@ItemID'" });
            var engine = new SageEngine(Path.Combine(_folder, "company.db"));
            new SageSmartApp(engine, Extender.AppName).Settings.SetLocalSetttings(settings);
            var extender = new Extender();
            extender.Initialize(engine);
            return extender;
        }

        private static ItemTransaction Save(Extender extender, string transDocument)
        {
            var document = new ItemTransactionClass { TransDocument = transDocument, TransSerial = "A", PartyID = 21 };
            document.Details.Add(new ItemTransactionDetailClass { ItemID = "CAD1", Quantity = 4.5, UnitPrice = 35, TaxIncludedPrice = 43.05 });
            document.Details.Add(new ItemTransactionDetailClass { ItemID = "MES1", Quantity = 1, UnitPrice = 180, TaxIncludedPrice = 221.4 });
            extender.SmartApp.Engine.DSOCache.ItemTransactionProvider.Save(document);
            return document;
        }

        private static T Find<T>(Control root, string name) where T : Control => (T)root.Controls.Find(name, true).First();

        private static void WaitFor(Func<bool> done)
        {
            for (int i = 0; i < 250 && !done(); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
            Assert.True(done());
        }

        /// <summary>Next, once the step enabled it.</summary>
        private static void Next(FormShipmentWizard wizard)
        {
            Button next = Find<Button>(wizard, "BNext");
            WaitFor(() => next.Enabled);
            next.PerformClick();
        }

        [Fact]
        public void SavedInvoiceOpensTheWizardThatIssuesTheShipmentAndPrintsItsLabel()
        {
            Extender extender = Start(ShipType.UPS, CarriersServer.Password);
            FormShipmentWizard wizard = extender.DocumentSaved(Save(extender, "FT"));
            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pt-PT");
            Next(wizard);

            Customer customer = null;
            WaitFor(() => (customer = wizard.Step2.Clients?.SingleOrDefault()) != null);
            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            Assert.Equal(("Cliente Exemplo, Lda", "4050-262", "Porto", 40.25), (customer.OrganizationName, customer.PostCode, customer.District, customer.GrossWeightTotal));
            Assert.Equal(new[] { 20.25, 20d }, customer.Documents.Single().Details.Select(d => d.GrossWeightTotal));
            Assert.Equal(40.25, customer.Documents.Single().GrossWeightTotal);
            Next(wizard);

            WaitFor(() => wizard.CurrentStep == 2);
            Assert.True(string.IsNullOrEmpty(customer.Errors), customer.Errors);
            Assert.True(File.Exists(customer.GenaratedShipment));
            Assert.Equal(1, Convert.ToInt32(extender.SmartApp.SageControllers.Query.DynamicSqlQueryV2(
                $"SELECT COUNT(*) FROM UX_SD_Ship_Label WHERE TransDocument = 'FT' AND trackingLink = '{customer.GenaratedShipmentTrackingLink}'").Rows[0][0]));
            Find<Button>(wizard, "BPrint").PerformClick();
            WaitFor(() => Directory.Exists(Path.Combine(_folder, "printers")) && Directory.EnumerateFiles(Path.Combine(_folder, "printers"), "*", SearchOption.AllDirectories).Any());
            wizard.Close();
        }

        [Fact]
        public void LineOfAnItemGoneAndTheCarriersFreightAreTakenAndALabelNotSavedIsAnError()
        {
            Extender extender = Start(ShipType.UPS, CarriersServer.Password);
            File.WriteAllText(Path.Combine(_folder, "labels"), "");   // the label folder can't be made
            extender.SmartApp.Engine.DSOCache.CarrierProvider.Save(new S50cSys22.CarrierClass { CarrierID = 3, Name = "Norte", DefaultSaleFreightCharge = 7.5 });
            var document = new ItemTransactionClass { TransDocument = "FT", TransSerial = "A", PartyID = 21, Carrier = new S50cSys22.CarrierClass { CarrierID = 3 } };
            document.Details.Add(new ItemTransactionDetailClass { ItemID = "CAD1", Quantity = 2, UnitPrice = 35 });
            document.Details.Add(new ItemTransactionDetailClass { ItemID = "GONE", Quantity = 1, UnitPrice = 10 });
            extender.SmartApp.Engine.DSOCache.ItemTransactionProvider.Save(document);
            FormShipmentWizard wizard = extender.DocumentSaved(document);
            Next(wizard);

            Customer customer = null;
            WaitFor(() => (customer = wizard.Step2.Clients?.SingleOrDefault()) != null);
            Assert.Equal((9d, 7.5), (customer.GrossWeightTotal, customer.CarrierPort));
            Next(wizard);

            WaitFor(() => wizard.CurrentStep == 2);
            Assert.Equal(CytaRa.Sage50c.Localization.Global.ErrorSavingLabelToDisk, customer.Errors);
            Assert.False(Find<Button>(wizard, "BPrint").Enabled);
            wizard.Close();
        }

        [Fact]
        public void CarrierRefusalIsShownAndNothingPrintedAndOtherDocumentsOpenNoWizard()
        {
            Extender extender = Start(ShipType.CTT, "b0000000-0000-0000-0000-000000000000");
            Assert.Null(extender.DocumentSaved(Save(extender, "GR")));
            FormShipmentWizard wizard = extender.DocumentSaved(Save(extender, "FT"));
            Next(wizard);
            Next(wizard);

            WaitFor(() => wizard.CurrentStep == 2);
            Customer customer = wizard.Step2.Clients.Single();
            Assert.False(string.IsNullOrEmpty(customer.Errors));
            Assert.True(string.IsNullOrEmpty(customer.GenaratedShipment));
            Assert.False(Find<Button>(wizard, "BPrint").Enabled);
            Assert.False(Directory.Exists(Path.Combine(_folder, "labels")));
            wizard.Close();
        }
    }
}
