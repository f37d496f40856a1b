// Stand-in for SmartFramework's Sage 50c utilities (SmartFramework.Sage50c.Utilities): carrier tables, printers and SQL on the company database.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using S50cData22;
using SmartFramework.Sage50c.EF;
using SmartFramework.Sage50c.Interfaces;

namespace SmartFramework.Sage50c.Utilities
{
    public class ShipUtility
    {
        private readonly ISmartApp _smartApp;

        public ShipUtility(ISmartApp smartApp)
        {
            _smartApp = smartApp;
        }

        private SQLFormatter F => _smartApp.Engine.DataManager.MainProvider.SQLFormatter;

        public UX_SD_Ship_Provider GetProviderByID(int providerID)
        {
            using (var db = new DatabaseConnection(_smartApp._connectionString))
                return db.Read("SELECT id, desig, trackingLink FROM UX_SD_Ship_Provider WHERE id = " + F.SQLValue(SqlDataTypes.Integer, providerID),
                    r => new UX_SD_Ship_Provider { id = Convert.ToInt32(r["id"]), desig = r["desig"] as string, trackingLink = r["trackingLink"] as string }).FirstOrDefault();
        }

        public UX_SD_Ship_Provider_PrintFileType GetProviderPrintFileTypeByID(int printFileTypeID, int providerID)
        {
            return GetListOfProviderPrintFileType(providerID).FirstOrDefault(t => t.id == printFileTypeID);
        }

        public List<UX_SD_Ship_Provider_PrintFileType> GetListOfProviderPrintFileType(int providerID)
        {
            using (var db = new DatabaseConnection(_smartApp._connectionString))
                return db.Read("SELECT id, providerID, desig, extension, isBase64 FROM UX_SD_Ship_Provider_PrintFileType WHERE providerID = "
                    + F.SQLValue(SqlDataTypes.Integer, providerID) + " ORDER BY id",
                    r => new UX_SD_Ship_Provider_PrintFileType
                    {
                        id = Convert.ToInt32(r["id"]),
                        providerID = Convert.ToInt32(r["providerID"]),
                        desig = r["desig"] as string,
                        extension = r["extension"] as string,
                        isBase64 = Convert.ToBoolean(r["isBase64"])
                    });
        }

        public List<UX_SD_Ship_Provider_Product> GetListOfProviderProducts(int providerID)
        {
            using (var db = new DatabaseConnection(_smartApp._connectionString))
                return db.Read("SELECT id, providerID, code, desig FROM UX_SD_Ship_Provider_Product WHERE providerID = " + F.SQLValue(SqlDataTypes.Integer, providerID) + " ORDER BY id",
                    r => new UX_SD_Ship_Provider_Product { id = Convert.ToInt32(r["id"]), providerID = Convert.ToInt32(r["providerID"]), code = r["code"] as string, desig = r["desig"] as string });
        }

        public UX_SD_Ship_Provider_Product GetProviderProductByID(int productID)
        {
            using (var db = new DatabaseConnection(_smartApp._connectionString))
                return db.Read("SELECT id, providerID, code, desig FROM UX_SD_Ship_Provider_Product WHERE id = " + F.SQLValue(SqlDataTypes.Integer, productID),
                    r => new UX_SD_Ship_Provider_Product { id = Convert.ToInt32(r["id"]), providerID = Convert.ToInt32(r["providerID"]), code = r["code"] as string, desig = r["desig"] as string }).FirstOrDefault();
        }
    }

    public class PrinterUtility
    {
        private readonly ISmartApp _smartApp;

        public PrinterUtility(ISmartApp smartApp)
        {
            _smartApp = smartApp;
        }

        /// <summary>The printers of all workstations, one per hardware ID.</summary>
        public List<ConfWorkstationHardware> GetListOfPrinters()
        {
            using (var db = new DatabaseConnection(_smartApp._connectionString))
                return db.ConfWorkstationHardwares.GroupBy(h => h.HardwareID).Select(g => g.First()).OrderBy(h => h.HardwareID).ToList();
        }

        /// <summary>The printer with that hardware ID on this workstation.</summary>
        public ConfWorkstationHardware GetPrinterByHardwareID(int hardwareID)
        {
            short workstationID = _smartApp.Engine.SystemSettings.WorkstationInfo.WorkstationID;
            using (var db = new DatabaseConnection(_smartApp._connectionString))
                return db.ConfWorkstationHardwares.FirstOrDefault(h => h.WorkstationID == workstationID && h.HardwareID == hardwareID);
        }
    }

    public class SQLUtility
    {
        private readonly ISmartApp _smartApp;

        public SQLUtility(ISmartApp smartApp)
        {
            _smartApp = smartApp;
        }

        public int ExecuteCommand(string sql, int timeoutSeconds)
        {
            using (var connection = new SageDbConnection(_smartApp._connectionString))
            using (var command = connection.CreateCommand())
            {
                connection.Open();
                command.CommandText = sql;
                command.CommandTimeout = timeoutSeconds;
                return command.ExecuteNonQuery();
            }
        }
    }
}
