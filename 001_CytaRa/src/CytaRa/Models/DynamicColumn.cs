namespace CytaRa.Models
{
    /// <summary>
    /// A column the user adds to the shipment or SSCC grids, filled by a query on the Sage database.
    /// </summary>
    public class DynamicColumn
    {
        public string ColumnName { get; set; }

        public string HeaderText { get; set; }

        public string Query { get; set; }

        public DynamicColumnType ColumnType { get; set; }

        public bool Active { get; set; }
    }
}
