using System.ComponentModel;
using System.Linq;
using System.Reflection;
using CytaRa.Models.Wizard;

namespace CytaRa.Models
{
    /// <summary>
    /// A column the user adds to the shipment or SSCC grids, filled by a query on the Sage database.
    /// </summary>
    public class DynamicColumn
    {
        private string columnName;

        /// <summary>The wizard column the query fills: the one named, else the one the settings panel shows under HeaderText
        /// (the shipment models' property of that DisplayName, or the SSCC grid's column of that name).</summary>
        public string ColumnName
        {
            // With no HeaderText the stored value is returned as is, even if empty. Otherwise the
            // first Customer property whose DisplayName equals HeaderText gives its name, falling
            // back to HeaderText itself.
            get => !string.IsNullOrEmpty(columnName) || HeaderText == null ? columnName : typeof(Customer).GetProperties().FirstOrDefault(p => p.GetCustomAttribute<DisplayNameAttribute>()?.DisplayName == HeaderText)?.Name ?? HeaderText;
            set => columnName = value;
        }

        public string HeaderText { get; set; }

        public string Query { get; set; }

        public DynamicColumnType ColumnType { get; set; }

        public bool Active { get; set; }
    }
}
