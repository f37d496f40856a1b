/*
 * A fixed dialog that runs the SSCC progress control on the rows in DataTable. The caller sets App
 * and DataTable, shows the form, and reads Success after it closes. The Shown handler hands the
 * values to the control and starts it, and ProcessFinished copies the control's result before
 * closing.
 */
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using CytaRa.Sage50c.Forms.Sscc.UserControls;

namespace CytaRa.Sage50c.Forms.Sscc
{
    /// <summary>
    /// Generates the pallets' SSCCs and writes them into their documents (UserControlProgressBarGenerateSSCC) once shown, and closes when that
    /// is done; Success tells whether it went through.
    /// </summary>
    public class FormProgressBarGenerateSSCC : Form
    {
        private readonly UserControlProgressBarGenerateSSCC userControlProgressBarGenerateSSCC1 = new UserControlProgressBarGenerateSSCC { Dock = DockStyle.Fill };

        public FormProgressBarGenerateSSCC()
        {
            Text = Localization.Global.ProductCytaRa;
            ClientSize = new Size(618, 89);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(userControlProgressBarGenerateSSCC1);
            userControlProgressBarGenerateSSCC1.ProcessFinished += (sender, e) =>
            {
                // Success is copied before Close so the caller can read it once the dialog has
                // ended; if the process never finishes, it stays false.
                Success = userControlProgressBarGenerateSSCC1.Success;
                Close();
            };
            Shown += (sender, e) =>
            {
                // These values are read at Shown, so App and DataTable must be set before the form
                // is shown; a null App fails when its SmartApp is read.
                userControlProgressBarGenerateSSCC1.App = App;
                userControlProgressBarGenerateSSCC1.DataTable = DataTable;
                userControlProgressBarGenerateSSCC1.SmartApp = App.SmartApp;
                userControlProgressBarGenerateSSCC1.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                userControlProgressBarGenerateSSCC1.StartProcess();
            };
        }

        public App App { get; set; }
        public DataTable DataTable { get; set; }
        public bool Success { get; private set; }
    }
}
