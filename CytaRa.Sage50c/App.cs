using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CustomDataGridView.Lib.Models;
using CytaRa.Helpers;
using CytaRa.Models;
using CytaRa.Models.Wizard;
using SmartFramework.Core.CustomAttributes;
using SmartFramework.Sage50c.Interfaces;

namespace CytaRa.Sage50c
{
    /// <summary>
    /// The add-in's state while Sage 50c runs it: its settings (passwords readable), the SSCC numbering and the framework's app.
    /// </summary>
    public class App
    {
        /// <summary>The variables a dynamic column's query can use: "@Name" (the shipment models' property of that name) and the SSCC pallet row's column that holds it.</summary>
        public static List<Tuple<string, string>> DynamicColumnsListVariables { get; } = new List<Tuple<string, string>>
        {
            Tuple.Create("@TransDocument", "ColumnDetailTransDocument"),
            Tuple.Create("@TransSerial", "ColumnDetailTransSerial"),
            Tuple.Create("@TransDocNumber", "ColumnDetailTransDocumentNumber"),
            Tuple.Create("@ItemID", "Refª"),
            Tuple.Create("@LineItemID", "Linha"),
            Tuple.Create("@Quantity", "Quant."),
        };

        /// <summary>
        /// Reads the stored settings once and decrypts them, so the add-in works with readable
        /// passwords while the stored copy stays encrypted.
        /// </summary>
        public App(ISmartApp smartApp)
        {
            SmartApp = smartApp;
            Settings = new ExtensibilityHelper(smartApp).DecryptSettings(smartApp.Settings.GetLocalSettings<SettingsModel>());
            SmartSscc = new Sscc(smartApp);
        }

        public ISmartApp SmartApp { get; }

        public SettingsModel Settings { get; set; }

        public Sscc SmartSscc { get; set; }

        /// <summary>Where the shipment labels are saved: the label folder of the settings, else the company's shared folder.</summary>
        public string FolderLabels => string.IsNullOrEmpty(Settings?.Shipment?.LabelLocation) ? SmartApp.Engine.Folders.ShareFolder.Folder : Settings.Shipment.LabelLocation;

        /// <summary>The shipment wizard's grids (consignees, their documents, a document's lines): the models' columns, offered unless marked [Visible(false)].</summary>
        public DataGridViewConfiguration DataGridViewConfigurationShipmentCustomers { get; } = ColumnsOf(typeof(Customer));
        /// <summary>
        /// Each grid's column order follows GetProperties on the model, which does not promise
        /// declaration order.
        /// </summary>
        public DataGridViewConfiguration DataGridViewConfigurationShipmentDocuments { get; } = ColumnsOf(typeof(Document));
        public DataGridViewConfiguration DataGridViewConfigurationShipmentDocumentsDetails { get; } = ColumnsOf(typeof(DocumentDetail));

        /// <summary>The SSCC wizard's document lines: the shown columns first (the item code third, where the steps read it), then the line's keys.</summary>
        public DataGridViewConfiguration DataGridViewConfigurationLineSelection { get; } = Columns(LineColumns);

        /// <summary>The SSCC wizard's pallet rows: a line's columns, the label type and pallet number, and one column per GS1 application identifier.</summary>
        public DataGridViewConfiguration DataGridViewConfigurationSSCC { get; } = Columns(LineColumns.Concat(new[] { ("UX_SD_Ship_SSCC_Type_ID", typeof(short), false), ("NumPalete", typeof(int), true) })
            .Concat(GS1ApplicationIdentifier.GetApplicationIdentifiers().Select(ai => (ai.Name, ai.Type, true))));

        /// <summary>The columns shown of the SSCC wizard's generated labels.</summary>
        public DataGridViewConfiguration DataGridViewConfigurationSSCCResult { get; } = Columns(new[] { "Doc.", "LineItemID", "ItemID", "Description", "Quantity", "UnitPrice",
            "TaxIncludedPrice", GS1ApplicationIdentifier._namePrefix + "00", "desig", "NumPalete" }.Select(name => (name, typeof(string), true)));

        /// <summary>
        /// Names, order and types of a document line's columns. "Refª", "Linha" and "Quant." must
        /// keep these names because DynamicColumnsListVariables refers to them. "Refª" must stay
        /// third because the steps read the item code there. Static fields are set before any
        /// instance, so the instance initializers above can use this field.
        /// </summary>
        private static readonly (string, Type, bool)[] LineColumns =
        {
            ("Doc.", typeof(string), true), ("Linha", typeof(string), true), ("Refª", typeof(string), true), ("Descrição", typeof(string), true),
            ("Quant.", typeof(double), true), ("Preço Unit.", typeof(double), true), ("Preço", typeof(double), true), ("Barcode", typeof(string), true),
            ("ColumnDetailID", typeof(string), false), ("ColumnDetailTransDocument", typeof(string), false), ("ColumnDetailTransSerial", typeof(string), false),
            ("ColumnDetailTransDocumentNumber", typeof(string), false)
        };

        /// <summary>
        /// A property without [Visible] is offered. Only [Visible(false)] keeps it from being
        /// selectable.
        /// </summary>
        private static DataGridViewConfiguration ColumnsOf(Type model) => Columns(model.GetProperties().Select(p =>
            (p.Name, p.PropertyType, p.GetCustomAttribute<VisibleAttribute>()?.Visible ?? true)));

        /// <summary>
        /// Builds a new column list on every call, so no two grids share column objects.
        /// </summary>
        private static DataGridViewConfiguration Columns(IEnumerable<(string Name, Type Type, bool Available)> columns) => new DataGridViewConfiguration
        {
            Columns = columns.Select(c => new DataGridViewColumnConfiguration { ColumnName = c.Name, Type = c.Type, AvailableToSelect = c.Available }).ToList()
        };
    }
}
