using System.Collections.Generic;
using CytaRa.Helpers;
using CytaRa.Models;
using CytaRa.Sage50c.Forms.Settings;
using CytaRa.Sage50c.Forms.Shipment;
using CytaRa.Sage50c.Forms.Sscc;
using S50cBL22;
using S50cBO22;
using SmartFramework.Sage50c;
using SmartFramework.Sage50c.Interfaces;

namespace CytaRa.Sage50c
{
    /// <summary>
    /// The class Sage 50c loads: it starts the add-in on the open company and hands the host the add-in's configuration panels.
    /// </summary>
    public class Extender
    {
        public const string AppName = "CytaRa";

        /// <summary>Title of the add-in's message boxes.</summary>
        public static string MsgTitle => Localization.Global.ProductCytaRa;

        public ISmartApp SmartApp { get; private set; }

        public App App { get; private set; }

        /// <summary>Starts the add-in on the company the host opened: the framework's app, the CytaRa tables and the add-in's state.</summary>
        public void Initialize(SageEngine engine)
        {
            // Initialize must run before the panels or either DocumentSaved method is used,
            // because until then App is null and they throw.
            SmartApp = new SageSmartApp(engine, AppName);
            Shared.SmartApp = SmartApp;
            new SQL(SmartApp).CreateTables();
            App = new App(SmartApp);
        }

        /// <summary>The panels the host shows in its configuration window: shipments and SSCC.</summary>
        public List<IChildPanel> GetConfigurationPanels()
        {
            return new List<IChildPanel> { new FormSettingsShipment(SmartApp, App), new FormSettingsSSCC(SmartApp, App) };
        }

        /// <summary>
        /// The host saved a sales document: when the shipments are active, with the wizard, for the document's type and series, the shipment
        /// wizard opens on it (and is returned; else null).
        /// </summary>
        public FormShipmentWizard DocumentSaved(ItemTransaction document)
        {
            ShipmentSettings settings = App.Settings.Shipment;
            // An empty DocumentList or SeriesList never opens the wizard. The type and the series
            // must both be listed.
            if (!settings.PluginActive || !settings.UseShipmentWizard || !settings.DocumentList.Contains(document.TransDocument) || !settings.SeriesList.Contains(document.TransSerial))
                return null;
            var wizard = new FormShipmentWizard(App, document.TransDocument, document.TransSerial, document.TransDocNumber);
            // Show is non-modal, so this returns at once while the wizard stays open.
            wizard.Show();
            return wizard;
        }

        /// <summary>
        /// The host saved a sales document: when SSCC is active, with the wizard, for the document's type and customer, the SSCC wizard opens
        /// on it (and is returned; else null).
        /// </summary>
        public FormSsccWizard SsccDocumentSaved(ItemTransaction document)
        {
            SsccAuthentication settings = App.Settings.Sscc.Authentications;
            // Unlike shipments, SSCC filters by the document's customer (PartyID), not by its
            // series.
            if (!settings.Active || !settings.UseSsccWizard || !settings.TransDocs.Contains(document.TransDocument) || !settings.CustomerIDs.Contains(document.PartyID))
                return null;
            var wizard = new FormSsccWizard(App, document.TransDocument, document.TransSerial, document.TransDocNumber);
            wizard.Show();
            return wizard;
        }
    }
}
