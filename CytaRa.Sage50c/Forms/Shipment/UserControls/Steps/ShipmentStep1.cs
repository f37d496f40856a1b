/*
 * Lets the user pick a shipment profile and one or more documents as a step. LoadDataAsync binds
 * the profiles from app.Settings.Shipment and loads the document chooser with the shipment
 * document and series lists. CheckIfIsFinished counts the step as complete only when a profile is
 * selected and the chooser's table has rows, and then raises IsFinished. The chooser's own
 * IsFinished event runs that same check.
 */
namespace CytaRa.Sage50c.Forms.Shipment.UserControls.Steps
{
    using SmartFramework.Sage50c.Interfaces;
    using CytaRa.Models;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;

    public partial class ShipmentStep1 : UserControl
    {
        public ISmartApp SmartApp { get; set; }
        /// <summary>
        /// The cast gives null when nothing is selected and throws if the selected item is not a
        /// Profile&lt;object&gt;.
        /// </summary>
        public Profile<object> ProfileSelected { get { return (Profile<object>)CbProfile.SelectedItem; } }
        public DataTable DocumentsSelected { get { return chooseDocumentToWorkUserControl1.DataTable; } }
        public ShipmentStep1()
        {
            this.InitializeComponent();
        }

        public void LoadDataAsync(ISmartApp smartApp, App app, DataTable dataTable1 , List<double> transDocNumbers, string transDoc, string transSerial, Profile<object> profile = null)
        {
            SmartApp = smartApp;
            LoadProfiles(app, profile);

            
            //Carregar Datatable com registos
            chooseDocumentToWorkUserControl1.LoadData(smartApp, transDocNumbers, null, transDoc, transSerial, true, null, app.Settings.Shipment.DocumentList,app.Settings.Shipment.SeriesList);
        }

        public void LoadForm()
        {

        }

        private void LoadProfiles(App app, Profile<object> profile = null)
        {
            // Clearing the source first makes the next assignment rebind even when the same list
            // instance is passed again.
            CbProfile.DataSource = default;
            CbProfile.DataSource = app.Settings.Shipment.Profiles;
            CbProfile.DisplayMember = "Name";
            CbProfile.ValueMember = "ID";
            // A given profile takes precedence. Otherwise the first entry is selected only when
            // exactly one profile exists, so a lone profile needs no user choice.
            if (profile != null)
            {
                CbProfile.SelectedItem = profile;
            } else if(app.Settings.Shipment.Profiles.Count == 1)
            {
                CbProfile.SelectedIndex = 0;
            }
        }

        public bool CheckIfIsFinished(bool showMessages = false, bool throwEvent = true)
        {
            bool isFinished = true;

            // Both checks always run, so with showMessages set and nothing chosen, two message
            // boxes appear one after the other.
            if(ProfileSelected == null)
            {
                isFinished = false;
                if (showMessages)
                {
                    SmartApp.Engine.CoreGlobalSettings.MsgBoxFrontOffice(Localization.Global.InfoShipmentProfileNotSelected, VBA.VbMsgBoxStyle.vbOKOnly, Extender.MsgTitle);
                }
            }

            if (DocumentsSelected == null || DocumentsSelected.Rows.Count == 0 )
            {
                isFinished = false;
                if (showMessages)
                {
                    SmartApp.Engine.CoreGlobalSettings.MsgBoxFrontOffice(Localization.Global.InfoShipmentDocumentNotSelected, VBA.VbMsgBoxStyle.vbOKOnly, Extender.MsgTitle);
                }
            }
            
            // Passing throwEvent false checks completeness without notifying subscribers.
            if (isFinished && throwEvent)
            {
                OnIsFinished(new EventArgs());
            }
            return isFinished;
        }
        public event IsFinishedEventHandler IsFinished;
        public delegate void IsFinishedEventHandler(object sender, EventArgs e);
        protected virtual void OnIsFinished(EventArgs e)
        {
            IsFinished?.Invoke(this, e);
        }
        private void chooseDocumentToWorkUserControl1_IsFinished(object sender, EventArgs e)
        {
            // Called with the defaults, so no messages are shown, and IsFinished is raised only if
            // a profile is already selected.
            CheckIfIsFinished();
        }
    }
}
