// Stand-in for the Sage 50c data service objects (S50cDL22): the generic configuration settings and the providers of items, documents, customers and carriers.
using System.Data;
using S50cData22;

namespace S50cDL22
{
    public class DSOConfGeneric
    {
        /// <summary>The value stored under section/key in the provider's ConfGenericSettings table, or an empty string.</summary>
        public string GetGenericSettingValue(string section, string key, DataProvider provider)
        {
            SQLFormatter f = provider.SQLFormatter;
            DataTable table = provider.Query("SELECT SettingValue FROM ConfGenericSettings WHERE Section = " + f.SQLValue(SqlDataTypes.String, section)
                + " AND SettingKey = " + f.SQLValue(SqlDataTypes.String, key));
            return table.Rows.Count > 0 ? table.Rows[0][0]?.ToString() ?? string.Empty : string.Empty;
        }
    }

    public interface _DSOFactory
    {
        DSOConfGeneric ConfGenericProvider { get; }
        DSOItem ItemProvider { get; }
        DSOItemTransaction ItemTransactionProvider { get; }
        DSOCustomer CustomerProvider { get; }
        DSOCarrier CarrierProvider { get; }
    }

    public class DSOFactoryClass : _DSOFactory
    {
        public DSOFactoryClass()
        {
            ItemProvider = new DSOItem(this);
            ItemTransactionProvider = new DSOItemTransaction(this);
            CustomerProvider = new DSOCustomer(this);
            CarrierProvider = new DSOCarrier(this);
        }

        public DSOFactoryClass(DataManager dataManager) : this()
        {
            DataManager = dataManager;
        }

        /// <summary>The company whose data the providers work on; unset, the database that SageEngine opens by default (SAGE50C_DB).</summary>
        public DataManager DataManager { get; set; }

        internal DataProvider Provider => DocumentTables.Ready((DataManager ?? new DataManager(SageDatabase.ConnectionString(null))).MainProvider);

        public DSOConfGeneric ConfGenericProvider { get; } = new DSOConfGeneric();
        public DSOItem ItemProvider { get; }
        public DSOItemTransaction ItemTransactionProvider { get; }
        public DSOCustomer CustomerProvider { get; }
        public DSOCarrier CarrierProvider { get; }
    }
}
