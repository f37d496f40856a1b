/*
 * Serves the library's resources as get-only properties evaluated on every read. Those wrapped in
 * Setting take an environment override first, so a changed variable is seen on the next read. The
 * logos are blank bitmaps made per access. The two sample expeditions use the Unloading, Package,
 * Delivery and Reference field names that GetExpeditionFromCustomer fills, and their totals agree:
 * DocumentValue 10.0 + IVA 2.3 = TotalDocument 12.3. The cytaRa schema script is not routed
 * through Setting and cannot be overridden.
 */
using System;
using System.Drawing;

namespace CytaRa.Properties
{
    /// <summary>
    /// The library's resources: the CytaRa schema, sample expeditions used to test a carrier connection, the carriers' addresses and logos.
    /// A text resource can be replaced by the environment variable CYTARA_&lt;NAME&gt; (e.g. CYTARA_DPDURLDEV).
    /// </summary>
    public static class Resources
    {
        /// <summary>
        /// The variable name is "CYTARA_" plus the property name upper-cased, e.g. torrestirUrlProd
        /// is read from CYTARA_TORRESTIRURLPROD.
        /// </summary>
        private static string Setting(string name, string value)
        {
            string replaced = Environment.GetEnvironmentVariable("CYTARA_" + name.ToUpperInvariant());
            // An unset or empty variable falls back to the built-in value, so an override cannot
            // make a resource empty.
            return string.IsNullOrEmpty(replaced) ? value : replaced;
        }

        /// <summary>Blank logo of a carrier (placeholder art).</summary>
        private static Bitmap Logo(int size) => new Bitmap(size, size);

        /// <summary>
        /// Each read builds a new 48×48 Bitmap that the caller owns and must dispose; two reads
        /// never return the same object.
        /// </summary>
        public static Bitmap ctt => Logo(48);
        public static Bitmap dpd => Logo(48);
        public static Bitmap TNT => Logo(48);
        public static Bitmap UPS_48x48 => Logo(48);

        /// <summary>
        /// Each carrier has a development and a production value. nameof ties the variable name to
        /// the property name, so renaming a property also renames the environment variable it
        /// reads.
        /// </summary>
        public static string dpdUrlDev => Setting(nameof(dpdUrlDev), "https://api-sandbox.dpd.pt/");
        public static string dpdUrlProd => Setting(nameof(dpdUrlProd), "https://api.dpd.pt/");
        /// <summary>
        /// Client ids and secrets are overridable like the URLs, per environment, e.g.
        /// CYTARA_DPDURLPRODCLIENTSECRET for production.
        /// </summary>
        public static string dpdUrlDevClientID => Setting(nameof(dpdUrlDevClientID), "0");
        public static string dpdUrlProdClientID => Setting(nameof(dpdUrlProdClientID), "0");
        /// <summary>
        /// The secret properties go through Setting like the client ids, so each is read from its
        /// own CYTARA_ variable for its environment.
        /// </summary>
        public static string dpdUrlDevClientSecret => Setting(nameof(dpdUrlDevClientSecret), string.Empty);
        public static string dpdUrlProdClientSecret => Setting(nameof(dpdUrlProdClientSecret), string.Empty);

        /// <summary>
        /// Torrestir has only the two base URLs here, with no client id or secret properties.
        /// </summary>
        public static string torrestirUrlDev => Setting(nameof(torrestirUrlDev), "https://api-test.torrestir.com/");
        public static string torrestirUrlProd => Setting(nameof(torrestirUrlProd), "https://api.torrestir.com/");

        /// <summary>A domestic expedition (Sage document FT A/1) sent to test a carrier's connection.</summary>
        public static string expeditionRequest => Setting(nameof(expeditionRequest), @"{
  ""Unloading"": {
    ""Entity"": ""Cliente Exemplo, Lda"",
    ""Address1"": ""Rua Augusta, 100"",
    ""Address2"": ""2 Esq."",
    ""PostCode"": ""1100-053"",
    ""County"": ""Lisboa"",
    ""District"": ""Lisboa"",
    ""Country"": ""PT"",
    ""PhoneNumber"": ""213000000"",
    ""MobileNumber"": ""910000000"",
    ""Email"": ""cliente@example.pt""
  },
  ""Package"": {
    ""Description"": ""Encomenda de teste"",
    ""Comment"": ""Teste de ligacao"",
    ""Quantity"": 1,
    ""Weight"": 1.0,
    ""Volumes"": 1,
    ""Width"": 30,
    ""Height"": 20,
    ""Length"": 40,
    ""Charge"": ""S"",
    ""PackageDetails"": [
      { ""ItemID"": ""A001"", ""Description"": ""Artigo de teste"", ""Quantity"": 1, ""Weight"": 1.0, ""Volume"": 0.024 }
    ],
    ""ATDocCodeID"": """"
  },
  ""Delivery"": {
    ""Type"": ""1"",
    ""PackagingType"": ""1"",
    ""PreferredDeliveryWindow"": """",
    ""CarrierID"": 0,
    ""CarrierPort"": 0,
    ""DocumentValue"": 10.0,
    ""TotalDocument"": 12.3,
    ""IVA"": 2.3,
    ""ChargesCollectDestination"": false,
    ""ChargesCollectDestinationValue"": 0,
    ""SendSms"": false,
    ""SendPredict"": false
  },
  ""Reference"": ""FT A/1"",
  ""Attachments"": []
}");

        /// <summary>An international expedition (Sage document FT A/1, to Spain) sent to test the TNT connection.</summary>
        public static string expeditionRequestTNT => Setting(nameof(expeditionRequestTNT), @"{
  ""Unloading"": {
    ""Entity"": ""Cliente Ejemplo, S.L."",
    ""Address1"": ""Calle de Alcala, 50"",
    ""Address2"": """",
    ""PostCode"": ""28014"",
    ""County"": ""Madrid"",
    ""District"": ""Madrid"",
    ""Country"": ""ES"",
    ""PhoneNumber"": ""+34910000000"",
    ""MobileNumber"": ""+34600000000"",
    ""Email"": ""cliente@example.es""
  },
  ""Package"": {
    ""Description"": ""Encomenda de teste"",
    ""Comment"": ""Teste de ligacao"",
    ""Quantity"": 1,
    ""Weight"": 2.0,
    ""Volumes"": 1,
    ""Width"": 30,
    ""Height"": 20,
    ""Length"": 40,
    ""Charge"": ""S"",
    ""PackageDetails"": [
      { ""ItemID"": ""A001"", ""Description"": ""Artigo de teste"", ""Quantity"": 1, ""Weight"": 2.0, ""Volume"": 0.024 }
    ]
  },
  ""Delivery"": {
    ""Type"": ""1"",
    ""PackagingType"": ""1"",
    ""DocumentValue"": 10.0,
    ""TotalDocument"": 12.3,
    ""IVA"": 2.3
  },
  ""Reference"": ""FT A/1"",
  ""Attachments"": []
}");

        /// <summary>
        /// The CytaRa tables (carriers, their label file types, products and paper types, the issued shipments' labels) with the carriers' rows; parts are separated by "---".
        /// trackingLink holds the carrier's tracking page with the placeholder its controller replaces by the tracking code.
        /// </summary>
        public static string cytaRa => @"IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'UX_SD_Ship_Provider')
CREATE TABLE UX_SD_Ship_Provider (
    id INT NOT NULL PRIMARY KEY,
    desig NVARCHAR(100) NOT NULL,
    trackingLink NVARCHAR(500) NULL)
---
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'UX_SD_Ship_Provider_PrintFileType')
CREATE TABLE UX_SD_Ship_Provider_PrintFileType (
    id INT NOT NULL,
    providerID INT NOT NULL,
    desig NVARCHAR(100) NOT NULL,
    extension NVARCHAR(10) NOT NULL,
    isBase64 BIT NOT NULL,
    PRIMARY KEY (id, providerID))
---
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'UX_SD_Ship_Provider_Product')
CREATE TABLE UX_SD_Ship_Provider_Product (
    id INT NOT NULL PRIMARY KEY,
    providerID INT NOT NULL,
    code NVARCHAR(50) NOT NULL,
    desig NVARCHAR(100) NOT NULL)
---
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'UX_SD_Ship_Provider_PaperType')
CREATE TABLE UX_SD_Ship_Provider_PaperType (
    id INT NOT NULL,
    providerID INT NOT NULL,
    desig NVARCHAR(100) NOT NULL,
    PRIMARY KEY (id, providerID))
---
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'UX_SD_Ship_Label')
CREATE TABLE UX_SD_Ship_Label (
    id INT IDENTITY(1,1) PRIMARY KEY,
    providerID INT NOT NULL,
    customerID FLOAT NOT NULL,
    TransDocument NVARCHAR(50) NOT NULL,
    TransSerial NVARCHAR(50) NOT NULL,
    TransDocNumber FLOAT NOT NULL,
    reference NVARCHAR(255) NULL,
    expeditionID NVARCHAR(255) NULL,
    trackingLink NVARCHAR(1000) NULL,
    fileName NVARCHAR(500) NULL,
    weight FLOAT NULL,
    volumes FLOAT NULL,
    createdAt DATETIME NULL)
---
IF NOT EXISTS (SELECT * FROM UX_SD_Ship_Provider)
INSERT INTO UX_SD_Ship_Provider (id, desig, trackingLink) VALUES
    (1, 'CTT Expresso', 'https://www.ctt.pt/feapl_2/app/open/objectSearch/objectSearch.jspx?objects=[[expeditionID]]'),
    (3, 'Via Direta', 'https://www.viadireta.pt/tracking?ref=%p'),
    (4, 'UPS', 'https://www.ups.com/track?tracknum=@@TrackingCode@@'),
    (5, 'DHL Express', 'https://www.dhl.com/pt-pt/home/tracking.html?tracking-id=@@TrackingCode@@'),
    (6, 'Nacex', 'https://www.nacex.pt/seguimientoDetalle.do?expediciones=@@TrackingCode@@'),
    (7, 'Vasp Expresso', 'https://www.vaspexpresso.pt/tracking?barcode=[ID]'),
    (8, 'TNT', 'https://www.tnt.com/express/pt_pt/site/shipping-tools/tracking.html?cons=<ID>'),
    (9, 'DPD', 'https://tracking.dpd.pt/track-and-trace?reference=@@TrackingCode@@'),
    (10, 'Torrestir', 'https://www.torrestir.com/tracking?code=@@TrackingCode@@')
---
IF NOT EXISTS (SELECT * FROM UX_SD_Ship_Provider_PrintFileType)
INSERT INTO UX_SD_Ship_Provider_PrintFileType (id, providerID, desig, extension, isBase64) VALUES
    (1, 1, 'PDF', 'pdf', 1), (2, 1, 'ZPL', 'zpl', 0),
    (1, 3, 'PDF', 'pdf', 1), (2, 3, 'EPL', 'epl', 1),
    (1, 4, 'GIF', 'gif', 1), (2, 4, 'PDF', 'pdf', 1),
    (1, 5, 'PDF', 'pdf', 1), (2, 5, 'ZPL', 'zpl', 1),
    (1, 6, 'PDF', 'pdf', 1), (2, 6, 'ZPL', 'zpl', 1),
    (1, 7, 'PDF', 'pdf', 1), (2, 7, 'ZPL', 'zpl', 1),
    (1, 8, 'PDF', 'pdf', 0), (2, 8, 'TXT', 'txt', 0),
    (1, 9, 'PDF', 'pdf', 1), (2, 9, 'ZPL', 'zpl', 1),
    (1, 10, 'PDF', 'pdf', 1), (2, 10, 'ZPL', 'zpl', 1)
---
IF NOT EXISTS (SELECT * FROM UX_SD_Ship_Provider_Product)
INSERT INTO UX_SD_Ship_Provider_Product (id, providerID, code, desig) VALUES
    (1, 1, 'EMSF001.01', 'CTT Expresso 13'),
    (2, 1, 'EMSF010.01', 'CTT Expresso 19'),
    (3, 1, 'EMSF015.01', 'CTT Expresso 48'),
    (4, 4, '11', 'UPS Standard'),
    (5, 4, '65', 'UPS Saver'),
    (6, 5, 'P', 'DHL Express Worldwide'),
    (7, 5, 'N', 'DHL Express Domestic'),
    (8, 6, '26', 'Nacex Plus Pack'),
    (9, 6, '28', 'Nacex Premium'),
    (93, 7, '93', 'Vasp Expresso 24h'),
    (94, 7, '94', 'Vasp Expresso 48h'),
    (10, 9, 'CL', 'DPD Classic'),
    (11, 9, 'PR', 'DPD Predict'),
    (12, 10, '4', 'Torrestir Standard')
---
IF NOT EXISTS (SELECT * FROM UX_SD_Ship_Provider_PaperType)
INSERT INTO UX_SD_Ship_Provider_PaperType (id, providerID, desig) VALUES
    (1, 1, 'A4'), (2, 1, '10x15'),
    (1, 3, 'A4'), (2, 3, '10x15'),
    (1, 4, 'A4'), (2, 4, '10x15'),
    (1, 5, 'A4'), (2, 5, '10x15'),
    (1, 6, 'A4'), (2, 6, '10x15'),
    (1, 7, 'A4'), (2, 7, '10x15'),
    (1, 8, 'A4'),
    (1, 9, 'A4'), (2, 9, '10x15'),
    (1, 10, 'A4'), (2, 10, '10x15')";
    }
}
