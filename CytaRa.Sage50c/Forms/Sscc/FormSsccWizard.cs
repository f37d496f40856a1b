/*
 * Wires four SSCC step controls into the base wizard. Step one's selected lines feed step two,
 * step two's pallet rows feed step three, and step four receives the distinct documents of step
 * one's lines. Steps three and four need the app when they are built, so the constructor creates
 * them instead of property initializers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using CytaRa.Sage50c.Forms.Sscc.UserControls.Steps;

namespace CytaRa.Sage50c.Forms.Sscc
{
    /// <summary>
    /// The SSCC wizard of a sales document: 1) the documents and their lines, 2) the lines split into pallet rows, 3) single-product and mixed
    /// pallets (Next generates their SSCCs and writes them into the documents), 4) the SSCCs, to print their labels.
    /// </summary>
    public class FormSsccWizard : FormWizard
    {
        public FormSsccWizard(App app, string transDocument, string transSerial, double transDocNumber)
        {
            Text = string.Format(CultureInfo.InvariantCulture, "{0} - {1} {2} {3}/{4}", Localization.Global.ProductCytaRa, Localization.Global.LabelSSCC, transDocument, transSerial, transDocNumber);
            Step3 = new SsccStep3(app.SmartApp, app);
            Step4 = new SsccStep4(app.SmartApp, app);
            Step1.IsFinished += StepFinished;
            // Only steps one and two enable Next through an event; steps three and four call
            // StepFinished themselves once loaded.
            Step2.IsFinished += StepFinished;

            AddStep(Step1, () => Step1.LoadDataAsync(app.SmartApp, app, new List<double> { transDocNumber }, transDocument, transSerial),
                () => Step1.CheckIfIsFinished(true));
            AddStep(Step2, () =>
            {
                Step2.LoadDataAsync(app.SmartApp, app, Step1.LinesSelected);
                Step2.LoadForm();
            }, () => Step2.CheckIfIsFinished(true));
            AddStep(Step3, () =>
            {
                Step3.LoadDataAsync(app.SmartApp, app, Step2.PalletRows);
                // Next is enabled at once, and Step3's check alone decides whether the wizard
                // moves on.
                StepFinished(Step3, EventArgs.Empty);
            }, () => Step3.CheckIfIsFinished(true));
            AddStep(Step4, async () =>
            {
                // Each line's document key becomes a tuple. Tuples compare by value, so Distinct
                // collapses lines that share a document; for example, three lines of one document
                // give a single entry.
                await Step4.LoadDataAsync(app.SmartApp, app, Step1.LinesSelected.Rows.Cast<DataRow>().Select(row => Tuple.Create((string)row["ColumnDetailTransDocument"],
                    (string)row["ColumnDetailTransSerial"], Convert.ToDouble(row["ColumnDetailTransDocumentNumber"], CultureInfo.InvariantCulture))).Distinct().ToList());
                Step4.LoadForm();
                // This load is awaited, unlike the others, so Finish is enabled only after step
                // four's data and form have loaded.
                StepFinished(Step4, EventArgs.Empty);
            }, () => true);
        }

        public SsccStep1 Step1 { get; } = new SsccStep1();
        public SsccStep2 Step2 { get; } = new SsccStep2();
        public SsccStep3 Step3 { get; }
        public SsccStep4 Step4 { get; }
    }
}
