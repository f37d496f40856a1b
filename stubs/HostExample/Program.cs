// Stand-in for the Sage 50c host's configuration window: opens the company (SAGE50C_DB), starts the add-in through its Extender,
// embeds the panel whose title is given (e.g. "CytaRa" or "SSCC") and, on OK, calls Validate then Save; on Cancel, BeforeCancel.
// "ShipmentWizard <doc> <serie> <customerID> <itemID>:<quantity>:<unitPrice>..." saves that sales document (prices without IVA, 23% added)
// and reports it to the add-in, which may open its shipment wizard; "SsccWizard ..." (same arguments) its SSCC wizard.
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using CytaRa.Sage50c;
using S50cBL22;
using S50cBO22;

namespace HostExample
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            string title = args.Length > 0 ? args[0] : "CytaRa";
            var extender = new Extender();
            var engine = new SageEngine();
            extender.Initialize(engine);
            if (title == "ShipmentWizard" || title == "SsccWizard") return SaveDocument(engine, extender, args);
            IChildPanel panel = extender.GetConfigurationPanels().FirstOrDefault(p => p.Title == title);
            if (panel == null)
            {
                Console.Error.WriteLine("No panel titled " + title + ". Panels: "
                    + string.Join(", ", extender.GetConfigurationPanels().Select(p => p.Title)));
                return 1;
            }
            Application.EnableVisualStyles();
            Application.Run(new HostWindow(panel));
            return 0;
        }

        private static int SaveDocument(SageEngine engine, Extender extender, string[] args)
        {
            var document = new ItemTransactionClass { TransDocument = args[1], TransSerial = args[2], PartyID = double.Parse(args[3], CultureInfo.InvariantCulture) };
            foreach (string[] line in args.Skip(4).Select(a => a.Split(':')))
            {
                bool flag = false;
                double price = double.Parse(line[2], CultureInfo.InvariantCulture);
                document.Details.Add(new ItemTransactionDetailClass
                {
                    ItemID = line[0], Description = engine.DSOCache.ItemProvider.GetItem(line[0], engine.SystemSettings.BaseCurrency, ref flag, "")?.Description,
                    Quantity = double.Parse(line[1], CultureInfo.InvariantCulture), UnitPrice = price, TaxIncludedPrice = Math.Round(price * 1.23, 2)
                });
            }
            engine.DSOCache.ItemTransactionProvider.Save(document);
            Console.WriteLine("Saved " + document.TransDocument + " " + document.TransSerial + "/" + document.TransDocNumber);
            Application.EnableVisualStyles();
            Form wizard = args[0] == "SsccWizard" ? extender.SsccDocumentSaved(document) : extender.DocumentSaved(document);
            if (wizard == null)
            {
                Console.WriteLine("The " + (args[0] == "SsccWizard" ? "SSCC" : "shipment") + " settings do not open the wizard for " + document.TransDocument + " " + document.TransSerial + ".");
                return 0;
            }
            Application.Run(wizard);
            return 0;
        }
    }

    /// <summary>The host's window: the panel above OK and Cancel.</summary>
    public class HostWindow : Form
    {
        private readonly IChildPanel _panel;
        private readonly Panel _content = new Panel { Dock = DockStyle.Fill };

        public HostWindow(IChildPanel panel)
        {
            _panel = panel;
            Text = panel.Description;
            ClientSize = new Size(1100, 760);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            var cancel = new Button { Text = "Cancelar" };
            var ok = new Button { Text = "OK" };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(_content);
            Controls.Add(buttons);

            var form = (Form)panel;
            form.TopLevel = false;
            form.StartPosition = FormStartPosition.Manual;
            _content.Controls.Add(form);
            _content.Resize += (sender, e) => _panel.SetSize(_content.ClientSize.Width * 16, _content.ClientSize.Height * 16);
            Shown += (sender, e) => _panel.SetSize(_content.ClientSize.Width * 16, _content.ClientSize.Height * 16);

            ok.Click += (sender, e) =>
            {
                if (_panel.Validate(new ExtendedEventResult()))
                {
                    _panel.Save();
                    Close();
                }
            };
            cancel.Click += (sender, e) =>
            {
                if (_panel.BeforeCancel()) Close();
            };
        }
    }
}
