/*
 * Base user control for a carrier's settings page. It holds the ship type, app and company that
 * subclasses read, and gives load and save defaults that do nothing until overridden. When a
 * DataGridView is added directly to it, every data binding pass renames that grid's bound columns
 * to their DataPropertyName, so subclasses can look columns up by property name.
 */
using SmartFramework.Core.Models;
using SmartFramework.Sage50c.Interfaces;
using CytaRa.Interfaces;
using System.Windows.Forms;

namespace CytaRa.Sage50c.Forms.Settings.UserControls.Base
{
    public partial class ProviderSettings : UserControl, IProviderSettings
    {
        #region properties
        public virtual ShipType ShipType { get; set; }
        protected ISmartApp SmartApp { get; set; }
        protected CompanyType Company { get; set; }

        #endregion

        #region constructors
        protected ProviderSettings()
        {
            InitializeComponent();
            // Gives this control its own binding context instead of inheriting the parent form's,
            // so the currency of its grids is kept apart from other bound controls on the form.
            BindingContext = new BindingContext();
        }

        /// <summary>Grids name their bound columns after the properties, as the controls look them up (Mono names them after DisplayName).</summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is DataGridView grid)
                grid.DataBindingComplete += (sender, args) =>
                {
                    foreach (DataGridViewColumn column in grid.Columns)
                        if (!string.IsNullOrEmpty(column.DataPropertyName) && column.Name != column.DataPropertyName)
                        {
                            // The header text is saved before the rename and set back after it, so
                            // the caption the user sees stays the same.
                            string header = column.HeaderText;
                            column.Name = column.DataPropertyName;
                            column.HeaderText = header;
                        }
                };
        }

        #endregion

        #region methods
        /// <summary>
        /// Both LoadSettings overloads and Save do nothing here; Save returns null unless a
        /// subclass overrides it.
        /// </summary>
        public virtual void LoadSettings(string settings) { }
        public virtual void LoadSettings(object settings) { }
        public virtual object Save() => null;

        #endregion
    }
}
