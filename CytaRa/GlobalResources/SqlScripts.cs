namespace CytaRa.GlobalResources
{
    /// <summary>
    /// Database scripts of the SSCC module, batches separated by "GO" lines. Sscc runs before the GS1 columns (GS1-&lt;AI&gt;) are added, Sscc1 after.
    /// </summary>
    public static class SqlScripts
    {
        /// <summary>The SSCC labels, the label types and the serial counter per company prefix.</summary>
        public static string Sscc => "IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'UX_SD_Ship_SSCC_Type')\r\n"
            + "CREATE TABLE UX_SD_Ship_SSCC_Type (ID SMALLINT NOT NULL PRIMARY KEY, desig NVARCHAR(50) NOT NULL)\r\n"
            + "GO\r\n"
            + "IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'UX_SD_Ship_SSCC')\r\n"
            + "CREATE TABLE UX_SD_Ship_SSCC (\r\n"
            + "    SortKey INT IDENTITY(1,1) PRIMARY KEY,\r\n"
            + "    TransDocument NVARCHAR(50) NOT NULL,\r\n"
            + "    TransSerial NVARCHAR(50) NOT NULL,\r\n"
            + "    TransDocNumber FLOAT NOT NULL,\r\n"
            + "    LineItemID FLOAT NOT NULL,\r\n"
            + "    ItemID NVARCHAR(255) NULL,\r\n"
            + "    Description NVARCHAR(255) NULL,\r\n"
            + "    Quantity FLOAT NULL,\r\n"
            + "    UnitPrice FLOAT NULL,\r\n"
            + "    TaxIncludedPrice FLOAT NULL,\r\n"
            + "    Barcode NVARCHAR(255) NULL,\r\n"
            + "    Guid NVARCHAR(50) NULL,\r\n"
            + "    SSCC NVARCHAR(18) NULL,\r\n"
            + "    GTIN NVARCHAR(255) NULL,\r\n"
            + "    GTINOtherUnits NVARCHAR(255) NULL,\r\n"
            + "    BatchCode NVARCHAR(255) NULL,\r\n"
            + "    ProductionDate NVARCHAR(255) NULL,\r\n"
            + "    PackagingDate NVARCHAR(255) NULL,\r\n"
            + "    BestBeforeDate NVARCHAR(255) NULL,\r\n"
            + "    ExpirationDate NVARCHAR(255) NULL,\r\n"
            + "    LoteNumber NVARCHAR(255) NULL,\r\n"
            + "    ReferenceToSourceEntity NVARCHAR(255) NULL,\r\n"
            + "    QuantityOfEach NVARCHAR(255) NULL,\r\n"
            + "    NetWeightOfTheProduct NVARCHAR(255) NULL,\r\n"
            + "    GroosWeightOfTheProduct NVARCHAR(255) NULL,\r\n"
            + "    QuantityOfTheTradeItem NVARCHAR(255) NULL,\r\n"
            + "    CustomerPurchaseOrderNumber NVARCHAR(255) NULL,\r\n"
            + "    LabelType SMALLINT NOT NULL,\r\n"
            + "    UX_SD_Ship_SSCC_Type_ID AS (LabelType),\r\n"
            + "    NumPalete INT NULL,\r\n"
            + "    LastUpdate DATETIME NULL)\r\n"
            + "GO\r\n"
            + "IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'UX_SD_Ship_SSCC_SerialNumber')\r\n"
            + "CREATE TABLE UX_SD_Ship_SSCC_SerialNumber (\r\n"
            + "    CompanyPrefix NVARCHAR(17) NOT NULL PRIMARY KEY,\r\n"
            + "    SerialNumber NVARCHAR(18) NOT NULL,\r\n"
            + "    LastUpdate DATETIME NULL)\r\n";

        /// <summary>The label types (LabelType) and the index the SSCC screens search by.</summary>
        public static string Sscc1 => "IF NOT EXISTS (SELECT * FROM UX_SD_Ship_SSCC_Type)\r\n"
            + "INSERT INTO UX_SD_Ship_SSCC_Type (ID, desig) VALUES (1, 'Mono'), (2, 'Mista')\r\n"
            + "GO\r\n"
            + "IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_UX_SD_Ship_SSCC_Document')\r\n"
            + "CREATE INDEX IX_UX_SD_Ship_SSCC_Document ON UX_SD_Ship_SSCC (TransDocument, TransSerial, TransDocNumber, LineItemID)\r\n";
    }
}
