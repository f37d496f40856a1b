// Stand-in for combit List & Label's layout repository types (combit.Reporting.Repository).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace combit.Reporting.Repository
{
    public interface IRepository
    {
        bool ContainsItem(string id);
        void CreateOrUpdateItem(RepositoryItem item, string userImportData, Stream sourceStream);
        void DeleteItem(string id);
        IEnumerable<RepositoryItem> GetAllItems();
        RepositoryItem GetItem(string id);
        void LoadItem(string id, Stream destinationStream, CancellationToken cancelToken);
        bool LockItem(string id);
        void UnlockItem(string id);
    }

    public class RepositoryItem
    {
        public RepositoryItem(string internalID, string descriptor, string type, DateTime lastModificationUTC)
        {
            InternalID = internalID;
            Descriptor = descriptor;
            Type = type;
            LastModificationUTC = lastModificationUTC;
        }

        public string InternalID { get; }
        public string Descriptor { get; set; }
        public string Type { get; }
        public DateTime LastModificationUTC { get; set; }
    }

    /// <summary>An item's metadata: one "key=value" line each, UI names under "UIName.&lt;language&gt;".</summary>
    public class RepositoryItemDescriptor
    {
        private readonly SortedDictionary<string, string> _values = new SortedDictionary<string, string>();

        public static RepositoryItemDescriptor LoadFromDescriptorString(string descriptor)
        {
            RepositoryItemDescriptor result = new RepositoryItemDescriptor();
            foreach (string line in (descriptor ?? string.Empty).Split('\n').Where(l => l.Contains("=")))
                result._values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
            return result;
        }

        public void SetUIName(int languageId, string name) => _values["UIName." + languageId] = name;

        public string SerializeToString() => string.Join("\n", _values.Select(v => v.Key + "=" + v.Value));
    }
}
