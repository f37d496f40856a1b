// Stand-in for SmartFramework's Entity Framework model of the Sage 50c database (SmartFramework.Sage50c.EF), over the Sage stand-in's SQLite file.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using S50cData22;

namespace SmartFramework.Sage50c.EF
{
    /// <summary>The database context: its connection and the tables the suite reads.</summary>
    public class DatabaseConnection : IDisposable
    {
        public DatabaseConnection(string connectionString)
        {
            Database = new DatabaseFacade(new SageDbConnection(connectionString));
        }

        public DatabaseFacade Database { get; }

        public IEnumerable<ConfWorkstationHardware> ConfWorkstationHardwares =>
            Read("SELECT WorkstationID, HardwareType, HardwareID, Description, DeviceLDNName FROM ConfWorkstationHardware", r => new ConfWorkstationHardware
            {
                WorkstationID = Convert.ToInt16(r["WorkstationID"]),
                HardwareType = Convert.ToInt16(r["HardwareType"]),
                HardwareID = Convert.ToInt32(r["HardwareID"]),
                Description = r["Description"] as string,
                DeviceLDNName = r["DeviceLDNName"] as string
            });

        internal List<T> Read<T>(string sql, Func<DataRow, T> map)
        {
            var table = new DataTable();
            bool wasOpen = Database.Connection.State == ConnectionState.Open;
            if (!wasOpen) Database.Connection.Open();
            try
            {
                using (DbCommand command = Database.Connection.CreateCommand())
                {
                    command.CommandText = sql;
                    using (DbDataReader reader = command.ExecuteReader())
                        table.Load(reader);
                }
            }
            finally
            {
                if (!wasOpen) Database.Connection.Close();
            }
            var rows = new List<T>();
            foreach (DataRow row in table.Rows) rows.Add(map(row));
            return rows;
        }

        public void Dispose() => Database.Connection.Dispose();
    }

    public class DatabaseFacade
    {
        internal DatabaseFacade(DbConnection connection)
        {
            Connection = connection;
        }

        public DbConnection Connection { get; }
    }

    /// <summary>A device (printer) configured on a workstation.</summary>
    public class ConfWorkstationHardware
    {
        public short WorkstationID { get; set; }
        public short HardwareType { get; set; }
        public int HardwareID { get; set; }
        public string Description { get; set; }
        public string DeviceLDNName { get; set; }
    }

    /// <summary>A workstation of the company.</summary>
    public class ConfWorkstationDiverse
    {
        public short WorkstationID { get; set; }
        public string MachineID { get; set; }
    }

    /// <summary>A carrier of the company's documents (Sage's own carriers).</summary>
    public class Carrier
    {
        public int CarrierID { get; set; }
        public string Name { get; set; }
    }

    /// <summary>A carrier (UX_SD_Ship_Provider); trackingLink holds the carrier's tracking address with a placeholder for the code.</summary>
    public class UX_SD_Ship_Provider
    {
        public int id { get; set; }
        public string desig { get; set; }
        public string trackingLink { get; set; }
    }

    /// <summary>A label file type a carrier returns (UX_SD_Ship_Provider_PrintFileType).</summary>
    public class UX_SD_Ship_Provider_PrintFileType
    {
        public int id { get; set; }
        public int providerID { get; set; }
        public string desig { get; set; }
        public string extension { get; set; }
        public bool isBase64 { get; set; }
    }

    /// <summary>A carrier's product or service (UX_SD_Ship_Provider_Product).</summary>
    public class UX_SD_Ship_Provider_Product
    {
        public int id { get; set; }
        public int providerID { get; set; }
        public string code { get; set; }
        public string desig { get; set; }
    }
}
