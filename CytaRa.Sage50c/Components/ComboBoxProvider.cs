/*
 * A drop-down-only combo box whose items are rebuilt from the ShipType enum when it is constructed
 * and each time the carrier filter is assigned; the chosen carrier reads back through ValueMember
 * as the enum's int.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CytaRa.Interfaces;
using SmartFramework.Core.Models;

namespace CytaRa.Sage50c.Components
{
    /// <summary>The carriers to choose from (Value = the ShipType as an int), after an empty line when AddEmptyLine is set.</summary>
    public class ComboBoxProvider : SmartFramework.Sage50c.Views.Component.ComboBox
    {
        /// <summary>
        /// Null means no filter; an empty list filters out every carrier.
        /// </summary>
        private List<ShipType> _shipTypes;

        public ComboBoxProvider()
        {
            DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // Filling here, before any filter is set, lists every carrier except None.
            Fill();
        }

        /// <summary>The carriers listed (null: all).</summary>
        public List<ShipType> ShipTypes
        {
            get => _shipTypes;
            set
            {
                _shipTypes = value;
                // Every assignment, even of the same list, rebuilds all items.
                Fill();
            }
        }

        private void Fill()
        {
            var items = new List<ComboboxItem>();
            if (AddEmptyLine)
            {
                items.Add(new ComboboxItem { Text = AddEmptyLineText, Value = AddEmptyLineValue });
            }
            // Distinct drops enum names that share one value, so each number appears once; None is
            // never offered, and an empty filter leaves only the optional empty line.
            items.AddRange(Enum.GetValues(typeof(ShipType)).Cast<ShipType>().Distinct()
                .Where(t => t != ShipType.None && (_shipTypes == null || _shipTypes.Contains(t)))
                .Select(t => new ComboboxItem { Text = t.ToString(), Value = (int)t }));
            // Text shows the enum name, and Value carries its int, which SelectedValue returns.
            DataSource = items;
            DisplayMember = nameof(ComboboxItem.Text);
            ValueMember = nameof(ComboboxItem.Value);
        }
    }
}
