/*
 * Serves API key lookups from a JSON file named api.keys in the working directory, and holds the
 * keys in memory in a table keyed by the key string. The constructor loads the file once and then
 * starts a FileSystemWatcher on that directory, so each change to the file reloads the table
 * through the same loader. GetApiKey reads whichever table reference is current. If the file is
 * missing or cannot be parsed, the previous table stays in place, which is an empty table at
 * startup.
 */
using System;
using System.Linq;
using System.IO;
using System.Text.Json;
using System.Collections.Generic;
using System.Threading.Tasks;

using Microsoft.Extensions.Logging;

using SmartLabelWeb.Models;
using SmartLabelWeb.Repositories;
using System.Text.Json.Serialization;

namespace SmartLabel.Common.Repositories
{
	public sealed class FileApiKeyRepository : IApiKeyRepository
	{
        private const string FILE_NAME = "api.keys";
        /// <summary>
        /// This field is only ever replaced by a whole new table and is never modified in place.
        /// </summary>
        private Dictionary<string, ApiKey> _keys;
        private readonly ILogger<FileApiKeyRepository> _logger;
        private readonly FileSystemWatcher _watcher;

        public FileApiKeyRepository(ILogger<FileApiKeyRepository> logger)
		{
			_keys = new Dictionary<string, ApiKey>();
            _logger = logger;
            _watcher = new FileSystemWatcher("./");

            // Loading comes before the watcher is enabled, so the first table is in place before
            // any change event can trigger a reload.
            LoadKeys();
            InitializeWatcher();
        }

        #region Private Helpers
        /// <summary>
        /// Returns true only when the file exists and parses. A missing file returns false without
        /// logging and keeps the current table. Property names are matched in camelCase, such as
        /// owner, key and created.
        /// </summary>
        private bool LoadKeys()
		{
			string filePath = $"./{FILE_NAME}";
			bool fileExists = File.Exists(filePath);
			bool result = false;
			
			if (fileExists)
			{
				try
				{
					JsonSerializerOptions jsonSerializerOptions = new JsonSerializerOptions
					{
						PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
						DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
					};

					// A file that holds only the JSON literal null deserializes to null here,
					// which installs an empty table and still counts as success.
					List<ApiKey>? apiKeys = JsonSerializer.Deserialize<List<ApiKey>>(File.ReadAllText(filePath), jsonSerializerOptions);
					
					// filled aside and then swapped in whole, so readers never see a half-loaded table and a bad file keeps the last one
					Dictionary<string, ApiKey> keys = new Dictionary<string, ApiKey>();
					if ( apiKeys != null && apiKeys.Any())
					{
						foreach (var item in apiKeys)
						{
							// Duplicate key strings do not throw; a later entry in the file
							// overwrites an earlier one.
							keys[item.Key] = item;
						}
                    }
					_keys = keys;

					result = true;

                }
                catch (Exception ex)
				{
                    // Unreadable or malformed files end up here, and the previous table is left
                    // untouched.
                    _logger.LogError(ex.Message, ex);
					result = false;
                }
				
			}

			return result;
        }

        ~FileApiKeyRepository()
        {
            _watcher.Changed -= OnChanged;
            _watcher.Dispose();
        }

        private void InitializeWatcher()
        {
            // These flags make Changed fire for writes, size, attribute and other updates, and the
            // Filter below narrows the events to the key file alone.
            _watcher.NotifyFilter = NotifyFilters.Attributes
                                 | NotifyFilters.CreationTime
                                 | NotifyFilters.DirectoryName
                                 | NotifyFilters.FileName
                                 | NotifyFilters.LastAccess
                                 | NotifyFilters.LastWrite
                                 | NotifyFilters.Security
                                 | NotifyFilters.Size;

            _watcher.Changed += OnChanged;
            _watcher.Filter = FILE_NAME;
            _watcher.IncludeSubdirectories = false;
            _watcher.EnableRaisingEvents = true;
        }

        // Define a handler for the Changed event.
        private void OnChanged(object sender, FileSystemEventArgs e)
        {

            // A failed reload, for example while the file is still being written, is logged and
            // keeps the keys that were loaded before.
            if(LoadKeys())
            {
                _logger.LogWarning("Keys reloaded");
                    return;
            }

            _logger.LogWarning("Failed to reload keys");

        }

        #endregion
        #region Interface Implementations

        /// <inheritdoc />
        public async Task<ApiKey?> GetApiKey(string apiKeyToken) => await Task.Run(() =>
        {
            ApiKey? apiKey = null;
            // Because the field is read once into a local, ContainsKey and the indexer both run
            // against the same table even if a reload swaps the field between them. Matching uses
            // the dictionary's default comparer, so it is exact and case-sensitive, and an unknown
            // token returns null.
            Dictionary<string, ApiKey> keys = _keys;
            if (keys.ContainsKey(apiKeyToken))
            {
                apiKey = keys[apiKeyToken];
            }
            return apiKey;
        });
        #endregion

    }
}
