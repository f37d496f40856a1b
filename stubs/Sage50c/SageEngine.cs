// Stand-in for the Sage 50c engine (S50cBL22) of one open company: its settings, data services and database.
using System;
using System.Data;
using S50cData22;
using S50cDL22;
using S50cSys22;

namespace S50cBL22
{
    public class SageEngine
    {
        /// <summary>Environment variable with the ID of this machine's workstation (default 1).</summary>
        public const string WorkstationVariable = "SAGE50C_WORKSTATION";

        /// <param name="databasePath">SQLite file of the company (default: the SAGE50C_DB setting).</param>
        public SageEngine(string databasePath = null)
        {
            ConnectionString = SageDatabase.ConnectionString(databasePath);
            DataManager = new DataManager(ConnectionString);
            DSOCache = new DSOFactoryClass(DataManager);
            short.TryParse(Environment.GetEnvironmentVariable(WorkstationVariable), out short workstationID);
            SystemSettings.WorkstationInfo.WorkstationID = workstationID > 0 ? workstationID : (short)1;
            foreach (DataRow company in DataManager.MainProvider.Query("SELECT * FROM Company LIMIT 1").Rows)
                foreach (DataColumn column in company.Table.Columns)
                    typeof(_Company).GetProperty(column.ColumnName).SetValue(SystemSettings.Company, company[column] as string);
        }

        public string ConnectionString { get; }

        public _SystemSettings SystemSettings { get; } = new SystemSettingsClass();

        public _DSOFactory DSOCache { get; }

        public DataManager DataManager { get; }

        public S50cCore22._GlobalSettings CoreGlobalSettings { get; } = new S50cCore22.GlobalSettingsClass();

        public Folders Folders { get; } = new Folders();
    }
}
