/*
 * Drives an LED-style indicator from a DeviceStateLogic. It evaluates the logic on every
 * DeviceStateChanged event and shows OnColor or OffColor through Color, and it exposes a text
 * summary of the watched nodes' states. A checklist of non-busy root nodes (Devices) lets the user
 * choose which nodes the logic watches. Selection changes feed StateIndicationViewModel, and
 * UpdateNodesList writes the selection back into the logic's node names. Replacing StateLogic
 * deactivates the old logic, builds a new StateIndicationViewModel and activates the new logic.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using ICommand = System.Windows.Input.ICommand;
using System.Windows.Media;
using System.Drawing.Design;
using Utilities;
using Controls;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;

namespace Components.ViewModels
{
    public class QLogicViewModel : QViewModel
    {
        private DeviceStateLogic _stateLogic;

        [Browsable(false)]
        public StateIndicationViewModel StateIndicationViewModel { get; private set; }

        /// <summary>
        /// Starts from a fresh DeviceStateLogic, so the device list begins with nothing preselected
        /// unless that logic already holds node names.
        /// </summary>
        public QLogicViewModel()
            : this(new DeviceStateLogic())
        {

        }

        private Brush _onColor = new SolidColorBrush(Colors.Green);
        private Brush _offColor = new SolidColorBrush(Colors.DarkGray);
        private Brush _currentColor = new SolidColorBrush(Colors.DarkGray);

        private bool _currentState;

        private ObservableCollection<DeviceInfo> _deviceInfo = new ObservableCollection<DeviceInfo>();


        /// <summary>
        /// Order matters here. StateIndicationViewModel must exist before DeviceSelectionChanged
        /// uses it. The device list must be filled before the selection is pushed, or the indicator
        /// would see no selected devices.
        /// </summary>
        public QLogicViewModel(DeviceStateLogic stateLogic)
        {
            _stateLogic = stateLogic;
            _stateLogic.DeviceStateChanged += DeviceStateChanged;

            StateIndicationViewModel = new StateIndicationViewModel(_stateLogic);
            DeviceSelectionChangedCommand = new RelayCommand(param => DeviceSelectionChanged());

            //Process current device state
            DeviceStateChanged();

            PopulateDeviceSelectionInfo();
            DeviceSelectionChanged();
        }

        /// <summary>
        /// Unsubscribes before disposing the logic so no state event reaches this instance
        /// afterwards.
        /// </summary>
        public override void Dispose()
        {
            if (_stateLogic != null)
            {
                _stateLogic.DeviceStateChanged -= DeviceStateChanged;
                _stateLogic.Dispose();
                _stateLogic = null;
            }
            base.OnDispose();
        }

        [Category("Appearance")]
        [DisplayName("On Color")]
        [Description("The color of the system LED in the on state.")]
        [Editor(typeof(ColorEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [ColorEditorType(ColorEditorTypeAttribute.EditorTypes.Brush)]
        public Brush OnColor
        {
            get { return _onColor; }
            set
            {
                _onColor = value;
                // A new colour is applied at once only if it belongs to the current state;
                // otherwise it takes effect on the next state change.
                if (_currentState)
                    Color = _onColor;
            }
        }

        [Category("Appearance")]
        [DisplayName("Off Color")]
        [Description("The color of the system LED in the off state.")]
        [Editor(typeof(ColorEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [ColorEditorType(ColorEditorTypeAttribute.EditorTypes.Brush)]
        public Brush OffColor
        {
            get { return _offColor; }
            set
            {
                _offColor = value;
                if (!_currentState)
                    Color = _offColor;
            }
        }

        [Category("State Indication")]
        [DisplayName("On State Logic")]
        [Editor(typeof(DeviceStateLogicEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public DeviceStateLogic StateLogic
        {
            get { return _stateLogic; }
            // The old logic is unsubscribed and deactivated first. Assigning null leaves the
            // previous StateIndicationViewModel in place and activates nothing.
            set
            {
                RemoveStateIndicationEvents(_stateLogic);
                _stateLogic = value;
                if (_stateLogic != null)
                {
                    StateIndicationViewModel = new StateIndicationViewModel(_stateLogic);
                    DeviceSelectionChanged();
                    OnPropertyChanged(nameof(StateIndicationViewModel));
                }
                AddStateIndicationEvents(_stateLogic);
            }
        }

        private void AddStateIndicationEvents(DeviceStateLogic indication)
        {
            if (indication != null)
            {
                // Activates the logic and evaluates it once right away, so the LED reflects the
                // new logic without waiting for an event.
                indication.GoActive();
                indication.DeviceStateChanged += DeviceStateChanged;
                DeviceStateChanged();
            }
        }

        private void RemoveStateIndicationEvents(DeviceStateLogic indication)
        {
            if (indication != null)
            {
                indication.DeviceStateChanged -= DeviceStateChanged;
                indication.Deactivate();
            }
        }

        private void DeviceStateChanged()
        {
            // Evaluate gives the on/off state. DeviceState is re-announced because the node states
            // it summarises may have changed too.
            _currentState = _stateLogic.Evaluate();
            OnPropertyChanged(nameof(DeviceState));
            UpdateLEDStatus();
        }

        private void UpdateLEDStatus()
        {
            Color = _currentState ? _onColor : _offColor;
        }

        [Browsable(false)]
        public ICommand DeviceSelectionChangedCommand { get; private set; }

        private void DeviceSelectionChanged()
        {
            var list = new List<Node>();
            foreach (var item in _deviceInfo)
            {
                if(item.IsSelected)
                    list.Add(item.Node);
            }
            // Clearing every selection disables the state logic. The condition list is updated
            // only when at least one node is selected, so it keeps its last contents otherwise.
            StateIndicationViewModel.IsStateLogicEnabled = _deviceInfo.Any(item => item.IsSelected);
            if (list.Count > 0)
                StateIndicationViewModel.UpdateDeviceConditionList(list);
        }

        [Browsable(false)]
        public ObservableCollection<DeviceInfo> Devices
        {
            get { return _deviceInfo; }
            set
            {
                _deviceInfo = value;
                OnPropertyChanged("Devices");
            }
        }

        /// <summary>
        /// Appends without clearing, so calling it twice would duplicate entries. Busy nodes are
        /// left out. A node starts selected when the logic's node names contain its GetNodeString
        /// form.
        /// </summary>
        private void PopulateDeviceSelectionInfo()
        {
            foreach (Node node in NodeCollectionManager.Instance.RootNodeCollection)
            {
                if (!node.Busy)
                {
                    bool isSelected = false;
                    if (_stateLogic != null)
                    {
                        isSelected = _stateLogic.Nodes.Any(item => item.CompareTo(DeviceStateLogic.GetNodeString(node)) == 0);
                    }
                    _deviceInfo.Add(new DeviceInfo {IsSelected = isSelected, Node = node});
                }
            }
        }

        [Browsable(false)]
        public Brush Color
        {
            get { return _currentColor; }
            set
            {
                _currentColor = value;
                OnPropertyChanged(nameof(Color));
            }
        }

        [Browsable(false)]
        public string DeviceState
        {
            get
            {
                List<string> errCodes = new List<string>();
                bool offline = false;

                // Builds a newline-separated list of distinct non-Ok states, each formatted with a
                // trailing space. For example, two nodes in state X and one in state Y give "X ",
                // a newline, then "Y ".
                foreach (string nodeName in _stateLogic.Nodes)
                {
                    Node node = _stateLogic.GetNode(nodeName);
                    enDeviceState state = node.CurrentDeviceState;
                    if (state != enDeviceState.Ok)
                    {
                        string newStateStr = string.Format("{0} ", state);
                        if (!errCodes.Contains(newStateStr))
                        {
                            if (errCodes.Count > 0) errCodes.Add(Environment.NewLine);
                            errCodes.Add(newStateStr);
                        }
                    }
                    // Offline is only noted while no error has been found. Because any error makes
                    // the result the error list anyway, "Offline" appears only when every node is
                    // Ok and at least one is offline.
                    if (errCodes.Count == 0 && !node.Online)
                        offline = true;
                }

                if (errCodes.Count == 0 && offline)
                    errCodes.Add("Offline");

                // No watched nodes, or all nodes Ok and online, yields "Ok".
                return (errCodes.Count > 0) ? string.Join("", errCodes.ToArray()) : "Ok";
            }
        }

        /// <summary>
        /// Replaces the logic's node names with those of the currently selected devices, in the
        /// order they appear in Devices.
        /// </summary>
        public void UpdateNodesList()
        {
            StateLogic.Nodes.Clear();
            _deviceInfo.Where(item => item.IsSelected).ToList().ForEach(item =>
            {
                StateLogic.Nodes.Add(DeviceStateLogic.GetNodeString(item.Node));
            });
        }
    }
}
