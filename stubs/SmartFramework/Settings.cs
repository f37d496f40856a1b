// Stand-in for the SmartFramework helpers that add-in settings screens use: combo items, document lists, data tables from lists,
// number checks, copying models, workstations and carriers, app IDs, password cells and the framework's own texts.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using S50cData22;
using SmartFramework.Core.Models;
using SmartFramework.Sage50c.EF;
using SmartFramework.Sage50c.Interfaces;

namespace SmartFramework.Core.Models
{
    /// <summary>An entry of a combo box: the text shown and the value behind it.</summary>
    public class ComboboxItem
    {
        public string Text { get; set; }
        public object Value { get; set; }

        public override string ToString() => Text;
    }
}

namespace SmartFramework.Core.Localization
{
    /// <summary>The framework's own texts.</summary>
    public static class Global
    {
        public static string ErrorInvalidNumber => "Número inválido.";
        public static string ErrorNumberBigerThanZero => "O número tem de ser maior que zero.";
        public static string InfoConfigurationOf => "Configuração de";
    }
}

namespace SmartFramework.Core.Utilities
{
    public static class CurrencyUtility
    {
        /// <summary>Whether the text is a number in the current culture.</summary>
        public static bool ValueIsValid(string value)
        {
            return double.TryParse(value, NumberStyles.Number, CultureInfo.CurrentCulture, out _);
        }
    }
}

namespace SmartFramework.Core.Extensions
{
    public static class DataTableExtensions
    {
        /// <summary>A table with one column per public property of T and one row per item.</summary>
        public static DataTable ToDataTable<T>(this IEnumerable<T> items)
        {
            var table = new DataTable(typeof(T).Name);
            PropertyInfo[] properties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0).ToArray();
            foreach (PropertyInfo property in properties)
                table.Columns.Add(property.Name, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType);
            foreach (T item in items ?? Enumerable.Empty<T>())
                table.Rows.Add(properties.Select(p => p.GetValue(item) ?? DBNull.Value).ToArray());
            return table;
        }
    }
}

namespace SmartFramework.Sage50c.Extensions
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// Copies into target each public property of source whose value differs (only the named ones when include is given, none
        /// of the excluded ones); null values are not copied when ignoreNulls is set, strings are trimmed when trim is set.
        /// </summary>
        public static void CopyIfDifferent<T>(this T source, T target, IEnumerable<string> include, IEnumerable<string> exclude, bool ignoreNulls, bool trim)
        {
            if (source == null || target == null) return;
            foreach (PropertyInfo property in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!property.CanRead || !property.CanWrite || property.GetIndexParameters().Length > 0) continue;
                if (include != null && !include.Contains(property.Name)) continue;
                if (exclude != null && exclude.Contains(property.Name)) continue;
                object value = property.GetValue(source);
                if (trim && value is string text) value = text.Trim();
                if (value == null && ignoreNulls) continue;
                if (!Equals(value, property.GetValue(target))) property.SetValue(target, value);
            }
        }
    }
}

namespace SmartFramework.Sage50c.Helpers
{
    /// <summary>The company's documents and series, as combo items (Value = the code).</summary>
    public class DocumentHelper
    {
        private readonly ISmartApp _smartApp;

        public DocumentHelper(ISmartApp smartApp)
        {
            _smartApp = smartApp;
        }

        /// <summary>The documents whose type is one of documentTypes or is documentType (-1 and null: no such filter).</summary>
        public List<ComboboxItem> GetListOfDocuments(List<long> documentTypes, int documentType = -1, int excludedDocumentType = -1, object filter = null)
        {
            SQLFormatter f = _smartApp.Engine.DataManager.MainProvider.SQLFormatter;
            var types = (documentTypes ?? new List<long>()).Concat(documentType != -1 ? new[] { (long)documentType } : new long[0]).ToList();
            string sql = "SELECT TransDocument, Description FROM Document WHERE 1 = 1"
                + (types.Count > 0 ? " AND TransDocType IN (" + string.Join(", ", types.Select(t => f.SQLValue(SqlDataTypes.Integer, t))) + ")" : "")
                + (excludedDocumentType != -1 ? " AND TransDocType <> " + f.SQLValue(SqlDataTypes.Integer, excludedDocumentType) : "")
                + " ORDER BY TransDocument";
            return Items(sql);
        }

        public List<ComboboxItem> GetListOfDocumentsSeries(object filter)
        {
            return Items("SELECT Series, Description FROM DocumentSeries ORDER BY Series");
        }

        private List<ComboboxItem> Items(string sql)
        {
            var items = new List<ComboboxItem>();
            foreach (DataRow row in _smartApp.SageControllers.Query.DynamicSqlQueryV2(sql).Rows)
                items.Add(new ComboboxItem { Value = row[0].ToString(), Text = row[0] + " - " + row[1] });
            return items;
        }
    }
}

namespace SmartFramework.Sage50c.Utilities
{
    public class WorkstationUtility
    {
        private readonly ISmartApp _smartApp;

        public WorkstationUtility(ISmartApp smartApp)
        {
            _smartApp = smartApp;
        }

        public List<ConfWorkstationDiverse> GetListOfWorkstations()
        {
            using (var db = new DatabaseConnection(_smartApp._connectionString))
                return db.Read("SELECT WorkstationID, MachineID FROM ConfWorkstationDiverse ORDER BY WorkstationID",
                    r => new ConfWorkstationDiverse { WorkstationID = Convert.ToInt16(r["WorkstationID"]), MachineID = r["MachineID"] as string });
        }
    }

    public class CarrierUtility
    {
        private readonly ISmartApp _smartApp;

        public CarrierUtility(ISmartApp smartApp)
        {
            _smartApp = smartApp;
        }

        public List<Carrier> GetListOfCarriers()
        {
            using (var db = new DatabaseConnection(_smartApp._connectionString))
                return db.Read("SELECT CarrierID, Name FROM Carrier ORDER BY CarrierID",
                    r => new Carrier { CarrierID = Convert.ToInt32(r["CarrierID"]), Name = r["Name"] as string });
        }
    }

    public static class LicenseUtility
    {
        /// <summary>The ID of the app's project (UX_SD_Projects) in the company of the running app; 0 when it has none.</summary>
        public static int GetAppID(string appName)
        {
            ISmartApp smartApp = Shared.SmartApp;
            if (smartApp == null) return 0;
            SQLFormatter f = smartApp.Engine.DataManager.MainProvider.SQLFormatter;
            DataTable table = smartApp.SageControllers.Query.DynamicSqlQueryV2("IF EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'UX_SD_Projects') "
                + "SELECT ID FROM UX_SD_Projects WHERE Name = " + f.SQLValue(SqlDataTypes.String, appName));
            return table.Rows.Count > 0 && table.Rows[0][0] != DBNull.Value ? Convert.ToInt32(table.Rows[0][0]) : 0;
        }
    }

    public static class DataGridViewUtility
    {
        /// <summary>Shows the cell's text as asterisks.</summary>
        public static void SetColumnPassword(System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value != null && e.Value != DBNull.Value)
            {
                e.Value = new string('*', e.Value.ToString().Length);
                e.FormattingApplied = true;
            }
        }
    }
}
