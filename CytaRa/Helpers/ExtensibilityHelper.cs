/*
 * Puts the Sage engine held by an ISmartApp behind the shipping add-in's needs. Carrier tables are
 * read with SQL, and settings secrets are AES-encrypted before storage and decrypted after
 * loading. Wizard documents and items are fetched from the Sage cache, and
 * GetExpeditionFromCustomer turns a consignee into the Expedition sent to a carrier. The carrier's
 * ExpeditionResponse is then passed to SaveLabelToDisk, SaveManifestToDisk and
 * SaveLabelToDatabase, which write the files and record one UX_SD_Ship_Label row per document. The
 * only instance state is the ISmartApp from the constructor. The encryption, SSCC-row, reflection
 * and grid helpers work without it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using CytaRa.Interfaces;
using CytaRa.Models;
using CytaRa.Models.Wizard;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SmartFramework.Core.Models;
using SmartFramework.Sage50c.Controllers;
using SmartFramework.Sage50c.EF;
using SmartFramework.Sage50c.Interfaces;
using SmartFramework.Sage50c.Models;
using SmartFramework.Sage50c.Utilities;
using S50cData22;

namespace CytaRa.Helpers
{
    /// <summary>
    /// Helpers shared by the carriers and the add-in: carrier tables, stored settings, Sage documents of the wizards, shipments and their labels,
    /// SSCC rows and grid/model plumbing.
    /// </summary>
    public class ExtensibilityHelper
    {
        /// <summary>Marks a value that <see cref="EncryptSettings"/> encrypted.</summary>
        private const string EncryptedPrefix = "enc:";

        /// <summary>
        /// Set once by the constructor. The data, document and SmartLabel methods reach the engine,
        /// controllers and query layer through it, and the error paths log through its Logger.
        /// </summary>
        private readonly ISmartApp _smartApp;

        public ExtensibilityHelper(ISmartApp smartApp)
        {
            _smartApp = smartApp;
        }

        #region Carrier tables

        /// <summary>The label file types of a carrier (UX_SD_Ship_Provider_PrintFileType).</summary>
        public List<UX_SD_Ship_Provider_PrintFileType> GetListOfShipProviderPrintFileTypes(ShipType shipType)
        {
            // The enum's number stands in as the carrier's id, the same number SaveLabelToDatabase
            // writes to providerID.
            return new ShipUtility(_smartApp).GetListOfProviderPrintFileType((int)shipType);
        }

        /// <summary>The paper types of a carrier (UX_SD_Ship_Provider_PaperType).</summary>
        public List<(int id, string desig)> GetListOfShipProviderPaperTypes(int providerID)
        {
            var paperTypes = new List<(int id, string desig)>();
            // The formatter belongs to the main data provider, so providerID is rendered as an
            // integer literal in that database's syntax before it goes into the SQL text.
            SQLFormatter formatter = _smartApp.Engine.DataManager.MainProvider.SQLFormatter;
            // Rows are ordered by id so the list follows the seeded order, e.g. provider 1 gives
            // (1, "A4") then (2, "10x15"). An unknown provider gives an empty list. The using
            // block disposes the table once the rows have been copied out.
            using (var table = _smartApp.SageControllers.Query.DynamicSqlQueryV2("SELECT id, desig FROM UX_SD_Ship_Provider_PaperType WHERE providerID = "
                + formatter.SQLValue(SqlDataTypes.Integer, providerID) + " ORDER BY id"))
            {
                foreach (System.Data.DataRow row in table.Rows)
                {
                    // desig is NOT NULL in the table, so ToString always has a value to read here.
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

        /// <summary>
        /// Turns the settings into a JObject so every nested carrier settings object is reached
        /// without knowing its type. The result is deserialized into a new SettingsModel, and the
        /// argument itself is not modified.
        /// </summary>
        private SettingsModel TransformSecrets(SettingsModel settings, Func<string, string> transform)
        {
            // A null argument gives a default SettingsModel instead of null, so callers of
            // EncryptSettings and DecryptSettings always get an object back.
            if (settings == null)
            {
                return new SettingsModel();
            }
            JObject json = JObject.FromObject(settings);
            // ToList snapshots the properties first, because assigning property.Value replaces
            // tokens inside the tree being walked.
            foreach (JProperty property in json.Descendants().OfType<JProperty>().ToList())
            {
                string name = property.Name.ToLowerInvariant();
                // Matching is on the lower-cased name, and only string values are passed on. For
                // example, "ClientSecret" and "Password" match by containment, and
                // "AuthenticationID" matches by equality. "UserName" does not match, and a null or
                // numeric value under a matching name is left as it is.
                if ((name.Contains("password") || name.Contains("secret") || name == "authenticationid") && property.Value.Type == JTokenType.String)
                {
                    property.Value = transform((string)property.Value);
                }
            }
            return json.ToObject<SettingsModel>();
        }

        /// <summary>
        /// Recomputed on every read. SHA-256 of the same fixed UTF-8 text always yields the same 32
        /// bytes, so Aes runs with a 256-bit key, and a value encrypted in one session decrypts in
        /// another.
        /// </summary>
        private byte[] Key => SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("CytaRa.Settings.CytaRa"));

        private string Encrypt(string value)
        {
            // Null, empty and already-prefixed values come back unchanged, so encrypting settings
            // that were loaded without decrypting them does not wrap them twice.
            if (string.IsNullOrEmpty(value) || value.StartsWith(EncryptedPrefix))
            {
                return value;
            }
            using (Aes aes = Aes.Create())
            {
                aes.Key = Key;
                // A new random IV is drawn on each call, so the same password gives a different
                // stored string every time. Decrypt can only recover the IV because it is written
                // in front of the ciphertext.
                aes.GenerateIV();
                byte[] plain = Encoding.UTF8.GetBytes(value);
                byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
                // The stored form is "enc:" followed by Base64 of IV plus ciphertext. For example,
                // a 5-byte password pads to one 16-byte block, giving 16 + 16 = 32 bytes, which is
                // 44 Base64 characters after the prefix.
                return EncryptedPrefix + Convert.ToBase64String(aes.IV.Concat(cipher).ToArray());
            }
        }

        private string Decrypt(string value)
        {
            // A value without the prefix is returned as plain text, so unencrypted entries pass
            // through unchanged.
            if (string.IsNullOrEmpty(value) || !value.StartsWith(EncryptedPrefix))
            {
                return value;
            }
            // After the 4-character prefix is stripped, the first 16 bytes are the IV written by
            // Encrypt and the rest is ciphertext. Invalid Base64 or a bad tail throws, and this
            // method does not catch it.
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

        #region Sage documents

        /// <summary>The sales documents chosen in a wizard, read from Sage; those that no longer exist are left out.</summary>
        public List<S50cBO22.ItemTransaction> GetItemTransactionList(List<DocumentSelected> documents)
        {
            var transactions = new List<S50cBO22.ItemTransaction>();
            // A null list is treated as empty and yields an empty result.
            foreach (DocumentSelected document in documents ?? new List<DocumentSelected>())
            {
                // Both flags are passed by ref to GetItemTransaction, so they are reset to the
                // same starting values for each document.
                bool first = true, second = false;
                S50cBO22.ItemTransaction transaction = _smartApp.Engine.DSOCache.ItemTransactionProvider.GetItemTransaction(S50cSys22.DocumentTypeEnum.dcTypeSale,
                    document.TransSerial, document.TransDocument, document.TransDocNumber, ref first, ref second);
                // A document that Sage does not return is skipped. The result can therefore be
                // shorter than the selection, and its indexes need not match the input's.
                if (transaction != null)
                {
                    transactions.Add(transaction);
                }
            }
            return transactions;
        }

        /// <summary>The Sage items with those codes, in that order (null for a code the company does not have).</summary>
        public List<S50cBO22.Item> GetItemList(List<string> itemIDs)
        {
            // Unlike GetItemTransactionList, this keeps nulls, so result[i] always belongs to
            // itemIDs[i]. Each lookup uses the company's base currency.
            return (itemIDs ?? new List<string>()).Select(itemID =>
            {
                bool flag = false;
                return _smartApp.Engine.DSOCache.ItemProvider.GetItem(itemID, _smartApp.Engine.SystemSettings.BaseCurrency, ref flag, string.Empty);
            }).ToList();
        }

        /// <summary>
        /// Prints a document's customs declaration through SmartLabel with the carrier's layout (customsDeclarationID); the data are the
        /// document's numbers, customer and lines. SmartLabel answers Code 0 and Message = the file when it printed.
        /// </summary>
        public Task<SmartLabelResponse> PrintCustomsDeclaration(string customsDeclarationID, string customerID, string transDocument, string transSerial,
            double transDocNumber, double lineItemID, double lineItemSubID)
        {
            // The document is read again from the Sage cache. If it is not found, the
            // null-conditional members leave Customer, the three totals and Lines null in the
            // JSON, while the identifiers passed in are still sent.
            bool first = true, second = false;
            S50cBO22.ItemTransaction document = _smartApp.Engine.DSOCache.ItemTransactionProvider.GetItemTransaction(S50cSys22.DocumentTypeEnum.dcTypeSale,
                transSerial, transDocument, transDocNumber, ref first, ref second);
            // Anonymous members written as document?.X take the property's own name, so the JSON
            // keys are TotalNetAmount, TotalTaxAmount and TotalTransactionAmount.
            string json = JsonConvert.SerializeObject(new
            {
                CustomerID = customerID,
                TransDocument = transDocument,
                TransSerial = transSerial,
                TransDocNumber = transDocNumber,
                LineItemID = lineItemID,
                LineItemSubID = lineItemSubID,
                Customer = document?.Party,
                document?.TotalNetAmount,
                document?.TotalTaxAmount,
                document?.TotalTransactionAmount,
                Lines = document?.Details.Cast<S50cBO22.ItemTransactionDetail>()
                    .Select(d => new { d.LineItemID, d.ItemID, d.Description, d.Quantity, d.UnitPrice, d.TaxIncludedPrice }).ToList()
            });
            // Both the layouts path and the working folder passed to CallSmartLabel are the user's
            // temp folder.
            SmartLabel smartLabel = new SmartLabel
            {
                PathToLayouts = Path.GetTempPath(),
                LayoutID = customsDeclarationID,
                Json = json,
                WorkToDo = WorkToDo.Print,
                LayoutType = "DocumentList"
            };
            // A new GUID is passed on each call. The task is returned without being awaited, so
            // the caller observes the SmartLabel response.
            return new SmartLabelController().CallSmartLabel(_smartApp, smartLabel, Path.GetTempPath(), Guid.NewGuid().ToString(), _smartApp.Debug, "", "",
                false, false, _smartApp.Logger);
        }

        #endregion

        #region Shipments

        /// <summary>
        /// The shipment of one consignee of the shipment wizard: the carrier, the consignee's address, one package with the consignee's totals
        /// (weight, measures, volumes) and one detail per document line (its weight and volume), the amounts and freight of the documents,
        /// and the first document as the Sage reference ("FT A/1").
        /// </summary>
        public Expedition GetExpeditionFromCustomer(IProvider provider, Customer customer)
        {
            // With no documents, Reference falls back to CustomerReference. Otherwise it is the
            // first document's TransactionIDClass text.
            Document first = customer.Documents.FirstOrDefault();
            // Quantity and Volumes both take NumVols. ATDocCodeID is the first non-empty code
            // across the documents, or null if there is none. Each detail's Volume is the product
            // of its three measures, e.g. 0.4 × 0.3 × 0.2 = 0.024. CarrierPort is summed over the
            // documents. DocumentValue is the total minus tax, e.g. 12.3 − 2.3 = 10.0.
            return new Expedition
            {
                Carrier = provider,
                Reference = first == null ? customer.CustomerReference : new S50cSys22.TransactionIDClass
                {
                    TransDocument = first.TransDocument,
                    TransSerial = first.TransSerial,
                    TransDocNumber = first.TransDocNumber
                }.ToString(),
                Unloading = new LoadingUnloading
                {
                    Entity = customer.OrganizationName,
                    Address1 = customer.Address1,
                    Address2 = customer.Address2,
                    PostCode = customer.PostCode,
                    County = customer.County,
                    District = customer.District,
                    Country = customer.CountryID,
                    PhoneNumber = customer.PhoneNumber,
                    MobileNumber = customer.MobileNumber,
                    Email = customer.Email
                },
                Package = new Package
                {
                    Description = customer.CustomerReference,
                    Quantity = customer.NumVols,
                    Volumes = customer.NumVols,
                    Weight = customer.GrossWeightTotal,
                    Length = customer.MeasureLengthTotal,
                    Width = customer.MeasureWidthTotal,
                    Height = customer.MeasureDepthTotal,
                    ATDocCodeID = customer.Documents.Select(d => d.ATDocCodeID).FirstOrDefault(code => !string.IsNullOrEmpty(code)),
                    PackageDetails = customer.Documents.SelectMany(d => d.Details).Select(d => new PackageDetail
                    {
                        ItemID = d.ItemID,
                        Quantity = d.Quantity,
                        Weight = d.GrossWeightTotal,
                        Volume = d.MeasureLengthTotal * d.MeasureWidthTotal * d.MeasureDepthTotal
                    }).ToList()
                },
                Delivery = new Delivery
                {
                    CarrierPort = customer.Documents.Sum(d => d.CarrierPort),
                    DocumentValue = customer.Total - customer.TotalTaxAmount,
                    TotalDocument = customer.Total,
                    IVA = customer.TotalTaxAmount,
                    ChargesCollectDestination = customer.ChargesCollectDestination,
                    ChargesCollectDestinationValue = customer.ChargesCollectDestinationValue,
                    SendSms = customer.SendSms,
                    SendPredict = customer.SendPredict
                }
            };
        }

        /// <summary>Records an issued shipment in UX_SD_Ship_Label, one row per document of the consignee; false (logged) when it could not be written.</summary>
        public bool SaveLabelToDatabase(Expedition expedition, ExpeditionResponse expeditionResponse, Customer customer, ShipType shipType)
        {
            try
            {
                DataProvider provider = _smartApp.Engine.DataManager.MainProvider;
                SQLFormatter f = provider.SQLFormatter;
                // A single INSERT with a multi-row VALUES list: each document of the consignee
                // gets a row repeating the same shipment data. expeditionID takes the response's
                // ProviderID and trackingLink its TrackingID. A missing package weight or volume
                // count is written as 0. GETDATE() stays as SQL text, so the server's clock stamps
                // createdAt. A consignee with no documents leaves VALUES empty, and the statement
                // fails into the catch.
                provider.Execute("INSERT INTO UX_SD_Ship_Label (providerID, customerID, TransDocument, TransSerial, TransDocNumber, reference, expeditionID, "
                    + "trackingLink, fileName, weight, volumes, createdAt) VALUES "
                    + string.Join(", ", customer.Documents.Select(d => "(" + string.Join(", ",
                        f.SQLValue(SqlDataTypes.Integer, (int)shipType), f.SQLNumber(customer.CustomerID),
                        f.SQLValue(SqlDataTypes.String, d.TransDocument), f.SQLValue(SqlDataTypes.String, d.TransSerial), f.SQLNumber(d.TransDocNumber),
                        f.SQLValue(SqlDataTypes.String, expedition?.Reference), f.SQLValue(SqlDataTypes.String, expeditionResponse.ProviderID),
                        f.SQLValue(SqlDataTypes.String, expeditionResponse.TrackingID), f.SQLValue(SqlDataTypes.String, expeditionResponse.FileName),
                        f.SQLNumber(expedition?.Package?.Weight ?? 0), f.SQLNumber(expedition?.Package?.Volumes ?? 0), "GETDATE()") + ")")));
                return true;
            }
            catch (Exception ex)
            {
                // The error is logged with the method name and swallowed, so the caller only sees
                // false.
                _smartApp?.Logger.Error("ExtensibilityHelper.SaveLabelToDatabase: " + ex.Message);
                return false;
            }
        }

        #endregion

        #region SSCC

        /// <summary>
        /// Fills the GS1 fields of a new pallet row that its line gives: the GTIN of the contained items (AI 02) from the line's GTIN (AI 01)
        /// and their count (AI 37) from its quantity. Fields already filled are kept.
        /// </summary>
        public void FillDataRowSSCC(DataRow row)
        {
            // Column names are GS1ApplicationIdentifier._namePrefix plus the AI number. AI 37 is
            // taken from the grid's "Quant." column.
            FillColumn(row, GS1ApplicationIdentifier._namePrefix + "02", GS1ApplicationIdentifier._namePrefix + "01");
            FillColumn(row, GS1ApplicationIdentifier._namePrefix + "37", "Quant.");
        }

        private static void FillColumn(DataRow row, string column, string source)
        {
            DataColumnCollection columns = row.Table.Columns;
            // Nothing happens unless both columns exist, the target is empty and the source is
            // not, so values already entered survive. DBNull's ToString is empty, so a database
            // NULL counts as empty on either side.
            if (columns.Contains(column) && columns.Contains(source) && string.IsNullOrEmpty(row[column].ToString()) && !string.IsNullOrEmpty(row[source].ToString()))
            {
                // The value is converted to the target column's type with invariant culture, e.g.
                // a Quant. of 12.0 into an integer AI 37 column gives 12. A value that the type
                // cannot take throws to the caller.
                row[column] = Convert.ChangeType(row[source], columns[column].DataType, CultureInfo.InvariantCulture);
            }
        }

        #endregion

        #region Label files

        /// <summary>Writes the carrier's label to &lt;folder&gt;/&lt;FileName&gt;.</summary>
        public bool SaveLabelToDisk(ExpeditionResponse expeditionResponse, string folder)
        {
            // A null response passes null content and name, so SaveFile returns false. IsBase64
            // decides whether the content is decoded to bytes or written as text.
            return SaveFile(expeditionResponse?.FileContent, expeditionResponse?.IsBase64 ?? false, folder, expeditionResponse?.FileName);
        }

        /// <summary>Writes the carrier's manifest (always Base64) to &lt;folder&gt;/&lt;ManifestFileName&gt;; true when there is none.</summary>
        public bool SaveManifestToDisk(ExpeditionResponse expeditionResponse, string folder)
        {
            // No manifest counts as success, whereas a missing label in SaveLabelToDisk gives
            // false.
            if (string.IsNullOrEmpty(expeditionResponse?.ManifestFileContent))
            {
                return true;
            }
            return SaveFile(expeditionResponse.ManifestFileContent, true, folder, expeditionResponse.ManifestFileName);
        }

        /// <summary>
        /// Returns false for empty content or name, or on any folder, decoding or write error,
        /// which is logged. The folder is created when missing, and a file with the same name is
        /// overwritten.
        /// </summary>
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
            // Looks up a public instance property case-insensitively. Returns null when source is
            // null or has no such property.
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
            // A Nullable<T> property converts to T. Null and DBNull are assigned as null, and a
            // value already of the type is assigned as it is. Otherwise Convert.ChangeType uses
            // the current culture, unlike FillColumn's invariant culture: under pt-PT, "1,5"
            // becomes 1.5 for a double, and a value that cannot convert throws.
            Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            property.SetValue(target, value == null || value == DBNull.Value ? null
                : type.IsInstanceOfType(value) ? value
                : Convert.ChangeType(value, type, System.Globalization.CultureInfo.CurrentCulture));
            return true;
        }

        public void SetDataGridViewColumnHeadersHeight(DataGridView dataGridView, int height)
        {
            // Auto-sizing is switched off first, because otherwise the grid keeps sizing the
            // header itself and the height set next would not hold.
            dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridView.ColumnHeadersHeight = height;
        }

        #endregion
    }
}
