// Stand-in for combit List & Label's data providers (combit.Reporting.DataProviders).
using System.Collections.Generic;

namespace combit.Reporting.DataProviders
{
    public class JsonDataProvider
    {
        /// <summary>
        /// This stub only keeps the text, whereas List &amp; Label's JsonDataProvider parses it
        /// into tables.
        /// </summary>
        public JsonDataProvider(string json) { Json = json; }

        public string Json { get; }
        public bool FlattenStructure { get; set; }
        public string RootTableName { get; set; }
    }

    public class DataProviderCollection : List<object> { }
}
