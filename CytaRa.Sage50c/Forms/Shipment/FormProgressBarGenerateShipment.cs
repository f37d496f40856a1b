/*
 * A small fixed dialog that hosts the shipment progress control. The caller sets App, Provider,
 * Customers and FolderLabels, then shows the form. The Shown handler copies these values to the
 * control and starts it, and the dialog closes itself when the control raises ProcessFinished.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using CytaRa.Interfaces;
using CytaRa.Models.Wizard;
using CytaRa.Sage50c.Forms.Shipment.UserControls;

namespace CytaRa.Sage50c.Forms.Shipment
{
    /// <summary>Issues the consignees' shipments (UserControlProgressBarGenerateShipment) once shown, and closes when that is done.</summary>
    public class FormProgressBarGenerateShipment : Form
    {
        private readonly UserControlProgressBarGenerateShipment userControlProgressBarGenerateShipment1 = new UserControlProgressBarGenerateShipment { Dock = DockStyle.Fill };

        public FormProgressBarGenerateShipment()
        {
            Text = Sage50c.Localization.Global.ProductCytaRa;
            ClientSize = new Size(618, 89);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            // With no control box there is no close button, so the dialog ends only through
            // ProcessFinished.
            ControlBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(userControlProgressBarGenerateShipment1);
            userControlProgressBarGenerateShipment1.ProcessFinished += (sender, e) => Close();
            Shown += (sender, e) =>
            {
                // The values are read at Shown, not in the constructor, so they must be set before
                // the form is shown; App must be non-null because its SmartApp is read here. The
                // caller thread's UI culture is also handed to the control.
                userControlProgressBarGenerateShipment1.App = App;
                userControlProgressBarGenerateShipment1.Provider = Provider;
                userControlProgressBarGenerateShipment1.Customers = Customers;
                userControlProgressBarGenerateShipment1.FolderLabels = FolderLabels;
                userControlProgressBarGenerateShipment1.SmartApp = App.SmartApp;
                userControlProgressBarGenerateShipment1.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                userControlProgressBarGenerateShipment1.StartProcess();
            };
        }

        public App App { get; set; }
        public IProvider Provider { get; set; }
        public List<Customer> Customers { get; set; }
        public string FolderLabels { get; set; }
    }
}
