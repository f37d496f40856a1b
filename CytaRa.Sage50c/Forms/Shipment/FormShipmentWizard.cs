/*
 * Wires three shipment step controls into the base wizard. Step one's selected documents and
 * profile feed step two, and step two's consignees feed step three; each is read only when the
 * next step is shown. The carrier provider is created from the profile when step two opens and is
 * kept in a field for step three.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using CytaRa.Helpers;
using CytaRa.Interfaces;
using CytaRa.Models.Wizard;
using CytaRa.Sage50c.Forms.Shipment.UserControls.Steps;

namespace CytaRa.Sage50c.Forms.Shipment
{
    /// <summary>
    /// The shipment wizard of a sales document: 1) the documents and the shipping profile, 2) the consignees with their documents (Next issues
    /// their shipments through the profile's carrier), 3) the labels and tracking numbers, to print.
    /// </summary>
    public class FormShipmentWizard : FormWizard
    {
        private IProvider _provider;

        public FormShipmentWizard(App app, string transDocument, string transSerial, double transDocNumber)
        {
            Text = string.Format(CultureInfo.InvariantCulture, "{0} - {1} {2}/{3}", Localization.Global.ProductCytaRa, transDocument, transSerial, transDocNumber);
            Step2.SmartApp = Step3.SmartApp = app.SmartApp;
            Step2.App = Step3.App = app;
            // Steps one and two enable Next through their IsFinished events; step three is marked
            // finished as soon as it loads.
            Step1.IsFinished += StepFinished;
            Step2.IsFinished += StepFinished;

            AddStep(Step1, () => Step1.LoadDataAsync(app.SmartApp, app, null, new List<double> { transDocNumber }, transDocument, transSerial),
                () => Step1.CheckIfIsFinished(true));
            AddStep(Step2, () =>
            {
                // Built anew each time step two is shown, from the profile chosen in step one;
                // step three reuses this same instance.
                _provider = new ShipHelper(app.SmartApp).GetProviderToWork(Step1.ProfileSelected);
                // Each selected row becomes a DocumentSelected. The document number goes through
                // Convert with InvariantCulture, so the column does not have to be typed as
                // double.
                Step2.LoadDataAsync(_provider, Step1.DocumentsSelected.Rows.Cast<DataRow>().Select(row => new DocumentSelected
                {
                    TransDocument = (string)row["TransDocument"],
                    TransSerial = (string)row["TransSerial"],
                    TransDocNumber = Convert.ToDouble(row["TransDocNumber"], CultureInfo.InvariantCulture)
                }).ToList());
            }, () => Step2.CheckIfIsFinished(true));
            AddStep(Step3, () =>
            {
                Step3.LoadDataAsync(_provider, Step2.Clients);
                // Step three has nothing to confirm, so Finish is enabled right after its loading
                // starts, and its check always passes.
                StepFinished(Step3, EventArgs.Empty);
            }, () => true);
        }

        public ShipmentStep1 Step1 { get; } = new ShipmentStep1();
        public ShipmentStep2 Step2 { get; } = new ShipmentStep2();
        public ShipmentStep3 Step3 { get; } = new ShipmentStep3();
    }
}
