// Stand-in for the CustomDataGridView library (CustomDataGridView.Lib.*), outside code that is not served: a grid's column
// configuration (the columns it offers and the type of their values), the button columns that call an action with their row's
// item, and the grid base that reports the edits made in its detail grid.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CustomDataGridView.Lib.Models
{
    /// <summary>The columns of a grid.</summary>
    public class DataGridViewConfiguration
    {
        public List<DataGridViewColumnConfiguration> Columns { get; set; } = new List<DataGridViewColumnConfiguration>();
    }

    /// <summary>A column: its name, whether the user may choose to see it, and the type of its values.</summary>
    public class DataGridViewColumnConfiguration
    {
        public string ColumnName { get; set; }
        public bool AvailableToSelect { get; set; } = true;
        public Type Type { get; set; } = typeof(string);
    }

    /// <summary>A button column: a click calls Action with the item of the button's row.</summary>
    public class DataGridViewColumnButtonEvent
    {
        public string ColumnName { get; set; }
        public string HeaderText { get; set; }
        public Action<object> Action { get; set; }
    }
}

namespace CustomDataGridView.Lib.Components
{
    /// <summary>A grid whose rows may have a detail grid; DetailCellEndEdit reports a cell edited there.</summary>
    public class CustomDataGridView : DataGridView
    {
        public delegate void DetailCellEndEditEventHandler(object sender, DataGridViewCellEventArgs e);

        public event DetailCellEndEditEventHandler DetailCellEndEdit;

        protected virtual void OnDetailCellEndEdit(DataGridViewCellEventArgs e) => DetailCellEndEdit?.Invoke(this, e);
    }
}

namespace CustomDataGridView.Lib.Extensions
{
    /// <summary>The library's extensions namespace, which the add-in imports without using anything from it.</summary>
    internal static class Placeholder
    {
    }
}

namespace CustomDataGridView.Lib.Helpers
{
    /// <summary>The library's helpers namespace, which the add-in imports without using anything from it.</summary>
    internal static class Placeholder
    {
    }
}

namespace CustomDataGridView.Lib.Interfaces
{
    /// <summary>The library's interfaces namespace, which the add-in imports without using anything from it.</summary>
    internal static class Placeholder
    {
    }
}
