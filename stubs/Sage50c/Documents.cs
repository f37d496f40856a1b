// Stand-in for the Sage 50c sales documents and what they point to: the business objects (S50cBO22 documents, lines and component lines,
// items with their packaging units, parties), carriers and document types (S50cSys22), and the data services that read and save them
// (S50cDL22 item, document, customer and carrier providers). They are kept in the company's SQLite file: the host's Customer, Item and
// Carrier lists plus this stand-in's tables (CustomerAddress, ItemMeasures, ItemPOSIdentity, CarrierFreight, SaleTransaction,
// SaleTransactionDetails), created on first use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Text;
using S50cBO22;
using S50cData22;
using S50cSys22;

namespace S50cSys22
{
    /// <summary>The kinds of document; the stand-in keeps sales documents.</summary>
    public enum DocumentTypeEnum
    {
        dcTypeSale
    }

    /// <summary>A carrier of the company's documents, with its freight: DefaultSaleFreightCharge up to a net amount of SaleFreightChargeLimit (0: always).</summary>
    public interface _Carrier
    {
        int CarrierID { get; set; }
        string Name { get; set; }
        double SaleFreightChargeLimit { get; set; }
        double DefaultSaleFreightCharge { get; set; }
    }

    public class CarrierClass : _Carrier
    {
        public int CarrierID { get; set; }
        public string Name { get; set; } = string.Empty;
        public double SaleFreightChargeLimit { get; set; }
        public double DefaultSaleFreightCharge { get; set; }
    }
}

namespace S50cBO22
{
    /// <summary>A customer of a document; PostalCode holds the code and the locality ("1100-053 Lisboa").</summary>
    public interface Party
    {
        double PartyID { get; set; }
        string OrganizationName { get; set; }
        string AddressLine1 { get; set; }
        string AddressLine2 { get; set; }
        string PostalCode { get; set; }
        string CountryID { get; set; }
        string Telephone1 { get; set; }
        string MobileTelephone1 { get; set; }
        string Email { get; set; }
    }

    public class PartyClass : Party
    {
        public double PartyID { get; set; }
        public string OrganizationName { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string PostalCode { get; set; }
        public string CountryID { get; set; }
        public string Telephone1 { get; set; }
        public string MobileTelephone1 { get; set; }
        public string Email { get; set; }
    }

    /// <summary>A packaging unit of an item: Quantity units make one UnitOfMeasure (e.g. 12 in a "CX" box).</summary>
    public interface POSIdentity
    {
        string UnitOfMeasure { get; set; }
        double Quantity { get; set; }
    }

    public class POSIdentityClass : POSIdentity
    {
        public string UnitOfMeasure { get; set; }
        public double Quantity { get; set; }
    }

    public class POSIdentityList : IEnumerable
    {
        private readonly List<POSIdentity> _identities = new List<POSIdentity>();

        public int Count => _identities.Count;

        public void Add(POSIdentity identity) => _identities.Add(identity);

        public IEnumerator GetEnumerator() => _identities.GetEnumerator();
    }

    /// <summary>An item: gross weight (kg), measures, and its packaging units.</summary>
    public interface _Item
    {
        string ItemID { get; set; }
        string Description { get; set; }
        double GrossWeight { get; set; }
        double MeasureLength { get; set; }
        double MeasureWidth { get; set; }
        double MeasureDepth { get; set; }
        POSIdentityList POSIdentity { get; }
    }

    public interface Item : _Item
    {
    }

    public class ItemClass : Item
    {
        public string ItemID { get; set; }
        public string Description { get; set; }
        public double GrossWeight { get; set; }
        public double MeasureLength { get; set; }
        public double MeasureWidth { get; set; }
        public double MeasureDepth { get; set; }
        public POSIdentityList POSIdentity { get; } = new POSIdentityList();
    }

    /// <summary>The lines of a document, or the component lines of a line.</summary>
    public interface ItemTransactionDetailList : IEnumerable
    {
        int Count { get; }
        void Add(ItemTransactionDetail detail);

        /// <summary>Removes the line at a position counted from 1; the flag is taken as the host takes it (the stand-in keeps no derived values).</summary>
        void Remove(ref int index, bool recalculate);
    }

    public class ItemTransactionDetailListClass : ItemTransactionDetailList
    {
        private readonly List<ItemTransactionDetail> _details = new List<ItemTransactionDetail>();

        public int Count => _details.Count;

        public void Add(ItemTransactionDetail detail) => _details.Add(detail);

        public void Remove(ref int index, bool recalculate) => _details.RemoveAt(index - 1);

        public IEnumerator GetEnumerator() => _details.GetEnumerator();
    }

    /// <summary>A document line; its component lines (ComponentList) belong to the same LineItemID, each with its own LineItemSubID.</summary>
    public interface _ItemTransactionDetail
    {
        int LineItemID { get; set; }
        short LineItemSubID { get; set; }
        string ItemID { get; set; }
        string Description { get; set; }
        double Quantity { get; set; }
        double UnitPrice { get; set; }
        double TaxIncludedPrice { get; set; }
        ItemTransactionDetailList ComponentList { get; set; }
        bool HasComponents { get; }
    }

    public interface ItemTransactionDetail : _ItemTransactionDetail
    {
    }

    public class ItemTransactionDetailClass : ItemTransactionDetail
    {
        public int LineItemID { get; set; }
        public short LineItemSubID { get; set; }
        public string ItemID { get; set; }
        public string Description { get; set; }
        public double Quantity { get; set; }
        public double UnitPrice { get; set; }
        public double TaxIncludedPrice { get; set; }
        public ItemTransactionDetailList ComponentList { get; set; } = new ItemTransactionDetailListClass();
        public bool HasComponents => ComponentList != null && ComponentList.Count > 0;
    }

    /// <summary>A sales document "TransDocument TransSerial/TransDocNumber"; its totals are worked out from its lines when it is saved.</summary>
    public interface _ItemTransaction
    {
        string TransDocument { get; set; }
        string TransSerial { get; set; }
        double TransDocNumber { get; set; }
        DateTime CreateDate { get; set; }
        double PartyID { get; set; }
        Party Party { get; set; }
        _Carrier Carrier { get; set; }
        string ATDocCodeId { get; set; }
        double TotalNetAmount { get; set; }
        double TotalTaxAmount { get; set; }
        double TotalTransactionAmount { get; set; }
        ItemTransactionDetailList Details { get; }
    }

    public interface ItemTransaction : _ItemTransaction
    {
    }

    public class ItemTransactionClass : ItemTransaction
    {
        public string TransDocument { get; set; }
        public string TransSerial { get; set; }
        public double TransDocNumber { get; set; }
        public DateTime CreateDate { get; set; }
        public double PartyID { get; set; }
        public Party Party { get; set; }
        public _Carrier Carrier { get; set; } = new CarrierClass();
        public string ATDocCodeId { get; set; }
        public double TotalNetAmount { get; set; }
        public double TotalTaxAmount { get; set; }
        public double TotalTransactionAmount { get; set; }
        public ItemTransactionDetailList Details { get; } = new ItemTransactionDetailListClass();
    }

    /// <summary>The company's business parameters (the add-in only names the type).</summary>
    public interface Parameters
    {
    }
}

namespace S50cBE22
{
    /// <summary>Sage's business-entity namespace, which the add-in imports without using anything from it.</summary>
    internal static class Placeholder
    {
    }
}

namespace S50cDL22.BasicStructures
{
    /// <summary>Sage's data-layer structures namespace, which the add-in imports without using anything from it.</summary>
    internal static class Placeholder
    {
    }
}

namespace S50cDL22.InterfaceExtentions
{
    /// <summary>Sage's data-layer extensions namespace, which the add-in imports without using anything from it.</summary>
    internal static class Placeholder
    {
    }
}

namespace S50cDL22
{
    /// <summary>This stand-in's tables, created once per database file.</summary>
    internal static class DocumentTables
    {
        private static readonly HashSet<string> _ready = new HashSet<string>(StringComparer.Ordinal);

        private const string Script = @"
CREATE TABLE IF NOT EXISTS Customer (CustomerID REAL NOT NULL PRIMARY KEY, OrganizationName NVARCHAR(255) NULL);
CREATE TABLE IF NOT EXISTS Item (ItemID NVARCHAR(50) NOT NULL PRIMARY KEY, Description NVARCHAR(255) NULL);
CREATE TABLE IF NOT EXISTS Carrier (CarrierID INTEGER NOT NULL PRIMARY KEY, Name NVARCHAR(255) NULL);
CREATE TABLE IF NOT EXISTS CustomerAddress (CustomerID REAL NOT NULL PRIMARY KEY, AddressLine1 NVARCHAR(255) NULL, AddressLine2 NVARCHAR(255) NULL,
    PostalCode NVARCHAR(100) NULL, CountryID NVARCHAR(10) NULL, Telephone1 NVARCHAR(50) NULL, MobileTelephone1 NVARCHAR(50) NULL, Email NVARCHAR(255) NULL);
CREATE TABLE IF NOT EXISTS ItemMeasures (ItemID NVARCHAR(50) NOT NULL PRIMARY KEY, GrossWeight REAL NOT NULL DEFAULT 0, MeasureLength REAL NOT NULL DEFAULT 0,
    MeasureWidth REAL NOT NULL DEFAULT 0, MeasureDepth REAL NOT NULL DEFAULT 0);
CREATE TABLE IF NOT EXISTS ItemPOSIdentity (ItemID NVARCHAR(50) NOT NULL, UnitOfMeasure NVARCHAR(10) NOT NULL, Quantity REAL NOT NULL, PRIMARY KEY (ItemID, UnitOfMeasure));
CREATE TABLE IF NOT EXISTS CarrierFreight (CarrierID INTEGER NOT NULL PRIMARY KEY, SaleFreightChargeLimit REAL NOT NULL DEFAULT 0, DefaultSaleFreightCharge REAL NOT NULL DEFAULT 0);
CREATE TABLE IF NOT EXISTS SaleTransaction (TransDocument NVARCHAR(10) NOT NULL, TransSerial NVARCHAR(10) NOT NULL, TransDocNumber REAL NOT NULL,
    CreateDate NVARCHAR(30) NULL, PartyID REAL NOT NULL, PartyName NVARCHAR(255) NULL, CarrierID INTEGER NULL, ATDocCodeID NVARCHAR(100) NULL,
    TotalNetAmount REAL NOT NULL, TotalTaxAmount REAL NOT NULL, TotalTransactionAmount REAL NOT NULL, PRIMARY KEY (TransDocument, TransSerial, TransDocNumber));
CREATE TABLE IF NOT EXISTS SaleTransactionDetails (TransDocument NVARCHAR(10) NOT NULL, TransSerial NVARCHAR(10) NOT NULL, TransDocNumber REAL NOT NULL,
    LineItemID INTEGER NOT NULL, ComponentIndex INTEGER NOT NULL, LineItemSubID INTEGER NOT NULL, ItemID NVARCHAR(50) NULL, Description NVARCHAR(255) NULL,
    Quantity REAL NOT NULL, UnitPrice REAL NOT NULL, TaxIncludedPrice REAL NOT NULL, PRIMARY KEY (TransDocument, TransSerial, TransDocNumber, LineItemID, ComponentIndex));
";

        public static DataProvider Ready(DataProvider provider)
        {
            string path = SageDatabase.PathOf(provider.ConnectionString);
            lock (_ready)
            {
                if (!_ready.Contains(path))
                {
                    provider.Execute(Script);
                    _ready.Add(path);
                }
            }
            return provider;
        }

        public static double Number(object value) => value == null || value == DBNull.Value ? 0 : Convert.ToDouble(value, CultureInfo.InvariantCulture);

        /// <summary>Runs work in one transaction on the provider's database: the SQL it sends through the provider joins it.</summary>
        public static void InTransaction(DataProvider provider, Action work)
        {
            using (DbConnection connection = provider.OpenConnection())
            using (DbTransaction transaction = connection.BeginTransaction())
            {
                work();
                transaction.Commit();
            }
        }
    }

    /// <summary>The company's items.</summary>
    public class DSOItem
    {
        private readonly DSOFactoryClass _factory;

        internal DSOItem(DSOFactoryClass factory)
        {
            _factory = factory;
        }

        /// <summary>The item with its measures and packaging units, or null when the company has no such item (the other arguments are taken as the host takes them).</summary>
        public Item GetItem(string itemID, CurrencyDefinition currency, ref bool flag, string reserved)
        {
            DataProvider provider = _factory.Provider;
            string id = provider.SQLFormatter.SQLValue(SqlDataTypes.String, itemID);
            DataTable rows = provider.Query("SELECT i.ItemID, i.Description, IFNULL(m.GrossWeight, 0) GrossWeight, IFNULL(m.MeasureLength, 0) MeasureLength, IFNULL(m.MeasureWidth, 0) MeasureWidth, IFNULL(m.MeasureDepth, 0) MeasureDepth "
                + "FROM Item i LEFT JOIN ItemMeasures m ON m.ItemID = i.ItemID WHERE i.ItemID = " + id);
            if (rows.Rows.Count == 0) return null;
            DataRow row = rows.Rows[0];
            var item = new ItemClass
            {
                ItemID = (string)row["ItemID"],
                Description = row["Description"] as string,
                GrossWeight = DocumentTables.Number(row["GrossWeight"]),
                MeasureLength = DocumentTables.Number(row["MeasureLength"]),
                MeasureWidth = DocumentTables.Number(row["MeasureWidth"]),
                MeasureDepth = DocumentTables.Number(row["MeasureDepth"])
            };
            foreach (DataRow unit in provider.Query("SELECT UnitOfMeasure, Quantity FROM ItemPOSIdentity WHERE ItemID = " + id + " ORDER BY UnitOfMeasure").Rows)
                item.POSIdentity.Add(new POSIdentityClass { UnitOfMeasure = (string)unit["UnitOfMeasure"], Quantity = DocumentTables.Number(unit["Quantity"]) });
            return item;
        }

        /// <summary>Adds or replaces the item, its measures and its packaging units.</summary>
        public void Save(Item item)
        {
            DataProvider provider = _factory.Provider;
            SQLFormatter f = provider.SQLFormatter;
            string id = f.SQLValue(SqlDataTypes.String, item.ItemID);
            var sql = new StringBuilder("INSERT INTO Item (ItemID, Description) VALUES (" + id + ", " + f.SQLValue(SqlDataTypes.String, item.Description)
                + ") ON CONFLICT(ItemID) DO UPDATE SET Description = excluded.Description;");
            sql.Append("INSERT OR REPLACE INTO ItemMeasures (ItemID, GrossWeight, MeasureLength, MeasureWidth, MeasureDepth) VALUES (" + id + ", "
                + string.Join(", ", new[] { item.GrossWeight, item.MeasureLength, item.MeasureWidth, item.MeasureDepth }.Select(f.SQLNumber)) + ");");
            sql.Append("DELETE FROM ItemPOSIdentity WHERE ItemID = " + id + ";");
            foreach (POSIdentity unit in item.POSIdentity)
                sql.Append("INSERT INTO ItemPOSIdentity (ItemID, UnitOfMeasure, Quantity) VALUES (" + id + ", " + f.SQLValue(SqlDataTypes.String, unit.UnitOfMeasure) + ", " + f.SQLNumber(unit.Quantity) + ");");
            DocumentTables.InTransaction(provider, () => provider.Execute(sql.ToString()));
        }
    }

    /// <summary>The company's customers (parties).</summary>
    public class DSOCustomer
    {
        private readonly DSOFactoryClass _factory;

        internal DSOCustomer(DSOFactoryClass factory)
        {
            _factory = factory;
        }

        /// <summary>The customer with its address, or null when there is none with that ID.</summary>
        public Party GetCustomer(double customerID)
        {
            DataProvider provider = _factory.Provider;
            DataTable rows = provider.Query("SELECT c.CustomerID, c.OrganizationName, a.AddressLine1, a.AddressLine2, a.PostalCode, a.CountryID, a.Telephone1, "
                + "a.MobileTelephone1, a.Email FROM Customer c LEFT JOIN CustomerAddress a ON a.CustomerID = c.CustomerID WHERE c.CustomerID = " + provider.SQLFormatter.SQLNumber(customerID));
            if (rows.Rows.Count == 0) return null;
            DataRow row = rows.Rows[0];
            return new PartyClass
            {
                PartyID = DocumentTables.Number(row["CustomerID"]),
                OrganizationName = row["OrganizationName"] as string,
                AddressLine1 = row["AddressLine1"] as string,
                AddressLine2 = row["AddressLine2"] as string,
                PostalCode = row["PostalCode"] as string,
                CountryID = row["CountryID"] as string,
                Telephone1 = row["Telephone1"] as string,
                MobileTelephone1 = row["MobileTelephone1"] as string,
                Email = row["Email"] as string
            };
        }

        /// <summary>Adds or replaces the customer and its address.</summary>
        public void Save(Party customer)
        {
            DataProvider provider = _factory.Provider;
            SQLFormatter f = provider.SQLFormatter;
            string id = f.SQLNumber(customer.PartyID);
            string sql = "INSERT INTO Customer (CustomerID, OrganizationName) VALUES (" + id + ", " + f.SQLValue(SqlDataTypes.String, customer.OrganizationName)
                + ") ON CONFLICT(CustomerID) DO UPDATE SET OrganizationName = excluded.OrganizationName;"
                + "INSERT OR REPLACE INTO CustomerAddress (CustomerID, AddressLine1, AddressLine2, PostalCode, CountryID, Telephone1, MobileTelephone1, Email) VALUES (" + id + ", "
                + string.Join(", ", new[] { customer.AddressLine1, customer.AddressLine2, customer.PostalCode, customer.CountryID, customer.Telephone1, customer.MobileTelephone1, customer.Email }
                    .Select(v => f.SQLValue(SqlDataTypes.String, v))) + ")";
            DocumentTables.InTransaction(provider, () => provider.Execute(sql));
        }
    }

    /// <summary>The company's carriers.</summary>
    public class DSOCarrier
    {
        private readonly DSOFactoryClass _factory;

        internal DSOCarrier(DSOFactoryClass factory)
        {
            _factory = factory;
        }

        /// <summary>The carrier with its freight, or null when there is none with that ID.</summary>
        public _Carrier GetCarrier(int carrierID)
        {
            DataProvider provider = _factory.Provider;
            DataTable rows = provider.Query("SELECT c.CarrierID, c.Name, IFNULL(f.SaleFreightChargeLimit, 0) SaleFreightChargeLimit, IFNULL(f.DefaultSaleFreightCharge, 0) DefaultSaleFreightCharge FROM Carrier c "
                + "LEFT JOIN CarrierFreight f ON f.CarrierID = c.CarrierID WHERE c.CarrierID = " + provider.SQLFormatter.SQLValue(SqlDataTypes.Integer, carrierID));
            if (rows.Rows.Count == 0) return null;
            DataRow row = rows.Rows[0];
            return new CarrierClass
            {
                CarrierID = Convert.ToInt32(row["CarrierID"]),
                Name = row["Name"] as string ?? string.Empty,
                SaleFreightChargeLimit = DocumentTables.Number(row["SaleFreightChargeLimit"]),
                DefaultSaleFreightCharge = DocumentTables.Number(row["DefaultSaleFreightCharge"])
            };
        }

        /// <summary>Adds or replaces the carrier and its freight.</summary>
        public void Save(_Carrier carrier)
        {
            DataProvider provider = _factory.Provider;
            SQLFormatter f = provider.SQLFormatter;
            string id = f.SQLValue(SqlDataTypes.Integer, carrier.CarrierID);
            string sql = "INSERT INTO Carrier (CarrierID, Name) VALUES (" + id + ", " + f.SQLValue(SqlDataTypes.String, carrier.Name)
                + ") ON CONFLICT(CarrierID) DO UPDATE SET Name = excluded.Name;"
                + "INSERT OR REPLACE INTO CarrierFreight (CarrierID, SaleFreightChargeLimit, DefaultSaleFreightCharge) VALUES (" + id + ", "
                + f.SQLNumber(carrier.SaleFreightChargeLimit) + ", " + f.SQLNumber(carrier.DefaultSaleFreightCharge) + ")";
            DocumentTables.InTransaction(provider, () => provider.Execute(sql));
        }
    }

    /// <summary>The company's sales documents with their lines and component lines.</summary>
    public class DSOItemTransaction
    {
        private readonly DSOFactoryClass _factory;

        internal DSOItemTransaction(DSOFactoryClass factory)
        {
            _factory = factory;
        }

        private static string Key(SQLFormatter f, string transDocument, string transSerial, double transDocNumber) =>
            "TransDocument = " + f.SQLValue(SqlDataTypes.String, transDocument) + " AND TransSerial = " + f.SQLValue(SqlDataTypes.String, transSerial)
            + " AND TransDocNumber = " + f.SQLNumber(transDocNumber);

        /// <summary>
        /// The document with its customer, carrier (an empty one when it has none), lines and component lines, or null when there is no such
        /// document (the two flags are taken as the host takes them).
        /// </summary>
        public ItemTransaction GetItemTransaction(DocumentTypeEnum documentType, string transSerial, string transDocument, double transDocNumber, ref bool flag1, ref bool flag2)
        {
            DataProvider provider = _factory.Provider;
            string key = Key(provider.SQLFormatter, transDocument, transSerial, transDocNumber);
            DataTable header = provider.Query("SELECT * FROM SaleTransaction WHERE " + key);
            if (header.Rows.Count == 0) return null;
            DataRow row = header.Rows[0];
            var transaction = new ItemTransactionClass
            {
                TransDocument = (string)row["TransDocument"],
                TransSerial = (string)row["TransSerial"],
                TransDocNumber = DocumentTables.Number(row["TransDocNumber"]),
                CreateDate = DateTime.TryParse(row["CreateDate"] as string, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date) ? date : default(DateTime),
                PartyID = DocumentTables.Number(row["PartyID"]),
                ATDocCodeId = row["ATDocCodeID"] as string,
                TotalNetAmount = DocumentTables.Number(row["TotalNetAmount"]),
                TotalTaxAmount = DocumentTables.Number(row["TotalTaxAmount"]),
                TotalTransactionAmount = DocumentTables.Number(row["TotalTransactionAmount"])
            };
            transaction.Party = _factory.CustomerProvider.GetCustomer(transaction.PartyID)
                ?? new PartyClass { PartyID = transaction.PartyID, OrganizationName = row["PartyName"] as string };
            transaction.Carrier = (row["CarrierID"] == DBNull.Value ? null : _factory.CarrierProvider.GetCarrier(Convert.ToInt32(row["CarrierID"]))) ?? new CarrierClass();
            ItemTransactionDetail line = null;
            foreach (DataRow detail in provider.Query("SELECT * FROM SaleTransactionDetails WHERE " + key + " ORDER BY LineItemID, ComponentIndex").Rows)
            {
                var read = new ItemTransactionDetailClass
                {
                    LineItemID = Convert.ToInt32(detail["LineItemID"]),
                    LineItemSubID = Convert.ToInt16(detail["LineItemSubID"]),
                    ItemID = detail["ItemID"] as string,
                    Description = detail["Description"] as string,
                    Quantity = DocumentTables.Number(detail["Quantity"]),
                    UnitPrice = DocumentTables.Number(detail["UnitPrice"]),
                    TaxIncludedPrice = DocumentTables.Number(detail["TaxIncludedPrice"])
                };
                if (Convert.ToInt32(detail["ComponentIndex"]) == 0)
                {
                    transaction.Details.Add(read);
                    line = read;
                }
                else
                {
                    line.ComponentList.Add(read);
                }
            }
            return transaction;
        }

        /// <summary>
        /// Writes the document with its lines and their component lines, replacing what was stored under its number (the flags are taken as the
        /// host takes them). A document without a number gets the next one of its document and series, lines without a LineItemID the next ones,
        /// and the totals are worked out from the lines: net = Σ quantity × UnitPrice, total = Σ quantity × TaxIncludedPrice (UnitPrice when that is 0).
        /// </summary>
        public void Save(ItemTransaction transaction, params bool[] flags)
        {
            DataProvider provider = _factory.Provider;
            SQLFormatter f = provider.SQLFormatter;
            List<ItemTransactionDetail> lines = transaction.Details.Cast<ItemTransactionDetail>().ToList();
            DocumentTables.InTransaction(provider, () =>
            {
                if (transaction.TransDocNumber <= 0)
                    transaction.TransDocNumber = 1 + DocumentTables.Number(provider.Query("SELECT MAX(TransDocNumber) FROM SaleTransaction WHERE TransDocument = "
                        + f.SQLValue(SqlDataTypes.String, transaction.TransDocument) + " AND TransSerial = " + f.SQLValue(SqlDataTypes.String, transaction.TransSerial)).Rows[0][0]);
                if (transaction.CreateDate == default(DateTime)) transaction.CreateDate = DateTime.Now;
                int lineItemID = lines.Select(l => l.LineItemID).DefaultIfEmpty(0).Max();
                lines.Where(l => l.LineItemID <= 0).ToList().ForEach(l => l.LineItemID = ++lineItemID);
                transaction.TotalNetAmount = lines.Sum(l => l.Quantity * l.UnitPrice);
                transaction.TotalTransactionAmount = lines.Sum(l => l.Quantity * (l.TaxIncludedPrice != 0 ? l.TaxIncludedPrice : l.UnitPrice));
                transaction.TotalTaxAmount = transaction.TotalTransactionAmount - transaction.TotalNetAmount;

                string key = Key(f, transaction.TransDocument, transaction.TransSerial, transaction.TransDocNumber);
                string document = f.SQLValue(SqlDataTypes.String, transaction.TransDocument) + ", " + f.SQLValue(SqlDataTypes.String, transaction.TransSerial) + ", " + f.SQLNumber(transaction.TransDocNumber);
                var sql = new StringBuilder("DELETE FROM SaleTransactionDetails WHERE " + key + "; DELETE FROM SaleTransaction WHERE " + key + ";");
                sql.Append("INSERT INTO SaleTransaction (TransDocument, TransSerial, TransDocNumber, CreateDate, PartyID, PartyName, CarrierID, ATDocCodeID, TotalNetAmount, "
                    + "TotalTaxAmount, TotalTransactionAmount) VALUES (" + document + ", " + f.SQLValue(SqlDataTypes.String, transaction.CreateDate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture))
                    + ", " + f.SQLNumber(transaction.PartyID) + ", (SELECT OrganizationName FROM Customer WHERE CustomerID = " + f.SQLNumber(transaction.PartyID) + "), "
                    + (transaction.Carrier != null && transaction.Carrier.CarrierID > 0 ? f.SQLValue(SqlDataTypes.Integer, transaction.Carrier.CarrierID) : f.SQLNull()) + ", "
                    + f.SQLValue(SqlDataTypes.String, transaction.ATDocCodeId) + ", " + f.SQLNumber(transaction.TotalNetAmount) + ", " + f.SQLNumber(transaction.TotalTaxAmount) + ", "
                    + f.SQLNumber(transaction.TotalTransactionAmount) + ");");
                foreach (ItemTransactionDetail line in lines)
                {
                    var parts = new List<ItemTransactionDetail> { line };
                    if (line.ComponentList != null) parts.AddRange(line.ComponentList.Cast<ItemTransactionDetail>());
                    for (int index = 0; index < parts.Count; index++)
                        sql.Append("INSERT INTO SaleTransactionDetails (TransDocument, TransSerial, TransDocNumber, LineItemID, ComponentIndex, LineItemSubID, ItemID, Description, "
                            + "Quantity, UnitPrice, TaxIncludedPrice) VALUES (" + document + ", " + line.LineItemID + ", " + index + ", " + parts[index].LineItemSubID + ", "
                            + f.SQLValue(SqlDataTypes.String, parts[index].ItemID) + ", " + f.SQLValue(SqlDataTypes.String, parts[index].Description) + ", "
                            + f.SQLNumber(parts[index].Quantity) + ", " + f.SQLNumber(parts[index].UnitPrice) + ", " + f.SQLNumber(parts[index].TaxIncludedPrice) + ");");
                }
                provider.Execute(sql.ToString());
            });
        }
    }
}
