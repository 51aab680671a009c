namespace NetworkSynchronization
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using EventLog;
    using Foundation;
    using Foundation.Interfaces;
    using Utilities;

    /// <summary>
    /// Class holds custom attributes received from a device, storageNode and device state
    /// </summary>
    public class DeviceStateAttributes
    {
        /// <summary>
        /// The venue node this state belongs to; its Address is what lands in the Ok and
        /// NeedsSyncing lists.
        /// </summary>
        public INode StorageNode { get; set; }

        public IDetectedNode Device { get; set; }

        /// <summary>
        /// Drives the state machine in GetDeviceSyncInfo.DoUnitOfWork; only OK and
        /// NEEDS_PARAMETER_SYNC are sorted into lists, and the four in-progress states keep the
        /// session running.
        /// </summary>
        public DeviceStateEnum DeviceState { get; set; }

        /// <summary>
        /// Gates the move from WAITING_FOR_CONFIG to CHECK_STATE; until it is true the device waits
        /// and the session cannot finish.
        /// </summary>
        public bool DefaultConfigCreated { get; set; }
    }

    /// <summary>
    /// This class obtains the current state of the devices, compares
    /// them with the offline venue, and takes action depending
    /// on the results.
    /// </summary>
    public class GetDeviceSyncInfo : ThreadedAction
    {
        /// <summary>
        /// Holds a list of state objects, indexed by device address
        /// </summary>
        private readonly Dictionary<ushort, CheckDeviceState> _deviceStateThreads = new Dictionary<ushort, CheckDeviceState>();

        /// <summary>
        /// Filled on the discovery event thread and drained on the worker thread, so every access
        /// locks this list itself rather than _deviceStateThreads.
        /// </summary>
        private readonly List<CustomAttributeParams> _handleAttributes = new List<CustomAttributeParams>();

        private readonly IDiscoveryManager _discoveryManager;       // we will subscribe to this
        private readonly INodeAggregator _nodeAggregator;              // we will change this
        private readonly ICategorizeDevicesBySynchronizationNeeds deviceStateLists;
        private readonly IIQMessaging _messaging;                                       // we will use this
        private bool _isDisposed;
        private class CustomAttributeParams
        {
            public ushort NodeAddress { get; set; }
            public ushort ID { get; set; }
            public byte HiQnetDatatype { get; set; }
            public object Val { get; set; }
        }

        /// <summary>
        /// Returns a snapshot copy under the lock so callers can enumerate while the worker keeps
        /// changing the dictionary.
        /// </summary>
        public IEnumerable<CheckDeviceState> DeviceStateThreads {  get { lock(_deviceStateThreads) { return _deviceStateThreads.Values.ToArray(); } } }

        /// <summary>
        /// Default constructor
        /// </summary>
        public GetDeviceSyncInfo(IDiscoveryManager discoveryManager, INodeAggregator nodeAggregator, IIQMessaging messaging, ICategorizeDevicesBySynchronizationNeeds deviceStateLists)
        {
            // All four collaborators are used without further null checks, so a missing one fails
            // here instead of later on a background thread.
            if (discoveryManager == null || nodeAggregator == null || deviceStateLists == null || messaging == null)
                { throw new ArgumentNullException("GetDeviceSyncInfo constructor");}

            _discoveryManager = discoveryManager;
            _nodeAggregator = nodeAggregator;
            this.deviceStateLists = deviceStateLists;
            _messaging = messaging;

            // hook up to a delegate
            _discoveryManager.CustomAttributeReceived += new CustomAttributeReceivedHandler(_discoveryManager_CustomAttributeReceived);
        }

        /// <summary>
        /// Put offline SWL nodes in the device state list.
        /// This method is broken out from the constructor for unit testing purposes.
        /// </summary>
        public void Initialize()
        {
            lock (_deviceStateThreads)
                {
                // Dispose may already have cleared the dictionary and detached the event; adding
                // nodes then would create state objects nobody disposes.
                if (_isDisposed) { return; }
                AddOfflineNodesToCheckDeviceStateThreads();
                }
        }

        /// <summary>
        /// Set a flag in a specific state object to true to indicate that a default config
        /// has been created/sent for that device.
        /// </summary>
        public bool SetDefaultConfigCreated(ushort nodeAddress)
            {
            lock (_deviceStateThreads)
            {
                // Returns false for an address that has no state object, such as a node that was
                // already matched and so never added.
                if (!_deviceStateThreads.ContainsKey(nodeAddress))
                    { return (false); }
                _deviceStateThreads[nodeAddress].DeviceStateAttr.DefaultConfigCreated = true;
            }
            return (true);
        }

        /// <summary>
        /// Check if all threads are complete
        /// </summary>
        private bool AllCheckDeviceStatesCompleted
        {
            get
            {
                // Reads the dictionary without locking; callers must already hold the
                // _deviceStateThreads lock, as DoUnitOfWork does. With no entries this is true, so
                // an empty venue finishes on the first pass.
                foreach (CheckDeviceState item in _deviceStateThreads.Values)
                {
                    switch (item.DeviceStateAttr.DeviceState)
                    {
                        case DeviceStateEnum.REQUEST_ATTRIBUTES:
                        case DeviceStateEnum.START_DEVICE_CHECK:
                        case DeviceStateEnum.WAITING_FOR_CONFIG:
                        case DeviceStateEnum.CHECK_STATE:
                            return false;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Call this method iteratively until all threads are completed. This is also the method
        /// that handles asynchronous data received from a device.
        /// </summary>
        protected override bool DoUnitOfWork()
        {
            lock (_deviceStateThreads)
                {
                // Returning false ends the base-class loop, so work stops once Dispose has run.
                if (_isDisposed) { return (false); }

                //handle what is received asynchronously
                ProcessAttributesReceived();

                // Spin through our list of custom attribute queries and/or requests
                foreach (CheckDeviceState deviceThread in _deviceStateThreads.Values)
                {
                    // The three steps run in this order on the same pass, so a non-SWL node goes
                    // from REQUEST_ATTRIBUTES to START_DEVICE_CHECK to WAITING_FOR_CONFIG, and if
                    // DefaultConfigCreated is set it reaches CHECK_STATE and its thread starts
                    // within one call.
                    ProcessRequestAttributesState(deviceThread);
                    ProcessStartDeviceCheckState(deviceThread);
                    ProcessWaitingForConfigState(deviceThread);
                }

                if (AllCheckDeviceStatesCompleted) //if so shut down (through the base class)
                {
                    // Lists are filled only once, after no state is still in progress, so every
                    // node is counted exactly once.
                    PopulateDeviceStateLists();
                    // The success result carries default code and severity, unlike the warning
                    // CheckDeviceState adds on its fallback path.
                    _results.Add(new ThreadedActionResult() { Code = default(ThreadedActionResult.Codes), SeverityLevel = default(ThreadedActionResult.Severity), Message = this.ToString() } );
                    return false;
                }
                }

            return true;
        }

        private void PopulateDeviceStateLists()
        {

            foreach (CheckDeviceState state in _deviceStateThreads.Values)
            {
                switch (state.DeviceStateAttr.DeviceState)
                {
                    case DeviceStateEnum.OK:
                        this.deviceStateLists.Ok.Add(state.DeviceStateAttr.StorageNode.Address);
                        break;
                    case DeviceStateEnum.NEEDS_PARAMETER_SYNC:
                        this.deviceStateLists.NeedsSyncing.Add(state.DeviceStateAttr.StorageNode.Address);
                        break;
                    default:
                        break;
                }
            }

            // A RALRAREX device in the aggregator root with no state object is reported missing.
            // Matched nodes never get a state object, so this decision rests on the aggregator's
            // contents.
            foreach (var item in _nodeAggregator.Root)
            {
                var node = item as INode;
                if (node != null && RALRAREXNodeIDHelpers.IsRALRAREXDevice(node.ClassID))
                {
                    if (!_deviceStateThreads.ContainsKey(node.Address))
                    {
                        this.deviceStateLists.Missing.Add(node.Address);
                    }
                }
            }

        }

        /// <summary>
        /// Read attributes from a queue, process them, clear the queue
        /// </summary>
        private void ProcessAttributesReceived()
        {
            CustomAttributeParams[] attrs = null;
            // Swap the queue out under its own lock, then handle the items outside it, so the
            // event handler is blocked only for the copy.
            lock (_handleAttributes)
            {
                attrs = _handleAttributes.ToArray();
                _handleAttributes.Clear();
            }

            foreach (CustomAttributeParams item in attrs)
            {
                HandleCustomAttributeReceived(item);
            }
        }


        private void ProcessStartDeviceCheckState(CheckDeviceState deviceThread)
        {
            DeviceStateAttributes attr = deviceThread.DeviceStateAttr;

            if (attr.DeviceState == DeviceStateEnum.START_DEVICE_CHECK)
            {
                attr.DeviceState = DeviceStateEnum.WAITING_FOR_CONFIG;
            }

        }

        private void ProcessWaitingForConfigState(CheckDeviceState deviceThread)
        {

            DeviceStateAttributes attr = deviceThread.DeviceStateAttr;

            if (attr.DeviceState == DeviceStateEnum.WAITING_FOR_CONFIG)
            {
                if (attr.DefaultConfigCreated)
                {
                    //start the check device state thread
                    attr.DeviceState = DeviceStateEnum.CHECK_STATE;
                    deviceThread.Start();
                }
            }
        }

        private void ProcessRequestAttributesState(CheckDeviceState deviceThread)
        {
            DeviceStateAttributes attr = deviceThread.DeviceStateAttr;

            if (attr.DeviceState == DeviceStateEnum.REQUEST_ATTRIBUTES)
            {
                // SWL nodes stay in REQUEST_ATTRIBUTES here; nothing in the shown code moves them
                // on, and while they do, AllCheckDeviceStatesCompleted stays false.
                if (!(attr.StorageNode is ISoundwebLondonNode))
                {
                    attr.DeviceState = DeviceStateEnum.START_DEVICE_CHECK;
                }
            }
        }

        //populate device state list with those SWL nodes that are offline
        private void AddOfflineNodesToCheckDeviceStateThreads()
        {
            foreach (INode node in _nodeAggregator.VenueNodes) //These were read from a venue file
            {
                var nodeToAdd = _nodeAggregator.GetByElementKey(node.Key) as INode;
                // Only unmatched nodes are tracked. Keying by Address means a later node with the
                // same address replaces an earlier one.
                if (nodeToAdd != null && !nodeToAdd.IsMatched)
                {
                            _deviceStateThreads[node.Address] = new CheckDeviceState(nodeToAdd);
                }
            }
        }

        private void _discoveryManager_CustomAttributeReceived(
            ushort deviceAddress, string className, ushort classID, ushort attributeID,
            byte hiQnetDatatype, object val)
        {
            // Raised on the discovery manager's thread, so only the queue is touched here;
            // processing happens on the worker under the main lock.
            lock (_handleAttributes)
            {
                _handleAttributes.Add(new CustomAttributeParams() { NodeAddress = deviceAddress, ID = attributeID, HiQnetDatatype = hiQnetDatatype, Val = val });
            }
        }

        /// <summary>
        /// Look up the state of the _deviceStateThreads item that the attribute came from.
        /// </summary>
        private void HandleCustomAttributeReceived(CustomAttributeParams item)
        {
            // Attributes from devices not being tracked are dropped.
            if (!_deviceStateThreads.ContainsKey(item.NodeAddress))
                {return;}

            var deviceState = _deviceStateThreads[item.NodeAddress];
            var state = deviceState.DeviceStateAttr.DeviceState;
        }

        /// <summary>
        /// Placeholder for reporting an invalid descriptor in the device.
        /// </summary>
        private static void ReportInvalidMarker(ushort nodeID, byte[] invalidMarkerBytes)
            {
            }

        public override void Dispose()
        {
            // Setting the flag before taking the lock lets DoUnitOfWork and Initialize see it and
            // return before touching a cleared dictionary.
            if (_isDisposed) { return; }
            _isDisposed = true;
            base.Dispose();

            lock (_deviceStateThreads)
                {
                // Unsubscribe before disposing children so no new attributes arrive for this
                // object.
                _discoveryManager.CustomAttributeReceived -= new CustomAttributeReceivedHandler(_discoveryManager_CustomAttributeReceived);

                foreach (var item in _deviceStateThreads.Values)
                    {
                    item.Dispose();
                    }
                                        _deviceStateThreads.Clear();
                }

        }
    }
}
