/*
 * Holds shipment settings: whether the plugin is active, how long labels are kept and where, the
 * company, document and series lists, carrier profiles and dynamic columns. Every list starts
 * empty, so a new object has usable values without null checks.
 */
using SmartFramework.Core.Models;
using System.Collections.Generic;

namespace CytaRa.Models
{
    public class ShipmentSettings
    {
        private bool _PluginActive;
        /// <summary>
        /// 30 stays the value whenever the object is built and nothing assigns NumDaysKeepLabels.
        /// </summary>
        private int _NumDaysKeepLabels = 30;
        private string _LabelLocation;
        private CompanyType _Company;
        /// <summary>
        /// The wizard is on unless this is set to false.
        /// </summary>
        private bool _UseShipmentWizard = true;
        private List<string> _DocumentList = new List<string>();
        private List<string> _SeriesList = new List<string>();
        /// <summary>
        /// The carrier type is object, so one list can hold profiles whose carriers have different
        /// types; code reading Carrier must cast or convert it.
        /// </summary>
        private List<Profile<object>> _Profiles = new List<Profile<object>>();
        private List<DynamicColumn> _DynamicColumns = new List<DynamicColumn>();

        public ShipmentSettings()
        {
        }
        public bool PluginActive { get => _PluginActive; set => _PluginActive = value; }
        public int NumDaysKeepLabels { get => _NumDaysKeepLabels; set => _NumDaysKeepLabels = value; }
        public string LabelLocation { get => _LabelLocation; set => _LabelLocation = value; }
        public bool UseShipmentWizard { get => _UseShipmentWizard; set => _UseShipmentWizard = value; }
        public List<string> DocumentList { get => _DocumentList; set => _DocumentList = value; }
        public List<string> SeriesList { get => _SeriesList; set => _SeriesList = value; }
        public List<Profile<object>> Profiles { get => _Profiles; set => _Profiles = value; }
        public CompanyType Company { get => _Company; set => _Company = value; }
        public List<DynamicColumn> DynamicColumns { get => _DynamicColumns; set => _DynamicColumns = value; }
    }
}
