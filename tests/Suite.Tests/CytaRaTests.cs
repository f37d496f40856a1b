/*
 * Tests the add-in against a fresh company database in a new temp folder for each test: SSCC
 * numbering, its counter and label storage, the GS1 catalogue and pallet JSON, schema creation,
 * and profile reading in online and offline modes. Also covers carrier selection from a profile,
 * printing through the workstation hardware table, and launching SmartLabel.Win.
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
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;

namespace Suite.Tests
{
    public class CytaRaTests
    {
        /// <summary>
        /// Eight-digit company prefix; with a nine-digit serial it fills the 17 data digits of an
        /// SSCC before the check digit.
        /// </summary>
        private const string Prefix = "10614141";
        private readonly string _folder = Programs.TempFolder();
        private readonly SageEngine _engine;
        private readonly SageSmartApp _app;

        public CytaRaTests()
        {
            _engine = new SageEngine(Path.Combine(_folder, "company.db"));
            _app = new SageSmartApp(_engine, "CytaRa");
        }

        /// <summary>
        /// GS1-00 starts empty and GS1-37 holds "12"; UpdateSSCC is expected to assign the SSCC and
        /// copy it into GS1-00.
        /// </summary>
        private static Label NewLabel(string guid) => new Label
        {
            TransDocument = "FT", TransSerial = "A", TransDocNumber = 1, LineItemID = 1, CompanyPrefix = Prefix, Guid = guid,
            ItemID = "ART1", Quantity = 2, LabelType = LabelType.Palete, NumPalete = 1,
            GS1Fields = new List<GS1Fields> { new GS1Fields { Name = "GS1-00" }, new GS1Fields { Name = "GS1-37", Value = "12" } }
        };

        [Fact]
        public void SsccNumbersCarryTheCheckDigitAndFollowTheSerialCounter()
        {
            Sscc sscc = new Sscc(_app);
            // Prefix 10614141 plus serial 123456789 gives 17 digits; weighting them 3,1,3… from
            // the right sums to 143, so the check digit is (10 − 3) mod 10 = 7.
            Assert.Equal("106141411234567897", sscc.GenerateSSCC(Prefix, 123456789));
            Assert.Equal(Sscc.ErrorInvalidCompanyPrefix, Assert.Throws<ArgumentException>(() => sscc.GenerateSSCC("1061A141", 1)).Message);
            // Serial 0 is rejected, so numbering starts at 1.
            Assert.Throws<ArgumentException>(() => sscc.GenerateSSCC(Prefix, 0));

            Assert.False(sscc.SerialNumberExists(Prefix));
            // With no stored counter, the next SSCC uses serial 1.
            Assert.Equal(sscc.GenerateSSCC(Prefix, 1), sscc.GetNextSSCC(Prefix));
            sscc.Update_UX_SD_Ship_SSCC_SerialNumber(Prefix, 41);
            // After the counter is set to 41, GetNextSSCC still gives serial 1, while
            // GetSyncedNextSSCC follows the counter and gives 42; after 50 it gives 51.
            Assert.Equal(sscc.GenerateSSCC(Prefix, 1), sscc.GetNextSSCC(Prefix));
            Assert.Equal(sscc.GenerateSSCC(Prefix, 42), sscc.GetSyncedNextSSCC(Prefix));
            sscc.Update_UX_SD_Ship_SSCC_SerialNumber(Prefix, 50);
            Assert.Equal(sscc.GenerateSSCC(Prefix, 51), sscc.GetSyncedNextSSCC(Prefix));
        }

        [Fact]
        public void SsccLabelsAreStoredWithTheirGs1Columns()
        {
            Sscc sscc = new Sscc(_app);
            Label first = NewLabel("g1"), second = NewLabel("g2");
            sscc.UpdateSSCC(first);
            sscc.UpdateSSCC(second);
            Assert.Equal(sscc.GenerateSSCC(Prefix, 1), first.SSCC);
            // The second label gets serial 2, and it is written into GS1-00 as well as SSCC.
            Assert.Equal(sscc.GenerateSSCC(Prefix, 2), second.GS1Fields[0].Value);

            first.CustomerPurchaseOrderNumber = "PO-7";
            // Saving the same Guid again updates its row: the count stays 2, the SSCC keeps serial
            // 1 and the purchase order number is stored.
            sscc.UpdateSSCC(first);
            DataTable rows = sscc.Get_UX_SD_Ship_SSCC("FT", "A", 1);
            Assert.Equal(2, rows.Rows.Count);
            DataRow updated = rows.Select("Guid = 'g1'").Single();
            Assert.Equal(sscc.GenerateSSCC(Prefix, 1), updated["GS1-00"]);
            Assert.Equal(sscc.GenerateSSCC(Prefix, 1), updated["SSCC"]);
            Assert.Equal("PO-7", updated["CustomerPurchaseOrderNumber"]);
            Assert.Equal("12", updated["GS1-37"]);
            Assert.Equal(sscc.GenerateSSCC(Prefix, 2), rows.Select("Guid = 'g2'").Single()["SSCC"]);
            Assert.True(sscc.SerialNumberExists(Prefix));
            // Two labels have used serials 1 and 2, so the next is 3.
            Assert.Equal(sscc.GenerateSSCC(Prefix, 3), sscc.GetNextSSCC(Prefix));

            sscc.DeleteSSCC("FT", "A", 1, 1);
            Assert.Equal(0, sscc.Get_UX_SD_Ship_SSCC("FT", "A", 1).Rows.Count);
        }

        [Fact]
        public void Gs1CatalogueAndPalletLabelJson()
        {
            List<GS1ApplicationIdentifier> identifiers = GS1ApplicationIdentifier.GetApplicationIdentifiers();
            Assert.Equal("00", identifiers[0].IA);
            Assert.True(identifiers[0].IsSSCC);
            Assert.Contains(identifiers, i => i.Name == "GS1-17" && i.Description.Length > 0);

            Label label = NewLabel("g1");
            label.GS1Fields[0].Value = "106141411234567897";
            label.GS1Fields.Add(new GS1Fields { Name = "GS1-17", Value = "2026-12-31" });
            label.GS1Fields.Add(new GS1Fields { Name = "GS1-3103", Value = "10.5" });
            // Palete serializes its Labels under the "label" key, with each GS1 field as a
            // property named after it.
            JObject json = JObject.Parse(JsonConvert.SerializeObject(new Palete { CompanyInfo = new CompanyInfo { CompanyName = "ACME" }, Labels = { label } }));
            Assert.Equal("ACME", (string)json["CompanyInfo"]["CompanyName"]);
            Assert.Equal("106141411234567897", (string)json["label"][0]["GS1-00"]);
            // A date "2026-12-31" is written as YYMMDD, "261231", while the weight "10.5" passes
            // through unchanged.
            Assert.Equal("261231", (string)json["label"][0]["GS1-17"]);
            Assert.Equal("10.5", (string)json["label"][0]["GS1-3103"]);
            Assert.Equal("ART1", (string)json["label"][0]["ItemID"]);
        }

        [Fact]
        public void SchemaAndProfilesComeFromTheCompanyDatabase()
        {
            Assert.True(new SQL(_app).CreateTables());
            // Creating the tables a second time on an existing schema must still report success.
            Assert.True(new SQL(_app).CreateTables());
            Assert.True(_app.SageControllers.Query.DynamicSqlQueryV2("SELECT * FROM UX_SD_Ship_Provider").Rows.Count > 0);

            ProviderHelper helper = new ProviderHelper(_app);
            // With no local settings stored, the profiles read back as an empty string.
            Assert.Equal(string.Empty, helper.ReadProfilesDataBase());
            _app.Settings.SetLocalSetttings(JObject.Parse("{\"Shipment\":{\"Profiles\":[{\"Name\":\"online\"}]}}"));
            Assert.Equal("online", (string)JObject.Parse(helper.ReadProfilesDataBase())["Shipment"]["Profiles"][0]["Name"]);

            // In offline mode the profiles are still expected to be read back from the settings
            // just stored.
            _engine.SystemSettings.Offline = true;
            _app.Settings.SetLocalSetttings(JObject.Parse("{\"Shipment\":{\"Profiles\":[{\"Name\":\"offline\"}]}}"));
            Assert.Equal("offline", (string)JObject.Parse(helper.ReadProfilesDataBase())["Shipment"]["Profiles"][0]["Name"]);
        }

        [Fact]
        public void ShipHelperPicksEachProfilesCarrierAndPrintsToTheAccountsPrinter()
        {
            ShipHelper helper = new ShipHelper(_app);
            JObject carrier = JObject.Parse("{\"Authentications\":[{}],\"Accounts\":[{\"WorkstationID\":2,\"HardwareID\":9},{\"WorkstationID\":1,\"HardwareID\":7}]}");
            foreach (ShipType type in new[] { ShipType.CTT, ShipType.DPDRest, ShipType.ViaDireta, ShipType.UPS, ShipType.DHL, ShipType.NACEX, ShipType.VASP, ShipType.TNT, ShipType.Torrestir })
            {
                IProvider provider = helper.GetProviderToWork(new Profile<object> { ShipType = type, Carrier = carrier });
                Assert.NotNull(provider);
                // Each carrier type must pick the account with HardwareID 7 and must have an
                // authentication object.
                Assert.Equal(7, provider.Account.HardwareID);
                Assert.NotNull(provider.Authentication);
            }
            // ShipType.None yields no provider.
            Assert.Null(helper.GetProviderToWork(new Profile<object> { ShipType = ShipType.None, Carrier = carrier }));

            string printers = Path.Combine(_folder, "printers");
            Environment.SetEnvironmentVariable("SMARTFRAMEWORK_PRINTERS", printers);
            _engine.DataManager.MainProvider.Execute("INSERT INTO ConfWorkstationHardware VALUES (1, 2, 7, 'Zebra', 'ZebraLDN'); INSERT INTO ConfWorkstationHardware VALUES (2, 2, 8, 'Outra', 'OutraLDN')");
            string file = Path.Combine(_folder, "label.pdf");
            File.WriteAllText(file, "label");
            // Hardware 7 prints into the printers/Zebra folder, while printing through hardware 8
            // is expected to fail.
            Assert.True(helper.PrintLabel(7, file));
            Assert.Equal("label", File.ReadAllText(Path.Combine(printers, "Zebra", "label.pdf")));
            Assert.False(helper.PrintLabel(8, file));
            // A label file that does not exist makes PrintLabel return false.
            Assert.False(helper.PrintLabel(7, Path.Combine(_folder, "missing.pdf")));
        }

        [Fact]
        public void OpenSmartLabelHandsThePalletLabelToSmartLabelWin()
        {
            // OpenSmartLabel finds the SmartLabel.Win executable through this variable and is
            // expected to return code 1, a message and an empty error.
            Environment.SetEnvironmentVariable("SMARTLABEL_WIN", Path.Combine(Programs.OutputOf("SmartLabel.Win"), "SmartLabel.Win.exe"));
            Sscc sscc = new Sscc(_app);
            SmartLabelResponse response = sscc.OpenSmartLabel("{\"label\":[{\"GS1-00\":\"106141411234567897\"}]}", "palete", WorkToDo.Print, out string error);
            Assert.Equal(string.Empty, error);
            Assert.Equal(1, response.Code);
            Assert.False(string.IsNullOrEmpty(response.Message));
        }
    }
}
