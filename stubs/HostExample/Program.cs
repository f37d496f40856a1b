// Stand-in for the Sage 50c host's configuration window: opens the company (SAGE50C_DB), starts the add-in through its Extender,
// embeds the panel whose title is given (e.g. "CytaRa" or "SSCC") and, on OK, calls Validate then Save; on Cancel, BeforeCancel.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CytaRa.Sage50c;
using S50cBL22;

namespace HostExample
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            string title = args.Length > 0 ? args[0] : "CytaRa";
            var extender = new Extender();
            extender.Initialize(new SageEngine());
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
