// Stand-in for the Sage 50c data service objects (S50cDL22): the generic configuration settings.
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
    }

    public class DSOFactoryClass : _DSOFactory
    {
        public DSOConfGeneric ConfGenericProvider { get; } = new DSOConfGeneric();
    }
}
