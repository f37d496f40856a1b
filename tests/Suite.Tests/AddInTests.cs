/*
 * Drives the add-in's shipment and SSCC settings panels the way the host does, against a fresh
 * company database per test, then checks what was stored. The constructor seeds the workstations,
 * hardware, documents, series, item and label repository rows that the panels list. OpenPanel
 * builds a new Extender on that database and takes its single panel of the requested type. The
 * other helpers fill controls found by name, raise non-public event methods by reflection, or edit
 * grid cells through their editors while pumping the message loop. Each test ends with Validate
 * and Save, then reads the result back from the database, the settings, or a newly opened panel.
 */
using CytaRa.Helpers;
using CytaRa.Interfaces;
using CytaRa.Models;
using CytaRa.Sage50c;
using CytaRa.Sage50c.Forms.Settings;
using Newtonsoft.Json.Linq;
using PresentationControls;
using S50cBL22;
using SmartFramework.Sage50c.Views.UserControls;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Suite.Tests
{
    /// <summary>The add-in's settings panels, driven as the host drives them: Extender, the panel's Load, Validate and Save.</summary>
    public class AddInTests
    {
        /// <summary>
        /// Company prefix typed into tbSSCC; the saved serial row is also looked up by it in
        /// UX_SD_Ship_SSCC_SerialNumber.
        /// </summary>
        private const string Prefix = "106141410001";
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own folder. The folder
        /// holds company.db and also serves as a label folder that exists; its "missing" subfolder
        /// does not.
        /// </summary>
        private readonly string _folder = Programs.TempFolder();
        private readonly string _db;

        public AddInTests()
        {
            Environment.SetEnvironmentVariable("SAGE50C_MSGBOX", "0");
            _db = Path.Combine(_folder, "company.db");
            // Seeds workstations 1 and 2, which are the two that AddAccounts gives accounts. The
            // hardware rows carry 7 and 8, the values AddAccounts writes as HardwareID
            // (workstation + 6). Also seeded: documents ECL and GR, series A, item PAL, and one
            // project whose repository rows 'mono.lbl' and 'mista.lbl' have the UI names Mono and
            // Mista that the SSCC test picks between.
            new SageEngine(_db).DataManager.MainProvider.Execute(
                "INSERT INTO ConfWorkstationDiverse VALUES (1, 'POSTO-1'); INSERT INTO ConfWorkstationDiverse VALUES (2, 'POSTO-2');"
                + "INSERT INTO Carrier VALUES (1, 'Norte'); INSERT INTO ConfWorkstationHardware VALUES (1, 2, 7, 'Zebra', 'ZebraLDN');"
                + "INSERT INTO ConfWorkstationHardware VALUES (2, 2, 8, 'Brother', 'BrotherLDN'); INSERT INTO Document VALUES ('ECL', 'Encomenda', 1);"
                + "INSERT INTO Document VALUES ('GR', 'Guia', 1); INSERT INTO DocumentSeries VALUES ('A', 'Série A'); INSERT INTO Item VALUES ('PAL', 'Palete');"
                + "CREATE TABLE UX_SD_Projects (ID INTEGER PRIMARY KEY, Name TEXT); INSERT INTO UX_SD_Projects VALUES (3, 'CytaRa');"
                + "CREATE TABLE UX_SD_RepoItems (ItemID TEXT PRIMARY KEY, Descriptor TEXT, ProjectID INTEGER);"
                + "INSERT INTO UX_SD_RepoItems VALUES ('mono.lbl', 'UIName.0=Mono', 3); INSERT INTO UX_SD_RepoItems VALUES ('mista.lbl', 'UIName.0=Mista', 3)");
        }

        private T OpenPanel<T>(out Extender extender) where T : Form, IChildPanel
        {
            // Pumps the message queue for about 200 ms (10 × 20 ms) before a new Extender reads
            // the database, so anything still queued by a panel opened earlier in the same test
            // runs first.
            for (int i = 0; i < 10; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
            extender = new Extender();
            extender.Initialize(new SageEngine(_db));
            // Single throws unless the extender offers exactly one configuration panel of type T.
            T panel = extender.GetConfigurationPanels().OfType<T>().Single();
            // Sixteen times the 1100 × 760 host window that ShowDynamicColumns uses, which gives
            // 17600 × 12160.
            panel.SetSize(1100 * 16, 760 * 16);
            Application.DoEvents();
            return panel;
        }

        /// <summary>
        /// Searches every descendant. Single makes the test fail here if no control, or more than
        /// one, has that name.
        /// </summary>
        private static T Find<T>(Control root, string name) where T : Control => (T)root.Controls.Find(name, true).Single();

        /// <summary>
        /// Calls a protected On... method by name with EventArgs.Empty, which raises the event as
        /// user input would (e.g. OnSelectionChangeCommitted, OnLeave).
        /// </summary>
        private static void Raise(Control control, string method, object sender = null) =>
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });

        /// <summary>
        /// Ticks the one item whose wrapped ComboboxItem value reads as the given text, e.g. the
        /// document code "GR". Single throws if there is none or more than one.
        /// </summary>
        private static void Check(CheckBoxComboBox combo, string value) =>
            combo.CheckBoxItems.Single(i => ((ObjectSelectionWrapper<SmartFramework.Core.Models.ComboboxItem>)i.ComboBoxItem).Item.Value.ToString() == value).Checked = true;

        /// <summary>
        /// Adds one row each for workstations 1 and 2, with HardwareID 7 and 8, straight into the
        /// DataTableSD behind the DataGridAccounts grid. This bypasses the cell editors. The
        /// optional column and value fill one more field on both rows, e.g. ModelMono = "mono.lbl"
        /// for the SSCC panel.
        /// </summary>
        private static void AddAccounts(Control carrierControl, string extraColumn = null, object extraValue = null)
        {
            DataTable accounts = Find<DataGridViewSD>(carrierControl, "DataGridAccounts").DataTableSD;
            foreach (int workstation in new[] { 1, 2 })
            {
                DataRow row = accounts.NewRow();
                row["WorkstationID"] = workstation;
                row["HardwareID"] = workstation + 6;
                if (extraColumn != null) row[extraColumn] = extraValue;
                accounts.Rows.Add(row);
            }
        }

        /// <summary>Picks the item shown as text in a grid's combo cell through its editor, as a click does, and returns what the cell shows.</summary>
        private static object Pick(DataGridView grid, int row, string column, string text)
        {
            grid.CurrentCell = grid.Rows[row].Cells[column];
            Assert.True(grid.BeginEdit(true));
            // The cast fails unless the column edits through a combo box.
            var editor = (ComboBox)grid.EditingControl;
            // The editor must open showing the same text as the cell, so a mismatch between the
            // displayed value and the list is caught here.
            Assert.Equal(grid.Rows[row].Cells[column].FormattedValue, editor.Text);
            // FindStringExact gives -1 for a text the list lacks, which leaves the combo with no
            // selection.
            editor.SelectedIndex = editor.FindStringExact(text);
            // Marks the cell dirty so that EndEdit pushes the editor's new selection into the
            // cell.
            grid.NotifyCurrentCellDirty(true);
            Assert.True(grid.EndEdit());
            // This is the text shown, not the stored value. Picking "Mista" in ModelMono shows
            // "Mista" while the table holds "mista.lbl".
            return grid.Rows[row].Cells[column].FormattedValue;
        }

        /// <summary>Types the text into the grid's cell through its editor.</summary>
        private static void Type(DataGridView grid, int row, string column, string text)
        {
            grid.CurrentCell = grid.Rows[row].Cells[column];
            Assert.True(grid.BeginEdit(true));
            // The text goes into the editing control, not the cell, so the grid parses and commits
            // it on EndEdit as it would for typed input.
            grid.EditingControl.Text = text;
            grid.NotifyCurrentCellDirty(true);
            Assert.True(grid.EndEdit());
        }

        /// <summary>Enters the grid's new row at the column, as a click on it does; returns the row it became.</summary>
        private static int EnterNewRow(DataGridView grid, string column)
        {
            int row = grid.NewRowIndex;
            // Moving onto the placeholder row makes the grid start a new row there. The wait lasts
            // until the current cell stays on it and a fresh placeholder appears right after it
            // (NewRowIndex == row + 1).
            grid.CurrentCell = grid.Rows[row].Cells[column];
            WaitFor(() => grid.CurrentCell.RowIndex == row && grid.NewRowIndex == row + 1);
            return row;
        }

        /// <summary>Shows the panel in a window, as the host does, with its "Colunas dinâmicas" tab open; returns that tab's grid.</summary>
        private static DataGridView ShowDynamicColumns(Form panel)
        {
            var host = new Form { ClientSize = new System.Drawing.Size(1100, 760) };
            // A Form must stop being top-level before it can be added to another control's
            // Controls.
            panel.TopLevel = false;
            host.Controls.Add(panel);
            panel.Show();
            host.Show();
            Control settings = Find<Control>(panel, "DynamicColumnsSettings1");
            ((TabControl)settings.Parent.Parent).SelectedTab = (TabPage)settings.Parent;
            DataGridView grid = Find<DataGridView>(settings, "dataGridView1");
            WaitFor(() => grid.IsHandleCreated);
            return grid;
        }

        private static void AddDynamicColumn(Control panel, string header)
        {
            var settings = Find<CytaRa.Sage50c.Forms.Settings.UserControls.DynamicColumnsSettings>(panel, "DynamicColumnsSettings1");
            // Added to the list directly rather than through the grid, so the shipment test stores
            // a column without any cell editing.
            settings.DynamicColumns.Add(new DynamicColumn { HeaderText = header, Query = "SELECT 1", ColumnType = DynamicColumnType.Sum, Active = true });
        }

        private static void WaitFor(Func<bool> done)
        {
            // Up to 200 rounds of 20 ms (about 4 s) pumping messages. The last call is evaluated
            // again, so a timeout fails the assert.
            for (int i = 0; i < 200 && !done(); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
            Assert.True(done());
        }

        /// <summary>Adds a profile for the carrier and fills its credentials (user, password...) and two workstations' accounts.</summary>
        private static Control AddProfile(FormSettingsShipment panel, ShipType type)
        {
            // The profile is named after the carrier, e.g. "CTT".
            Find<ComboBox>(panel, "CbProfile").Text = type.ToString();
            Find<Button>(panel, "BPerfilAdd").PerformClick();
            ComboBox provider = Find<ComboBox>(panel, "CbProvider1");
            provider.SelectedValue = (int)type;
            // Setting SelectedValue in code does not raise SelectionChangeCommitted, so it is
            // raised by hand to swap in the carrier's own settings control.
            Raise(provider, "OnSelectionChangeCommitted");
            // After the switch, GbProvider holds exactly one control: the settings of the chosen
            // carrier.
            Control carrier = Find<GroupBox>(panel, "GbProvider").Controls.Cast<Control>().Single();
            if (type == ShipType.DHL)
            {
                Find<TextBox>(carrier, "TbUser").Text = "user";
                Find<TextBox>(carrier, "TbPassword").Text = "secret-DHL";
            }
            else
            {
                // Every carrier other than DHL keeps its credentials in the first row of an
                // authentication grid. That row's bound object is filled by reflection.
                object authentication = Find<DataGridView>(carrier, "DataGridAuthentication").Rows[0].DataBoundItem;
                foreach (PropertyInfo property in authentication.GetType().GetProperties().Where(p => p.CanWrite))
                {
                    // Only empty string properties are set. Names containing "pass" in any case,
                    // containing "Secret", or equal to "AuthenticationID" get "secret-<type>", and
                    // the rest get "v<type>". For VASP the password becomes "secret-VASP", which
                    // the save test reads back after reopening.
                    if (property.PropertyType == typeof(string) && string.IsNullOrEmpty((string)property.GetValue(authentication)))
                        property.SetValue(authentication, property.Name.ToLower().Contains("pass") || property.Name.Contains("Secret") || property.Name == "AuthenticationID" ? "secret-" + type : "v" + type);
                    // An int Account property gets 5.
                    if (property.Name == "Account" && property.PropertyType == typeof(int)) property.SetValue(authentication, 5);
                }
            }
            AddAccounts(carrier);
            return carrier;
        }

        [Fact]
        public void ShipmentSettingsAreSavedEncryptedAndReopened()
        {
            var panel = OpenPanel<FormSettingsShipment>(out Extender extender);
            Find<CheckBox>(panel, "cbActive").Checked = true;
            Find<TextBox>(panel, "tbNumDaysKeepLabels").Text = "15";
            Find<TextBox>(panel, "txtBoxLabelLocations").Text = _folder;
            Find<CheckBox>(panel, "cbShipmentWizard").Checked = false;
            Check(Find<CheckBoxComboBox>(panel, "cbDocuments"), "GR");
            Check(Find<CheckBoxComboBox>(panel, "cbSeries"), "A");
            Find<TextBox>(panel, "TbName").Text = "ACME, Lda";
            Find<TextBox>(panel, "TbPostalCode").Text = "1100-053";
            // Seven carriers in this order. Their ShipType numbers must come back in the same
            // order from the stored profiles, and VASP is index 3 when the panel is reopened.
            ShipType[] carriers = { ShipType.CTT, ShipType.NACEX, ShipType.UPS, ShipType.VASP, ShipType.ViaDireta, ShipType.Torrestir, ShipType.DHL };
            foreach (ShipType type in carriers)
            {
                Control carrier = AddProfile(panel, type);
                // Only the CTT profile is checked for a printer column in its accounts grid and
                // given a client ID.
                if (type != ShipType.CTT) continue;
                DataGridViewSD accounts = Find<DataGridViewSD>(carrier, "DataGridAccounts");
                Assert.Single(accounts.DataGridView.Columns.Cast<DataGridViewColumn>(), c => c.HeaderText == CytaRa.Sage50c.Localization.Global.Printer);
                // A client ID with leading zeros. It must be saved as the same text, "0012345".
                accounts.DataTableSD.Rows[0]["ClientID"] = "0012345";
            }
            // An eighth profile, a second UPS one, is added and then deleted. The stored list must
            // still be exactly the seven carriers, so the delete has to remove only this one.
            AddProfile(panel, ShipType.UPS);
            Find<Button>(panel, "BPerfilDelete").PerformClick();
            AddDynamicColumn(panel, "Peso");

            Assert.True(panel.Validate(new ExtendedEventResult()));
            panel.Save();

            // The profiles are stored as one JSON text, which ProviderHelper reads back from the
            // database.
            JObject stored = JObject.Parse(new ProviderHelper(extender.SmartApp).ReadProfilesDataBase());
            JToken shipment = stored["Shipment"];
            Assert.Equal(15, (int)shipment["NumDaysKeepLabels"]);
            Assert.Equal(new[] { "GR" }, shipment["DocumentList"].ToObject<string[]>());
            Assert.Equal("ACME, Lda", (string)shipment["Company"]["Name"]);
            Assert.Equal("Peso", (string)shipment["DynamicColumns"][0]["HeaderText"]);
            Assert.Equal(carriers.Select(c => (int)c), shipment["Profiles"].Select(p => (int)p["ShipType"]));
            // Profiles[0] is CTT, the first carrier added.
            Assert.Equal("0012345", (string)shipment["Profiles"][0]["Carrier"]["Accounts"][0]["ClientID"]);
            foreach (JToken profile in shipment["Profiles"])
            {
                Assert.Equal(new[] { 1, 2 }, profile["Carrier"]["Accounts"].Select(a => (int)a["WorkstationID"]));
                // In each profile's first authentication, exactly one property holds a string
                // starting with "enc:". The next assert shows the plain "secret-..." text is not
                // readable in it.
                JProperty secret = profile["Carrier"]["Authentications"][0].Children<JProperty>().Single(p => ((string)p.Value ?? "").StartsWith("enc:"));
                Assert.DoesNotContain("secret", secret.Value.ToString());
            }

            // A new Extender on the saved database proves the settings survive a reopen, not only
            // the in-memory panel.
            panel = OpenPanel<FormSettingsShipment>(out extender);
            Assert.Equal("15", Find<TextBox>(panel, "tbNumDaysKeepLabels").Text);
            Assert.Equal("ACME, Lda", Find<TextBox>(panel, "TbName").Text);
            // The reopened combo shows the ticked document as code and name.
            Assert.Equal("GR - Guia", Find<CheckBoxComboBox>(panel, "cbDocuments").Text);
            ComboBox profiles = Find<ComboBox>(panel, "CbProfile");
            Assert.Equal(7, profiles.Items.Count);
            profiles.SelectedIndex = 3;
            Raise(profiles, "OnSelectionChangeCommitted");
            Control vasp = Find<GroupBox>(panel, "GbProvider").Controls.Cast<Control>().Single();
            Assert.Equal("VaspSettings", vasp.GetType().Name);
            Assert.Equal(2, Find<DataGridViewSD>(vasp, "DataGridAccounts").DataTableSD.Rows.Count);
            // The password written as "secret-VASP" comes back in clear in the reopened grid.
            Assert.Equal("secret-" + ShipType.VASP, ((CytaRa.Models.Vasp.VaspAuthentication)Find<DataGridView>(vasp, "DataGridAuthentication").Rows[0].DataBoundItem).Password);
        }

        [Fact]
        public void ShipmentChecksAnswerWithTheirMessage()
        {
            var panel = OpenPanel<FormSettingsShipment>(out _);
            TextBox days = Find<TextBox>(panel, "tbNumDaysKeepLabels");
            TextBox folder = Find<TextBox>(panel, "txtBoxLabelLocations");
            // The panel's ErrorProvider is private, so it is read by reflection to get the message
            // set on each box.
            var errors = (ErrorProvider)typeof(FormSettingsShipment).GetField("errorProvider1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
            // A folder that exists, so only the days box can fail the first checks.
            folder.Text = _folder;

            days.Text = "abc";
            Assert.False(panel.Validate(new ExtendedEventResult()));
            Assert.Equal(SmartFramework.Core.Localization.Global.ErrorInvalidNumber, errors.GetError(days));
            // 2.5 is formatted with the current culture's decimal separator, so the text is a
            // non-integer under any culture and gets the invalid-number message.
            days.Text = 2.5.ToString();
            Assert.False(panel.Validate(new ExtendedEventResult()));
            Assert.Equal(SmartFramework.Core.Localization.Global.ErrorInvalidNumber, errors.GetError(days));
            days.Text = "0";
            Assert.False(panel.Validate(new ExtendedEventResult()));
            Assert.Equal(SmartFramework.Core.Localization.Global.ErrorNumberBigerThanZero, errors.GetError(days));
            // Valid days and a folder that does not exist. Now the error lands on the folder box.
            days.Text = "10";
            folder.Text = Path.Combine(_folder, "missing");
            Assert.False(panel.Validate(new ExtendedEventResult()));
            Assert.Equal(CytaRa.Sage50c.Localization.Global.ErrorTextDirectoryDoesNotExists, errors.GetError(folder));
        }

        [Fact]
        public void SsccSettingsSetTheSerialAndAreReopened()
        {
            var panel = OpenPanel<FormSettingsSSCC>(out Extender extender);
            // The dynamic columns grid is shown first because its cells can only be edited once it
            // has a handle.
            DataGridView columns = ShowDynamicColumns(panel);
            Find<CheckBox>(panel, "cbActive").Checked = true;
            TextBox prefix = Find<TextBox>(panel, "tbSSCC"), next = Find<TextBox>(panel, "tbSSCCNext");
            prefix.Text = Prefix;
            // Leaving the prefix box makes the panel fill tbSSCCNext. That can happen later, hence
            // the wait.
            Raise(prefix, "OnLeave");
            WaitFor(() => next.Text.Length > 0);
            Assert.Equal(extender.App.SmartSscc.GenerateSSCC(Prefix, 1), next.Text);
            Find<NumericUpDown>(panel, "NudSSCCNumber").Value = 12345;
            // Changing the number updates the next SSCC at once, with no wait. It is the code
            // GenerateSSCC gives for the prefix and 12345.
            Assert.Equal(extender.App.SmartSscc.GenerateSSCC(Prefix, 12345), next.Text);
            Check(Find<CheckBoxComboBox>(panel, "ComboBoxTransDoc"), "GR");
            Find<ItemSelectionSettingsUserControl>(panel, "itemSelectionSettingsUserControl1").SelectedIDs = new System.Collections.Generic.List<string> { "PAL" };
            AddAccounts(panel, "ModelMono", "mono.lbl");
            DataGridViewSD accounts = Find<DataGridViewSD>(panel, "DataGridAccounts");
            // Row 0 was seeded with "mono.lbl". Picking Mista must show "Mista" and store the
            // repository item ID "mista.lbl".
            Assert.Equal("Mista", Pick(accounts.DataGridView, 0, "ModelMono", "Mista"));
            Assert.Equal("mista.lbl", accounts.DataTableSD.Rows[0]["ModelMono"]);
            Assert.Equal(new[] { "Coluna", "Tipo", "Query", "Ativo" }, columns.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).Select(c => c.HeaderText));
            // A new row is typed in with header "Lote", and its type is then set to "Sim/Não",
            // which the reload shows stored as Boolean.
            Type(columns, EnterNewRow(columns, "HeaderText"), "HeaderText", "Lote");
            Assert.Equal("Sim/Não", Pick(columns, 0, "ColumnType", "Sim/Não"));
            // A second new row is entered and then left untouched by moving back to row 0. The
            // grid drops it, leaving row 0 plus the placeholder (2 rows), so only "Lote" is saved.
            EnterNewRow(columns, "ColumnType");
            columns.CurrentCell = columns.Rows[0].Cells["Query"];
            WaitFor(() => columns.Rows.Count == 2);

            Assert.True(panel.Validate(new ExtendedEventResult()));
            panel.Save();
            DataTable serial = extender.SmartApp.SageControllers.Query.DynamicSqlQueryV2("SELECT SerialNumber FROM UX_SD_Ship_SSCC_SerialNumber WHERE CompanyPrefix = '" + Prefix + "'");
            // The stored serial number is 12344, one below the 12345 that the reopened panel shows
            // as the next number.
            Assert.Equal(12344L, Convert.ToInt64(serial.Rows[0][0]));

            panel = OpenPanel<FormSettingsSSCC>(out extender);
            columns = ShowDynamicColumns(panel);
            next = Find<TextBox>(panel, "tbSSCCNext");
            WaitFor(() => next.Text.Length > 0);
            Assert.Equal(extender.App.SmartSscc.GenerateSSCC(Prefix, 12345), next.Text);
            Assert.Equal(12345, Find<NumericUpDown>(panel, "NudSSCCNumber").Value);
            Assert.Equal("PAL", extender.App.Settings.Sscc.Authentications.ItemID);
            Assert.Equal(new[] { "GR" }, extender.App.Settings.Sscc.Authentications.TransDocs);
            // Workstation 1 keeps the picked "mista.lbl" and workstation 2 keeps the seeded
            // "mono.lbl".
            Assert.Equal(new[] { "mista.lbl", "mono.lbl" }, Find<DataGridViewSD>(panel, "DataGridAccounts").DataTableSD.Rows.Cast<DataRow>().Select(r => r["ModelMono"]));
            Assert.Equal(("Lote", DynamicColumnType.Boolean), (extender.App.Settings.Sscc.DynamicColumns.Single().HeaderText, extender.App.Settings.Sscc.DynamicColumns.Single().ColumnType));

            // On the reopened grid, a new row gets type "Contagem" first. The header "Caixas" is
            // then typed into that row (index 1), and row 0 is changed to "Soma". A Save without
            // Validate must store both in row order.
            Assert.Equal("Contagem", Pick(columns, EnterNewRow(columns, "ColumnType"), "ColumnType", "Contagem"));
            Type(columns, 1, "HeaderText", "Caixas");
            Pick(columns, 0, "ColumnType", "Soma");
            panel.Save();
            Assert.Equal(new[] { ("Lote", DynamicColumnType.Sum), ("Caixas", DynamicColumnType.Count) }, extender.App.Settings.Sscc.DynamicColumns.Select(c => (c.HeaderText, c.ColumnType)));
        }

        [Fact]
        public void SsccRefusesANonNumericPrefix()
        {
            var panel = OpenPanel<FormSettingsSSCC>(out Extender extender);
            Find<CheckBox>(panel, "cbActive").Checked = true;
            // A prefix with a letter in it.
            Find<TextBox>(panel, "tbSSCC").Text = "10A14141";
            Assert.False(panel.Validate(new ExtendedEventResult()));
            // This check reports through the message list of the core global settings, not the
            // ErrorProvider, and its last message carries an "Erro: " prefix.
            Assert.Equal("Erro: " + CytaRa.Sage50c.Localization.Global.ErrorInvalidCompanyPrefix,
                ((S50cCore22.GlobalSettingsClass)extender.SmartApp.Engine.CoreGlobalSettings).Messages.Last());
        }

        /// <summary>
        /// GetProperty gives null for an unknown name, so a missing property fails here with a
        /// NullReferenceException.
        /// </summary>
        private static void Set(object target, string property, object value) => target.GetType().GetProperty(property).SetValue(target, value);

        [Fact]
        public void CarrierConnectionTestsAnswerForGoodAndWrongCredentials()
        {
            var server = new CarriersServer();
            string url = server.Address;
            // The Torrestir branch below sets no endpoint, only Sandbox = true, so its address is
            // taken from this variable and points at the local server.
            Environment.SetEnvironmentVariable("CYTARA_TORRESTIRURLDEV", url + "torrestir/");
            try
            {
                var panel = OpenPanel<FormSettingsShipment>(out Extender extender);
                var messages = ((S50cCore22.GlobalSettingsClass)extender.SmartApp.Engine.CoreGlobalSettings).Messages;
                Find<CheckBox>(panel, "cbActive").Checked = true;
                Find<TextBox>(panel, "TbPostalCode").Text = "1100-053";
                foreach (var (box, text) in new[] { ("TbName", "ACME, Lda"), ("TbAddress", "Rua A 1"), ("TbPostalCodeLocality", "Lisboa"), ("TbCountryID", "PT"), ("TbTelephone", "210000000") })
                    Find<TextBox>(panel, box).Text = text;
                foreach (ShipType type in new[] { ShipType.VASP, ShipType.ViaDireta, ShipType.Torrestir, ShipType.CTT, ShipType.DHL })
                {
                    Control carrier = AddProfile(panel, type);
                    // The server's password first, then a different value that must be refused.
                    foreach (string password in new[] { CarriersServer.Password, "b0000000-0000-0000-0000-000000000000" })
                    {
                        // Tests answer by appending to the message list, so the count before the
                        // test tells when a new answer has arrived.
                        int before = messages.Count;
                        if (type == ShipType.DHL)
                        {
                            Find<TextBox>(carrier, "TbEndpointShipment").Text = url + "dhl/shipments";
                            Find<TextBox>(carrier, "TbUser").Text = CarriersServer.User;
                            Find<TextBox>(carrier, "TbExportAccountNumber").Text = "123456789";
                            Find<TextBox>(carrier, "TbPassword").Text = password;
                            Find<Button>(carrier, "BTestConnection").PerformClick();
                        }
                        else
                        {
                            DataGridView grid = Find<DataGridView>(carrier, "DataGridAuthentication");
                            object authentication = grid.Rows[0].DataBoundItem;
                            string name = type.ToString().ToLower();
                            if (type == ShipType.Torrestir) { Set(authentication, "User", CarriersServer.User); Set(authentication, "Password", password); Set(authentication, "Sandbox", true); }
                            else if (type == ShipType.CTT) { Set(authentication, "UserID", CarriersServer.User); Set(authentication, "AuthenticationID", password); Set(authentication, "EndpointShipment", url + "ctt"); }
                            else
                            {
                                Set(authentication, "Username", CarriersServer.User);
                                Set(authentication, "Password", password);
                                Set(authentication, "EndpointRequestToken", url + name + "/token");
                                // VASP's shipment endpoint ends in "/shipment", while the other
                                // carriers in this branch use the bare carrier path ending in "/".
                                Set(authentication, "EndpointShipment", url + name + (type == ShipType.VASP ? "/shipment" : "/"));
                            }
                            // CTT's test button sits in its accounts grid, and its first account
                            // needs a client and contract ID to test with.
                            if (type == ShipType.CTT)
                            {
                                DataGridViewSD accounts = Find<DataGridViewSD>(carrier, "DataGridAccounts");
                                accounts.DataTableSD.Rows[0]["ClientID"] = "123456";
                                accounts.DataTableSD.Rows[0]["ContractID"] = "300000";
                                grid = accounts.DataGridView;
                            }
                            // Raises the grid's cell click on the "Testar" button in row 0
                            // directly, as a mouse click would.
                            grid.GetType().GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns["Testar"].Index, 0) });
                        }
                        // The test answers asynchronously, so the message loop is pumped until a
                        // new message arrives.
                        WaitFor(() => messages.Count > before);
                        string message = messages.Last();
                        // DHL's refusal must be the not-ok message, a newline, then "Invalid
                        // Credentials". The other carriers must answer exactly with
                        // InfoConnectionCarrierOk for the right password and anything else for the
                        // wrong one. The carrier and its message are shown if this fails.
                        if (type == ShipType.DHL)
                            Assert.StartsWith(password == CarriersServer.Password ? CytaRa.Sage50c.Localization.Global.InfoConnectionOk : CytaRa.Sage50c.Localization.Global.InfoConnectionOkNot + Environment.NewLine + "Invalid Credentials", message);
                        else
                            Assert.True(password == CarriersServer.Password ? message == CytaRa.Sage50c.Localization.Global.InfoConnectionCarrierOk : message != CytaRa.Sage50c.Localization.Global.InfoConnectionCarrierOk, type + ": " + message);
                    }
                }
            }
            finally
            {
                server.Dispose();
            }
        }
    }
}
