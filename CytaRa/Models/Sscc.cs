/*
 * Creates 18-digit SSCC numbers from a digit-only company prefix and a serial reference, and
 * stores shipping labels that carry them in the UX_SD_Ship_SSCC table. Serials for a prefix come
 * from two sources: the highest SSCC already saved for that prefix and a per-prefix counter in
 * UX_SD_Ship_SSCC_SerialNumber. GetSyncedNextSerialNumber takes the larger of the two and raises
 * the counter to match. The constructor runs the license check first and, only when it passes,
 * runs the setup scripts and adds one column per GS1 application identifier; the label insert and
 * update name those columns directly. Each method that builds its own SQL command opens a fresh
 * connection from the app's connection string, and only the label save and delete wrap their work
 * in a transaction.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SmartFramework.Sage50c.Interfaces;
using SmartFramework.Sage50c.EF;
using SmartFramework.Sage50c.Utilities;
using CytaRa.GlobalResources;
using System.Diagnostics;
using System.Data.Common;
using SmartFramework.Sage50c.Controllers;
using System.IO;
using SmartFramework.Core.Models;
using Newtonsoft.Json;
using SmartFramework.Sage50c.Models;

namespace CytaRa.Models
{
    /// <summary>
    /// Class responsable for SSCC operations
    /// </summary>
    public class Sscc
    {
        #region Constructor

        /// <summary>
        /// Product IDs matched against license config option IDs in IsValidLicense; a match whose
        /// value equals the expected string switches the SSCC features off.
        /// </summary>
        private readonly int[] _licensedProducts = {
            18
        };

        /// <summary>
        /// SmartApp instance
        /// </summary>
        private readonly ISmartApp _smartApp;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="smartApp">SmartApp Instance</param>
        public Sscc(ISmartApp smartApp)
        {
            _smartApp = smartApp;

            // Must run before the check below, because it sets _licenseIsValid; without it the
            // field keeps its initial true.
            licenseActivate();

            if (_licenseIsValid == true)
            {
                // The boolean result is discarded. Failures are logged inside
                // LoadCSSregisterScript, so construction still succeeds when the schema scripts
                // fail.
                var res = LoadCSSregisterScript();
            }
        }
        #endregion

        #region Constant
        /// <summary>
        /// Maximum size of SSCC number
        /// </summary>
        private const int ConstSSCCnumberMaxSize = 18;
        #endregion



        #region Static Methods
        /// <summary>
        /// Error message for invalid company prefix
        /// </summary>
        public static String ErrorInvalidCompanyPrefix
        {
            // Shared with GenerateSSCC, which throws this text as the ArgumentException message
            // when the prefix is rejected.
            get { return GlobalResources.Resources.ErrorInvalidCompanyPrefix; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Gets all SSCC for a given transaction
        /// </summary>
        /// <param name="transDocument">Transaction document</param>
        /// <param name="transSerial">Transaction serial number</param>
        /// <param name="transDocNumber">Transaction document number</param>
        /// <param name="columnsToSelect">Columns to select</param>
        /// <returns></returns>
        public DataTable Get_UX_SD_Ship_SSCC(string transDocument, string transSerial, double transDocNumber,
            List<string> columnsToSelect = null)
        {
            // DataTable.Load also takes the schema from the reader, so a query with no matching
            // rows returns the selected columns and no rows.
            DataTable result = new DataTable();
            // Provider-specific formatter that renders C# values as SQL literals; every filter
            // value in this query is embedded through it rather than passed as a command
            // parameter.
            var SQLFormatter = _smartApp.Engine.DataManager.MainProvider.SQLFormatter;
            using (DatabaseConnection dbContext = new DatabaseConnection(_smartApp._connectionString))
            {
                using (var objCmd = dbContext.Database.Connection.CreateCommand())
                {
                    try
                    {
                        dbContext.Database.Connection.Open();

                        // columnsToSelect is joined verbatim into the select list, so each entry
                        // must be a valid column expression; the ssccLabel and ssccLabelType
                        // aliases let callers pick columns from either table. Because of the LEFT
                        // JOIN, labels without a matching type row are still returned, with null
                        // type columns.
                        objCmd.CommandText = @"SELECT " + (columnsToSelect != null ? string.Join(", ", columnsToSelect) : "ssccLabel.*") + @"
                                               FROM UX_SD_Ship_SSCC ssccLabel LEFT JOIN UX_SD_Ship_SSCC_Type ssccLabelType ON ssccLabelType.ID = ssccLabel.UX_SD_Ship_SSCC_Type_ID
                                               WHERE TransDocument = " + SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, transDocument) +
                                              @" AND TransSerial = " + SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, transSerial) +
                                              @" AND TransDocNumber = " + SQLFormatter.SQLNumber(transDocNumber) +
                                              @"
                                               ";

                        // executing the cmd object
                        using (IDataReader reader = objCmd.ExecuteReader())
                        {
                            // loading the result into the data table
                            result.Load(reader);

                            //Close Reader
                            reader.Close();
                        }
                    }
                    finally
                    {
                        dbContext.Database.Connection.Close();
                        objCmd.Parameters.Clear();
                    }
                }
            }
            return result;

        }

        /// <summary>
        /// This method returns the next serial number
        /// </summary>
        /// <param name="companyPrefix">Company Prefix (GLN)</param>
        public int GetNextSerialNumber(String companyPrefix)
        {
            // Stays 0 when no SSCC with this prefix exists, so the method returns 1 as the first
            // serial.
            int result = 0;

            using (DatabaseConnection dbContext = new DatabaseConnection(_smartApp._connectionString))
            {
                using (IDbCommand objCmd = dbContext.Database.Connection.CreateCommand())
                {
                    try
                    {
                        dbContext.Database.Connection.Open();

                        // The cast to BIGINT makes MAX compare SSCCs numerically, but it also
                        // drops any leading zeros of the stored value.
                        objCmd.CommandText = @"SELECT MAX(CAST(SSCC AS BIGINT)) FROM UX_SD_Ship_SSCC WHERE SSCC LIKE @CompanyPrefix + '%'";
                        AddCompanyPrefixParameter(objCmd, companyPrefix);

                        // MAX over no matching rows yields a single DBNull, which the next line
                        // maps to 0.
                        object maxSSCC = objCmd.ExecuteScalar();
                        // Padding to 18 digits restores leading zeros lost in the cast; the digits
                        // between the prefix and the final check digit are the serial reference.
                        // Example with prefix 0123456: stored 012345600000000420 comes back as
                        // 12345600000000420, pads to 012345600000000420, and Substring(7, 10)
                        // gives 0000000042, which parses to 42.
                        result = maxSSCC == null || maxSSCC == DBNull.Value ? 0 : int.Parse(maxSSCC.ToString().PadLeft(ConstSSCCnumberMaxSize, '0').Substring(companyPrefix.Length, 17 - companyPrefix.Length));
                    }
                    finally
                    {
                        dbContext.Database.Connection.Close();
                        objCmd.Parameters.Clear();
                    }
                }
            }

            // Returns the highest used serial plus one, for example 43 after 42.
            return result += 1;
        }

        /// <summary>
        /// Saves a label. It updates the row when one already exists for the label's document keys,
        /// line and Guid; otherwise it assigns a new SSCC and inserts the row. See
        /// _Update_UX_SD_Ship_SSCC.
        /// </summary>
        public void UpdateSSCC(Label label)
        {
            _Update_UX_SD_Ship_SSCC(label);
        }

        /// <summary>
        /// Deletes a SSCC record.
        /// </summary>
        /// <param name="transDocument">Transaction document.</param>
        /// <param name="transSerial">Transaction serial number.</param>
        /// <param name="transDocNumber">Transaction document number.</param>
        /// <param name="lineItemID">Line item ID.</param>
        public void DeleteSSCC(string transDocument, string transSerial, double transDocNumber, double lineItemID)
        {
            // Removes every row that matches the document keys and line, whatever its Guid, in its
            // own transaction.
            _Delete_UX_SD_Ship_SSCC(transDocument, transSerial, transDocNumber, lineItemID);
        }

        /// <summary>
        /// Validates that a specific value matching the company prefix structure
        /// </summary>
        /// <param name="companyPrefix">Number to that identifies the company (GLN)</param>
        /// <returns>True if it is valid, false otherwise</returns>
        public bool ValidateCompanyPrefix(String companyPrefix)
        {
            // A null or empty prefix is rejected before the digit check, which on its own would
            // accept an empty string because its loop never runs.
            return (!String.IsNullOrEmpty(companyPrefix) &&
                _ValidateCompanyPrefix(companyPrefix));
        }

        /// <summary>
        /// Generates a SSCC number based on the parameters received
        /// </summary>
        /// <param name="companyPrefix">Number to that identifies the company (GLN)</param>
        /// <param name="serialReference">Serial number for the package</param>
        /// <param name="extensionDigit">Extension digit for the package</param>
        /// <returns>Valid SSCC number</returns>
        public String GenerateSSCC(String companyPrefix, int serialReference, int extensionDigit = 0)
        {
            // Validation runs first, so the companyPrefix.Length used in the padding below is read
            // from a non-empty string.
            if (!ValidateCompanyPrefix(companyPrefix))
                throw new ArgumentException(ErrorInvalidCompanyPrefix);

            // Keeps the serial within nine digits. It does not check that the serial fits the
            // space left after the prefix; the length check below catches that case.
            if (serialReference < 1 || serialReference > 999999999)
                throw new ArgumentException(GlobalResources.Resources.ErrorInvalidSerialReference);

            String extensionDigitStr = extensionDigit.ToString();
            // Pads the serial to fill the 17 digits after the prefix. Example: prefix 1234567 and
            // serial 42 give 0000000042, so the body is 12345670000000042. PadLeft never
            // truncates, so a serial longer than the space left makes the body too long. A prefix
            // longer than 17 digits makes the width negative, and PadLeft throws.
            String serialReferenceStr = serialReference.ToString().PadLeft(17 - companyPrefix.Length, '0');
            String sscc = companyPrefix + serialReferenceStr;
            // The check digit covers all 17 body digits; for 12345670000000042 the weighted sum is
            // 70, so the digit is 0.
            char checksum = _CalculateChecksum(sscc);

            sscc += checksum;

            // Rejects results that did not come to exactly 18 characters. For example, a 10-digit
            // prefix with serial 12345678 gives an 18-digit body plus the check digit, which is
            // 19.
            if (sscc.Length != ConstSSCCnumberMaxSize)
                throw new ArgumentException(GlobalResources.Resources.ErrorInvalidSSCCNumber);

            // For prefix 1234567 and serial 42 the result is 123456700000000420.
            return sscc;
        }



        /// <summary>
        /// Calculates the checksum of the SSCC
        /// </summary>
        /// <param name="sscc">SSCC to generate the checksum for</param>
        /// <returns>Character of the checksum</returns>
        private char _CalculateChecksum(String sscc)
        {
            // Computes the GS1 mod-10 check digit. Digits are weighted 3, 1, 3 and so on starting
            // from the rightmost, then summed, and the check digit raises the sum to the next
            // multiple of ten. Example for 12345: 5*3 + 4*1 + 3*3 + 2*1 + 1*3 = 33, remainder 3,
            // check digit 7.
            int sum = 0;
            int weight = 3; // Initialize weight

            // Weight calculation: Start from the right and calculate the sum of digits multiplied by their weights
            for (int i = sscc.Length - 1; i >= 0; i--)
            {
                // int.Parse throws FormatException for a non-digit character, so only digit
                // strings may be passed here.
                int digit = int.Parse(sscc[i].ToString());
                sum += digit * weight;
                weight = 4 - weight; // Alternates the weights (3,1,3,1...) for each digit
            }

            // Check digit calculation: Subtract the sum from the next higher multiple of ten
            int remainder = sum % 10;
            // A sum that is already a multiple of ten yields 0 rather than 10, which keeps the
            // check to one digit.
            int checkDigit = (remainder == 0) ? 0 : 10 - remainder;

            // Return the check digit as a character
            return (char)(checkDigit + '0');
        }

        /// <summary>
        /// Validates that the company prefix only contains numeric digits
        /// </summary>
        /// <param name="companyPrefix">Number to that identifies the company (GLN)</param>
        /// <returns>True if it only contains digits, false otherwise</returns>
        private bool _ValidateCompanyPrefix(String companyPrefix)
        {
            // Char.IsDigit accepts any Unicode decimal digit, not only the characters 0 to 9.
            for (var i = 0; i < companyPrefix.Length; i++)
            {
                if (Char.IsDigit(companyPrefix[i]) == false) return false;
            }
            return true;
        }

        /// <summary>
        /// Adds the company prefix as a parameter to the command
        /// </summary>
        /// <param name="objCmd">Command to add the parameter to</param>
        /// <param name="companyPrefix">Number to that identifies the company (GLN)</param>
        private static void AddCompanyPrefixParameter(IDbCommand objCmd, String companyPrefix)
        {
            // Both the next-serial query and the exists query append '%' to this parameter in SQL,
            // so it acts as a starts-with filter on SSCC.
            IDbDataParameter prefixParameter = objCmd.CreateParameter();
            prefixParameter.ParameterName = "@CompanyPrefix";
            // A null prefix becomes an empty string, which, with the appended '%', matches every
            // SSCC.
            prefixParameter.Value = companyPrefix ?? string.Empty;
            objCmd.Parameters.Add(prefixParameter);
        }



        /// <summary>
        /// Updates the SSCC serial number
        /// </summary>
        /// <param name="companyPrefix">Number to that identifies the company (GLN)</param>
        /// <param name="lastSerialNumber">Last serial number used</param>
        public int Update_UX_SD_Ship_SSCC_SerialNumber(string companyPrefix, int lastSerialNumber)
        {
            // Returns the row count of whichever write runs, the UPDATE or the INSERT.
            int result = 0;

            var SQLFormatter = _smartApp.Engine.DataManager.MainProvider.SQLFormatter;
            using (DatabaseConnection dbContext = new DatabaseConnection(_smartApp._connectionString))
            {
                using (IDbCommand objCmd = dbContext.Database.Connection.CreateCommand())
                {
                    try
                    {
                        dbContext.Database.Connection.Open();

                        // Counting first means an existing counter row is overwritten, and a new
                        // row is inserted only when the prefix has none.
                        objCmd.CommandText = @"SELECT COUNT(1) FROM UX_SD_Ship_SSCC_SerialNumber 
                                               WHERE CompanyPrefix = " + SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, companyPrefix) + @"
                                               ";

                        if (Convert.ToInt32(objCmd.ExecuteScalar()) > 0)
                        {
                            // The new value replaces the stored one with no comparison; both
                            // callers in this class pass a value above the stored counter.
                            objCmd.CommandText = @"UPDATE UX_SD_Ship_SSCC_SerialNumber 
                                                SET SerialNumber = " + SQLFormatter.SQLValue(S50cData22.SqlDataTypes.Integer, lastSerialNumber) + @",
                                                    LastUpdate = GETDATE()
                                                WHERE CompanyPrefix = " + SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, companyPrefix) + @"
                                                    ";

                            result = objCmd.ExecuteNonQuery();
                        }
                        else
                        {
                            // The first use of a prefix creates its counter row with the given
                            // value.
                            objCmd.CommandText = @"INSERT INTO UX_SD_Ship_SSCC_SerialNumber (CompanyPrefix, SerialNumber, LastUpdate)
                                                 VALUES (" + SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, companyPrefix) + @"
                                                       , " + SQLFormatter.SQLValue(S50cData22.SqlDataTypes.Integer, lastSerialNumber) + @"
                                                       , GETDATE()
                                                         )";

                            result = objCmd.ExecuteNonQuery();
                        }
                    }
                    finally
                    {
                        dbContext.Database.Connection.Close();
                        objCmd.Parameters.Clear();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Generates and returns the next SSCC number based on the parameters received
        /// </summary>
        /// <param name="companyPrefix">Number to that identifies the company (GLN)</param>
        /// <returns>Valid SSCC number</returns>
        public String GetNextSSCC(String companyPrefix)
        {
            // Uses only the highest SSCC already saved, ignores the stored counter and writes
            // nothing, so two calls before a save return the same SSCC.
            return GenerateSSCC(companyPrefix, GetNextSerialNumber(companyPrefix));
        }

        /// <summary>
        /// Generates and returns the next SSCC number based on the parameters received
        /// Also sync's the serial number in the UX_SD_Ship_SSCC_SerialNumber
        /// </summary>
        /// <param name="companyPrefix">Number to that identifies the company (GLN)</param>
        /// <returns>Valid SSCC number</returns>
        public String GetSyncedNextSSCC(String companyPrefix)
        {
            // Reads the stored counter and may raise it, but the returned SSCC is neither saved
            // nor reserved. The counter only moves up to the highest saved serial, so repeated
            // calls without a save return the same SSCC.
            return GenerateSSCC(companyPrefix, GetSyncedNextSerialNumber(companyPrefix));
        }




        /// <summary>
        /// Gets the non synced serial number
        /// </summary>
        /// <param name="companyPrefix">Number to that identifies the company (GLN)</param>
        /// <returns>Serial number from UX_SD_Ship_SSCC_SerialNumber</returns>
        private int GetNonSyncedNextSerialNumber(String companyPrefix)
        {
            // Returns the stored counter as it is, not plus one. It is 0 when the prefix has no
            // row, when the value is null, or when the text does not parse as an int.
            int result = 0;

            using (DatabaseConnection dbContext = new DatabaseConnection(_smartApp._connectionString))
            {
                using (IDbCommand objCmd = dbContext.Database.Connection.CreateCommand())
                {
                    try
                    {
                        dbContext.Database.Connection.Open();

                        // Parameterised lookup; if a prefix has several rows, ExecuteScalar
                        // returns the first column of the first row.
                        objCmd.CommandText = @"SELECT SerialNumber FROM UX_SD_Ship_SSCC_SerialNumber WHERE CompanyPrefix = @CompanyPrefix";
                        AddCompanyPrefixParameter(objCmd, companyPrefix);

                        object dbResult = objCmd.ExecuteScalar();

                        if (dbResult != null && dbResult != DBNull.Value)
                        {
                            string serialNumberString = dbResult.ToString();
                            if (int.TryParse(serialNumberString, out int serialNumber))
                            {
                                result = serialNumber;
                            }
                        }
                    }
                    finally
                    {
                        dbContext.Database.Connection.Close();
                        objCmd.Parameters.Clear();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the next syncronized serial number
        /// </summary>
        /// <param name="companyPrefix">Number to that identifies the company (GLN)</param>
        /// <returns>Serial number</returns>
        private int GetSyncedNextSerialNumber(String companyPrefix)
        {
            // Subtracting 1 turns the next serial back into the highest saved serial, which is 0
            // when none exists.
            int nextSerial = GetNextSerialNumber(companyPrefix) - 1;
            int nonSyncedSerial = GetNonSyncedNextSerialNumber(companyPrefix);

            // Only ever raises the counter. A counter above the highest saved serial, for example
            // after labels are deleted, is kept, so the serials it covers are not handed out
            // again.
            if (nextSerial > nonSyncedSerial)
            {
                Update_UX_SD_Ship_SSCC_SerialNumber(companyPrefix, nextSerial);
            }
            // Examples: highest saved 42 and counter 40 writes 42 and returns 43; highest saved 42
            // and counter 50 writes nothing and returns 51.
            return Math.Max(nextSerial, nonSyncedSerial) + 1;
        }

        /// <summary>
        /// Returns true if there is an exiting SSCC number that matches the Company Prefix (GLN)
        /// </summary>
        /// <param name="companyPrefix">Number to that identifies the company (GLN)</param>
        public bool SerialNumberExists(String companyPrefix)
        {
            // True when at least one SSCC starts with the prefix. An empty or null prefix matches
            // any SSCC, so it is true whenever the table has a row.
            bool result = false;

            using (DatabaseConnection dbContext = new DatabaseConnection(_smartApp._connectionString))
            {
                using (IDbCommand objCmd = dbContext.Database.Connection.CreateCommand())
                {
                    try
                    {
                        dbContext.Database.Connection.Open();

                        objCmd.CommandText = @"SELECT MAX(CAST(SSCC AS BIGINT)) FROM UX_SD_Ship_SSCC WHERE SSCC LIKE @CompanyPrefix + '%'";
                        AddCompanyPrefixParameter(objCmd, companyPrefix);

                        object dbResult = objCmd.ExecuteScalar();
                        // MAX returns one NULL row when nothing matches, so the test is on DBNull
                        // rather than on a row count.
                        result = dbResult != null && dbResult != DBNull.Value;
                    }
                    finally
                    {
                        dbContext.Database.Connection.Close();
                        objCmd.Parameters.Clear();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Deletes an existing UX_SD_Ship_SSCC entry.
        /// </summary>
        /// <param name="transDocument">Transaction document</param>
        /// <param name="transSerial">Transaction serial number</param>
        /// <param name="transDocNumber">Transaction document number</param>
        /// <param name="lineItemID">Line item ID</param>
        private int _Delete_UX_SD_Ship_SSCC(string transDocument, string transSerial, double transDocNumber, double lineItemID)
        {
            // Returns the number of rows deleted; 0 means nothing matched and is not treated as an
            // error.
            int result = 0;

            var SQLFormatter = _smartApp.Engine.DataManager.MainProvider.SQLFormatter;

            using (DatabaseConnection dbContext = new DatabaseConnection(_smartApp._connectionString))
            {
                using (IDbCommand objCmd = dbContext.Database.Connection.CreateCommand())
                {
                    dbContext.Database.Connection.Open();
                    // The transaction wraps a single DELETE; on failure it is rolled back and the
                    // exception reaches the caller.
                    using (DbTransaction dbTransaction = dbContext.Database.Connection.BeginTransaction())
                    {
                        try
                        {
                            objCmd.Transaction = dbTransaction;

                            // Document keys are embedded as literals built by the formatter.
                            // LineItemID narrows the delete to one line, but rows for that line
                            // with any Guid are removed.
                            objCmd.CommandText = @"DELETE FROM UX_SD_Ship_SSCC 
                                               WHERE TransDocument = " + SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, transDocument) + @" 
                                                 AND TransSerial = " + SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, transSerial) + @" 
                                                 AND TransDocNumber = " + SQLFormatter.SQLNumber(transDocNumber) + @" 
                                                 AND LineItemID = " + SQLFormatter.SQLNumber(lineItemID) + @";";

                            result = objCmd.ExecuteNonQuery();

                            dbTransaction.Commit();
                        }
                        catch
                        {
                            dbTransaction.Rollback();
                            throw;
                        }
                        finally
                        {
                            dbContext.Database.Connection.Close();
                            objCmd.Parameters.Clear();
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Updates or inserts into UX_SD_Ship_SSCC table in database
        /// </summary>
        /// <param name="label">Label containing the SSCC data</param>
        /// <returns>Number of records affected</returns>
        private int _Update_UX_SD_Ship_SSCC(Label label)
        {
            // Holds the count from the label write. It is replaced by the counter write's count
            // when a new serial was used.
            int recordsAffected = 0;
            var SQLFormatter = _smartApp.Engine.DataManager.MainProvider.SQLFormatter;
            using (DatabaseConnection dbContext = new DatabaseConnection(_smartApp._connectionString))
            {
                using (IDbCommand objCmd = dbContext.Database.Connection.CreateCommand())
                {
                    dbContext.Database.Connection.Open();
                    // The existence check and the label write run in this transaction and are
                    // rolled back together on failure.
                    using (DbTransaction dbTransaction = dbContext.Database.Connection.BeginTransaction())
                    {
                        try
                        {
                            objCmd.Transaction = dbTransaction;

                            // Stays 0 for an existing label, which later skips the counter write;
                            // a new label sets it to the serial just assigned.
                            int lastSerialNumber = 0;

                            // Finds the row by document keys, line and Guid, so several labels on
                            // the same line are told apart by their Guid.
                            objCmd.CommandText = @"SELECT SortKey 
                                               FROM UX_SD_Ship_SSCC
                                               WHERE TransDocument = " + SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, label.TransDocument) + @" 
                                                 AND TransSerial = " + SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, label.TransSerial) + @" 
                                                 AND TransDocNumber = " + SQLFormatter.SQLNumber(label.TransDocNumber) + @" 
                                                 AND LineItemID = " + SQLFormatter.SQLNumber(label.LineItemID) + @" 
                                                 AND Guid = " + SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, label.Guid) + @" 
                                              ;";

                            // ExecuteScalar returns null when no row matches, and Convert.ToInt32
                            // turns null into 0, so exists holds the row's SortKey or 0. Only a
                            // positive value counts as an existing label.
                            int exists = Convert.ToInt32(objCmd.ExecuteScalar());

                            if (exists <= 0)
                            {
                                // A new label draws the next synced serial, which is the larger of
                                // the highest saved serial and the stored counter, plus one.
                                lastSerialNumber = GetSyncedNextSerialNumber(label.CompanyPrefix);
                                // The SSCC goes both to label.SSCC and to the first GS1 field, so
                                // GS1Fields must have at least one entry for a new label.
                                label.SSCC = label.GS1Fields[0].Value = GenerateSSCC(label.CompanyPrefix, lastSerialNumber);
                            }

                            // Builds [Name]=value pairs, one per GS1 field, for the UPDATE. Each
                            // name must be a column of UX_SD_Ship_SSCC, such as the columns
                            // LoadCSSregisterScript adds.
                            var attrs = string.Join(", ", label.GS1Fields.Select(x => $"[{x.Name}]={SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, x.Value)}"));


                            // An existing label keeps the SSCC it carries, and no new serial is
                            // drawn.
                            if (exists > 0)
                            {
                                // Empty strings are stored as NULL in the text columns, while the
                                // numeric columns are written as given. The GS1 pairs are spliced
                                // in after CustomerPurchaseOrderNumber, with a leading comma only
                                // when attrs is non-empty.
                                objCmd.CommandText = @"UPDATE UX_SD_Ship_SSCC 
                                                SET 
                                                    ItemID = " + (!String.IsNullOrEmpty(label.ItemID) ? SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, label.ItemID) : SQLFormatter.SQLNull()) + @", 
                                                    Description = " + (!String.IsNullOrEmpty(label.Description) ? SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, label.Description) : SQLFormatter.SQLNull()) + @", 
                                                    Quantity = " + SQLFormatter.SQLNumber(label.Quantity) + @", 
                                                    UnitPrice = " + SQLFormatter.SQLNumber(label.UnitPrice) + @", 
                                                    TaxIncludedPrice = " + SQLFormatter.SQLNumber(label.TaxIncludedPrice) + @",
                                                    Barcode = " + (!String.IsNullOrEmpty(label.Barcode) ? SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, label.Barcode) : SQLFormatter.SQLNull()) + @",
                                                    Guid = " + (!String.IsNullOrEmpty(label.Guid) ? SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, label.Guid) : SQLFormatter.SQLNull()) + @",
                                                    SSCC = " + (!String.IsNullOrEmpty(label.SSCC) ? SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, label.SSCC) : SQLFormatter.SQLNull()) + @",
                                                    GTIN = " + (!String.IsNullOrEmpty(label.GTIN) ? SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, label.GTIN) : SQLFormatter.SQLNull()) + @", 
                                                    GTINOtherUnits = " + (!String.IsNullOrEmpty(label.GTINOtherUnits) ? SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, label.GTINOtherUnits) : SQLFormatter.SQLNull()) + @", 
                                                    BatchCode = " + (!String.IsNullOrEmpty(label.BatchCode) ? SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, label.BatchCode) : SQLFormatter.SQLNull()) + @", 
                                                    ProductionDate = " + (!String.IsNullOrEmpty(label.ProductionDate) ? SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, label.ProductionDate) : SQLFormatter.SQLNull()) + @", 
                                                    PackagingDate = " + (!String.IsNullOrEmpty(label.PackagingDate) ? SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, label.PackagingDate) : SQLFormatter.SQLNull()) + @", 
                                                    BestBeforeDate = " + (!String.IsNullOrEmpty(label.BestBeforeDate) ? SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, label.BestBeforeDate) : SQLFormatter.SQLNull()) + @", 
                                                    ExpirationDate = " + (!String.IsNullOrEmpty(label.ExpirationDate) ? SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, label.ExpirationDate) : SQLFormatter.SQLNull()) + @", 
                                                    LoteNumber = " + (!String.IsNullOrEmpty(label.LoteNumber) ? SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, label.LoteNumber) : SQLFormatter.SQLNull()) + @", 
                                                    ReferenceToSourceEntity = " + (!String.IsNullOrEmpty(label.ReferenceToSourceEntity) ? SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, label.ReferenceToSourceEntity) : SQLFormatter.SQLNull()) + @", 
                                                    QuantityOfEach = " + (!String.IsNullOrEmpty(label.QuantityOfEach) ? SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, label.QuantityOfEach) : SQLFormatter.SQLNull()) + @", 
                                                    NetWeightOfTheProduct = " + (!String.IsNullOrEmpty(label.NetWeightOfTheProduct) ? SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, label.NetWeightOfTheProduct) : SQLFormatter.SQLNull()) + @", 
                                                    GroosWeightOfTheProduct = " + (!String.IsNullOrEmpty(label.GroosWeightOfTheProduct) ? SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, label.GroosWeightOfTheProduct) : SQLFormatter.SQLNull()) + @", 
                                                    QuantityOfTheTradeItem = " + (!String.IsNullOrEmpty(label.QuantityOfTheTradeItem) ? SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, label.QuantityOfTheTradeItem) : SQLFormatter.SQLNull()) + @",
                                                    LabelType = " + SQLFormatter.SQLNumber((short)label.LabelType) + @",
                                                    NumPalete = " + (label.NumPalete != null ? SQLFormatter.SQLNumber((double)label.NumPalete.Value) : SQLFormatter.SQLNull()) + @",
                                                    CustomerPurchaseOrderNumber = " + (!String.IsNullOrEmpty(label.CustomerPurchaseOrderNumber) ? SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, label.CustomerPurchaseOrderNumber) : SQLFormatter.SQLNull()) + @"
                                                    " + (!string.IsNullOrEmpty(attrs) ? ", " + attrs : "") + @",
                                                    LastUpdate = GETDATE() 
                                                WHERE TransDocument = " + SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, label.TransDocument) + @" 
                                                  AND TransSerial = " + SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, label.TransSerial) + @" 
                                                  AND TransDocNumber = " + SQLFormatter.SQLNumber(label.TransDocNumber) + @" 
                                                  AND LineItemID = " + SQLFormatter.SQLNumber(label.LineItemID) + @" 
                                                  AND Guid = " + SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, label.Guid) + @" 
                                                ";

                                recordsAffected = objCmd.ExecuteNonQuery();
                            }
                            else
                            {
                                // Columns and values are listed in the same order, with the GS1
                                // field names and values appended in GS1Fields order just before
                                // LastUpdate. GS1Fields is non-empty here, since the SSCC was just
                                // written to its first entry.
                                objCmd.CommandText = @"INSERT INTO UX_SD_Ship_SSCC (
                                                 TransDocument, 
                                                 TransSerial, 
                                                 TransDocNumber, 
                                                 LineItemID, 
                                                 ItemID, 
                                                 Description, 
                                                 Quantity, 
                                                 UnitPrice, 
                                                 TaxIncludedPrice, 
                                                 Barcode, 
                                                 Guid, 
                                                 SSCC, 
                                                 GTIN, 
                                                 GTINOtherUnits, 
                                                 BatchCode, 
                                                 ProductionDate, 
                                                 PackagingDate, 
                                                 BestBeforeDate, 
                                                 ExpirationDate,
                                                 LoteNumber,
                                                 ReferenceToSourceEntity,
                                                 QuantityOfEach,
                                                 NetWeightOfTheProduct,
                                                 GroosWeightOfTheProduct,
                                                 QuantityOfTheTradeItem,
                                                 CustomerPurchaseOrderNumber,
                                                 LabelType, 
                                                 NumPalete, 
                                                 " + string.Join(", ", label.GS1Fields.Select(x => "[" + x.Name + "]")) + @", 
                                                 LastUpdate)
                                             VALUES (" + SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, label.TransDocument) + @"
                                                   , " + SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, label.TransSerial) + @" 
                                                   , " + SQLFormatter.SQLNumber(label.TransDocNumber) + @" 
                                                   , " + SQLFormatter.SQLNumber(label.LineItemID) + @" 
                                                   , " + (!String.IsNullOrEmpty(label.ItemID) ? SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, label.ItemID) : SQLFormatter.SQLNull()) + @" 
                                                   , " + (!String.IsNullOrEmpty(label.Description) ? SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, label.Description) : SQLFormatter.SQLNull()) + @"  
                                                   , " + SQLFormatter.SQLNumber(label.Quantity) + @" 
                                                   , " + SQLFormatter.SQLNumber(label.UnitPrice) + @"   
                                                   , " + SQLFormatter.SQLNumber(label.TaxIncludedPrice) + @"   
                                                   , " + (!String.IsNullOrEmpty(label.Barcode) ? SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, label.Barcode) : SQLFormatter.SQLNull()) + @"  
                                                   , " + (!String.IsNullOrEmpty(label.Guid) ? SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, label.Guid) : SQLFormatter.SQLNull()) + @"  
                                                   , " + (!String.IsNullOrEmpty(label.SSCC) ? SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, label.SSCC) : SQLFormatter.SQLNull()) + @" 
                                                   , " + (!String.IsNullOrEmpty(label.GTIN) ? SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, label.GTIN) : SQLFormatter.SQLNull()) + @"  
                                                   , " + (!String.IsNullOrEmpty(label.GTINOtherUnits) ? SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, label.GTINOtherUnits) : SQLFormatter.SQLNull()) + @"  
                                                   , " + (!String.IsNullOrEmpty(label.BatchCode) ? SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, label.BatchCode) : SQLFormatter.SQLNull()) + @"   
                                                   , " + (!String.IsNullOrEmpty(label.ProductionDate) ? SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, label.ProductionDate) : SQLFormatter.SQLNull()) + @"  
                                                   , " + (!String.IsNullOrEmpty(label.PackagingDate) ? SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, label.PackagingDate) : SQLFormatter.SQLNull()) + @"  
                                                   , " + (!String.IsNullOrEmpty(label.BestBeforeDate) ? SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, label.BestBeforeDate) : SQLFormatter.SQLNull()) + @"  
                                                   , " + (!String.IsNullOrEmpty(label.ExpirationDate) ? SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, label.ExpirationDate) : SQLFormatter.SQLNull()) + @"  
                                                   , " + (!String.IsNullOrEmpty(label.LoteNumber) ? SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, label.LoteNumber) : SQLFormatter.SQLNull()) + @"  
                                                   , " + (!String.IsNullOrEmpty(label.ReferenceToSourceEntity) ? SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, label.ReferenceToSourceEntity) : SQLFormatter.SQLNull()) + @"  
                                                   , " + (!String.IsNullOrEmpty(label.QuantityOfEach) ? SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, label.QuantityOfEach) : SQLFormatter.SQLNull()) + @"  
                                                   , " + (!String.IsNullOrEmpty(label.NetWeightOfTheProduct) ? SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, label.NetWeightOfTheProduct) : SQLFormatter.SQLNull()) + @"  
                                                   , " + (!String.IsNullOrEmpty(label.GroosWeightOfTheProduct) ? SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, label.GroosWeightOfTheProduct) : SQLFormatter.SQLNull()) + @"  
                                                   , " + (!String.IsNullOrEmpty(label.QuantityOfTheTradeItem) ? SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, label.QuantityOfTheTradeItem) : SQLFormatter.SQLNull()) + @"  
                                                   , " + (!String.IsNullOrEmpty(label.CustomerPurchaseOrderNumber) ? SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, label.CustomerPurchaseOrderNumber) : SQLFormatter.SQLNull()) + @" 
                                                   , " + SQLFormatter.SQLNumber((short)label.LabelType) + @" 
                                                   , " + (label.NumPalete != null ? SQLFormatter.SQLNumber((double)label.NumPalete.Value) : SQLFormatter.SQLNull()) + @" 
                                                   , " + string.Join(", ", label.GS1Fields.Select(x => $"{SQLFormatter.SQLValue(S50cData22.SqlDataTypes.String, x.Value) ?? ""}")) + @" 
                                                   , GETDATE()
                                                         )";

                                recordsAffected = objCmd.ExecuteNonQuery();
                            }

                            // The counter is raised only after the label row is written, and only
                            // when a new serial was used; saving an existing label leaves it
                            // untouched.
                            if (recordsAffected >= 1 && lastSerialNumber > 0)
                            {
                                // From here on, recordsAffected reports the counter write, not the
                                // label write.
                                recordsAffected = Update_UX_SD_Ship_SSCC_SerialNumber(label.CompanyPrefix, lastSerialNumber);
                            }

                            dbTransaction.Commit();
                        }
                        catch
                        {
                            dbTransaction.Rollback();
                            throw;
                        }
                        finally
                        {
                            dbContext.Database.Connection.Close();
                            objCmd.Parameters.Clear();
                        }
                    }
                }
            }

            return recordsAffected;
        }
        #endregion


        #region Licensing

        /// <summary>
        /// This method registers the available modules, since they're dependent on each other 
        /// </summary>
        private void licenseActivate()
        {
            // Only the first license, its first product and that product's config options are
            // examined. A missing level, or a product with no options, leaves the features
            // enabled. Otherwise the flag turns false when any option satisfies IsValidLicense.
            if (this._smartApp.License != null
                && this._smartApp.License.Count > 0
                && this._smartApp.License.FirstOrDefault().Products != null
                && this._smartApp.License.FirstOrDefault().Products.Product.FirstOrDefault() != null
                && this._smartApp.License.FirstOrDefault().Products.Product.FirstOrDefault().ConfigOptions != null
                && this._smartApp.License.FirstOrDefault().Products.Product.FirstOrDefault().ConfigOptions.ConfigOption.Count > 0)
            {
                // Company is licensed product, but disable for company with custom configurations
                this._licenseIsValid = !this._smartApp.License.FirstOrDefault().Products.Product.FirstOrDefault().ConfigOptions.ConfigOption.Exists(configOption => this.IsValidLicense(configOption));
            }
            else
            {
                // Without license data the SSCC features stay enabled.
                this._licenseIsValid = true;
            }
        }
        /// <summary>
        /// Validate if this company is a licensed product, with greater functionality
        /// </summary>
        /// <param name="configOption"></param>
        /// <returns></returns>
        private bool IsValidLicense(Configoption configOption)
        {
            // True only for an option whose ID is in _licensedProducts and whose Value equals the
            // fixed string below; in licenseActivate such an option switches the features off.
            bool result = false;
            if (this._licensedProducts.Contains(configOption.ID))
            {
                if (configOption.Value == "000000000000")
                {
                    result = true;

                }
            }
            return result;
        }

        /// <summary>
        /// Licensing control. True if license is valid/Go, false otherwise
        /// </summary>
        private bool _licenseIsValid = true;

        #endregion

        #region Database scripts

        /// <summary>
        /// Runs the SSCC database scripts and creates the GS1 columns
        /// </summary>
        /// <returns>True if the scripts ran, false otherwise</returns>
        private bool LoadCSSregisterScript()
        {
            // Stays true unless a step throws; the first exception stops all remaining steps.
            bool result = true;
            try
            {
                SQLUtility sqlUtility = new SQLUtility(_smartApp);

                // Cuts the script resource into batches on lines holding exactly GO between CRLF
                // line breaks, since GO separates batches and is not itself a SQL statement. Empty
                // pieces are dropped, and the batches run in order.
                SqlScripts.Sscc.Split(new string[] { "\r\nGO\r\n" }, StringSplitOptions.RemoveEmptyEntries).ToList()
                    .ForEach(script => sqlUtility.ExecuteCommand(script, 15));

                // Adds one nullable NVARCHAR(255) column for each GS1 application identifier,
                // named after it. The COL_LENGTH check skips columns that already exist, so
                // repeating this on every construction changes nothing the second time.
                GS1ApplicationIdentifier.GetApplicationIdentifiers()
                    .ForEach(identifier => sqlUtility.ExecuteCommand(@"IF COL_LENGTH('UX_SD_Ship_SSCC', '" + identifier.Name + @"') IS NULL
                                                ALTER TABLE UX_SD_Ship_SSCC ADD [" + identifier.Name + @"] NVARCHAR(255) NULL", 15));

                // The second script set runs only after every GS1 column step has succeeded.
                SqlScripts.Sscc1.Split(new string[] { "\r\nGO\r\n" }, StringSplitOptions.RemoveEmptyEntries).ToList()
                    .ForEach(script => sqlUtility.ExecuteCommand(script, 15));
            }
            catch (Exception excep)
            {
                // Logs the message, the inner message and the stack trace, and returns false
                // instead of rethrowing.
                _smartApp.Logger.Error("Erro: " + excep.Message + "\n" + (excep.InnerException != null ? excep.InnerException.Message : string.Empty) + "\n" +
                    excep.StackTrace + "\n");
                result = false;
            }
            return result;
        }

        #endregion

        #region Open smart lable

        /// <summary>
        /// Sends label JSON and a layout ID to the label controller and returns its response. With
        /// an invalid license it returns a response with Code 0 and an empty error message, without
        /// calling the controller. Errors are logged and reported through errorMessage instead of
        /// being thrown.
        /// </summary>
        public SmartLabelResponse OpenSmartLabel(string json, string layoutID, WorkToDo workToDo, out string errorMessage,
            bool debug = false, bool useListLabelV2Parameters = false)
        {
            SmartLabelResponse smartLabelResponse = new SmartLabelResponse
            {
                Code = 0
            };
            errorMessage = string.Empty;

            if (!this._licenseIsValid)
            {
                return smartLabelResponse;
            }

            try
            {
                // PathToLayouts points at the system temp folder, the same folder passed to the
                // controller call below.
                SmartLabel sl = new SmartLabel
                {
                    PathToLayouts = Path.GetTempPath(),
                    LayoutID = layoutID,
                    Json = json,
                    WorkToDo = workToDo,
                    LayoutType = "DocumentLabel"
                };
                string guid = Guid.NewGuid().ToString();

                SmartLabelController smartLabelController = new SmartLabelController();
                // .Result blocks this thread until the controller's task finishes. An exception
                // from the task arrives wrapped in an AggregateException, so the logged
                // InnerException text carries the underlying error.
                smartLabelResponse = smartLabelController.CallSmartLabel
                    (_smartApp, sl, Path.GetTempPath(), guid, debug, "", "", false, true, _smartApp.Logger, useListLabelV2Parameters: useListLabelV2Parameters).Result;

            }
            catch (Exception excep)
            {
                _smartApp.Logger.Error("Erro: " + excep.Message + "\n" + (excep.InnerException != null ? excep.InnerException.Message : string.Empty) + "\n" +
                    excep.StackTrace);
                // Only the top-level message goes back to the caller; the inner message and stack
                // trace go to the log.
                errorMessage = "Erro: " + excep.Message + "\n";
            }
            // After an exception the response still holds Code 0 from its initial value.
            return smartLabelResponse;
        }

        #endregion
    }
}
