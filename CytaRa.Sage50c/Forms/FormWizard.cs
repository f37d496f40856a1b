using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CytaRa.Sage50c.Forms
{
    /// <summary>
    /// The window of the add-in's wizards: one step at a time in the body, Next and Cancel below. A step is shown first and loaded then;
    /// Next stays disabled until the step reports it is finished (<see cref="StepFinished"/>), and on Next the step's own check decides
    /// whether the wizard moves on (after the last step it closes).
    /// </summary>
    public class FormWizard : Form
    {
        /// <summary>
        /// The order steps are added is the order they are shown. AddStep must be called before the
        /// form is shown.
        /// </summary>
        private readonly List<(Control Control, Action Load, Func<bool> Check)> _steps = new List<(Control, Action, Func<bool>)>();
        protected readonly Panel PBody = new Panel { Dock = DockStyle.Fill };
        protected readonly Button BNext = new Button { Name = "BNext", Text = Localization.Global.WizardNext, Width = 100 };
        protected readonly Button BCancel = new Button { Name = "BCancel", Text = Localization.Global.WizardCancel, Width = 100 };

        public FormWizard()
        {
            ClientSize = new Size(1000, 640);
            StartPosition = FormStartPosition.CenterScreen;
            var bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40, Padding = new Padding(6) };
            bottom.Controls.Add(BCancel);
            bottom.Controls.Add(BNext);
            Controls.Add(PBody);
            Controls.Add(bottom);
            BNext.Click += (sender, e) => Next();
            BCancel.Click += (sender, e) => Close();
            // The first step appears only when the form is first shown. With no steps, _steps[0]
            // throws.
            Shown += (sender, e) => ShowStep(0);
        }

        /// <summary>
        /// Stays -1 until the form is shown, so calling Next earlier indexes -1 and throws.
        /// </summary>
        public int CurrentStep { get; private set; } = -1;

        /// <summary>Adds a step: load runs once it is shown, check on Next (false: stay on the step).</summary>
        public void AddStep(Control step, Action load, Func<bool> check) => _steps.Add((step, load, check));

        /// <summary>The current step is finished: Next is enabled.</summary>
        public void StepFinished(object sender, EventArgs e) => BNext.Enabled = true;

        public void Next()
        {
            // A failing check leaves the wizard on the step with Next still enabled, so the user
            // can retry.
            if (!_steps[CurrentStep].Check()) return;
            if (CurrentStep == _steps.Count - 1) Close();
            else ShowStep(CurrentStep + 1);
        }

        private void ShowStep(int index)
        {
            CurrentStep = index;
            // Disabled before Load, so a step that never calls StepFinished can never move on.
            BNext.Enabled = false;
            BNext.Text = index == _steps.Count - 1 ? Localization.Global.WizardFinish : Localization.Global.WizardNext;
            // Clear detaches the previous step without disposing it.
            PBody.Controls.Clear();
            _steps[index].Control.Dock = DockStyle.Fill;
            PBody.Controls.Add(_steps[index].Control);
            _steps[index].Load();
        }
    }
}
