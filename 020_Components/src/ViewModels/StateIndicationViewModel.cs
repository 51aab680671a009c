using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using TELTANEX.VALRIBEX.Storage;

namespace Components.ViewModels
{
    /// <summary>
    /// The state indication picker of a logic light: which conditions (offline, warning, fault and
    /// the chosen devices' own faults) the light's DeviceStateLogic can watch.
    /// </summary>
    public class StateIndicationViewModel : INotifyPropertyChanged
    {
        private static readonly List<string> _panelNames = new List<string>();
        private static readonly List<string> _deviceNames = new List<string>();
        private static readonly List<string> _venueRecalls = new List<string>();
        private readonly DeviceStateLogic _stateLogic;
        private bool _isStateLogicEnabled;

        public StateIndicationViewModel(DeviceStateLogic stateLogic)
        {
            _stateLogic = stateLogic;
            DeviceConditions = new ObservableCollection<string>();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public DeviceStateLogic StateLogic
        {
            get { return _stateLogic; }
        }

        /// <summary>Preset picker lists: the panel names, device names and venue recall names.</summary>
        public static List<string> PanelNames
        {
            get { return _panelNames; }
        }

        public static List<string> DeviceNames
        {
            get { return _deviceNames; }
        }

        public static List<string> VenueRecalls
        {
            get { return _venueRecalls; }
        }

        /// <summary>The conditions that can be chosen for the selected devices.</summary>
        public ObservableCollection<string> DeviceConditions { get; private set; }

        /// <summary>False while no device is chosen, so no condition can be picked.</summary>
        public bool IsStateLogicEnabled
        {
            get { return _isStateLogicEnabled; }
            set
            {
                _isStateLogicEnabled = value;
                OnPropertyChanged("IsStateLogicEnabled");
            }
        }

        /// <summary>
        /// Lists offline, warning and fault, then each fault name the devices define, once.
        /// </summary>
        public void UpdateDeviceConditionList(List<Node> nodes)
        {
            DeviceConditions.Clear();
            DeviceConditions.Add(DeviceStateLogic.OFFLINE_STR);
            DeviceConditions.Add(DeviceStateLogic.WARNING_STR);
            DeviceConditions.Add(DeviceStateLogic.FAULT_STR);
            foreach (var name in nodes.Where(n => n.Faults != null).SelectMany(n => n.Faults).Select(f => f.Name).Distinct())
            {
                if (!DeviceConditions.Contains(name))
                    DeviceConditions.Add(name);
            }
        }

        private void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
