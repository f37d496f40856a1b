/*
 * Shows the result of shipment generation for a list of customers in a grid, lets the user tick
 * rows, and prints labels for the ticked ones. LoadDataAsync binds the list and calls LoadForm,
 * which configures columns, adds a header "select all" checkbox when some row has no errors, and
 * enables printing only when every row is error-free. The header checkbox and the row checkboxes
 * stay in step through the checkbox's Tag flag and the CellValueChanged handler. App must be set
 * before LoadDataAsync and SmartApp before printing.
 */
using CustomDataGridView.Lib.Extensions;
using SmartFramework.Sage50c;
using SmartFramework.Sage50c.Interfaces;
using SmartFramework.Sage50c.Models;
using CytaRa.Helpers;
using CytaRa.Interfaces;
using CytaRa.Models.Wizard;
using CytaRa.Sage50c.Localization;
using S50cBO22;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace CytaRa.Sage50c.Forms.Shipment.UserControls.Steps
{
    public partial class ShipmentStep3 : UserControl
    {
        public delegate void IsFinishedEventHandler(object sender, EventArgs e);
        public event IsFinishedEventHandler IsFinished;
        public ISmartApp SmartApp { get; set; }
        public App App { get; set; }
        public IProvider ProviderSelected { get; set; }
        private bool DataGridViewIsConfigured { get; set; }
        /// <summary>
        /// Cell text in these columns is passed to Process.Start on click, and these cells are
        /// drawn as blue underlined links.
        /// </summary>
        private List<string> ListColumnsToSearch { get; set; } = new List<string>
        {
            "GenaratedShipment",
            "GenaratedShipmentTrackingLink"
        };
        /// <summary>
        /// Each name here gets a header CheckBox whose Name equals the column name, which is how
        /// the positioning and sync code find it again.
        /// </summary>
        private List<string> ListColumnsCheckboxWithSelectAll { get; set; } = new List<string>
        {
            "Select"
        };

        public ShipmentStep3()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The bound list must produce every column that ConfigureDataGridView names, since a
        /// missing column name ends in an exception there.
        /// </summary>
        public void LoadDataAsync(IProvider providerSelected, List<Customer> customers)
        {
            ProviderSelected = providerSelected;
            DataGridView1.DefaultDataGridViewConfiguration = App.DataGridViewConfigurationShipmentCustomers;
            DataGridView1.DataSource = customers;
            LoadForm();
        }

        public void LoadForm()
        {
            ConfigureDataGridView();
            DataGridViewIsConfigured = true;
        }

        private void ConfigureDataGridView()
        {
            CytaRa.Helpers.ExtensibilityHelper helper = new(null);
            helper.SetDataGridViewColumnHeadersHeight(DataGridView1, 40);
            DataGridView1.Columns["NumDocuments"].Visible = false;
            DataGridView1.Columns["Email"].Visible = false;
            DataGridView1.Columns["PhoneNumber"].Visible = false;
            DataGridView1.Columns["Address1"].Visible = false;
            DataGridView1.Columns["Address2"].Visible = false;
            DataGridView1.Columns["PostCode"].Visible = false;
            DataGridView1.Columns["County"].Visible = false;
            DataGridView1.Columns["District"].Visible = false;
            DataGridView1.Columns["MobileNumber"].Visible = false;
            DataGridView1.Columns["Total"].Visible = false;
            DataGridView1.Columns["GrossWeightTotal"].Visible = false;
            DataGridView1.Columns["MeasureDepthTotal"].Visible = false;
            DataGridView1.Columns["MeasureLengthTotal"].Visible = false;
            DataGridView1.Columns["NumVols"].Visible = false;
            DataGridView1.Columns["AttachmentName"].Visible = false;
            DataGridView1.Columns["FileName"].Visible = false;
            DataGridView1.Columns["MeasureWidthTotal"].Visible = false;
            DataGridView1.Columns["Select"].Visible = true;
            DataGridView1.Columns["Select"].Width = 20;
            DataGridView1.Columns["GenaratedShipment"].Visible = true;
            DataGridView1.Columns["GenaratedShipmentTrackingLink"].Visible = true;
            DataGridView1.Columns["Errors"].Visible = true;
            DataGridView1.Columns["IsDangerousShipment"].Visible = false;
            DataGridView1.Columns["CustomsDeclaration"].Visible = false;
            DataGridView1.Columns["ChargesCollectDestination"].Visible = false;
            DataGridView1.Columns["ChargesCollectDestinationValue"].Visible = false;
            DataGridView1.Columns["SendSms"].Visible = false;
            DataGridView1.Columns["SendPredict"].Visible = false;
            DataGridView1.Columns["GeneratedManifest"].Visible = false;

            // A null or empty Errors value counts as no error, so rows with Errors "" and
            // "timeout" give true.
            var anyRowWithoutErrors = DataGridView1.Rows.Cast<DataGridViewRow>().Any(row => { var errors = row.Cells["Errors"].Value; return errors == null || string.IsNullOrEmpty(errors.ToString()); });
            if (anyRowWithoutErrors)
            {
                ListColumnsCheckboxWithSelectAll.ForEach(fe =>
                {
                    // The lookup by name keeps a repeated LoadForm from adding a second header
                    // checkbox.
                    if (DataGridView1.Controls[fe] == null)
                    {
                        CheckBox ch = new CheckBox();
                        ch.Name = fe;
                        ch.Size = new Size(15, 15);
                        // Removing each handler before adding it leaves exactly one subscription.
                        ch.KeyUp -= HeaderCheckBox_KeyUp;
                        ch.KeyUp += HeaderCheckBox_KeyUp;
                        ch.MouseClick -= HeaderCheckBox_MouseClick;
                        ch.MouseClick += HeaderCheckBox_MouseClick;
                        // The box starts checked without writing to the row cells.
                        ch.Checked = true;
                        DataGridView1.Controls.Add(ch);
                    }
                });
            }

            // Passing the flag means that with no error-free row the button is simply disabled.
            // Otherwise the all-rows check decides, so three rows with one error still leave it
            // disabled.
            PrepareFormToProcess(anyRowWithoutErrors);
        }
        private void HeaderCheckBoxClick(CheckBox HCheckBox)
        {
            // While Tag is true, CellValueChanged skips recomputing the header from the rows. This
            // keeps the header's own bulk update from fighting back.
            HCheckBox.Tag = true;
            foreach (DataGridViewRow row in DataGridView1.Rows)
            {
                row.Cells[HCheckBox.Name].Value = HCheckBox.Checked;
            }
            // Refreshes the cell being edited so it shows the value just written.
            DataGridView1.RefreshEdit();
            HCheckBox.Tag = false;
        }
        private void ResetHeaderCheckBoxLocation(int ColumnIndex, int RowIndex)
        {
            // Get the column header cell bounds
            string columnName = DataGridView1.Columns[ColumnIndex].Name;
            CheckBox HeaderCheckBox = DataGridView1.Controls.OfType<CheckBox>().FirstOrDefault(f => f.Name == columnName);
            if (HeaderCheckBox == null)
            {
                return;
            }
                
            Rectangle Rect = DataGridView1.GetCellDisplayRectangle(ColumnIndex, RowIndex, true);
            // Centres the box in the header cell, plus one pixel. For example, a cell at X=40 with
            // width 20 and a 15-pixel box gives 40 + 2 + 1 = 43.
            Point HeaderCheckBoxLocation = new Point()
            {
                X = Rect.Location.X + (Rect.Width - HeaderCheckBox.Width) / 2 + 1,
                Y = Rect.Location.Y + (Rect.Height - HeaderCheckBox.Height) / 2 + 1
            };

            HeaderCheckBox.Location = HeaderCheckBoxLocation;
        }

        private void PrepareFormToProcess(bool enable)
        {
            if (!enable)
            {
                BPrint.Enabled = false;
                return;
            }
            // The null-conditional turns a null Errors value into an empty string, so it counts as
            // error-free.
            BPrint.Enabled = DataGridView1.Rows.Cast<DataGridViewRow>().All(row => string.IsNullOrEmpty(row.Cells["Errors"].Value?.ToString()));
        }

        private async void BPrint_Click(object sender, EventArgs e)
        {
            // Folded with &=, so a single failed label makes res false while the remaining labels
            // are still attempted.
            var res = true;
            // Disables the button for the whole run so a second click can't start another pass.
            PrepareFormToProcess(false);
            // Runs off the UI thread. Only rows that are ticked, have a shipment number and have
            // empty Errors are printed. The DataSource must be the List<Customer> bound in
            // LoadDataAsync, or the cast throws.
            await Task.Run(() =>
            {
                ((List<Customer>)DataGridView1.DataSource).Where(w => Convert.ToBoolean(w.Select) && !string.IsNullOrEmpty(w.GenaratedShipment) && string.IsNullOrEmpty(w.Errors)).ToList().ForEach(fe =>
                {
                    res &= new ShipHelper(SmartApp).PrintLabel(ProviderSelected.Account.HardwareID, fe.GenaratedShipment);
                    // An existing manifest file is opened through its shell association after its
                    // label.
                    if (!string.IsNullOrEmpty(fe.GeneratedManifest) && File.Exists(fe.GeneratedManifest))
                    {
                        Process.Start(fe.GeneratedManifest);
                    }
                });
            });
            // Re-runs the error check rather than blindly enabling, so the button state again
            // matches the rows.
            PrepareFormToProcess(true);
            if (!res)
            {
                // One message covers every failed label, whichever rows failed.
                SmartApp.Engine.CoreGlobalSettings.MsgBoxFrontOffice(Global.InfoShipmentProfilePrinterNotFound, VBA.VbMsgBoxStyle.vbOKOnly, Extender.MsgTitle);
            }
        }

        private void DataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            var columnName = DataGridView1.Columns[e.ColumnIndex].Name;
            if (ListColumnsToSearch.Contains(columnName))
            {
                // The shipment number or tracking link is handed to the shell as is.
                var cellValue = DataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value?.ToString();
                if (!string.IsNullOrEmpty(cellValue))
                {
                    Process.Start(cellValue);
                }
                // A click on the shipment column also opens that row's manifest file, if it exists
                // on disk.
                if (columnName == "GenaratedShipment")
                {
                    var generatedManifestFileName = ((Customer)DataGridView1.Rows[e.RowIndex].DataBoundItem).GeneratedManifest;
                    if (!string.IsNullOrEmpty(generatedManifestFileName) && File.Exists(generatedManifestFileName))
                    {
                        Process.Start(generatedManifestFileName);
                    }
                }
            } else if (ListColumnsCheckboxWithSelectAll.Contains(columnName))
            {
                // Assumes the cell holds a bool. The handler is then called directly so the header
                // checkbox is recomputed from the rows.
                DataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = !(bool)DataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                DataGridView1_CellValueChanged(sender, e);
            }
        }

        private void DataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var columnName = DataGridView1.Columns[e.ColumnIndex].Name;
            if (ListColumnsToSearch.Contains(columnName) && e.RowIndex >= 0)
            {
                // A new underlined Font is built on each formatting call for these columns.
                e.CellStyle.Font = new System.Drawing.Font(e.CellStyle.Font, FontStyle.Underline);
                e.CellStyle.ForeColor = Color.Blue;
            }
        }

        private void HeaderCheckBox_MouseClick(object sender, MouseEventArgs e)
        {
            HeaderCheckBoxClick((CheckBox)sender);
        }
        private void HeaderCheckBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                HeaderCheckBoxClick((CheckBox)sender);
            }
        }
        private void DataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Each header repaint of a checkbox column moves the control back over its cell,
            // keeping it aligned after scrolling or resizing. Handled stays false, so the header
            // is still drawn normally.
            if (e.RowIndex == -1 && e.ColumnIndex >= 0 && ListColumnsCheckboxWithSelectAll.Contains(DataGridView1.Columns[e.ColumnIndex].Name))
            {
                ResetHeaderCheckBoxLocation(e.ColumnIndex, e.RowIndex);
                return;
            }
            if (e.RowIndex >= 0 && e.ColumnIndex == DataGridView1.Columns["Select"].Index)
            {
                if (!string.IsNullOrEmpty(DataGridView1.Rows[e.RowIndex].Cells["Errors"].Value?.ToString()))
                {
                    // Rows with errors get only their background drawn, which hides the checkbox,
                    // though the cell value is left unchanged.
                    e.PaintBackground(e.CellBounds, true);
                    e.Handled = true;
                }
            }
        }

        private void DataGridView1_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (DataGridView1.CurrentCell is DataGridViewCheckBoxCell)
            {
                // Commits a pending checkbox edit at once instead of when the cell is left.
                DataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }
        private void DataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            
            var columnName = DataGridView1.Columns[e.ColumnIndex].Name;
            if (ListColumnsCheckboxWithSelectAll.Contains(columnName))
            {
                CheckBox HeaderCheckBox = DataGridView1.Controls.OfType<CheckBox>().FirstOrDefault(f => f.Name == columnName);
                // A Tag that is null or false means a row was changed by the user, not by the
                // header's bulk update.
                if (HeaderCheckBox != null && !Convert.ToBoolean(HeaderCheckBox?.Tag))
                {
                    // The header shows checked while any row is ticked; one of three ticked rows
                    // leaves it checked, none unchecks it.
                    var res = DataGridView1.Rows.Cast<DataGridViewRow>().ToList().Any(a => Convert.ToBoolean(a.Cells[e.ColumnIndex].Value));
                    if (HeaderCheckBox != null)
                    {
                        HeaderCheckBox.Checked = res;
                    }
                }
            }
        }
    }
}
