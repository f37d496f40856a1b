/*
 * Stores report repository items as files in one folder. An index.json file records each item's
 * ID, type, descriptor, timestamp and the name of its content file. The index is read once in the
 * constructor and kept in memory, and every change to it rewrites the whole index file through the
 * same temp-file-then-copy helper that writes content. All access to the index list happens under
 * one lock. LoadItem resolves the file path under that lock but copies the content outside it.
 * Item IDs are compared case-insensitively, and content files get random GUID names that have no
 * link to the ID.
 */
using combit.Reporting.Repository;
using Newtonsoft.Json;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace SmartLabel.Common.Repositories
{
    public class FolderFileRepository : IRepository
    {        
        public const string IndexFileName = "index.json";

        private readonly string _folder;
        private readonly string _indexPath;
        /// <summary>
        /// In-memory copy of index.json that serves every lookup; each change to it is saved back
        /// through SaveIndex.
        /// </summary>
        private readonly List<FolderRepositoryIndexItem> _items;
        /// <summary>
        /// Every read or write of _items takes this lock.
        /// </summary>
        private readonly object _sync = new object();

        /// <summary>
        /// The folder must already exist. A missing index file, or one that holds JSON null, starts
        /// an empty repository, while malformed index JSON makes the constructor throw.
        /// </summary>
        public FolderFileRepository(string folder)
        {
            if (string.IsNullOrWhiteSpace(folder))
                throw new ArgumentException("The repository folder is not set.", nameof(folder));

            if (!Directory.Exists(folder))
                throw new DirectoryNotFoundException("The repository folder does not exist: " + folder);

            _folder = folder;
            _indexPath = Path.Combine(folder, IndexFileName);

            _items = File.Exists(_indexPath)
                ? JsonConvert.DeserializeObject<List<FolderRepositoryIndexItem>>(File.ReadAllText(_indexPath, System.Text.Encoding.UTF8))
                    ?? new List<FolderRepositoryIndexItem>()
                : new List<FolderRepositoryIndexItem>();
        }
        #region Interface Implementations
        public bool ContainsItem(string id)
        {
            lock (_sync)
                return FindItem(id) != null;
        }

        /// <summary>
        /// A new index entry is added the first time an ID is seen, and then type, descriptor and
        /// timestamp are refreshed. A null source stream keeps any existing content, or writes an
        /// empty file if none exists yet. The index is saved last, after the content file is
        /// written.
        /// </summary>
        public void CreateOrUpdateItem(RepositoryItem item, string userImportData, Stream sourceStream)
        {
            lock (_sync)
            {
                FolderRepositoryIndexItem indexItem = FindItem(item.InternalID);
                if (indexItem == null)
                {
                    indexItem = new FolderRepositoryIndexItem
                    {
                        ItemID = item.InternalID,
                        Type = item.Type
                    };
                    _items.Add(indexItem);
                }

                // A null Type on the incoming item keeps the type that is already stored.
                indexItem.Type = item.Type ?? indexItem.Type;
                indexItem.Descriptor = item.Descriptor;
                // The timestamp is stored with ToBinary, which keeps the DateTimeKind, and
                // ToRepositoryItem turns it back with FromBinary.
                indexItem.TimestampUTC = item.LastModificationUTC.ToBinary();

                // The content file name is chosen once and reused, so later updates overwrite the
                // same file.
                if (string.IsNullOrWhiteSpace(indexItem.File))
                    indexItem.File = $"{Guid.NewGuid():N}.bin";

                string contentPath = GetContentPath(indexItem);
                if (sourceStream != null)
                {
                    WriteFileAtomically(
                        contentPath,
                        stream =>
                        {
                            sourceStream.CopyTo(stream);
                        });
                }
                else if (!File.Exists(contentPath))
                {
                    WriteFileAtomically(contentPath, _ => { });
                }

                SaveIndex();
            }
        }

        /// <summary>
        /// Unknown IDs are ignored. The index is rewritten before the content file is removed, so
        /// the index on disk never lists an item whose file was already deleted by this call.
        /// </summary>
        public void DeleteItem(string id)
        {
            lock (_sync)
            {
                FolderRepositoryIndexItem indexItem = FindItem(id);
                if (indexItem == null)
                    return;

                _items.Remove(indexItem);
                SaveIndex();

                if (!string.IsNullOrWhiteSpace(indexItem.File))
                {
                    string contentPath = GetContentPath(indexItem);
                    if (File.Exists(contentPath))
                        File.Delete(contentPath);
                }
            }
        }

        public IEnumerable<RepositoryItem> GetAllItems()
        {
            lock (_sync)
                return _items.Select(ToRepositoryItem).ToList();
        }

        public RepositoryItem GetItem(string id)
        {
            lock (_sync)
            {
                FolderRepositoryIndexItem indexItem = FindItem(id);
                return indexItem != null ? ToRepositoryItem(indexItem) : null;
            }
        }

        /// <summary>
        /// Unknown IDs, entries without a file name and missing files all return without writing
        /// anything to the destination. The copy runs outside the lock so that a long read does not
        /// block other calls. Cancellation is checked only once, before the copy starts.
        /// </summary>
        public void LoadItem(string id, Stream destinationStream, CancellationToken cancelToken)
        {
            string contentPath;
            lock (_sync)
            {
                FolderRepositoryIndexItem indexItem = FindItem(id);
                if (indexItem == null || string.IsNullOrWhiteSpace(indexItem.File))
                    return;

                contentPath = GetContentPath(indexItem);
            }

            if (!File.Exists(contentPath))
                return;

            cancelToken.ThrowIfCancellationRequested();
            using (FileStream stream = File.OpenRead(contentPath))
                stream.CopyTo(destinationStream);
        }

        /// <summary>
        /// Reports every item as lockable without recording anything, and UnlockItem below does
        /// nothing to match.
        /// </summary>
        public bool LockItem(string id) => true;

        public void UnlockItem(string id)
        {
        }

        /// <summary>
        /// Unknown IDs are ignored; otherwise only the descriptor changes and the index is saved.
        /// </summary>
        public void SetItemMetadata(string itemID, string descriptor)
        {
            lock (_sync)
            {
                FolderRepositoryIndexItem indexItem = FindItem(itemID);
                if (indexItem == null)
                    return;

                indexItem.Descriptor = descriptor;
                SaveIndex();
            }
        }
        #endregion
        #region Private Helpers

        private FolderRepositoryIndexItem FindItem(string id)
        {
            // This is a linear scan with an ordinal, case-insensitive comparison, so Item1 and
            // ITEM1 name the same entry.
            return _items.FirstOrDefault(x => string.Equals(x.ItemID, id, StringComparison.OrdinalIgnoreCase));
        }

        private static RepositoryItem ToRepositoryItem(FolderRepositoryIndexItem indexItem)
        {
            return new RepositoryItem(
                indexItem.ItemID,
                indexItem.Descriptor,
                indexItem.Type,
                DateTime.FromBinary(indexItem.TimestampUTC));
        }

        /// <summary>
        /// Path.GetFileName drops any directory part of the stored name, so a name such as
        /// sub/x.bin resolves to x.bin directly inside the repository folder.
        /// </summary>
        private string GetContentPath(FolderRepositoryIndexItem indexItem) => Path.Combine(_folder, Path.GetFileName(indexItem.File));

        private void SaveIndex()
        {
            string json = JsonConvert.SerializeObject(_items, Formatting.Indented);
            WriteFileAtomically(
                _indexPath,
                stream =>
                {
                    // The index is written as UTF-8 without a byte-order mark.
                    byte[] bytes = new System.Text.UTF8Encoding(false).GetBytes(json);
                    stream.Write(bytes, 0, bytes.Length);
                });
        }

        /// <summary>
        /// Writes to a uniquely named temp file next to the target and flushes it, then copies it
        /// over the target and deletes the temp file even on failure. If writing fails, the target
        /// is left as it was. CreateNew makes a temp name collision throw instead of overwriting an
        /// existing file.
        /// </summary>
        private static void WriteFileAtomically(string path, Action<Stream> write)
        {
            string tempPath = $"{path}.{Guid.NewGuid():N}.tmp";
            try
            {
                using (FileStream stream = new FileStream(tempPath, FileMode.CreateNew, FileAccess.Write))
                {
                    write(stream);
                    stream.Flush(true);
                }

                File.Copy(tempPath, path, true);
            }
            finally
            {
                if (File.Exists(tempPath))
                    File.Delete(tempPath);
            }
        }
        #endregion
    }

    /// <summary>
    /// One entry in index.json. File holds only a file name, which is resolved against the
    /// repository folder.
    /// </summary>
    public class FolderRepositoryIndexItem
    {
        public string ItemID { get; set; } = string.Empty;

        public string Type { get; set; } = string.Empty;

        public long TimestampUTC { get; set; }

        public string Descriptor { get; set; } = string.Empty;

        public string File { get; set; } = string.Empty;
    }
}
