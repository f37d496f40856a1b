using CytaRa.Helpers;
using CytaRa.Interfaces;
using CytaRa.Models;
using CytaRa.Models.Wizard;
using CytaRa.Provider.CTT;
using S50cBL22;
using SmartFramework.Sage50c;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;

namespace Suite.Tests
{
    /// <summary>What the wizards' jobs rest on in CytaRa: a consignee's shipment made from its Sage documents, its record, the pallet rows' GS1 fields.</summary>
    public class SageDocumentsTests
    {
        private readonly SageSmartApp _app = new SageSmartApp(new SageEngine(Path.Combine(Programs.TempFolder(), "company.db")), "CytaRa");

        private static Document NewDocument(double number, double weight, string atCode) => new Document
        {
            TransDocument = "FT", TransSerial = "A", TransDocNumber = number, CarrierPort = 5, ATDocCodeID = atCode,
            Details = new List<DocumentDetail> { new DocumentDetail { ItemID = "A1", Quantity = 2, GrossWeightTotal = weight, MeasureLengthTotal = 0.5, MeasureWidthTotal = 0.4, MeasureDepthTotal = 0.2 } }
        };

        [Fact]
        public void ConsigneeShipmentTakesItsDocumentsAndIsRecordedPerDocument()
        {
            Customer customer = new Customer
            {
                CustomerID = 7, OrganizationName = "Cliente Exemplo", PostCode = "1100-053", District = "Lisboa", CountryID = "PT", GrossWeightTotal = 4, NumVols = 2,
                Total = 123, TotalTaxAmount = 23, Documents = new List<Document> { NewDocument(7, 1.5, null), NewDocument(8, 2.5, "AT-8") }
            };
            ExtensibilityHelper helper = new ExtensibilityHelper(_app);
            Expedition expedition = helper.GetExpeditionFromCustomer(new CTTController(_app), customer);

            S50cSys22.TransactionID reference = new S50cSys22.TransactionIDClass();
            Assert.True(reference.FromString(expedition.Reference));
            Assert.Equal(("FT", "A", 7d), (reference.TransDocument, reference.TransSerial, reference.TransDocNumber));
            Assert.Equal(("Cliente Exemplo", "1100-053", "Lisboa", "PT"), (expedition.Unloading.Entity, expedition.Unloading.PostCode, expedition.Unloading.District, expedition.Unloading.Country));
            Assert.Equal((4d, 2d, "AT-8"), (expedition.Package.Weight, expedition.Package.Volumes, expedition.Package.ATDocCodeID));
            Assert.Equal(new[] { 1.5, 2.5 }, expedition.Package.PackageDetails.Select(d => d.Weight));
            Assert.Equal(0.04, expedition.Package.PackageDetails[0].Volume, 6);
            Assert.Equal((10d, 100d, 23d), (expedition.Delivery.CarrierPort, expedition.Delivery.DocumentValue, expedition.Delivery.IVA));

            ExpeditionResponse response = new ExpeditionResponse { Success = true, ProviderID = "EX1", TrackingID = "http://127.0.0.1/track/EX1", FileName = "EX1.pdf" };
            Assert.False(helper.SaveLabelToDatabase(expedition, response, customer, expedition.Carrier.ShipType));
            new SQL(_app).CreateTables();
            Assert.True(helper.SaveLabelToDatabase(expedition, response, customer, expedition.Carrier.ShipType));
            DataTable rows = _app.SageControllers.Query.DynamicSqlQueryV2("SELECT providerID, TransDocNumber, reference, expeditionID, trackingLink FROM UX_SD_Ship_Label ORDER BY TransDocNumber");
            Assert.Equal(new[] { "1 7 FT A/7 EX1 http://127.0.0.1/track/EX1", "1 8 FT A/7 EX1 http://127.0.0.1/track/EX1" },
                rows.Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray)));
        }

        [Fact]
        public void PalletRowGetsContentGtinAndCountUnlessFilled()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Quant.", typeof(double));
            table.Columns.Add("GS1-01", typeof(string));
            table.Columns.Add("GS1-02", typeof(string));
            table.Columns.Add("GS1-37", typeof(string));
            DataRow row = table.Rows.Add(24d, "5601234567890", null, null), filled = table.Rows.Add(24d, null, null, "2");

            new ExtensibilityHelper(_app).FillDataRowSSCC(row);
            new ExtensibilityHelper(_app).FillDataRowSSCC(filled);

            Assert.Equal(new object[] { 24d, "5601234567890", "5601234567890", "24" }, row.ItemArray);
            Assert.Equal(new object[] { 24d, System.DBNull.Value, System.DBNull.Value, "2" }, filled.ItemArray);
        }
    }
}
