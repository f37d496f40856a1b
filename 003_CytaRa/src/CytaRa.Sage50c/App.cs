using System;
using System.Collections.Generic;
using CytaRa.Helpers;
using CytaRa.Models;
using SmartFramework.Sage50c.Interfaces;

namespace CytaRa.Sage50c
{
    /// <summary>
    /// The add-in's state while Sage 50c runs it: its settings (passwords readable), the SSCC numbering and the framework's app.
    /// </summary>
    public class App
    {
        /// <summary>The variables a dynamic column's query can use: "@Name" and the document line's field it stands for.</summary>
        public static List<Tuple<string, string>> DynamicColumnsListVariables { get; } = new List<Tuple<string, string>>
        {
            Tuple.Create("@TransDocument", "TransDocument"),
            Tuple.Create("@TransSerial", "TransSerial"),
            Tuple.Create("@TransDocNumber", "TransDocNumber"),
            Tuple.Create("@ItemID", "ItemID"),
            Tuple.Create("@LineItemID", "LineItemID"),
            Tuple.Create("@Quantity", "Quantity"),
        };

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
    }
}
