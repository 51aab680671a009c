/*
 * Turns the state of one network device, chosen by NodeAddress, into the display values a bound
 * view reads: a state type, text, enable mode and colour. Handlers for discovery, node events, the
 * workflow state machine and the event aggregator update a set of private boolean flags and then
 * raise change notifications. Each notified property re-checks those flags against the ordered
 * rows of PMDeviceStateTable and takes the first row that fits. NodeAddress must be set before any
 * state property is read, because its setter attaches the stored node those properties use.
 * Dispose removes every handler the constructor added, plus the node's online-status handler.
 */
using System;
using System.Drawing;
using System.Text;
using Caliburn.Micro;
using Foundation;
using Foundation.Interfaces;
using AccessControl;
using Foundation.Events;
using NetworkSynchronization;
using EventLog;
using Utilities;

namespace Venue
{
    public class PMDeviceStateMediator : PropertyChangedBase,
                                 IDeviceStateMediator,
                                 IDisposable,
                                 IHandleModeChanged<IModeEnteredMessage>,
                                 IHandleModeChanged<IModeLeftMessage>,
                                 IHandle<IShowMatchedLEDsChangedMessage>,
                                 IHandle<RouteAudioChangedEvent>
    {
        #region Data Members

        /// <summary>
        /// Workflow flags that are matched against the table's IsOfflineMode, IsMatchedDevicesMode
        /// and IsSyncDevicesMode columns. ModeChange sets all three, and the NodeOffline handler
        /// and the NodeAddress setter also set the offline flag.
        /// </summary>
        private bool _isOfflineMode;
        private bool _isMatchedDevicesMode;
        private bool _isSyncDevicesMode;
        private bool _isConflict;
        private bool _isOnNetwork;
        private bool _isMatched;
        private bool _isSynchronized;
        /// <summary>
        /// Edge flags: one becomes true when its current flag goes from true to false, and is
        /// cleared when that flag returns to true or by ClearFlashingState. Rows with WasOnNetwork
        /// or WasSynchronized set are matched on these.
        /// </summary>
        private bool _wasOnNetwork;
        private bool _wasSynchronized;
        private bool _isDeviceStateVisible;
        #endregion

        #region Interface Implementations

        #region IDisposable Members

        /// <summary>
        /// Undoes each subscription made in the constructor and in AttachStorageNode; _node is
        /// checked because no node is attached until NodeAddress is first set.
        /// </summary>
        public void Dispose()
        {
            if (_node != null)
            {
                _node.INodeOnlineStatusChanged -= _node_INodeOnlineStatusChanged;
            }

            _ncmEvents.IsMatchedChanged -= _ncmEvents_IsMatchedChanged;
            _ncmEvents.LegacyNodeAddressChanged -= _ncmEvents_NodeAddressChanged;
            _ncmEvents.DeviceStateChanged -= this.OnDeviceStateChanged;
            _dm.NodeOnline -= _dm_NodeOnline;
            _dm.NodeOffline -= _dm_NodeOffline;

            _events.Unsubscribe(this);
            _stateEvents.Unsubscribe(this, PMPreShowWorkflow.Offline);
            _stateEvents.Unsubscribe(this, PMPreShowWorkflow.Lobby);
            _stateEvents.Unsubscribe(this, PMPreShowWorkflow.MatchingDevices);
        }

        #endregion

        #region IDeviceStateMediator Members


        /// <summary>
        /// The value is stored on DeviceLEDState.Instance, not in this object; the setter notifies
        /// only on a real change and then refreshes the derived state properties.
        /// </summary>
        public bool IsShowingMatchedLEDs
        {
            get { return DeviceLEDState.Instance.IsShowingMatchedLEDs; }
            set
            {
                if (DeviceLEDState.Instance.IsShowingMatchedLEDs != value)
                {
                    DeviceLEDState.Instance.IsShowingMatchedLEDs = value;
                    NotifyOfPropertyChange(() => IsShowingMatchedLEDs);
                    RaiseDeviceStateChanged();
                }
            }
        }


        public bool IsShowingUnmatchedLEDs
        {
            get { return DeviceLEDState.Instance.IsShowingUnmatchedLEDs; }
            set
            {
                if (DeviceLEDState.Instance.IsShowingUnmatchedLEDs != value)
                {
                    DeviceLEDState.Instance.IsShowingUnmatchedLEDs = value;
                    NotifyOfPropertyChange(() => IsShowingUnmatchedLEDs);
                    RaiseDeviceStateChanged();
                }
            }
        }


        /// <summary>
        /// Fixed value: the LED type of the matched table row is not used here.
        /// </summary>
        public DeviceStateLEDType DeviceStateLED
        {
            get { return DeviceStateLEDType.TriColor; }
        }

        public DeviceStateEnabledType DeviceStateEnabled
        {
            get { return DeviceStateRow.DeviceStateEnabled; }
        }

        /// <summary>
        /// Recomputed on every read; text, state, enable mode and colour all call it, so each read
        /// scans the table and may write a log entry.
        /// </summary>
        private DeviceStateMediatorRow DeviceStateRow
        {
            // Reading has side effects: when the attached node is online, matched, on-network and
            // synchronized are forced to true before matching, which also clears both edge flags.
            // _node must already be set, or this throws NullReferenceException.
            get 
            {
                //Default behaviors
                if (_node.Online)
                {
                    _isMatched = true;
                    SetIsOnNetwork(true);
                    SetIsSynchronized(true);
                }

                // Rows are tried in table order and the first one that fits wins, so earlier rows
                // take precedence over later, broader ones.
                foreach (var row in PMDeviceStateTable.StateTable)
                {
                    if (IsDeviceStateMatch(row))
                    {
                        return row;
                    }
                }

                // No row fits: the flag values are logged as an error under the node's address,
                // and then DefaultRow is returned.
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("Using default DeviceStateMediatorRow");
                sb.AppendLine("_isOfflineMode = " + _isOfflineMode.ToString());
                sb.AppendLine("_isMatchedDevicesMode = " + _isMatchedDevicesMode.ToString());
                sb.AppendLine("_isSyncDevicesMode = " + _isSyncDevicesMode.ToString());
                sb.AppendLine("_isConflict = "+_isConflict.ToString());
                sb.AppendLine("_isMatched = "+_isMatched.ToString());
                sb.AppendLine("_isSynchronized = " + _isSynchronized.ToString());
                TeltaNexLog.Log(_node.Address, logType.Error, logCategory.Tcp, logPriority.Normal, System.DateTime.Now, "DeviceStateRow", sb.ToString());

                return DefaultRow;
            }
        }

        /// <summary>
        /// Built fresh on each read from _isOnNetwork alone: on network gives DeviceDiscovered with
        /// "Discovered", otherwise DeviceMissing with "Uninitialized". Colour and enable mode keep
        /// the row type's defaults.
        /// </summary>
        private DeviceStateMediatorRow DefaultRow
        {
            get
            {
                return new DeviceStateMediatorRow
                {
                    DeviceState = _isOnNetwork ? DeviceStateType.DeviceDiscovered : DeviceStateType.DeviceMissing,
                    DeviceStateText = _isOnNetwork ? "Discovered" : "Uninitialized",
                    DeviceStateLED = DeviceStateLEDType.TriColor
                };
            }
        }

        /// <summary>
        /// A row field left null matches anything, and a field that is set must equal the current
        /// flag. For example, a row with only IsMatched and IsSynchronized set to true fits
        /// whenever both flags are true, whatever the mode flags are. After the flag test, every
        /// NodeCheck predicate must hold for the attached node; a null or empty list adds no
        /// condition.
        /// </summary>
        private bool IsDeviceStateMatch(DeviceStateMediatorRow row)
        {
            if ((row.IsOfflineMode.HasValue && (row.IsOfflineMode != _isOfflineMode)) ||
                (row.IsMatchedDevicesMode.HasValue && (row.IsMatchedDevicesMode != _isMatchedDevicesMode)) ||
                (row.IsSyncDevicesMode.HasValue && (row.IsSyncDevicesMode != _isSyncDevicesMode)) ||
                (row.IsConflict.HasValue && (row.IsConflict != _isConflict)) ||
                (row.IsOnNetwork.HasValue && (row.IsOnNetwork != _isOnNetwork)) ||
                (row.IsMatched.HasValue && (row.IsMatched != _isMatched)) ||
                (row.IsSynchronized.HasValue && (row.IsSynchronized != _isSynchronized)) ||
                (row.WasOnNetwork.HasValue && (row.WasOnNetwork != _wasOnNetwork)) ||
                (row.WasSynchronized.HasValue && (row.WasSynchronized != _wasSynchronized)))
            {
                return false;
            }

            if (row.NodeCheck != null)
            {
                return row.NodeCheck.TrueForAll(x=>x(_node));
            }

            return true;
        }

        public string DeviceStateText
        {
            get { return DeviceStateRow.DeviceStateText; }
        }

        public DeviceStateType DeviceState
        {
            get { return DeviceStateRow.DeviceState; }
        }

        /// <summary>
        /// Clears both edge flags so that rows keyed on WasOnNetwork or WasSynchronized stop
        /// matching. It notifies only if one of them was set, and it hides the state in every case.
        /// </summary>
        public void ClearFlashingState()
        {
            bool notify = false;
            if (_wasOnNetwork)
            {
                _wasOnNetwork = false;
                notify = true;
            }
            if (_wasSynchronized)
            {
                _wasSynchronized = false;
                notify = true;
            }

            if (notify)
            {
                RaiseDeviceStateChanged();
            }

            IsDeviceStateVisible = false;
        }

        public bool IsDeviceStateVisible
        {
            get { return _isDeviceStateVisible; }
            private set
            {
                _isDeviceStateVisible = value;
                NotifyOfPropertyChange(() => IsDeviceStateVisible);
            }
        }

        /// <summary>
        /// Transparent while the state is hidden, otherwise the colour of the current row.
        /// </summary>
        public Color DeviceStateColor
        {
            get
            {
                var color = DeviceStateRow.DeviceStateColor;
                var visible = IsDeviceStateVisible;
                return !IsDeviceStateVisible ? Color.Transparent : DeviceStateRow.DeviceStateColor;
            }
        }

        #endregion

        #region IHandleModeChanged<IModeLeftMessage> Members

        public void Handle(IModeLeftMessage message)
        {
            ResetSynchronized(message);
            ModeChange();
        }

        #endregion

        #region IHandleModeChanged<IModeEnteredMessage> Members

        public void Handle(IModeEnteredMessage message)
        {
            ResetSynchronized(message);
            ModeChange();
        }

        /// <summary>
        /// Entering or leaving any of the three subscribed workflow modes resets synchronization
        /// directly rather than through SetIsSynchronized, so no WasSynchronized edge is recorded.
        /// </summary>
        private void ResetSynchronized(IModeChangedMessage message)
        {
            if (message.CallingMode.Equals(PMPreShowWorkflow.Lobby) ||
                message.CallingMode.Equals(PMPreShowWorkflow.Offline) ||
                message.CallingMode.Equals(PMPreShowWorkflow.MatchingDevices))
            {
                _isSynchronized = false;
                _wasSynchronized = false;
            }
        }

        /// <summary>
        /// Rebuilds the mode flags from scratch. Offline mode sets only the offline flag and also
        /// drops the network and sync flags. AccessControl mode sets the matched-devices and
        /// sync-devices flags together. Any other mode leaves all three false.
        /// </summary>
        private void ModeChange()
        {
            setAllModesToFalse();

            if (_stateEvents.IsInMode(PMPreShowWorkflow.Offline))
            {
                _isOfflineMode = true;
                IsDeviceStateVisible = false;

                SetIsOnNetwork(false);
                SetIsSynchronized(false);
            }
            else if (_stateEvents.IsInMode(PMOnlineControl.AccessControl))
            {
                _isMatchedDevicesMode = true;
                _isSyncDevicesMode = true;
            }

            RaiseDeviceStateChanged();
        }

        private void setAllModesToFalse()
        {
            _isOfflineMode = false;
            _isMatchedDevicesMode = false;
            _isSyncDevicesMode = false;
        }

        #endregion

        #region IHandle<IShowMatchedLEDsChangedMessage> Members

        public void Handle(IShowMatchedLEDsChangedMessage message)
        {
            RaiseDeviceStateChanged();
        }

        #endregion

        #region IHandle<RouteAudioChangedEvent> Members

        public void Handle(RouteAudioChangedEvent message)
        {
            RaiseDeviceStateChanged();
        }

        #endregion

        #endregion

        #region Constructors and Initialization

        /// <summary>
        /// All six dependencies are required; if any is null, ArgumentNullException is thrown
        /// before any subscription is made. No node is attached here, so NodeAddress must be set
        /// afterwards.
        /// </summary>
        public PMDeviceStateMediator(INodeAggregator nodeAggregator, INodeEvents nodeEvents, IDiscoveryManager discoveryManager, IEventAggregator events, IStateMachine stateEvents, ProductInfoCollection prodInfo)
        {
            if ((nodeAggregator == null) ||
                (nodeEvents == null) ||
                (discoveryManager == null) ||
                (events == null) ||
                (stateEvents == null)||
                (prodInfo==null))
            {
                throw new ArgumentNullException("DeviceStateMediator constructor");
            }

            _ncm = nodeAggregator;
            _ncmEvents = nodeEvents;
            _dm = discoveryManager;
            _events = events;
            _stateEvents = stateEvents;
            _prodInfo = prodInfo;

            _ncmEvents.IsMatchedChanged += new IsMatchedChangedHandler(_ncmEvents_IsMatchedChanged);
            _ncmEvents.LegacyNodeAddressChanged += new LegacyNodeAddressChangedHandler(_ncmEvents_NodeAddressChanged);

            _ncmEvents.DeviceStateChanged += this.OnDeviceStateChanged;

            _dm.NodeOnline += _dm_NodeOnline;
            _dm.NodeOffline += _dm_NodeOffline;

            _events.Subscribe(this);
            _stateEvents.Subscribe(this, PMPreShowWorkflow.Offline);
            _stateEvents.Subscribe(this, PMPreShowWorkflow.Lobby);
            _stateEvents.Subscribe(this, PMPreShowWorkflow.MatchingDevices);
        }

        /// <summary>
        /// Discovery lost this device. Network and sync go false through the setters, so a previous
        /// true leaves the matching edge flag set, and the matched and conflict flags are cleared.
        /// The state stays visible only in MatchingDevices mode.
        /// </summary>
        private void _dm_NodeOffline(IDetectedNode node)
        {
            if (node.NodeAddress == NodeAddress)
            {
                SetIsOnNetwork(false);
                SetIsSynchronized(false);
                _isMatched = false;
                _isConflict = false;

                _isOfflineMode = _stateEvents.IsInMode(PMPreShowWorkflow.Offline);
                RaiseDeviceStateChanged();

                if (_stateEvents.IsInMode(PMPreShowWorkflow.MatchingDevices))
                {
                    IsDeviceStateVisible = true;
                }
                else
                {
                    IsDeviceStateVisible = false;
                }
            }
        }

        /// <summary>
        /// Acts only in MatchingDevices mode and ignores the event in other modes. CheckConflict
        /// then re-reads the discovery list, which decides the final on-network value.
        /// </summary>
        void _dm_NodeOnline(IDetectedNode node)
        {
            if ((node.NodeAddress == NodeAddress) &&
                _stateEvents.IsInMode(PMPreShowWorkflow.MatchingDevices))
            {
                _isOnNetwork = true;
                _wasOnNetwork = false;

                CheckConflict();

                RaiseDeviceStateChanged();
            }
        }

        /// <summary>
        /// Follows the device to its new address. The NodeAddress setter reattaches and refreshes,
        /// and a repeated AttachStorageNode still leaves a single online-status subscription
        /// because it unhooks before it hooks.
        /// </summary>
        void _ncmEvents_NodeAddressChanged(ushort nodeAddressOld, ushort nodeAddressNew)
        {
            if (nodeAddressOld == NodeAddress)
            {
                NodeAddress = nodeAddressNew;
                AttachStorageNode();
            }
        }

        /// <summary>
        /// Acts only when the reported matched value for this address differs from the cached one,
        /// then reruns the conflict check and notifies.
        /// </summary>
        void _ncmEvents_IsMatchedChanged(IAddressableDevice node)
        {
            if ((node.Address == NodeAddress) && (_isMatched != node.IsMatched))
            {
                _isMatched = node.IsMatched;
                CheckConflict();
                RaiseDeviceStateChanged();
            }
        }

        #endregion

        #region Managed Properties

        public ushort NodeAddress
        {
            get { return _nodeAddress; }
            set
            {
                // Order matters: AttachStorageNode must run first because the lines after it read
                // _node. Example: setting 12 when the aggregator has no node 12 throws from
                // AttachStorageNode, and _nodeAddress has already changed to 12.
                if (_nodeAddress != value)
                {
                    _nodeAddress = value;
                    AttachStorageNode();
                    _isOfflineMode = _stateEvents.IsInMode(PMPreShowWorkflow.Offline);
                    _isMatched = _node.IsMatched;
                    SetIsSynchronized(_node.Online);
                    NotifyOfPropertyChange(() => NodeAddress);
                    RaiseDeviceStateChanged();
                }
            }
        }

        #endregion

        #region Attached Storage Node behavior

        /// <summary>
        /// Moves the online-status subscription from the previous node to the node the aggregator
        /// holds for _nodeAddress, throws if there is none, then refreshes the network and conflict
        /// flags.
        /// </summary>
        private void AttachStorageNode()
        {
            if (_node != null)
            {
                _node.INodeOnlineStatusChanged -= _node_INodeOnlineStatusChanged;
            }

            _node = _ncm.GetByHiQnetAddress(_nodeAddress);
            if (_node == null)
            {
                throw new ArgumentNullException("DeviceStateMediator:NodeAddress: node is null");
            }

            _node.INodeOnlineStatusChanged += _node_INodeOnlineStatusChanged;

            CheckConflict();
        }

        /// <summary>
        /// If the event is for another node, the attached node's own online value is used instead;
        /// only a real change of the synchronized flag notifies.
        /// </summary>
        void _node_INodeOnlineStatusChanged(INode node)
        {
            bool isSynch;

            if (node.Address == NodeAddress)
            {
                isSynch = node.Online;
            }
            else
            {
                isSynch = (_node==null?false:_node.Online);
            }

            if (_isSynchronized != isSynch)
            {
                SetIsSynchronized(isSynch);

                RaiseDeviceStateChanged();
            }
        }

        /// <summary>
        /// A conflict means discovery reports a node online at this address whose class name is not
        /// equivalent to the stored node's. When nothing is online, _isOnNetwork is false and the
        /// &amp;&amp; stops before onlineNode is used. _node must be attached first.
        /// </summary>
        private void CheckConflict()
        {
            var onlineNode = _dm.GetOnlineNode(_nodeAddress);

            SetIsOnNetwork(onlineNode != null);

            _isConflict = _isOnNetwork && !_prodInfo.IsEquivalentClassName(onlineNode.ClassName, _node.ClassName);
        }

        #endregion

        /// <summary>
        /// Example: true then false sets _wasOnNetwork; false then false keeps whatever it held;
        /// any true clears it.
        /// </summary>
        private void SetIsOnNetwork(bool p)
        {
            if (_isOnNetwork && !p)
            {
                _wasOnNetwork = true;
            }
            _isOnNetwork = p;
            if (_isOnNetwork)
            {
                _wasOnNetwork = false;
            }
        }

        /// <summary>
        /// Same edge rule as SetIsOnNetwork, applied to the synchronized pair.
        /// </summary>
        private void SetIsSynchronized(bool p)
        {
            if (_isSynchronized && !p)
            {
                _wasSynchronized = true;
            }
            _isSynchronized = p;
            if (_isSynchronized)
            {
                _wasSynchronized = false;
            }
        }

        /// <summary>
        /// Ignores events for other addresses, events that arrive before a node is attached, and
        /// every event while the main workflow is Offline.
        /// </summary>
        private void OnDeviceStateChanged(ushort nodeAddress, enDeviceState deviceState)
        {
            if (_node == null || !_node.Address.Equals(nodeAddress) || _stateEvents.IsInMode(MainWorkflow.Offline))
                return;

            UpdateDeviceState();
        }

        /// <summary>
        /// Each flag is tested as a full bit mask, so a combined state that contains Error,
        /// CriticalError or FatalError shows the state, and any other state hides it. Notification
        /// follows for every change.
        /// </summary>
        private void UpdateDeviceState()
        {
            if (((_node.CurrentDeviceState & enDeviceState.CriticalError) == enDeviceState.CriticalError) ||
                ((_node.CurrentDeviceState & enDeviceState.Error) == enDeviceState.Error))
            {
                IsDeviceStateVisible = true;
            }
            else if ((_node.CurrentDeviceState & enDeviceState.FatalError) == enDeviceState.FatalError)
            {
                IsDeviceStateVisible = true;
            }
            else
            {
                IsDeviceStateVisible = false;
            }

            // For all state changes
            RaiseDeviceStateChanged();

        }

        /// <summary>
        /// These are the four properties computed from DeviceStateRow; IsShowing* and
        /// IsDeviceStateVisible raise their own notifications.
        /// </summary>
        private void RaiseDeviceStateChanged()
        {
            NotifyOfPropertyChange(() => DeviceStateText);
            NotifyOfPropertyChange(() => DeviceStateEnabled);
            NotifyOfPropertyChange(() => DeviceState);
            NotifyOfPropertyChange(() => DeviceStateColor);
        }

        #region Data Members

        private INodeAggregator _ncm;
        private INodeEvents _ncmEvents;
        private IDiscoveryManager _dm;
        private ushort _nodeAddress;
        private IEventAggregator _events;
        private IStateMachine _stateEvents;
        private ProductInfoCollection _prodInfo;

        /// <summary>
        /// Null until NodeAddress is first set; replaced whenever the address changes.
        /// </summary>
        private INode _node;

        #endregion
    }
}
