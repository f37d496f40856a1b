/*
 * Shows a list of document lines in a read-only grid that fills the form. The caller sets
 * DocumentDetails, and optionally the grid's column configuration, before showing the form,
 * because the list is bound only when the form loads.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CustomDataGridView.Lib.Models;
using CytaRa.Models.Wizard;

namespace CytaRa.Sage50c.Forms.Shipment
{
    /// <summary>The lines of a document of the shipment wizard, read-only.</summary>
    public class FormDocumentDetails : Form
    {
        private readonly SmartFramework.Sage50c.Views.Component.DataGridView dataGridView1 = new SmartFramework.Sage50c.Views.Component.DataGridView
        {
            Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };

        public FormDocumentDetails()
        {
            Text = Sage50c.Localization.Global.DocumentDetails;
            ClientSize = new Size(900, 300);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(dataGridView1);
            // Binding happens at Load, so changing DocumentDetails after the form has loaded does
            // not refresh the grid.
            Load += (sender, e) => dataGridView1.DataSource = DocumentDetails;
        }

        /// <summary>
        /// Passes straight through to the grid, so it can be set before the form loads.
        /// </summary>
        public DataGridViewConfiguration DefaultDataGridViewConfiguration { get => dataGridView1.DefaultDataGridViewConfiguration; set => dataGridView1.DefaultDataGridViewConfiguration = value; }

        public List<DocumentDetail> DocumentDetails { get; set; }
    }
}
