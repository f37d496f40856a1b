using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using CytaRa.Interfaces;
using CytaRa.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SmartFramework.Sage50c.EF;
using SmartFramework.Sage50c.Interfaces;
using SmartFramework.Sage50c.Utilities;
using S50cData22;

namespace CytaRa.Helpers
{
    /// <summary>
    /// Helpers shared by the carriers and the add-in: carrier tables, stored settings, label files and grid/model plumbing.
    /// </summary>
    public class ExtensibilityHelper
    {
        /// <summary>Marks a value that <see cref="EncryptSettings"/> encrypted.</summary>
        private const string EncryptedPrefix = "enc:";

        private readonly ISmartApp _smartApp;

        public ExtensibilityHelper(ISmartApp smartApp)
        {
            _smartApp = smartApp;
        }

        #region Carrier tables

        /// <summary>The label file types of a carrier (UX_SD_Ship_Provider_PrintFileType).</summary>
        public List<UX_SD_Ship_Provider_PrintFileType> GetListOfShipProviderPrintFileTypes(ShipType shipType)
        {
            return new ShipUtility(_smartApp).GetListOfProviderPrintFileType((int)shipType);
        }

        /// <summary>The paper types of a carrier (UX_SD_Ship_Provider_PaperType).</summary>
        public List<(int id, string desig)> GetListOfShipProviderPaperTypes(int providerID)
        {
            var paperTypes = new List<(int id, string desig)>();
            SQLFormatter formatter = _smartApp.Engine.DataManager.MainProvider.SQLFormatter;
            using (var table = _smartApp.SageControllers.Query.DynamicSqlQueryV2("SELECT id, desig FROM UX_SD_Ship_Provider_PaperType WHERE providerID = "
                + formatter.SQLValue(SqlDataTypes.Integer, providerID) + " ORDER BY id"))
            {
                foreach (System.Data.DataRow row in table.Rows)
                {
                    paperTypes.Add((Convert.ToInt32(row["id"]), row["desig"].ToString()));
                }
            }
            return paperTypes;
        }

        #endregion

        #region Settings

        /// <summary>A copy of the settings with the carriers' passwords and secrets encrypted, as they are stored.</summary>
        public SettingsModel EncryptSettings(SettingsModel settings) => TransformSecrets(settings, Encrypt);

        /// <summary>A copy of the stored settings with the carriers' passwords and secrets readable again.</summary>
        public SettingsModel DecryptSettings(SettingsModel settings) => TransformSecrets(settings, Decrypt);

        private SettingsModel TransformSecrets(SettingsModel settings, Func<string, string> transform)
        {
            if (settings == null)
            {
                return new SettingsModel();
            }
            JObject json = JObject.FromObject(settings);
            foreach (JProperty property in json.Descendants().OfType<JProperty>().ToList())
            {
                string name = property.Name.ToLowerInvariant();
                if ((name.Contains("password") || name.Contains("secret") || name == "authenticationid") && property.Value.Type == JTokenType.String)
                {
                    property.Value = transform((string)property.Value);
                }
            }
            return json.ToObject<SettingsModel>();
        }

        private byte[] Key => SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("CytaRa.Settings.CytaRa"));

        private string Encrypt(string value)
        {
            if (string.IsNullOrEmpty(value) || value.StartsWith(EncryptedPrefix))
            {
                return value;
            }
            using (Aes aes = Aes.Create())
            {
                aes.Key = Key;
                aes.GenerateIV();
                byte[] plain = Encoding.UTF8.GetBytes(value);
                byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
                return EncryptedPrefix + Convert.ToBase64String(aes.IV.Concat(cipher).ToArray());
            }
        }

        private string Decrypt(string value)
        {
            if (string.IsNullOrEmpty(value) || !value.StartsWith(EncryptedPrefix))
            {
                return value;
            }
            byte[] data = Convert.FromBase64String(value.Substring(EncryptedPrefix.Length));
            using (Aes aes = Aes.Create())
            {
                aes.Key = Key;
                aes.IV = data.Take(16).ToArray();
                byte[] plain = aes.CreateDecryptor().TransformFinalBlock(data, 16, data.Length - 16);
                return Encoding.UTF8.GetString(plain);
            }
        }

        #endregion

        #region Label files

        /// <summary>Writes the carrier's label to &lt;folder&gt;/&lt;FileName&gt;.</summary>
        public bool SaveLabelToDisk(ExpeditionResponse expeditionResponse, string folder)
        {
            return SaveFile(expeditionResponse?.FileContent, expeditionResponse?.IsBase64 ?? false, folder, expeditionResponse?.FileName);
        }

        /// <summary>Writes the carrier's manifest (always Base64) to &lt;folder&gt;/&lt;ManifestFileName&gt;; true when there is none.</summary>
        public bool SaveManifestToDisk(ExpeditionResponse expeditionResponse, string folder)
        {
            if (string.IsNullOrEmpty(expeditionResponse?.ManifestFileContent))
            {
                return true;
            }
            return SaveFile(expeditionResponse.ManifestFileContent, true, folder, expeditionResponse.ManifestFileName);
        }

        private bool SaveFile(string content, bool isBase64, string folder, string fileName)
        {
            try
            {
                if (string.IsNullOrEmpty(content) || string.IsNullOrEmpty(fileName))
                {
                    return false;
                }
                Directory.CreateDirectory(folder);
                string path = Path.Combine(folder, fileName);
                if (isBase64)
                {
                    File.WriteAllBytes(path, Convert.FromBase64String(content));
                }
                else
                {
                    File.WriteAllText(path, content);
                }
                return true;
            }
            catch (Exception ex)
            {
                _smartApp?.Logger.Error("ExtensibilityHelper.SaveFile: " + ex.Message);
                return false;
            }
        }

        #endregion

        #region Models and grids

        public static object GetPropertyValue(object source, string propertyName)
        {
            return source?.GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase)?.GetValue(source);
        }

        /// <summary>Sets a property by name, converting the value to the property's type; false when there is no such property.</summary>
        public static bool SetPropertyValue(object target, string propertyName, object value)
        {
            PropertyInfo property = target?.GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (property == null || !property.CanWrite)
            {
                return false;
            }
            Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            property.SetValue(target, value == null || value == DBNull.Value ? null
                : type.IsInstanceOfType(value) ? value
                : Convert.ChangeType(value, type, System.Globalization.CultureInfo.CurrentCulture));
            return true;
        }

        public void SetDataGridViewColumnHeadersHeight(DataGridView dataGridView, int height)
        {
            dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridView.ColumnHeadersHeight = height;
        }

        #endregion
    }
}
