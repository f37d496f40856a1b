using SmartFramework.Core.Models;
using SmartFramework.Sage50c.Interfaces;
using CytaRa.Interfaces;
using System.Windows.Forms;

namespace CytaRa.Sage50c.Forms.Settings.UserControls.Base
{
    public partial class ProviderSettings : UserControl, IProviderSettings
    {
        #region properties
        public virtual ShipType ShipType { get; set; }
        protected ISmartApp SmartApp { get; set; }
        protected CompanyType Company { get; set; }

        #endregion

        #region constructors
        protected ProviderSettings() => InitializeComponent();

        #endregion

        #region methods
        public virtual void LoadSettings(string settings) { }
        public virtual void LoadSettings(object settings) { }
        public virtual object Save() => null;

        #endregion
    }
}
