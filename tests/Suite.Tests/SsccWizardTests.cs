/*
 * Drives the SSCC wizard end to end against a temporary company database and checks what ends up
 * stored and printed. The constructor seeds that database with one customer and three boxed items.
 * It also enables SSCC for that customer on FT documents and adds dynamic columns that compute
 * weight, box count and a date per line. RunWizard saves an FT document, then clicks through the
 * wizard's four steps and returns the document with the messages raised while printing. The facts
 * check the generated SSCCs, the serial counter, the stored rows and the components written back
 * into the saved document; the last fact exercises the add-row dialog on its own.
 */
using CytaRa.Models;
using CytaRa.Sage50c;
using CytaRa.Sage50c.Forms.Sscc;
using CytaRa.Sage50c.Forms.Sscc.UserControls;
using S50cBL22;
using S50cBO22;
using SmartFramework.Sage50c;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Suite.Tests
{
    /// <summary>The SSCC wizard, as the host starts it on a saved sales document, driven through its window.</summary>
    public class SsccWizardTests
    {
        /// <summary>
        /// Company prefix that every expected SSCC is generated from; RunWizard restores the
        /// settings to it after a deliberately failing prefix.
        /// </summary>
        private const string Prefix = "5601234";
        private readonly string _folder = Programs.TempFolder();
        private readonly Extender _extender = new Extender();

        public SsccWizardTests()
        {
            // Set before anything can show a message box, so no dialog blocks the test run.
            Environment.SetEnvironmentVariable("SAGE50C_MSGBOX", "0");
            // xunit runs a shadow copy of the add-in: its user32 stand-in goes beside it, once (a copy over the loaded library would break it)
            string user32 = Path.Combine(Path.GetDirectoryName(typeof(Extender).Assembly.Location), "libuser32.so");
            if (!File.Exists(user32))
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "libuser32.so"), user32);
            // The print step reads the label program's path from this variable.
            Environment.SetEnvironmentVariable("SMARTLABEL_WIN", Path.Combine(Programs.OutputOf("SmartLabel.Win"), "SmartLabel.Win.exe"));
            var engine = new SageEngine(Path.Combine(_folder, "company.db"));
            engine.DSOCache.CustomerProvider.Save(new PartyClass { PartyID = 1, OrganizationName = "Cliente Exemplo, Lda", PostalCode = "1100-053 Lisboa", CountryID = "PT" });
            // Each tuple is code, units per CX box and gross weight; AGUA at 6.1 a box and 0.8 a
            // unit turns 30.5 units into exactly 5 boxes and 24.4 in weight.
            foreach (var (id, box, weight) in new[] { ("AGUA", 6.1, 0.8), ("SUMO", 12, 1.25), ("D'OURO", 12, 1.25) })
            {
                var item = new ItemClass { ItemID = id, Description = id, GrossWeight = weight };
                item.POSIdentity.Add(new POSIdentityClass { UnitOfMeasure = "CX", Quantity = box });
                engine.DSOCache.ItemProvider.Save(item);
            }
            var settings = new SettingsModel();
            // Only customer 1 and document type FT qualify, which is why RunWizard saves an FT for
            // party 1.
            settings.Sscc.Authentications = new SsccAuthentication { SSCCPrefix = Prefix, Active = true, CustomerIDs = new List<double> { 1 }, TransDocs = new List<string> { "FT" } };
            settings.Sscc.Accounts.Add(new SsccAccount { WorkstationID = 1, ModelMono = "mono.lbl", ModelMista = "mista.lbl" });
            // @Quantity and @ItemID are filled in per line; for AGUA, 30.5 × 0.8 gives GS1-3300 =
            // 24.4, and GS1-15 is a fixed date.
            foreach (var (column, query) in new[] { ("GS1-3300", "SELECT @Quantity * m.GrossWeight FROM ItemMeasures m WHERE m.ItemID = '@ItemID'"), ("GS1-15", "SELECT '2027-01-31'") })
                settings.Sscc.DynamicColumns.Add(new DynamicColumn { ColumnName = column, HeaderText = column, ColumnType = DynamicColumnType.BasedSalesOrderQuantity, Query = query, Active = true });
            // Divides the line quantity by the CX box size, so SUMO's 24 units at 12 a box give
            // GS1-30 = 2.
            settings.Sscc.DynamicColumns.Add(new DynamicColumn { ColumnName = "GS1-30", HeaderText = "GS1-30", ColumnType = DynamicColumnType.BasedProductPackagingQuantity, Active = true,
                Query = "SELECT @Quantity / p.Quantity FROM ItemPOSIdentity p WHERE p.ItemID = '@ItemID' AND p.UnitOfMeasure = 'CX'" });
            // Settings must be stored before Initialize so the extender starts with them.
            new SageSmartApp(engine, Extender.AppName).Settings.SetLocalSetttings(settings);
            _extender.Initialize(engine);
        }

        /// <summary>
        /// Searches the whole control tree; it throws if no control has the name or the first one
        /// is of another type.
        /// </summary>
        private static T Find<T>(Control root, string name) where T : Control => (T)root.Controls.Find(name, true).First();

        /// <summary>
        /// Pumps the message loop between checks so the wizard's events and timers run; 250 tries
        /// of 20 ms is about 5 seconds.
        /// </summary>
        private static void WaitFor(Func<bool> done, int tries = 250)
        {
            for (int i = 0; i < tries && !done(); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
            // Re-evaluated here, so a condition that only turns true on the last try still passes.
            Assert.True(done());
        }

        /// <summary>
        /// Waits for BNext to be enabled first, since a click on a disabled button does nothing.
        /// </summary>
        private static void Next(FormSsccWizard wizard)
        {
            Button next = Find<Button>(wizard, "BNext");
            WaitFor(() => next.Enabled);
            next.PerformClick();
        }

        /// <summary>Saves FT A with AGUA and SUMO (or <paramref name="second"/>) lines; the wizard puts every line on a pallet, the second on a mixed one when asked, and prints.
        /// <paramref name="prefixFirst"/>: the SSCCs are first generated with that prefix (the generation fails), then with the settings' one;
        /// <paramref name="clearPallet"/>: the mixed pallet's number is cleared before printing.</summary>
        private (ItemTransaction Document, List<string> Messages) RunWizard(bool sumoMixed, string second = "SUMO", string prefixFirst = null, bool clearPallet = false)
        {
            // The document has no number yet; saving it assigns the next FT A number, which the
            // first fact expects to be 1 and then 2.
            var document = new ItemTransactionClass { TransDocument = "FT", TransSerial = "A", PartyID = 1 };
            document.Details.Add(new ItemTransactionDetailClass { ItemID = "AGUA", Quantity = 30.5, UnitPrice = 0.5, TaxIncludedPrice = 0.62 });
            document.Details.Add(new ItemTransactionDetailClass { ItemID = second, Quantity = 24, UnitPrice = 1.2, TaxIncludedPrice = 1.48 });
            _extender.SmartApp.Engine.DSOCache.ItemTransactionProvider.Save(document);
            FormSsccWizard wizard = _extender.SsccDocumentSaved(document);
            Next(wizard);

            // Step 2 fills its table asynchronously; the Quant. column shows it is ready.
            WaitFor(() => wizard.Step2.PalletRows?.Columns.Contains("Quant.") == true);
            var threads = new List<int>();
            wizard.Step2.PalletRows.RowChanged += (sender, e) => threads.Add(System.Threading.Thread.CurrentThread.ManagedThreadId);
            Find<Button>(wizard.Step2, "buttonAddPaletteAll").PerformClick();
            Next(wizard);
            // Distinct must equal exactly the test's thread id, so at least one row change is also
            // required.
            Assert.Equal(new[] { System.Threading.Thread.CurrentThread.ManagedThreadId }, threads.Distinct());   // the pallet rows are added on the wizard's thread

            SsccDataGridView mono = Find<SsccDataGridView>(wizard.Step3, "ssccDataGridViewPaleteMono");
            SsccDataGridView mixed = Find<SsccDataGridView>(wizard.Step3, "ssccDataGridView1");
            // Two rows means both lines sit on the single-item pallet grid before any is moved.
            WaitFor(() => mono.DataGridView.Rows.Count == 2 && mono.DataGridView.Rows.Cast<DataGridViewRow>().Any(r => r.Cells["Refª"].Value as string == second)
                && mixed.DataGridView.ReadOnly);   // set once the mixed grid is loaded: Mono loads it off the UI thread while its panel is collapsed
            if (sumoMixed)
            {
                Find<Button>(wizard.Step3, "bOpenPaleteMista").PerformClick();
                mono.DataGridView.ClearSelection();
                // Any stops at the first match, so only the first row holding the second item gets
                // selected; the wait repeats until such a row exists.
                WaitFor(() => mono.DataGridView.Rows.Cast<DataGridViewRow>().Where(r => r.Cells["Refª"].Value as string == second).Select(r => r.Selected = true).Any());
                Find<Button>(wizard.Step3, "buttonAddPalette").PerformClick();
            }
            if (prefixFirst != null)
            {
                // The object is changed in place, so the wizard's next SSCC generation sees the
                // other prefix.
                SsccAuthentication settings = _extender.App.Settings.Sscc.Authentications;
                settings.SSCCPrefix = prefixFirst;
                // The timer ticks while Next pumps messages and closes the error window the
                // failure opens.
                using (var closeError = new Timer { Interval = 200, Enabled = true })   // the generation's error box
                {
                    closeError.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(f => f.Text == "Erro SSCC").ToList().ForEach(f => f.Close());
                    Next(wizard);
                }
                // Step 2 is the zero-based third step, so the failed generation kept the wizard on
                // the pallet step.
                Assert.Equal(2, wizard.CurrentStep);
                settings.SSCCPrefix = Prefix;
            }
            Next(wizard);

            // Step index 3 is the print step; its grid must list two pallets before printing.
            WaitFor(() => wizard.CurrentStep == 3 && ((DataTable)Find<SsccDataGridView>(wizard.Step4, "ssccDataGridViewPalete1").DataGridView.DataSource).Rows.Count == 2);
            var messages = ((S50cCore22.GlobalSettingsClass)_extender.SmartApp.Engine.CoreGlobalSettings).Messages;
            // Messages already present are skipped, so only the ones raised by this print are
            // returned.
            int count = messages.Count;
            // Clears the mixed pallet's number on the grid, so the print goes ahead without it.
            if (clearPallet)
                Find<SsccDataGridView>(wizard.Step4, "ssccDataGridViewPalete1").DataGridView.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["desig"].Value as string == "Mista").Cells["NumPalete"].Value = DBNull.Value;
            Find<Button>(wizard.Step4, "BPrint").PerformClick();
            // About 30 seconds, because the print starts the external label program.
            WaitFor(() => messages.Count > count, 1500);
            Next(wizard);
            return (document, messages.Skip(count).ToList());
        }

        [Fact]
        public void SavedInvoiceLinesGoOnPalletsThatGetTheNextSsccsInSageAndInTheDocument()
        {
            var sscc = new Sscc(_extender.SmartApp);
            // Both the default and the current thread culture are set, so work on other threads
            // formats with pt-PT as well.
            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pt-PT");
            (ItemTransaction first, List<string> printed) = RunWizard(sumoMixed: true);
            (ItemTransaction second, _) = RunWizard(sumoMixed: false);
            // From here on values print with the invariant culture, so the 24,4 and 31/01/2027
            // text below must already be stored in that form, unlike 30.5.
            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;

            Assert.Equal((1d, 2d), (first.TransDocNumber, second.TransDocNumber));
            // Serials run on across documents: the second document's two pallets take 3 and 4.
            foreach (var (document, serials) in new[] { (first, new[] { 1, 2 }), (second, new[] { 3, 4 }) })
            {
                DataTable stored = sscc.Get_UX_SD_Ship_SSCC("FT", "A", document.TransDocNumber);
                // Stored SSCCs are sorted text, so the order is independent of pallet order.
                Assert.Equal(serials.Select(s => sscc.GenerateSSCC(Prefix, s)), stored.Rows.Cast<DataRow>().Select(r => (string)r["SSCC"]).OrderBy(s => s));
                // Passed by reference only because the load call requires it.
                bool flag1 = true, flag2 = false;
                ItemTransaction saved = _extender.SmartApp.Engine.DSOCache.ItemTransactionProvider.GetItemTransaction(S50cSys22.DocumentTypeEnum.dcTypeSale, "A", "FT",
                    document.TransDocNumber, ref flag1, ref flag2);
                // Each stored pallet row becomes a component line whose description is "SSCC - "
                // plus its code, in line order.
                Assert.Equal(stored.Rows.Cast<DataRow>().OrderBy(r => r["LineItemID"]).Select(r => $"{r["ItemID"]} {r["Quantity"]} SSCC - {r["SSCC"]}"),
                    saved.Details.Cast<ItemTransactionDetail>().SelectMany(d => d.ComponentList.Cast<ItemTransactionDetail>()).Select(c => $"{c.ItemID} {c.Quantity} {c.Description}"));
            }
            // the lines' weights, boxes and a date from the dynamic columns, run with the Portuguese culture
            Assert.Equal(new[] { "AGUA 1 30.5 24,4 5 31/01/2027 00:00:00", "SUMO 2 24 30 2 31/01/2027 00:00:00" }, sscc.Get_UX_SD_Ship_SSCC("FT", "A", 1).Rows.Cast<DataRow>().OrderBy(r => r["ItemID"])
                .Select(r => $"{r["ItemID"]} {r["LabelType"]} {r["GS1-37"]} {r["GS1-3300"]} {r["GS1-30"]} {r["GS1-15"]}"));
            // Four pallets over the two runs leave the shared serial counter at 4.
            Assert.Equal("4", _extender.SmartApp.SageControllers.Query.DynamicSqlQueryV2("SELECT SerialNumber FROM UX_SD_Ship_SSCC_SerialNumber").Rows[0][0].ToString());
            // The run's last print message is something other than the success text.
            Assert.NotEqual(CytaRa.Sage50c.Localization.Global.InfoPrintWithSucess, printed.Last());
        }

        /// <summary>
        /// The failed generation must not use up a serial, so AGUA and D'OURO get serials 1 and 2;
        /// D'OURO's 24 units give 30 in weight and 2 boxes.
        /// </summary>
        [Fact]
        public void AQuotedItemCodeIsQueriedAndAFailedGenerationOrAClearedPalletNumberAddNoPalletRowNorError()
        {
            (ItemTransaction document, List<string> printed) = RunWizard(sumoMixed: true, second: "D'OURO", prefixFirst: "56O1234", clearPallet: true);

            // one SSCC a pallet row: the mixed row, generated again after the failure, is there once
            Assert.Equal(new[] { "AGUA 24.4 5 " + new Sscc(_extender.SmartApp).GenerateSSCC(Prefix, 1), "D'OURO 30 2 " + new Sscc(_extender.SmartApp).GenerateSSCC(Prefix, 2) },
                new Sscc(_extender.SmartApp).Get_UX_SD_Ship_SSCC("FT", "A", document.TransDocNumber).Rows.Cast<DataRow>().OrderBy(r => r["ItemID"])
                .Select(r => $"{r["ItemID"]} {r["GS1-3300"]} {r["GS1-30"]} {r["SSCC"]}"));
            // the cleared pallet number is pallet 1: only SmartLabel.Win's answer (its licence check) is shown
            Assert.Single(printed.Last().Split('\n'));
        }

        [Fact]
        public void PalletRowRefusesMoreBoxesThanTheLineHasLeft()
        {
            // 18 units left and 6 to a box, so at most 3 boxes.
            using (var form = new FormSsccAddRowToPalete(18, "CX", 6))
            {
                TextBox boxes = Find<TextBox>(form, "tbQuantity");
                // The dialog opens at the maximum: 3 boxes, 18 units.
                Assert.Equal(("3", 18d), (boxes.Text, form.Quantity));
                // 9 boxes would be 54 units, more than the 18 left, so the text falls back to 3.
                boxes.Text = "9";
                Assert.Equal(("3", 18d), (boxes.Text, form.Quantity));
                // Shown so the radio buttons can take clicks; PerformClick does nothing on a
                // control that cannot be selected.
                form.Show();
                Find<RadioButton>(form, "radioUnit").PerformClick();
                // Entered in units, then read back in boxes: 18 units are 3 boxes.
                boxes.Text = "18";
                Find<RadioButton>(form, "radioBox").PerformClick();   // 18 units are 3 boxes at most
                Assert.Equal(("3", 18d), (boxes.Text, form.Quantity));
                // Empty text counts as zero, and the dialog still closes with OK.
                boxes.Text = "";
                Find<Button>(form, "BtnNext").PerformClick();         // an emptied box adds nothing
                Assert.Equal((DialogResult.OK, 0d), (form.DialogResult, form.Quantity));
            }
        }
    }
}
