/*
 * Plays the part of one device node on the network. NodeBot wraps a Storage.Node, answers incoming
 * requests (attributes, discovery, hello queries, subscriptions, state-variable get and set) and
 * pushes updates to the peers that have said hello. Per-peer state lives in _hiQnetAppState, keyed
 * by the peer's node ID: ReceiveHelloQuery creates an entry, goodbyes remove it, and subscriptions
 * are recorded only while an entry exists. DoStateMachine must be called periodically with the
 * current time; each call steps signal generators, flushes dirty attributes, sends metered values,
 * releases queued MAC-table replies and resends discovery. Most members take lock(this), so
 * message handlers and the timer pass run one at a time.
 */
using AccessControl;
using Foundation;
using Foundation.Interfaces;
using HiQnetListener;
using TELTANEX.VALRIBEX.Networking;
using static TELTANEX.VALRIBEX.Networking.Router;
using TELTANEX.VALRIBEX.Storage;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Utilities;

namespace LoadSimApp
{
    using Storage = TELTANEX.VALRIBEX.Storage; // inside the namespace: TELTANEX also holds a top-level namespace Storage
    /// <summary>
    /// Sorts by node address through IComparable, and on Dispose detaches the event handlers
    /// attached in the constructor and disposes the wrapped node.
    /// </summary>
    public class NodeBot : IDisposable, IComparable<NodeBot>
    {
        /// <summary>
        /// One entry per peer that sent a hello query, keyed by the peer's node ID. A repeated
        /// hello from the same peer replaces its entry and throws away that peer's subscriptions,
        /// generators and queued MAC tables.
        /// </summary>
        private Dictionary<ushort, HiQnetAppState> _hiQnetAppState = new Dictionary<ushort, HiQnetAppState>();
        private Storage.Node _node;
        private IQMessaging _messaging;
        /// <summary>
        /// Frames this class builds by hand (hello replies, directed disco, venue table, event log
        /// entries) go out through this connection rather than through _messaging.
        /// </summary>
        private GUIConnection _guiConnection;
        /// <summary>
        /// Subscribe-all settings for one peer. DoStateMachine and ReceiveMultiSvSet test
        /// ChangeType bits to decide what to push, and the sensor rate doubles as the peer's meter
        /// rate through HiQnetAppState.MeterSubscriptionRate.
        /// </summary>
        private class SVSubscribeAllData
        {
            private bool _isActive = false;
            /// <summary>
            /// Node 0 until a subscribe-all arrives; ReceiveMultiSvSet and the subscribe handler
            /// build forwarding addresses from this node number even while it is still 0.
            /// </summary>
            private IQNetAddress _subscriberAddress = new IQNetAddress(0);
            /// <summary>
            /// Bits 0, 1 and 2 set, value 7. Bit 0 gates forwarding every SV in ReceiveMultiSvSet,
            /// and bit 1 gates the periodic sensor push in DoStateMachine; bit 2 is not tested in
            /// this class.
            /// </summary>
            private byte _changeType = (1 << 0) | (1 << 1) | (1 << 2);
            /// <summary>
            /// Default 50 ms, equal to one timer period, so metered data goes out on every
            /// DoStateMachine pass until a different rate is set.
            /// </summary>
            private int _sensorRate = 1 * 50;
            private ushort _subscriptionFlags = 1;

            public bool IsActive
            {
                get { return _isActive; }
                set { _isActive = value; }
            }
            public IQNetAddress SubscriberAddress
            {
                get { return _subscriberAddress; }
                set { _subscriberAddress = value; }
            }
            public byte ChangeType
            {
                get { return _changeType; }
                set { _changeType = value; }
            }
            public int SensorRate
            {
                get { return _sensorRate; }
                set
                {
                    _sensorRate = value;
                    // Out-of-range requests are pinned first: 20 becomes 50 and 900 becomes 500.
                    if (_sensorRate < 50)
                        _sensorRate = 50;
                    else if (_sensorRate > 500)
                        _sensorRate = 500;

                    // Then rounded down to a multiple of 50 ms: 137 / 50 = 2.74, floor 2, times 50
                    // gives 100. Every stored rate is therefore one of 50, 100, ... 500.
                    _sensorRate = ((int)Math.Floor((double)_sensorRate / 50)) * 50;
                }
            }
            /// <summary>
            /// Stored copy of the request flags; ReceiveSvSubscribeAll tests the incoming value,
            /// not this field.
            /// </summary>
            public ushort SubscriptionFlags
            {
                get { return _subscriptionFlags; }
                set { _subscriptionFlags = value; }
            }
        }
        /// <summary>
        /// Makes Dispose run its body at most once, whether it is reached through Dispose() or the
        /// finalizer.
        /// </summary>
        private bool _alreadyDisposed;
        private int _maxMessageSize;
        /// <summary>
        /// Address the node had before its last change; the address-changed handler sends goodbyes
        /// from this value so peers hear from the address they knew.
        /// </summary>
        private ushort _oldNodeID;
        /// <summary>
        /// Backing counter for SequenceNumber; it starts at 0, so the first read returns 1.
        /// </summary>
        private int _sequenceNumber;
        /// <summary>
        /// Off until ToggleSignalGeneration turns it on; DoStateMachine changes sensor values only
        /// while it is true.
        /// </summary>
        private bool _signalGeneration = false;
        private ushort _dpdaPosition;
        /// <summary>
        /// A pending MAC-table SV set for one destination address, queued per peer and replayed
        /// through ReceiveMultiSvSet when DoStateMachine's 5 s delay expires.
        /// </summary>
        public class DPDAMacAddrTableEntry
        {
            private IQNetAddress _addr;
            private SV_DATA_VAL[] _svs;
            public IQNetAddress Addr { get { return _addr; } }
            public SV_DATA_VAL[] Svs { get { return _svs; } }
            /// <summary>
            /// svs must not be null, since its Length is read before anything else.
            /// </summary>
            public DPDAMacAddrTableEntry(IQNetAddress addr, SV_DATA_VAL[] svs)
            {
                // Builds new IQNetAddress and SV_DATA_VAL instances and a new array, so the queued
                // entry does not hold the caller's array.
                _addr = new IQNetAddress(addr);
                _svs = new SV_DATA_VAL[svs.Length];
                for (int i = 0; i < svs.Length; i++)
                {
                    _svs[i] = new SV_DATA_VAL(svs[i]);
                }
            }
        }

        /// <summary>
        /// Everything NodeBot tracks for one peer: keep-alive timing, queued MAC-table replies,
        /// subscribe-all settings, individual SV subscriptions and the signal generators created at
        /// hello time.
        /// </summary>
        private class HiQnetAppState
        {
            private ushort _nodeID;
            private DateTime _keepAliveTime = DateTime.MinValue;
            /// <summary>
            /// MinValue means the first DoStateMachine pass after the hello already finds the 5 s
            /// delay expired and restarts the clock from that pass.
            /// </summary>
            private DateTime _dpdaMACAddrTableTime = DateTime.MinValue;
            /// <summary>
            /// Keyed by destination address, so a newer table for the same address replaces the
            /// queued one before it is sent.
            /// </summary>
            private Dictionary<IQNetAddress, DPDAMacAddrTableEntry> _macAddrTableEntry = new Dictionary<IQNetAddress, DPDAMacAddrTableEntry>();
            private SVSubscribeAllData _subscribeAll = new SVSubscribeAllData();
            /// <summary>
            /// Keys are "address:svid" strings built by MakeSubscribeSVKey from the object address
            /// on this node and the SV ID.
            /// </summary>
            private Dictionary<string, SUBSCRIBE_DATA> _subscribeSV = new Dictionary<string, SUBSCRIBE_DATA>();
            /// <summary>
            /// Keys are "address_svid" strings built in SetupSigGenForThisObject; the values are
            /// what DoStateMachine iterates when generating.
            /// </summary>
            private Dictionary<string, SVSignalGeneratorState> _sigGenState = new Dictionary<string, SVSignalGeneratorState>();
            /// <summary>
            /// Counts DoStateMachine passes since the last metered send; it is incremented on every
            /// pass and reset to 0 once SubscriptionTick * TIMER_PERIOD reaches
            /// MeterSubscriptionRate.
            /// </summary>
            private int _subscriptionTick;
            /// <summary>
            /// Spacing the tick count is multiplied by to compare against a rate in milliseconds;
            /// it only stays accurate if DoStateMachine really runs at this interval.
            /// </summary>
            public readonly int TIMER_PERIOD = 50; // ms

            public Dictionary<string, SVSignalGeneratorState> SigGenState { get { return _sigGenState; } }
            public Dictionary<string, SUBSCRIBE_DATA> SubscribeSV { get { return _subscribeSV; } }
            public SVSubscribeAllData SubscribeAll { get { return _subscribeAll; } }
            public int SubscriptionTick { get { return _subscriptionTick; } set { _subscriptionTick = value; } }
            public DateTime KeepAliveTime { get { return _keepAliveTime; } set { _keepAliveTime = value; } }
            public DateTime DPDAMACAddrTableTime { get { return _dpdaMACAddrTableTime; } set { _dpdaMACAddrTableTime = value; } }
            public Dictionary<IQNetAddress, DPDAMacAddrTableEntry> MacAddrTableEntry { get { return _macAddrTableEntry; } }
            public ushort NodeID { get { return _nodeID; } set { _nodeID = value; } }
            /// <summary>
            /// Shares storage with SubscribeAll.SensorRate, so any value set here goes through its
            /// 50..500 clamp and rounding, and a rate from an individual SV subscription also
            /// changes the subscribe-all rate.
            /// </summary>
            public int MeterSubscriptionRate
            {
                get { return _subscribeAll.SensorRate; }
                set { _subscribeAll.SensorRate = value; }
            }

            /// <summary>
            /// Starts the keep-alive clock at creation, so the first directed disco to this peer
            /// goes out about 10 s after the hello.
            /// </summary>
            public HiQnetAppState(ushort nodeID)
            {
                _nodeID = nodeID;
                _keepAliveTime = DateTime.Now;
            }
        }
        /// <summary>
        /// Drives one sensor or thermal SV up and down in random-sized steps, bouncing off its min
        /// and max. One instance exists per qualifying SV per peer, but DoStateMachine only steps
        /// the first peer's set.
        /// </summary>
        private class SVSignalGeneratorState
        {
            private IQNetAddress _address;
            private ushort _svid;
            /// <summary>
            /// The seed mixes the address hash with the bitwise complement of the SV ID, e.g. svid
            /// 5 gives ~5 = -6; runs repeat only as far as IQNetAddress.GetHashCode returns the
            /// same value.
            /// </summary>
            private Random _rand; // deterministic, so that repeatable every time
            /// <summary>
            /// -1 means no direction yet; LastDeltaDirection draws 0 or 1 on first read.
            /// </summary>
            private int _lastDeltaDirection = -1; // 0 for down, 1 for up
            /// <summary>
            /// -1 means a fresh step size must be drawn on the next DeltaPercent read.
            /// </summary>
            private int _lastDeltaPercent = -1;
            private Storage.Object _obj;

            public SVSignalGeneratorState(IQNetAddress address, ushort svid, Storage.Object obj)
            {
                _address = address;
                _svid = svid;
                _obj = obj;
                _rand = new Random(_address.GetHashCode() ^ ~_svid);
            }

            public IQNetAddress Address { get { return _address; } }
            public Storage.Object Obj { get { return _obj; } }
            public ushort Svid { get { return _svid; } }
            private int LastDeltaDirection
            {
                get
                {
                    // The direction is drawn once and then kept until NextValue flips it at a
                    // bound.
                    if (_lastDeltaDirection < 0)
                    {
                        _lastDeltaDirection = _rand.Next() % 2;
                    }
                    return _lastDeltaDirection;
                }
            }
            /// <summary>
            /// Every read changes state: the first read draws a size, later reads count it down by
            /// one, so a run of steps shrinks, e.g. 17, 16, 15.
            /// </summary>
            private int DeltaPercent
            {
                get
                {
                    if (_lastDeltaPercent < 0)
                    {
                        // Random.Next(10, 20) returns 10 to 19, the upper limit being exclusive.
                        _lastDeltaPercent = _rand.Next(10, 20);
                    }
                    else
                    {
                        // A value of 0 on entry is decremented to -1 and returned, and the
                        // following read then draws a new size.
                        _lastDeltaPercent--;
                    }
                    return _lastDeltaPercent;
                }
            }

            /// <summary>
            /// Moves sv one step in the current direction: the step is DeltaPercent percent of the
            /// current value plus 1 for bytes or plus 0.5 for floats, so a zero value still moves.
            /// Crossing a bound pins the value to that bound, reverses the direction and forces a
            /// new step size; other data types are left unchanged.
            /// </summary>
            internal void NextValue(StateVariable sv)
            {
                // only bytes and floats are hacked
                eSvValueTypes type = sv.DataType;
                switch (type)
                {
                    case eSvValueTypes.U8:
                        {
                            // Min, max and value are widened to int so the arithmetic can
                            // overshoot 255 or drop below 0 before the bound check catches it.
                            int min = (byte)sv.Min;
                            int max = (byte)sv.Max;
                            int value = (byte)sv.Value;

                            if (LastDeltaDirection == 1) // up
                            {
                                // Up from 100 with DeltaPercent 15: 15 * 100 / 100 + 1 = 16,
                                // giving 116. Integer division drops fractions, so from 5 the step
                                // is 0 + 1 and the value becomes 6.
                                value += (DeltaPercent * value / 100) + 1;
                                // Past max, the stored value is max itself rather than the
                                // overshoot, so the next step starts from the bound.
                                if (value > max)
                                {
                                    sv.LoadSimFastSetValueByte((byte)max);
                                    _lastDeltaDirection = 0; // now make it go down
                                    _lastDeltaPercent = -1; // make sure _rand value is set
                                }
                                else
                                {
                                    sv.LoadSimFastSetValueByte((byte)value);
                                }
                            }
                            else // down
                            {
                                // Down from 116 with DeltaPercent 14: 14 * 116 = 1624, / 100 = 16,
                                // plus 1 is 17, giving 99.
                                value -= (DeltaPercent * value / 100) + 1;
                                if (value < min)
                                {
                                    sv.LoadSimFastSetValueByte((byte)min);
                                    _lastDeltaDirection = 1; // now make it go up
                                    _lastDeltaPercent = -1; // make sure _rand value is set
                                }
                                else
                                {
                                    sv.LoadSimFastSetValueByte((byte)value);
                                }
                            }
                        }
                        break;
                    case eSvValueTypes.Float:
                    case eSvValueTypes.Double:
                        {
                            float min = Convert.ToSingle(sv.Min);
                            float max = Convert.ToSingle(sv.Max);
                            // Only the local min and max are replaced; the SV's own Min and Max
                            // are not written.
                            if (max <= min) // do not divide by zero
                            {
                                min = 0; max = 100; // assume 0 - 100.0%
                            }
                            float value = Convert.ToSingle(sv.Value);
                            // Clamping first keeps the percentage step based on an in-range value
                            // when the stored one lies outside the bounds.
                            if (value < min) value = min;
                            if (value > max) value = max;

                            if (LastDeltaDirection == 1) // up
                            {
                                // Up from 40.0 with DeltaPercent 12: 12 * 40 / 100 + 0.5 = 5.3,
                                // giving 45.3.
                                value += (float)(((float)DeltaPercent * (float)value / (float)100.0) + 0.5);
                                if (value > max)
                                {
                                    sv.LoadSimFastSetValueFloat(max);
                                    _lastDeltaDirection = 0; // now make it go down
                                    _lastDeltaPercent = -1; // make sure _rand value is set
                                }
                                else
                                {
                                    sv.LoadSimFastSetValueFloat(value);
                                }
                            }
                            else // down
                            {
                                // Down from 45.3 with DeltaPercent 11: 11 * 45.3 / 100 + 0.5 is
                                // about 5.48, giving about 39.8.
                                value -= (float)(((float)DeltaPercent * (float)value / (float)100.0) + 0.5);
                                if (value < min)
                                {
                                    sv.LoadSimFastSetValueFloat(min);
                                    _lastDeltaDirection = 1; // now make it go up
                                    _lastDeltaPercent = -1; // make sure _rand value is set
                                }
                                else
                                {
                                    sv.LoadSimFastSetValueFloat(value);
                                }
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Ties the bot to its node and messaging, marks the node not busy and online, and
        /// subscribes to the node and bridging events that Dispose later removes. With a venue file
        /// entry, its venue data is applied through ReceiveSetAttributes as a set from this node to
        /// itself, which fills VenueData and the cached container fields.
        /// </summary>
        public NodeBot(Node node, Foundation.DeviceDataForLoading venueFileNode, int maxMessageSize, string softwareVersion, IQMessaging messaging, GUIConnection guiConnection)
        {
            _node = node;
            _maxMessageSize = maxMessageSize;
            _node.NodeManager.SoftwareVersion = softwareVersion;
            _messaging = messaging;
            // Starts equal to the current address, so the first address change says goodbye from
            // the address the bot was created with.
            _oldNodeID = node.Address;
            _guiConnection = guiConnection;
            _node.BusyClear();
            _node.Online = true;

            _node.NodeOnlineStatusChanged += new Node.NodeOnlineStatusChangedHandler(_node_NodeOnlineStatusChanged);
            _node.SyncFinished += new Storage.Node.NodeSyncFinishedHandler(_node_SyncFinished);
            _node.NodeNameChanged += new Storage.Node.NodeNameChangedHandler(_node_NodeNameChanged);
            _node.NodeBusyStatusChanged += new Storage.Node.NodeBusyStatusChangedHandler(_node_NodeBusyStatusChanged);
            _node.NodeAddressChanged += new Storage.Node.NodeAddressChangedHandler(_node_NodeAddressChanged);
            _messaging.ReceiveBridging += new IQMessaging.ReceiveBridgingHandler(_messaging_ReceiveBridging);

            if (venueFileNode != null)
            {
                // Attributes apply in array order: the serialized venue data is stored first, and
                // the container cases that follow deserialize it and write their field back. Only
                // ContainerPosition.Y is passed, so a Y of 3 becomes the point (0, 3) on a
                // little-endian machine.
                ReceiveSetAttributes(new ATTRIB_DATA[] {
                        new ATTRIB_DATA(eNmAttributes.NmDnstrmDevListData, eSvValueTypes.ByteBuff, venueFileNode.VenueData.Serialize()),
                        new ATTRIB_DATA(eNmAttributes.NmDnstrmDevContainerId, eSvValueTypes.U16, venueFileNode.VenueData.ContainerId),
                        new ATTRIB_DATA(eNmAttributes.NmDnstrmDevContainerPosition, eSvValueTypes.U16, (ushort)venueFileNode.VenueData.ContainerPosition.Y),
                        new ATTRIB_DATA(eNmAttributes.NmDnstrmDevContainerType, eSvValueTypes.U16, (ushort)(int)venueFileNode.VenueData.ContainerType),
                        new ATTRIB_DATA(eNmAttributes.NmDnstrmDevContainerGuid, eSvValueTypes.ByteBuff, venueFileNode.VenueData.ContainerGuid.ToByteArray()),
                    },
                    new IQNetAddress(NodeAddress), new IQNetAddress(NodeAddress), 0);
            }
        }

        /// <summary>
        /// Unlike ReceiveSetAddress, which assigns AddressSetAndFireNotification, this setter
        /// assigns Node.Address directly.
        /// </summary>
        public ushort NodeAddress
        {
            get
            {
                // lock(this) is reentrant on the same thread, so locked members such as
                // DoStateMachine can read these locked properties without deadlocking.
                lock (this)
                {
                    return _node.Address;
                }
            }
            set
            {
                lock (this)
                {
                    _node.Address = value;
                }
            }
        }

        public Storage.Node Device
        {
            get
            {
                lock (this)
                {
                    return _node;
                }
            }
        }

        public byte[] SerialNumber
        {
            get
            {
                lock (this)
                {
                    return _node.NodeManager.SerialNumber;
                }
            }
        }

        public int MaxMessageSize
        {
            get
            {
                lock (this)
                {
                    return _maxMessageSize;
                }
            }
        }

        /// <summary>
        /// True when the node's class ID is in the application's DPDA class ID list;
        /// UpdateDPDAEncoderSVs and SendMACAddrTable(byte[]) do nothing for other nodes.
        /// </summary>
        public bool IsDPDA
        {
            get
            {
                lock (this)
                {
                    return Utilities.TeltaNexApplication.DPDAClassIDs.Contains(_node.ClassID);
                }
            }
        }

        public ushort DPDAPosition
        {
            get
            {
                lock (this)
                {
                    return _dpdaPosition;
                }
            }
            set
            {
                lock (this)
                {
                    _dpdaPosition = value;
                }
            }
        }

        /// <summary>
        /// Snapshot of this node's address, position and the four rotary encoder SVs 14 to 17 on
        /// object 0x10100. UpdateDPDAEncoderSVs writes the same four SVs back, so the two members
        /// form a read and write pair.
        /// </summary>
        public LoadSim.DPDAInfo DPDAInfo
        {
            get
            {
                lock (this)
                {
                    LoadSim.DPDAInfo res = new LoadSim.DPDAInfo();

                    res.NodeID = NodeAddress;
                    res.Position = DPDAPosition;
                    Storage.Object obj = _node.FindObjectByAddressLegacy(new IQNetAddress(NodeAddress, 0x10100u), false); // Rotary
                    if (obj != null)
                    {
                        // Each encoder SV is read only if the object holds it; a missing one
                        // leaves that field at the DPDAInfo default.
                        if (obj.StateVariables.Contains((ushort)14))
                        {
                            res.DPDAMechAddrRotaryEnc1SVID = (byte)obj.StateVariables[(ushort)14].Value;
                        }
                        if (obj.StateVariables.Contains((ushort)15))
                        {
                            res.DPDAMechAddrRotaryEnc2SVID = (byte)obj.StateVariables[(ushort)15].Value;
                        }
                        if (obj.StateVariables.Contains((ushort)16))
                        {
                            res.DPDAMechAddrRotaryEnc3SVID = (byte)obj.StateVariables[(ushort)16].Value;
                        }
                        if (obj.StateVariables.Contains((ushort)17))
                        {
                            res.DPDAMechAddrRotaryEnc4SVID = (byte)obj.StateVariables[(ushort)17].Value;
                        }
                    }
                    return res;
                }
            }
        }
        /// <summary>
        /// Builds a new discovery frame from this node to the broadcast address on every read;
        /// MakeAndSendDisco takes that frame and readdresses it, so changes here affect both
        /// broadcast and directed disco.
        /// </summary>
        public IQFRAME BroadcastDisco
        {
            get
            {
                lock (this)
                {
                    IQFRAME frame = new IQFRAME();
                    frame.Header.Version = IQTCP.IQNET_CURRENT_VERSION;
                    frame.Header.Src = new IQNetAddress(Device.Address, 0);  //From Device
                    frame.Header.Dest = new IQNetAddress(SockConst.BROADCAST_NODEADDR, 0);     //To the broadcast address
                    frame.Header.Method = 0;
                    frame.Header.Flags = FLAGS.IQMSGFLAG_INFORMATION; //UDP is unreliable! do not set guaranteed
                    M_IQDATA_DISCO msg = new M_IQDATA_DISCO();
                    msg.Node = Device.Address;
                    msg.KeepAlivePeriod = 10000;
                    msg.Cost = 1;
                    // A MaxMessageSize of 0 is sent as 65535; ReceiveGetNetworkInfoRequest does
                    // not make this substitution.
                    msg.MaxMessageSize = (uint)(MaxMessageSize != 0 ? MaxMessageSize : 65535); // HiQnet 2.1 requirement
                    // Copies 16 bytes (sizeof(ushort) * 8) of the serial number into the GUID, so
                    // the serial number must be at least 16 bytes long or BlockCopy throws.
                    System.Buffer.BlockCopy(Device.NodeManager.SerialNumber, 0, msg.Guid.Guid, 0, sizeof(ushort) * 8);
                    // The network ID is 1 except for one specific class name, which gets 7;
                    // ReceiveGetNetworkInfoRequest applies the same rule.
                    msg.NetworkID = 1;
                    if (Device.ClassName.Equals("Crown USP4AVB"))
                    {
                        msg.NetworkID = 7;
                    }
                    msg.Twiddle();
                    frame.Payload = msg.ToByteArray();
                    return frame;
                }
            }
        }

        /// <summary>
        /// Kept in _attributes under the authentication attribute ID. With nothing stored the
        /// getter returns MD5HashPassword.EmptyPasswordHash, and ReceiveGetAttributes reports
        /// whichever of the two applies.
        /// </summary>
        public byte[] AdminPassword
        {
            get
            {
                lock (this)
                {
                    // The Hashtable indexer returns null for a missing key, which here means the
                    // password was never set.
                    if (_attributes[(ushort)eNmAttributes.NmDnstrmDevAuthentication] != null)
                    {
                        return (byte[])((ATTRIB_DATA)_attributes[(ushort)eNmAttributes.NmDnstrmDevAuthentication]).Val;
                    }
                    else
                    {
                        return MD5HashPassword.EmptyPasswordHash;
                    }
                }
            }
            internal set
            {
                lock (this)
                {
                    // Setting marks the attribute dirty, so the next DoStateMachine pass sends it
                    // to every peer and the broadcast address.
                    _attributes[(ushort)eNmAttributes.NmDnstrmDevAuthentication] = new ATTRIB_DATA(eNmAttributes.NmDnstrmDevAuthentication, eSvValueTypes.ByteBuff, value);
                    _dirtyAttributes[(ushort)eNmAttributes.NmDnstrmDevAuthentication] = true;
                }
            }
        }
        /// <summary>
        /// Static, so one switch covers every NodeBot in the process. The step state in _direction
        /// and _nextValue belongs to each instance, so values match across bots only as far as
        /// their SVs and pass counts match.
        /// </summary>
        static private bool _generateSameValueForAllNodeBots = false;
        static public bool GenerateSameValueForAllNodeBots
        {
            get { return _generateSameValueForAllNodeBots; }
            set
            {
                _generateSameValueForAllNodeBots = value;
            }
        }
        /// <summary>
        /// Direction for CalcNextValueSameForAllCase: 1 means up, 0 means down.
        /// </summary>
        byte _direction = 1; // up
        byte _nextValue;

        /// <summary>
        /// Calculate the next value if all nodebots are supposed to share the same value. This is a special case for
        /// GlobalThermalDHD because it expects to see all levels. So we use this to generate the next value to use for all.
        /// </summary>
        private void CalcNextValueSameForAllCase(StateVariable sv)
        {
            // The lower bound is fixed at 120 instead of sv.Min, so values walk between 120 and
            // sv.Max one unit per call; a value below 120 is first lifted to 120.
            byte min = 120;
            byte max = (byte)sv.Max;
            byte value = (byte)sv.Value;

            if (value < min) value = min;

            // only byte values are hacked

            if (_direction == 1) // up
            {
                // At the top the value turns around at once: with max 200 and value 200 the result
                // is 199 and the direction becomes down.
                if (value >= max)
                {
                    _direction = 0; // now make it go down
                    value = max;
                    value--;
                }
                else
                {
                    value++;
                }
            }
            else // down
            {
                // At the bottom, e.g. 120, the result is 121 and the direction becomes up.
                if (value <= min)
                {
                    _direction = 1; // now make it go up
                    value = min;
                    value++;
                }
                else
                {
                    value--;
                }
            }

            // Only stored here; DoStateMachine writes _nextValue into each matching SV.
            _nextValue = value;

        }

        static private string MakeSVSubKey(SVSignalGeneratorState svgen)
        {
            return svgen.Address.ToString() + ":" + svgen.Svid.ToString();
        }
        /// <summary>
        /// One timer pass over every peer. It bumps the peer's tick, steps the signal generators
        /// (first peer only), pushes dirty attributes, sends metered values when the tick count
        /// reaches the rate, releases queued MAC-table replies every 5 s and resends a directed
        /// disco every 10 s. Dirty flags are cleared only after the loop, so every peer receives
        /// each changed attribute.
        /// </summary>
        internal void DoStateMachine(DateTime now)
        {
            lock (this)
            {
                // Generators run only while handling the first peer in enumeration order and only
                // when that peer's tick is due, so each SV advances at most once per pass even
                // with several peers.
                bool firstTime = true;
                foreach (var state in _hiQnetAppState.Values)
                {
                    // Incremented before both rate checks below, which use the same test, so
                    // generation and metered sending fall due on the same pass.
                    state.SubscriptionTick++;
                    // generate next state machine values for all Sensor SVs
                    if (firstTime && _signalGeneration &&
                            state.SubscriptionTick * state.TIMER_PERIOD >= state.MeterSubscriptionRate)
                    {
                        ////////////////////////////////////////////////////////////////////////////
                        // THIS IS VALID UNTIL there are more than one subscribers IN THE FUTURE! //
                        ////////////////////////////////////////////////////////////////////////////
                        bool firstSV = true;
                        // Only the first peer's generators run; generators belonging to other
                        // peers are never stepped.
                        foreach (var svgen in state.SigGenState.Values)
                        {
                            Storage.Object obj = svgen.Obj;
                            // Skips generators whose object is gone or no longer holds the SV.
                            if (obj != null && obj.StateVariables.Contains(svgen.Svid))
                            {
                                StateVariable sv = obj.StateVariables[svgen.Svid];
                                // assume byte only for hack
                                if (GenerateSameValueForAllNodeBots && sv.DataType == eSvValueTypes.U8 &&
                                        (byte)sv.Min == 40 &&
                                        (byte)sv.Max == 200)
                                {
                                    // Only the first matching SV computes a new shared value; the
                                    // rest in this pass reuse _nextValue, so every U8 SV with
                                    // range 40..200 receives the same number.
                                    if (firstSV)
                                    {
                                        CalcNextValueSameForAllCase(sv);
                                        firstSV = false;
                                    }
                                    // Other SVs, or all of them when the switch is off, take the
                                    // per-SV random walk instead.
                                    sv.LoadSimFastSetValueByte(_nextValue);
                                }
                                else
                                {
                                    svgen.NextValue(sv);
                                }
                            }
                        }
                    }
                    // Cleared after the first peer whether or not generation ran.
                    firstTime = false;

                    // Dirty attributes are answered as if each peer had asked for them:
                    // ReceiveGetAttributes sends them to the peer and also broadcasts them.
                    if (_dirtyAttributes.Count > 0)
                    {
                        // The keys are copied to an array because ReceiveGetAttributes needs a
                        // ushort[].
                        ushort[] AIDs = new ushort[_dirtyAttributes.Count];
                        _dirtyAttributes.Keys.CopyTo(AIDs, 0);
                        ReceiveGetAttributes(AIDs, new IQNetAddress(NodeAddress), new IQNetAddress(state.NodeID), FLAGS.IQMSGFLAG_GUARANTEED);
                    }

                    // With a 150 ms rate the check passes when the tick reaches 3 (3 * 50 = 150),
                    // and the counter resets to 0.
                    if (state.SubscriptionTick * state.TIMER_PERIOD >= state.MeterSubscriptionRate)
                    {
                        state.SubscriptionTick = 0;
                        // Bit 1 of ChangeType enables a periodic push of every sensor and thermal
                        // SV across all virtual devices, sent without the guaranteed flag.
                        if (state.SubscribeAll.IsActive && ((state.SubscribeAll.ChangeType & (1 << 1)) == (1 << 1)))
                        {
                            foreach (VirtualDevice vd in _node.VirtualDevices)
                            {
                                SendMultiSvSetForThisObject(vd, state.SubscribeAll.SubscriberAddress, true, false);
                                SendMultiSvSetForInnerObjects(vd, state.SubscribeAll.SubscriberAddress, true, false);
                            }
                        }
                        // send the multi for SubscribeSV, because we'll know which ones have been set
                        List<OBJ_SV_LIST> list = new List<OBJ_SV_LIST>();
                        // Individual subscriptions are batched into multi-object messages; an SV
                        // is included only if it has a value and either carries the SensorRateOnly
                        // flag or is a thermal SV.
                        foreach (SUBSCRIBE_DATA subdata in state.SubscribeSV.Values)
                        {
                            // SubscriberAddr holds the object address on this node, because
                            // _messaging_ReceiveMultiSvSubscribe overwrites it with Dest.
                            Storage.Object obj = _node.FindObjectByAddressLegacy(subdata.SubscriberAddr, false);
                            if (obj != null && obj.StateVariables.Contains(subdata.SubscribeeID))
                            {
                                StateVariable sv = obj.StateVariables[subdata.SubscribeeID];
                                if (sv.Value != null && (((int)sv.Flags & (int)Storage.StateVariable.eSvFlags.SensorRateOnly) == (int)Storage.StateVariable.eSvFlags.SensorRateOnly ||
                                    IsThermalSV(obj, sv))) // subscriber asked for this point, so just send thermal points
                                {
                                    SV_DATA_VAL sv1 = new SV_DATA_VAL(subdata.SubscribeeID, sv.DataType, sv.Value);
                                    SV_DATA_VAL[] svs = new SV_DATA_VAL[] { sv1 };
                                    OBJ_SV_LIST data = new OBJ_SV_LIST();
                                    data.SvList = svs;
                                    data.ObjAddress = obj.Address;
                                    list.Add(data);
                                    // The batch is flushed once it exceeds MAX_SVS_TO_SEND, so a
                                    // message carries at most 81 entries.
                                    if (list.Count > MAX_SVS_TO_SEND)
                                    {
                                        _messaging.SendMultiObjectSvSet(list.ToArray(),
                                                new IQNetAddress(state.NodeID), new IQNetAddress(NodeAddress));
                                        list.Clear();
                                    }
                                }
                            }
                        }
                        // Sends what is left after the last full batch; nothing goes out when no
                        // subscription qualified.
                        if (list.Count > 0)
                        {
                            _messaging.SendMultiObjectSvSet(list.ToArray(),
                                    new IQNetAddress(state.NodeID), new IQNetAddress(NodeAddress));
                        }
                    }

                    // delay DPDA MAC addr table responses sent back to the Central
                    if (state.DPDAMACAddrTableTime.AddSeconds(5) < now)
                    {
                        // Queued tables are sent and dropped together, and the clock restarts from
                        // this pass.
                        state.DPDAMACAddrTableTime = now;
                        foreach (var entry in state.MacAddrTableEntry.Values)
                        {
                            // Replays the queued set through ReceiveMultiSvSet, which writes the
                            // SVs into the object again and forwards them to peers.
                            SendMACAddrTable(entry);
                        }

                        state.MacAddrTableEntry.Clear();
                    }
                    // Each peer gets a directed disco at most once per 10 s of the supplied time,
                    // counted from its hello or its last disco.
                    if (state.KeepAliveTime.AddSeconds(10) < now)
                    {
                        state.KeepAliveTime = now;
                        MakeAndSendDisco(state.NodeID);
                    }
                }
                _dirtyAttributes.Clear();
            }
        }

        /// <summary>
        /// Runs after the node's address has changed: goodbyes go out from the old address, which
        /// also empties all peer state, and the new address becomes the old one for the next
        /// change.
        /// </summary>
        private void _node_NodeAddressChanged(Node node)
        {
            SendGoodbyes(_oldNodeID);
            lock (this)
            {
                _oldNodeID = node.Address;
            }
        }

        private void _node_NodeBusyStatusChanged(Node node)
        {
        }

        /// <summary>
        /// On a rename, each peer with an active subscribe-all receives the node label, taken from
        /// LoadSimGroupPath rather than newName; ReceiveGetAttributes reports the label from the
        /// same property.
        /// </summary>
        private void _node_NodeNameChanged(Node node, string oldName, string newName)
        {
            lock (this)
            {
                foreach (var state in _hiQnetAppState.Values)
                {
                    if (state.SubscribeAll.IsActive)
                    {
                        ATTRIB_DATA[] attribs = new ATTRIB_DATA[] {
                        new ATTRIB_DATA(eNmAttributes.HiQnetAttribute_NodeLabel, eSvValueTypes.String, _node.LoadSimGroupPath),
                    };
                        // The node's own IQAddress is the source here, while most other replies
                        // build one from NodeAddress.
                        _messaging.SendGetAttributesInfo(attribs, new IQNetAddress(state.NodeID), _node.IQAddress, FLAGS.IQMSGFLAG_GUARANTEED);
                    }
                }
            }
        }

        private void _node_SyncFinished(Node node)
        {
        }

        private void _node_NodeOnlineStatusChanged(Node node)
        {
        }

        /// <summary>
        /// Answers a bridging request addressed to this node, node 0 or the broadcast address whose
        /// GUID matches this node's serial number. Information frames, which include the reply sent
        /// here, are ignored.
        /// </summary>
        private void _messaging_ReceiveBridging(ushort Time, GUID_BLOCK_TYPE Guid, IQNetAddress Dest, IQNetAddress Src, ushort Flags)
        {
            if (IQMessaging.IsINFO(Flags))
            {
                return;
            }

            // Requests for any other specific node are left to that node's own bot.
            if (Dest.node != NodeAddress && Dest.node != 0 && Dest.node != SockConst.BROADCAST_NODEADDR)
            {
                return;
            }

            if (!Guid.Equals(new GUID_BLOCK_TYPE(SerialNumber)))
            {
                return;
            }

            // A nonzero Time turns bridging on for this node in HiQnetAppProtocol; zero turns it
            // off.
            HiQnetAppProtocol.SetNodeBotBridging(NodeAddress, Time != 0);

            // The reply echoes Time and this node's GUID back to the requester with this node as
            // source.
            _messaging.SendHiQnetBridging(Time, new GUID_BLOCK_TYPE(SerialNumber), Src, new IQNetAddress(NodeAddress), FLAGS.IQMSGFLAG_INFORMATION);
        }

        /// <summary>
        /// Sends a guaranteed goodbye to every known peer and then forgets them all, so later
        /// subscriptions and periodic sends need a new hello.
        /// </summary>
        internal void SendGoodbyes(ushort fromNode)
        {
            lock (this)
            {
                foreach (var state in _hiQnetAppState.Values)
                {
                    // The source is fromNode unless it is 0 or the broadcast address, in which
                    // case the current address is used.
                    _messaging.SendGoodbye(new IQNetAddress(state.NodeID), fromNode != 0 && fromNode != SockConst.BROADCAST_NODEADDR ? new IQNetAddress(fromNode) : new IQNetAddress(NodeAddress), FLAGS.IQMSGFLAG_GUARANTEED);
                }
                _hiQnetAppState.Clear();
            }
        }

        /// <summary>
        /// Drops the peer's state, including its subscriptions and generators; a node with no entry
        /// is left as is, since Dictionary.Remove just returns false.
        /// </summary>
        internal void ReceiveGoodbye(IQNetAddress Src, ushort Flags)
        {
            lock (this)
            {
                _hiQnetAppState.Remove(Src.node);
            }
        }

        /// <summary>
        /// Only affects a known peer; the rate goes through the SensorRate clamp and rounding, e.g.
        /// 275 becomes 250.
        /// </summary>
        internal void SetMeterSubscriptionRate(ushort nodeID, int meterSubscriptionRate)
        {
            lock (this)
            {
                HiQnetAppState meterState;
                if (_hiQnetAppState.TryGetValue(nodeID, out meterState))
                {
                    meterState.MeterSubscriptionRate = meterSubscriptionRate;
                }
            }
        }

        /// <summary>
        /// Builds replies for the requested attribute IDs in request order, skipping unsupported
        /// IDs, then sends the list point-to-point to the requester and a second copy as
        /// information to the broadcast address. Exceptions are logged, not thrown.
        /// </summary>
        internal void ReceiveGetAttributes(ushort[] attributes, IQNetAddress dest, IQNetAddress src, ushort flags)
        {
            try
            {
                lock (this)
                {
                    ArrayList list = new ArrayList();
                    foreach (ushort aid in attributes)
                    {
                        // IDs without a case fall out of the switch and add nothing, the same as
                        // the skipped ones.
                        switch (aid)
                        {
                            // deliberatly omit attributes not supported
                            // by Dante and Tesira
                            case (ushort)eNmAttributes.HiQnetAttribute_NodeMac:
                            case (ushort)eNmAttributes.NmDnstrmDevReadOnly:
                            case (ushort)eNmAttributes.NmDnstrmDevSaveState:
                            case (ushort)eNmAttributes.NmDnstrmDevRelocatable:
                            case (ushort)eNmAttributes.NmDnstrmDevIOPortInfo:
                                continue;
                            case (ushort)eNmAttributes.HiQnetAttribute_NodeClassName:
                                // (eNmAttributes)(byte)aid keeps only the low byte of the ID when
                                // building each reply entry.
                                list.Add(new ATTRIB_DATA((eNmAttributes)(byte)aid, eSvValueTypes.String, _node.ClassName));
                                continue;
                            case (ushort)eNmAttributes.HiQnetAttribute_NodeLabel:
                                list.Add(new ATTRIB_DATA((eNmAttributes)(byte)aid, eSvValueTypes.String, _node.LoadSimGroupPath));
                                continue;
                            case (ushort)eNmAttributes.NmDnstrmDevAuthentication:
                                list.Add(new ATTRIB_DATA((eNmAttributes)(byte)aid, eSvValueTypes.ByteBuff, AdminPassword));
                                continue;
                            case (ushort)eNmAttributes.NmDnstrmDevConfigState:
                                list.Add(new ATTRIB_DATA((eNmAttributes)(byte)aid, eSvValueTypes.ByteBuff, ConfigState));
                                continue;
                            case (ushort)eNmAttributes.NmDnstrmDevSwid:
                                list.Add(new ATTRIB_DATA((eNmAttributes)(byte)aid, eSvValueTypes.String, SoftwareVersion));
                                continue;
                            case (ushort)eNmAttributes.NmDnstrmDevSerialNumber:
                                list.Add(new ATTRIB_DATA((eNmAttributes)(byte)aid, eSvValueTypes.ByteBuff, SerialNumber));
                                continue;
                            case (ushort)eNmAttributes.NmDnstrmDevCurrentState:
                                list.Add(new ATTRIB_DATA((eNmAttributes)(byte)aid, eSvValueTypes.U32, DeviceState));
                                continue;
                            case (ushort)eNmAttributes.NmDnstrmDevListData:
                                list.Add(new ATTRIB_DATA((eNmAttributes)(byte)aid, eSvValueTypes.ByteBuff, VenueData));
                                continue;
                            case (ushort)eNmAttributes.NmDnstrmDevContainerId:
                                new VenueData().Deserialize(VenueData); // refresh the fields here.
                                list.Add(new ATTRIB_DATA((eNmAttributes)(byte)aid, eSvValueTypes.U16, VenueData_ContainerId));
                                continue;
                            case (ushort)eNmAttributes.NmDnstrmDevContainerPosition:
                                new VenueData().Deserialize(VenueData); // refresh the fields here.
                                list.Add(new ATTRIB_DATA((eNmAttributes)(byte)aid, eSvValueTypes.U16, VenueData_ContainerPosition));
                                continue;
                            case (ushort)eNmAttributes.NmDnstrmDevContainerType:
                                new VenueData().Deserialize(VenueData); // refresh the fields here.
                                list.Add(new ATTRIB_DATA((eNmAttributes)(byte)aid, eSvValueTypes.U16, VenueData_ContainerType));
                                continue;
                            case (ushort)eNmAttributes.NmDnstrmDevContainerGuid:
                                new VenueData().Deserialize(VenueData); // refresh the fields here.
                                list.Add(new ATTRIB_DATA((eNmAttributes)(byte)aid, eSvValueTypes.ByteBuff, VenueData_ContainerGUID));
                                continue;
                        }
                    }
                    ATTRIB_DATA[] retAttributes = new ATTRIB_DATA[list.Count];
                    // The broadcast copy uses new ATTRIB_DATA instances with the same ID, type and
                    // value, so the two sends do not share entry objects.
                    ATTRIB_DATA[] retAttributesBcast = new ATTRIB_DATA[list.Count];
                    for (int i = 0; i < list.Count; i++)
                    {
                        retAttributes[i] = (ATTRIB_DATA)list[i];
                        retAttributesBcast[i] = new ATTRIB_DATA((eNmAttributes)(byte)(((ATTRIB_DATA)list[i]).ID), ((ATTRIB_DATA)list[i]).Type, ((ATTRIB_DATA)list[i]).Val);
                    }

                    // Point-to-point reply: from dest, the address the request was sent to, back
                    // to src.
                    _messaging.SendGetAttributesInfo(retAttributes, src, dest, FLAGS.IQMSGFLAG_GUARANTEED);
                    // Also broadcast as information, without the guaranteed flag.
                    _messaging.SendGetAttributesInfo(retAttributesBcast, new IQNetAddress(SockConst.BROADCAST_NODEADDR), dest, FLAGS.IQMSGFLAG_INFORMATION);
                }
            }
            catch (Exception ex)
            {
                EventLog.TeltaNexLog.Log(NodeAddress, EventLog.logType.ERROR, EventLog.logCategory.EXCEPTION, EventLog.logPriority.INFO, DateTime.Now, "ReceiveGetAttributes", ex.ToString());
            }
        }

        /// <summary>
        /// Applies writable attributes in array order; read-only and unknown IDs are ignored. A
        /// container field is written by deserializing the current VenueData, changing one field
        /// and serializing it back, and its raw value is cached for ReceiveGetAttributes. A value
        /// of the wrong type fails its cast, is logged, and stops the remaining attributes.
        /// </summary>
        internal void ReceiveSetAttributes(ATTRIB_DATA[] Attributes, IQNetAddress Dest, IQNetAddress Src, ushort Flags)
        {
            try
            {
                lock (this)
                {
                    foreach (var attrib in Attributes)
                    {
                        ushort aid = attrib.ID;
                        switch (aid)
                        {
                            // deliberatly omit attributes not supported
                            // by Dante and Tesira
                            case (ushort)eNmAttributes.HiQnetAttribute_NodeClassName:
                            case (ushort)eNmAttributes.HiQnetAttribute_NodeMac:
                            case (ushort)eNmAttributes.NmDnstrmDevSerialNumber:
                            case (ushort)eNmAttributes.NmDnstrmDevSwid:
                            case (ushort)eNmAttributes.NmDnstrmDevReadOnly:
                            case (ushort)eNmAttributes.NmDnstrmDevSaveState:
                            case (ushort)eNmAttributes.NmDnstrmDevRelocatable:
                            case (ushort)eNmAttributes.NmDnstrmDevIOPortInfo:
                                continue;
                            case (ushort)eNmAttributes.HiQnetAttribute_NodeLabel:
                                // The node label is stored as the node's LoadSimGroupPath.
                                _node.LoadSimGroupPath = (string)attrib.Val;
                                continue;
                            case (ushort)eNmAttributes.NmDnstrmDevAuthentication:
                                // Going through the property setters marks authentication, config
                                // state and device state dirty so DoStateMachine pushes them to
                                // peers; the VenueData setter sets no dirty flag.
                                AdminPassword = (byte[])attrib.Val;
                                continue;
                            case (ushort)eNmAttributes.NmDnstrmDevConfigState:
                                ConfigState = (byte[])attrib.Val;
                                continue;
                            case (ushort)eNmAttributes.NmDnstrmDevCurrentState:
                                DeviceState = (uint)attrib.Val;
                                continue;
                            case (ushort)eNmAttributes.NmDnstrmDevListData:
                                VenueData = (byte[])attrib.Val;
                                continue;
                            case (ushort)eNmAttributes.NmDnstrmDevContainerId:
                                VenueData venueData = new VenueData(); venueData.Deserialize(VenueData); venueData.ContainerId = (ushort)attrib.Val;
                                VenueData = venueData.Serialize();
                                VenueData_ContainerId = (ushort)attrib.Val;
                                continue;
                            case (ushort)eNmAttributes.NmDnstrmDevContainerPosition:
                                // The U16 is split with BitConverter; on a little-endian machine
                                // 0x0203 gives bytes {0x03, 0x02}, so the point becomes X = 2
                                // (high byte) and Y = 3 (low byte).
                                VenueData venueData2 = new VenueData(); venueData2.Deserialize(VenueData); byte[] bytes = BitConverter.GetBytes((ushort)attrib.Val);
                                venueData2.ContainerPosition = new System.Drawing.Point(bytes[1], bytes[0]);
                                VenueData = venueData2.Serialize();
                                VenueData_ContainerPosition = (ushort)attrib.Val;
                                continue;
                            case (ushort)eNmAttributes.NmDnstrmDevContainerType:
                                VenueData venueData3 = new VenueData(); venueData3.Deserialize(VenueData); venueData3.ContainerType = (DeviceContainerType)(ushort)attrib.Val;
                                VenueData = venueData3.Serialize();
                                VenueData_ContainerType = (ushort)attrib.Val;
                                continue;
                            case (ushort)eNmAttributes.NmDnstrmDevContainerGuid:
                                // new Guid(byte[]) needs exactly 16 bytes; any other length throws
                                // and is logged.
                                VenueData venueData4 = new VenueData(); venueData4.Deserialize(VenueData); venueData4.ContainerGuid = new Guid((byte[])attrib.Val);
                                VenueData = venueData4.Serialize();
                                // The cached GUID is a separate array copied from the value, so
                                // later changes to the incoming buffer do not reach it.
                                VenueData_ContainerGUID = new byte[((byte[])attrib.Val).Length];
                                System.Buffer.BlockCopy((byte[])attrib.Val, 0, VenueData_ContainerGUID, 0, VenueData_ContainerGUID.Length);
                                continue;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                EventLog.TeltaNexLog.Log(NodeAddress, EventLog.logType.ERROR, EventLog.logCategory.EXCEPTION, EventLog.logPriority.INFO, DateTime.Now, "ReceiveSetAttributes", ex.ToString());
            }
        }

        /// <summary>
        /// Answers only when the GUID matches this node's serial number. The reply holds one
        /// interface entry with the raw MaxMessageSize, the network ID rule from BroadcastDisco and
        /// a new TCPIPNetworkInfo.
        /// </summary>
        internal void ReceiveGetNetworkInfoRequest(GUID_BLOCK_TYPE Guid, IQNetAddress Dest, IQNetAddress Src, ushort Flags)
        {
            lock (this)
            {
                if (!Guid.Equals(new GUID_BLOCK_TYPE(SerialNumber)))
                {
                    return;
                }

                byte netid = Device.ClassName.Equals("Crown USP4AVB") ? (byte)7 : (byte)1;
                ArrayList infoDataList = new ArrayList();
                // ArrayList of NetworkInfoInterfaceData, the form SendGetNetworkInfo takes here.
                infoDataList.Add(new NetworkInfoInterfaceData((uint)MaxMessageSize, netid, new TCPIPNetworkInfo()));
                _messaging.SendGetNetworkInfo(Guid, infoDataList, Src, new IQNetAddress(NodeAddress), (ushort)(FLAGS.IQMSGFLAG_INFORMATION | FLAGS.IQMSGFLAG_GUARANTEED));
            }
        }

        /// <summary>
        /// Refuses the session with an error reply, yet still records the sender as a peer: it
        /// creates a fresh state entry for src.node and attaches a signal generator to every sensor
        /// or thermal SV in the node's object tree.
        /// </summary>
        internal void ReceiveHelloQuery(IQNetAddress dest, IQNetAddress src, ushort flags, ushort sessionNo, ushort flagMask)
        {
            IQFRAME response = new IQFRAME();
            response.Header.Method = 8;
            response.Header.Src = new IQNetAddress(dest);
            response.Header.Dest = new IQNetAddress(src);
            response.Header.Flags = (ushort)(FLAGS.IQMSGFLAG_GUARANTEED | FLAGS.IQMSGFLAG_ERROR);
            response.Header.SequenceNum = IQMessaging.GetSequenceNum();
            response.Header.ErrorCode = 0x09; /* Never Established */
            response.Header.ErrorString = "!sessions not supported";
            response.Payload = null;
            // The reply is sent before and outside the lock; only the state update below takes it.
            _guiConnection.SendFrame(response);

            lock (this)
            {
                // Assigning by key replaces any earlier entry for the same peer, so a repeated
                // hello resets its subscriptions, queued MAC tables and keep-alive clock.
                _hiQnetAppState[src.node] = new HiQnetAppState(src.node);
                foreach (VirtualDevice vd in _node.VirtualDevices)
                {
                    // Each virtual device's own SVs are set up first, then its nested objects
                    // recursively.
                    SetupSigGenForThisObject(_hiQnetAppState[src.node], vd);
                    SetupSigGenForInnerObjects(_hiQnetAppState[src.node], vd);
                }
            }
        }

        /// <summary>
        /// Depth-first walk: each child object is set up, then its own children, to any depth.
        /// </summary>
        private void SetupSigGenForInnerObjects(HiQnetAppState hiQnetAppState, Storage.Object top)
        {
            foreach (Storage.Object obj in top.Objects.Collection)
            {
                SetupSigGenForThisObject(hiQnetAppState, obj);
                SetupSigGenForInnerObjects(hiQnetAppState, obj);
            }
        }

        /// <summary>
        /// Adds a generator for each qualifying SV of one object; ReceiveHelloQuery and
        /// SetupSigGenForInnerObjects call it for every object in the tree.
        /// </summary>
        private void SetupSigGenForThisObject(HiQnetAppState hiQnetAppState, Storage.Object vd)
        {
            // Create Signal generator element for each SV that is SensorRateOnly or thermal
            foreach (StateVariable sv in vd.StateVariables.Collection)
            {
                // Only a U8 SV with the SensorRateOnly flag counts as a sensor. Global thermal SVs
                // must be Float or Double, while channel thermal SVs match on address and ID
                // alone.
                bool isSensor = (((int)sv.Flags & (int)Storage.StateVariable.eSvFlags.SensorRateOnly) == (int)Storage.StateVariable.eSvFlags.SensorRateOnly) && sv.DataType == eSvValueTypes.U8;
                bool isThermal = IsThermalSV(vd, sv);

                if (isSensor || isThermal)
                {
                    // Dictionary.Add throws on a duplicate key, so every SV in the tree must have
                    // a distinct address and ID pair.
                    hiQnetAppState.SigGenState.Add(vd.IQAddress.ToString() + "_" + sv.ID.ToString(), new SVSignalGeneratorState(vd.IQAddress, sv.ID, vd));
                }
            }
        }
        // Hardcoded thermal SVs for the DSPs.

        static private bool IsGlobalThermalSV(Storage.Object obj, StateVariable sv)
        {
            // True only for a Float or Double SV that matches one of the two fixed object address
            // and SV ID pairs below.
            if ((sv.DataType != eSvValueTypes.Float && sv.DataType != eSvValueTypes.Double) ||
                    !((obj.IQAddress.obj == ITHDHD_GlobalThermalObjAddr && sv.ID == ITHDHD_GlobalThermalSVID) ||
                      (obj.IQAddress.obj == ITHD4_GlobalThermalObjAddr && sv.ID == ITHD4_GlobalThermalSVID)))
            {
                return false;
            }

            return true;
        }
        private const uint ITHDHD_GlobalThermalObjAddr = 0x1A1700;
        private const ushort ITHDHD_GlobalThermalSVID = 2;

        private const uint ITHD4_GlobalThermalObjAddr = 0x211800;
        private const ushort ITHD4_GlobalThermalSVID = 10;


        /// <summary>
        /// Channel thermal objects share SV ID 5 and have addresses of a base plus the channel
        /// number in the low byte.
        /// </summary>
        private const ushort ChannelThermalSVID = 5;
        private const uint ITHDHD_ChannelThermalBaseAddr = 0x141600;
        private const uint ITHDHD_ChannelCount = 2;
        private const uint ITHD4_ChannelThermalBaseAddr = 0x181700;
        private const uint ITHD4_ChannelCount = 4;

        /// <summary>
        /// Accepts SV ID 5 on an object whose address is one of the two channel bases plus a
        /// channel from 1 to that base's count.
        /// </summary>
        static private bool IsChannelThermalSV(Storage.Object obj, StateVariable sv)
        {
            if (sv.ID != ChannelThermalSVID)
            {
                return false;
            }

            // 0x141602 splits into base 0x141600 and channel 2, which is accepted because that
            // base allows 2 channels; channel 0 or 3 would not be.
            uint baseaddr = obj.IQAddress.obj & 0xFFFF00;
            uint channel = obj.IQAddress.obj & 0xFF;
            if (!((baseaddr == ITHDHD_ChannelThermalBaseAddr && channel >= 1 && channel <= ITHDHD_ChannelCount) ||
                    (baseaddr == ITHD4_ChannelThermalBaseAddr && channel >= 1 && channel <= ITHD4_ChannelCount)))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Used wherever sensor SVs are selected, so thermal SVs are generated, metered and sent
        /// with sensor snapshots.
        /// </summary>
        static private bool IsThermalSV(Storage.Object obj, StateVariable sv)
        {
            return IsGlobalThermalSV(obj, sv) || IsChannelThermalSV(obj, sv);
        }

        /// <summary>
        /// Only applies when the serial number matches. The address goes through
        /// AddressSetAndFireNotification; if that raises NodeAddressChanged,
        /// _node_NodeAddressChanged sends goodbyes from the previous address.
        /// </summary>
        internal void ReceiveSetAddress(byte[] serialNumber, ushort nodeAddress, byte networkID, Foundation.Interfaces.INetInfo netInfo, IQNetAddress dest, IQNetAddress src, ushort flags)
        {
            if (!new GUID_BLOCK_TYPE(serialNumber).Equals(new GUID_BLOCK_TYPE(SerialNumber)))
            {
                return;
            }

            _node.AddressSetAndFireNotification = nodeAddress;
        }

        /// <summary>
        /// A matching reset sends goodbyes from the current address to every peer and clears all
        /// peer state; the node's address and SV values stay as they are.
        /// </summary>
        internal void ReceiveReset(GUID_BLOCK_TYPE Guid, IQNetAddress Dest, IQNetAddress Src, ushort Flags)
        {
            if (!Guid.Equals(new GUID_BLOCK_TYPE(SerialNumber)))
            {
                return;
            }

            SendGoodbyes(NodeAddress);
        }

        /// <summary>
        /// Any received disco is answered with a directed disco to the node number it names,
        /// whatever its GUID or network ID.
        /// </summary>
        internal void ReceiveDisco(ushort Node, byte Cost, GUID_BLOCK_TYPE Guid, uint MaxMessageSize, byte gNetworkID, IQNetAddress Dest, IQNetAddress Src, ushort Flags, INetInfo netInfo)
        {
            MakeAndSendDisco(Node);
        }

        /// <summary>
        /// Takes a freshly built BroadcastDisco frame and readdresses it to one node.
        /// </summary>
        private void MakeAndSendDisco(ushort Node)
        {
            IQFRAME frame = BroadcastDisco;
            // replace dest
            frame.Header.Dest = new IQNetAddress(Node);
            // Guaranteed plus information replaces the information-only flags of the broadcast
            // frame.
            frame.Header.Flags = (ushort)(FLAGS.IQMSGFLAG_GUARANTEED | FLAGS.IQMSGFLAG_INFORMATION);
            _guiConnection.SendFrame(frame);
        }

        internal void ReceiveMultiObjectSvSet(Foundation.Interfaces.OBJ_SV_LIST[] SVs, IQNetAddress Dest, IQNetAddress Src, ushort Flags)
        {
        }

        /// <summary>
        /// Answers attribute queries for SVs of the object at Dest. Requested SVs the object lacks
        /// leave a null slot that is filtered out before sending, so the reply can hold fewer
        /// entries than the request.
        /// </summary>
        internal void ReceiveMultiSvGetAttributes(MULTI_ATTRIB_LIST_DATA[] Attributes, IQNetAddress Dest, IQNetAddress Src, ushort Flags)
        {
            if (Attributes == null || Attributes.Length == 0)
            {
                return;
            }

            lock (this)
            {
                Storage.Object obj = _node.FindObjectByAddressLegacy(Dest, false);
                if (obj != null)
                {
                    // IDs and AIDs are parallel arrays indexed by j, which keeps each attribute
                    // list matched to its SV ID in the second loop.
                    ushort[] IDs = new ushort[Attributes.Length];
                    ushort[][] AIDs = new ushort[Attributes.Length][];
                    int j = 0;
                    foreach (var attrib in Attributes)
                    {
                        IDs[j] = attrib.ID;
                        AIDs[j] = attrib.AIDs;
                        j++;
                    }
                    // Sized to the request; j advances for every ID, found or not, so slots stay
                    // aligned with AIDs.
                    MULTI_ATTRIB_LIST_INFO[] attributes = new MULTI_ATTRIB_LIST_INFO[IDs.Length];
                    j = 0;
                    foreach (ushort id in IDs)
                    {
                        if (obj.StateVariables.Contains(id))
                        {
                            // poor init of attributes
                            attributes[j] = new MULTI_ATTRIB_LIST_INFO();
                            attributes[j].ID = id;
                            attributes[j].NumAIDs = (ushort)AIDs[j].Length;
                            int k = 0;
                            foreach (var aid in AIDs[j])
                            {
                                attributes[j].AIDs[k].ID = aid;
                                if (aid == (ushort)eNmCommonAttributes.State_DataType)
                                {
                                    attributes[j].AIDs[k].Type = eSvValueTypes.U8;
                                    // The data type is sent as its enum value in a U8.
                                    attributes[j].AIDs[k].Val = (byte)obj.StateVariables[id].DataType;
                                }
                                else if (aid == (ushort)eNmCommonAttributes.State_Name)
                                {
                                    attributes[j].AIDs[k].Type = eSvValueTypes.String;
                                    attributes[j].AIDs[k].Val = obj.StateVariables[id].Name;
                                }
                                else if (aid == (ushort)eNmCommonAttributes.State_Min)
                                {
                                    // Min, Max and DefaultValue are sent with the SV's own data
                                    // type.
                                    attributes[j].AIDs[k].Type = obj.StateVariables[id].DataType;
                                    attributes[j].AIDs[k].Val = obj.StateVariables[id].Min;
                                }
                                else if (aid == (ushort)eNmCommonAttributes.State_Max)
                                {
                                    attributes[j].AIDs[k].Type = obj.StateVariables[id].DataType;
                                    attributes[j].AIDs[k].Val = obj.StateVariables[id].Max;
                                }
                                else if (aid == (ushort)eNmCommonAttributes.State_ControlLaw)
                                {
                                    attributes[j].AIDs[k].Type = eSvValueTypes.S32;
                                    attributes[j].AIDs[k].Val = obj.StateVariables[id].ControlLaw;
                                }
                                else if (aid == (ushort)eNmCommonAttributes.State_Flags)
                                {
                                    attributes[j].AIDs[k].Type = eSvValueTypes.U16;
                                    attributes[j].AIDs[k].Val = (ushort)obj.StateVariables[id].Flags;
                                }
                                else if (aid == (ushort)eNmCommonAttributes.State_DefaultValue)
                                {
                                    attributes[j].AIDs[k].Type = obj.StateVariables[id].DataType;
                                    attributes[j].AIDs[k].Val = obj.StateVariables[id].DefaultValue;
                                }
                                else if (aid == (ushort)eNmCommonAttributes.State_AccessRights)
                                {
                                    attributes[j].AIDs[k].Type = eSvValueTypes.U8;
                                    attributes[j].AIDs[k].Val = obj.StateVariables[id].AccessRights;
                                }
                                k++;
                            }
                        }
                        j++;
                    }

                    // Nulls for SVs the object does not hold are dropped; the reply goes back to
                    // Src with Dest as source.
                    _messaging.SendMultiSvGetAttributesInfo(attributes.Where(a => a != null).ToArray(), new IQNetAddress(Src), new IQNetAddress(Dest),
                            (ushort)(FLAGS.IQMSGFLAG_GUARANTEED | FLAGS.IQMSGFLAG_INFORMATION));
                }
                else
                {
                    EventLog.TeltaNexLog.Log(Dest.node, EventLog.logType.RUNTIME_ERROR, EventLog.logCategory.EXCEPTION, EventLog.logPriority.INFO, DateTime.Now, "ReceiveMultiSvGetAttributes", "FindObjectByAddress() failed for " + Dest.ToString());
                }
            }
        }

        /// <summary>
        /// Always replies with an empty venue table from Dest back to Src; failures building or
        /// sending the frame are logged.
        /// </summary>
        internal void ReceiveGetVenueTable(IQNetAddress Dest, IQNetAddress Src, ushort Flags)
        {
            lock (this)
            {
                try
                {
                    IQFRAME frame = new IQFRAME();
                    frame.Header.Method = 0x127;
                    frame.Header.Dest = new IQNetAddress(Src);
                    frame.Header.Src = new IQNetAddress(Dest);
                    frame.Header.Flags = (ushort)(FLAGS.IQMSGFLAG_GUARANTEED | FLAGS.IQMSGFLAG_INFORMATION);
                    M_IQINFO_GETVENUETABLE msg = new M_IQINFO_GETVENUETABLE();
                    // Zero mappings with a zero-length array, so the reply says the table is
                    // empty.
                    msg.numMappings = 0;
                    msg._mappings = new VenueMapping[msg.numMappings];
                    msg._localRecallDataTypeIsString = false;
                    msg.Twiddle();
                    frame.Payload = msg.ToByteArray();
                    _guiConnection.SendFrame(frame);
                }
                catch (Exception ex)
                {
                    EventLog.TeltaNexLog.Log(Device.Address, EventLog.logType.RUNTIME_ERROR, EventLog.logCategory.EXCEPTION, EventLog.logPriority.INFO, DateTime.Now, "ReceiveGetVenueTable", ex.ToString());
                }
            }
        }

        /// <summary>
        /// Writes the SVs into the object at Dest and then forwards them to peers. A peer with an
        /// active subscribe-all, bit 0 of ChangeType set and a subscriber node other than the
        /// sender gets every SV; any other peer gets only the SVs it subscribed to, matched by Dest
        /// and SV ID.
        /// </summary>
        internal void ReceiveMultiSvSet(SV_DATA_VAL[] SVs, IQNetAddress Dest, IQNetAddress Src, ushort Flags)
        {
            lock (this)
            {
                Storage.Object obj = _node.FindObjectByAddressLegacy(Dest, false);
                if (obj != null)
                {
                    // The object applies the set first; forwarded SVs are built from the incoming
                    // values, not read back from the object.
                    obj.ReceiveMultiSvSet(SVs);

                    foreach (var state in _hiQnetAppState.Values)
                    {
                        // Keeps the subscriber's node number but the virtual device and object of
                        // Dest; before any subscribe-all that node number is the default 0.
                        IQNetAddress brdAddr = new IQNetAddress(state.SubscribeAll.SubscriberAddress.node, Dest.vd, Dest.obj);
                        if (state.SubscribeAll.IsActive && state.SubscribeAll.SubscriberAddress.node != Src.node && ((state.SubscribeAll.ChangeType & (1 << 0)) == (1 << 0)))
                        {
                            // The whole incoming list is forwarded, element by element.
                            SV_DATA_VAL[] broadcastSVs = new SV_DATA_VAL[SVs.Length];
                            for (int i = 0; i < SVs.Length; i++)
                            {
                                // don't include the number, or it will be sent point-to-point
                                broadcastSVs[i] = new SV_DATA_VAL(SVs[i]);
                            }
                            _messaging.SendMultiSvSet(broadcastSVs, brdAddr, Dest, FLAGS.IQMSGFLAG_GUARANTEED);
                        }
                        else
                        {
                            // Per-SV subscriptions are checked one by one, and nothing is sent
                            // when none match.
                            List<SV_DATA_VAL> list = new List<SV_DATA_VAL>();
                            foreach (SV_DATA_VAL sv in SVs)
                            {
                                if (state.SubscribeSV.ContainsKey(MakeSubscribeSVKey(Dest, sv.ID)))
                                {
                                    list.Add(new SV_DATA_VAL(sv));
                                }
                            }
                            if (list.Count > 0)
                            {
                                _messaging.SendMultiSvSet(list.ToArray(), brdAddr, Dest, FLAGS.IQMSGFLAG_GUARANTEED);
                            }
                        }
                    }
                }
                else
                {
                    EventLog.TeltaNexLog.Log(Dest.node, EventLog.logType.RUNTIME_ERROR, EventLog.logCategory.EXCEPTION, EventLog.logPriority.INFO, DateTime.Now, "ReceiveMultiSvSet", "FindObjectByAddress() failed for " + Dest.ToString());
                }
            }
        }

        /// <summary>
        /// Delegates to the object at Dest, passing Src along; a missing object is logged.
        /// </summary>
        internal void ReceiveMultiSvGet(ushort[] SVs, IQNetAddress Dest, IQNetAddress Src, ushort Flags)
        {
            lock (this)
            {
                Storage.Object obj = _node.FindObjectByAddressLegacy(Dest, false);
                if (obj != null)
                {
                    obj.ReceiveMultiSvGet(SVs, Src);
                }
                else
                {
                    EventLog.TeltaNexLog.Log(Dest.node, EventLog.logType.RUNTIME_ERROR, EventLog.logCategory.EXCEPTION, EventLog.logPriority.INFO, DateTime.Now, "ReceiveMultiSvGet", "FindObjectByAddress() failed for " + Dest.ToString());
                }
            }
        }

        /// <summary>
        /// With SubFlags equal to 1, first sends a guaranteed snapshot of every SV that has a value
        /// across all virtual devices, even to a subscriber without peer state. The subscription
        /// settings are stored only for a peer that has sent a hello.
        /// </summary>
        internal void ReceiveSvSubscribeAll(IQNetAddress Address, byte Type, ushort Rate, ushort SubFlags, IQNetAddress Dest, IQNetAddress Src, ushort Flags)
        {
            IQNetAddress subscriberAddress;
            if (Address.node == 0) // Use src "this is an anonymous subscription"
            {
                subscriberAddress = new IQNetAddress(Src);
            }
            else
            {
                subscriberAddress = new IQNetAddress(Address);
            }

            lock (this)
            {
                // This snapshot is not limited to sensor SVs, unlike the periodic push in
                // DoStateMachine.
                if (SubFlags == 1)
                {
                    foreach (VirtualDevice vd in _node.VirtualDevices)
                    {
                        SendMultiSvSetForThisObject(vd, subscriberAddress, false, true);
                        SendMultiSvSetForInnerObjects(vd, subscriberAddress, false, true);
                    }
                }

                HiQnetAppState state;
                // Keyed by the subscriber's node, which for an anonymous subscription is the
                // sender's node.
                if (_hiQnetAppState.TryGetValue(subscriberAddress.node, out state))
                {
                    state.SubscribeAll.SubscriberAddress = subscriberAddress;
                    state.SubscribeAll.ChangeType = Type;
                    state.SubscribeAll.SubscriptionFlags = SubFlags;
                    // Rate passes through the SensorRate clamp, e.g. 30 becomes 50, and also
                    // becomes the peer's meter rate.
                    state.SubscribeAll.SensorRate = Rate;
                    state.SubscribeAll.IsActive = true;
                }
            }
        }

        /// <summary>
        /// Deactivates the subscribe-all only when the stored subscriber address equals the one
        /// resolved here; the stored settings remain and a later subscribe-all overwrites them.
        /// </summary>
        internal void ReceiveSvUnsubscribeAll(IQNetAddress Address, byte Type, IQNetAddress Dest, IQNetAddress Src, ushort Flags)
        {
            IQNetAddress subscriberAddress;
            if (Address.node == 0) // Use src "this is an anonymous subscription"
            {
                subscriberAddress = new IQNetAddress(Src);
            }
            else
            {
                subscriberAddress = new IQNetAddress(Address);
            }

            lock (this)
            {
                HiQnetAppState state;
                if (_hiQnetAppState.TryGetValue(subscriberAddress.node, out state))
                {
                    // A different address on the same node leaves the subscription active.
                    if (state.SubscribeAll.SubscriberAddress.Equals(subscriberAddress))
                    {
                        state.SubscribeAll.IsActive = false;
                    }
                }
            }
        }

        /// <summary>
        /// Depth-first over all child objects, sending each object's SVs before descending.
        /// </summary>
        private void SendMultiSvSetForInnerObjects(Storage.Object top, IQNetAddress subscriberAddress, bool sensorOnly, bool guar)
        {
            foreach (Storage.Object obj in top.Objects.Collection)
            {
                // send them all!
                SendMultiSvSetForThisObject(obj, subscriberAddress, sensorOnly, guar);
                SendMultiSvSetForInnerObjects(obj, subscriberAddress, sensorOnly, guar);
            }
        }

        /// <summary>
        /// Sends an object's SVs in chunks of at most MAX_SVS_TO_SEND. A first pass counts
        /// qualifying SVs and a second fills arrays sized to what remains; 170 qualifying SVs go
        /// out as 80, 80 and 10.
        /// </summary>
        private void SendMultiSvSetForThisObject(Storage.Object o, IQNetAddress subscriberAddress, bool sensorOnly, bool guar)
        {
            int svcount = 0;
            foreach (StateVariable sv in o.StateVariables.Collection)
            {
                if (sv == null || sv.Value == null)
                {
                    continue;
                }
                // This test is repeated in the filling loop and both must stay identical, or the
                // arrays sized from svcount will not match the SVs written into them.
                if (sensorOnly && ((int)sv.Flags & (int)Storage.StateVariable.eSvFlags.SensorRateOnly) != (int)Storage.StateVariable.eSvFlags.SensorRateOnly &&
                    !IsThermalSV(o, sv)) // Thermal SVs
                {
                    continue;
                }

                svcount++;
            }

            // An object with no qualifying SVs sends nothing.
            if (svcount == 0)
            {
                // NO SVs HERE!
                return;
            }

            // The first array holds everything when svcount is 80 or less.
            SV_DATA_VAL[] svs1 = new SV_DATA_VAL[Math.Min(svcount, MAX_SVS_TO_SEND)];
            int j = 0;
            foreach (StateVariable sv in o.StateVariables.Collection)
            {
                if (sv == null || sv.Value == null)
                {
                    continue;
                }
                if (sensorOnly && ((int)sv.Flags & (int)Storage.StateVariable.eSvFlags.SensorRateOnly) != (int)Storage.StateVariable.eSvFlags.SensorRateOnly &&
                    !IsThermalSV(o, sv)) // Thermal SVs
                {
                    continue;
                }

                svs1[j++] = new SV_DATA_VAL(sv.ID, sv.DataType, sv.Value);
                if (j >= MAX_SVS_TO_SEND)
                {
                    _messaging.SendMultiSvSet(svs1, subscriberAddress, o.IQAddress, (ushort)(guar ? FLAGS.IQMSGFLAG_GUARANTEED : 0));
                    svcount -= j;
                    j = 0;
                    // With exactly 80 qualifying SVs, svcount drops to 0 here, so no empty array
                    // is made and the final send below is skipped.
                    if (svcount < 1) break;
                    svs1 = new SV_DATA_VAL[Math.Min(svcount, MAX_SVS_TO_SEND)];
                }
            }
            // svcount now equals the number of entries in the last array, which has not been sent
            // yet.
            if (svcount > 0)
            {
                _messaging.SendMultiSvSet(svs1, subscriberAddress, o.IQAddress, (ushort)(guar ? FLAGS.IQMSGFLAG_GUARANTEED : 0));
            }
        }

        /// <summary>
        /// Records individual SV subscriptions for a known peer and immediately sends each
        /// subscribed SV's current value.
        /// </summary>
        internal void _messaging_ReceiveMultiSvSubscribe(SUBSCRIBE_DATA[] List, IQNetAddress Dest, IQNetAddress Src, ushort Flags)
        {
            // A request for the DevicesPosition SV alone returns without recording anything; among
            // other IDs it is handled like any other.
            if (List.Length == 1 && List[0].SubscribeeID == (ushort)Foundation.Interfaces.eNmCommonStateVariables.DevicesPosition)
            {
                return;
            }

            lock (this)
            {
                HiQnetAppState state;
                if (_hiQnetAppState.TryGetValue(Src.node, out state))
                {
                    foreach (SUBSCRIBE_DATA subscription in List)
                    {
                        // The same Dest object is looked up for every subscription in the list.
                        Storage.Object obj = _node.FindObjectByAddressLegacy(Dest, false);
                        if (obj != null && obj.StateVariables.Contains(subscription.SubscribeeID))
                        {
                            StateVariable sv = obj.StateVariables[subscription.SubscribeeID];
                            subscription.SubscriberAddr = Dest; // quick fix to not let a random Src alter the SubscriberAddr in _sub. Subscribe (see HiQnetAppProtocol.cs)
                            // Keyed by Dest and SV ID, matching the lookup in ReceiveMultiSvSet
                            // and the removal in _messaging_ReceiveMultiSvUnsubscribe;
                            // resubscribing replaces the entry.
                            state.SubscribeSV[MakeSubscribeSVKey(Dest, subscription)] = subscription;
                            // Each subscription's rate becomes the peer's meter rate, so the last
                            // one in the list wins, after the 50..500 clamp.
                            state.MeterSubscriptionRate = subscription.Rate;
                            SV_DATA_VAL[] svs = new SV_DATA_VAL[]
                            {
                        new SV_DATA_VAL(subscription.SubscribeeID, sv.DataType, sv.Value)
                            };
                            // Sent to the subscribe-all subscriber's node, which is 0 when no
                            // subscribe-all has arrived.
                            IQNetAddress brdAddr = new IQNetAddress(state.SubscribeAll.SubscriberAddress.node, Dest.vd, Dest.obj);
                            _messaging.SendMultiSvSet(svs, brdAddr, Dest, FLAGS.IQMSGFLAG_GUARANTEED);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Chunk limit for SendMultiSvSetForThisObject; the periodic batch in DoStateMachine
        /// flushes at one more than this.
        /// </summary>
        private const int MAX_SVS_TO_SEND = 80;

        /// <summary>
        /// Both overloads produce the same "address:svid" string, so a key built from
        /// SUBSCRIBE_DATA matches one built from a bare SV ID.
        /// </summary>
        private static string MakeSubscribeSVKey(IQNetAddress Src, SUBSCRIBE_DATA subdata)
        {
            return Src.ToString() + ":" + subdata.SubscribeeID.ToString();
        }

        private static string MakeSubscribeSVKey(IQNetAddress Src, ushort svid)
        {
            return Src.ToString() + ":" + svid.ToString();
        }

        /// <summary>
        /// Removes the known peer's entries keyed by Dest and each listed SV ID; IDs that were
        /// never subscribed are ignored.
        /// </summary>
        internal void _messaging_ReceiveMultiSvUnsubscribe(IQNetAddress Address, ushort[] SubscriptionList, IQNetAddress Dest, IQNetAddress Src, ushort Flags)
        {
            lock (this)
            {
                HiQnetAppState state;
                if (_hiQnetAppState.TryGetValue(Src.node, out state))
                {
                    for (int i = 0; i < SubscriptionList.Length; i++)
                    {
                        // A temporary SUBSCRIBE_DATA is built only to reuse the key overload.
                        SUBSCRIBE_DATA subdata = new SUBSCRIBE_DATA();
                        subdata.SubscribeeID = SubscriptionList[i];
                        state.SubscribeSV.Remove(MakeSubscribeSVKey(Dest, subdata));
                    }
                }
            }
        }

        /// <summary>
        /// Sets the clipping bit in DeviceState, which marks the state attribute dirty, and sends
        /// two event log entries, one per channel, to every peer.
        /// </summary>
        internal void ClippingOn()
        {
            DeviceState |= (uint)CustomDeviceStateControl.ClippingTRS;
            const ushort category = 16;
            const ushort eventID = 3;
            const byte priority = 0;
            const string info11 = "Excessive Clipping on Channel 1";
            SendEventLogSubscriptionData(category, eventID, priority, info11, null);
            ushort eventID2 = 4;
            string info12 = "Excessive Clipping on Channel 2";
            SendEventLogSubscriptionData(category, eventID2, priority, info12, null);
        }

        /// <summary>
        /// Clearing the bit sends no event; peers only see the dirty device state on the next
        /// DoStateMachine pass.
        /// </summary>
        internal void ClippingOff()
        {
            DeviceState &= ~(uint)CustomDeviceStateControl.ClippingTRS;
        }

        /// <summary>
        /// Like the clipping bit, this goes through the DeviceState setter and reaches peers on the
        /// next pass.
        /// </summary>
        internal void LocateOn()
        {
            DeviceState |= (uint)Storage.NodeManager.DeviceStateEnum.LocateActive;
        }

        internal void LocateOff()
        {
            DeviceState &= ~(uint)Storage.NodeManager.DeviceStateEnum.LocateActive;
        }

        /// <summary>
        /// Turning generation off resets every generator-tracked SV of every peer to its default
        /// value; the generators keep their direction and step state. Turning it on changes nothing
        /// until the next due DoStateMachine pass.
        /// </summary>
        internal void ToggleSignalGeneration(bool featureOn)
        {
            lock (this)
            {
                _signalGeneration = featureOn;
                if (!_signalGeneration)
                {
                    // reload defaults of SVs to be tracked
                    foreach (var state in _hiQnetAppState.Values)
                    {
                        foreach (var svgen in state.SigGenState.Values)
                        {
                            Storage.Object obj = svgen.Obj;
                            if (obj != null && obj.StateVariables.Contains(svgen.Svid))
                            {
                                StateVariable sv = obj.StateVariables[svgen.Svid];
                                // Uses the normal Value setter rather than the LoadSimFast methods
                                // used while generating.
                                sv.Value = sv.DefaultValue;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends one event-log frame per known peer; all share the date and time taken once, while
        /// each gets its own sequence number because SequenceNumber advances on every read. With no
        /// peers nothing is sent; errors are logged.
        /// </summary>
        internal void SendEventLogSubscriptionData(ushort category, ushort eventID, byte priority, String info, byte[] eventData)
        {
            try
            {
                lock (this)
                {
                    DateTime now = DateTime.Now;
                    string curDate = now.ToString("yyyy-MM-dd");
                    string curTime = now.ToString("HH:mm:ss");
                    foreach (var state in _hiQnetAppState.Values)
                    {
                        // body message
                        IQFRAME notif = new IQFRAME();
                        notif.Header.Version = IQTCP.IQNET_CURRENT_VERSION;
                        notif.Header.Src = new IQNetAddress(NodeAddress);
                        notif.Header.Dest = new IQNetAddress(state.NodeID);
                        notif.Header.Method = (ushort)eEventLogEvents.RequestEventLog;
                        notif.Header.Flags = (ushort)(FLAGS.IQMSGFLAG_GUARANTEED | FLAGS.IQMSGFLAG_INFORMATION);

                        // Fill in event log data
                        EventLogData[] eventDatas = new EventLogData[1];
                        eventDatas[0] = new EventLogData();
                        eventDatas[0].Category = category;
                        eventDatas[0].Date = curDate;
                        eventDatas[0].EventID = eventID;
                        // Info is left unset for null or empty text, and EventData is set only
                        // when provided.
                        if (!string.IsNullOrEmpty(info))
                            eventDatas[0].Info = info;
                        eventDatas[0].Priority = priority;
                        // A fresh number per frame, so the same event carries different numbers
                        // for different peers.
                        eventDatas[0].SequenceNum = (uint)SequenceNumber;
                        eventDatas[0].Time = curTime;
                        if (eventData != null)
                        {
                            eventDatas[0].EventData = eventData;
                        }

                        // Fill message data to send
                        M_IQINFO_REQUESTEVENTLOG msg = new M_IQINFO_REQUESTEVENTLOG();
                        msg.Events = eventDatas;
                        msg.Twiddle();
                        notif.Payload = msg.ToByteArray();

                        // Send event log entry
                        _guiConnection.SendFrame(notif);
                    }
                }
            }
            catch (Exception e)
            {
                EventLog.TeltaNexLog.Log(NodeAddress, EventLog.logType.ERROR, EventLog.logCategory.EXCEPTION, EventLog.logPriority.DEBUG, DateTime.Now, "SendEventLogMessage", e.ToString());
            }
        }

        /// <summary>
        /// Only for a DPDA node whose address matches the info: the four encoder values are written
        /// to SVs 14 to 17 of object 0x10100, the same SVs DPDAInfo reads, and the position is
        /// stored.
        /// </summary>
        internal void UpdateDPDAEncoderSVs(LoadSim.DPDAInfo dpdaInfo)
        {
            if (NodeAddress == dpdaInfo.NodeID && IsDPDA)
            {
                SV_DATA_VAL[] svs = new SV_DATA_VAL[4];
                svs[0] = new SV_DATA_VAL((ushort)14, eSvValueTypes.U8, dpdaInfo.DPDAMechAddrRotaryEnc1SVID);
                svs[1] = new SV_DATA_VAL((ushort)15, eSvValueTypes.U8, dpdaInfo.DPDAMechAddrRotaryEnc2SVID);
                svs[2] = new SV_DATA_VAL((ushort)16, eSvValueTypes.U8, dpdaInfo.DPDAMechAddrRotaryEnc3SVID);
                svs[3] = new SV_DATA_VAL((ushort)17, eSvValueTypes.U8, dpdaInfo.DPDAMechAddrRotaryEnc4SVID);

                // Used as both Dest and Src, so ReceiveMultiSvSet writes the SVs and forwards them
                // to peers as if the node had set them itself.
                IQNetAddress dest = new IQNetAddress(NodeAddress, 0x10100u);
                ReceiveMultiSvSet(svs, dest, dest, FLAGS.IQMSGFLAG_GUARANTEED);
                DPDAPosition = dpdaInfo.Position;
            }
        }

        /// <summary>
        /// For DPDA nodes, writes the table into SV 25 of the miscellaneous virtual device and
        /// queues the same set for a delayed replay by DoStateMachine.
        /// </summary>
        internal void SendMACAddrTable(byte[] p)
        {
            if (IsDPDA)
            {
                SV_DATA_VAL[] svs = new SV_DATA_VAL[1];

                svs[0] =
                    new SV_DATA_VAL((ushort)25, eSvValueTypes.ByteBuff, p);

                // SV 25 lives at the miscellaneous virtual device's own address, offset 0.
                IQNetAddress dest = new IQNetAddress(NodeAddress, (uint)Storage.VirtualDevice.eVirtualDeviceAddress.VD_MISCELLANEOUS + 0);

                lock (this)
                {
                    Storage.Object obj = _node.FindObjectByAddressLegacy(dest, false);
                    if (obj != null)
                    {
                        obj.ReceiveMultiSvSet(svs);
                    }
                    // make a note to send this to the Central
                    foreach (var state in _hiQnetAppState.Values)
                    {
                        state.MacAddrTableEntry[dest] = new DPDAMacAddrTableEntry(dest, svs);
                        // Only the first peer in enumeration order queues the entry; the replay
                        // through ReceiveMultiSvSet still forwards it to every peer. With no peers
                        // nothing is queued.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Replays a queued entry with its address as both Dest and Src.
        /// </summary>
        public void SendMACAddrTable(DPDAMacAddrTableEntry macAddrTableEntry)
        {
            ReceiveMultiSvSet(macAddrTableEntry.Svs, macAddrTableEntry.Addr, macAddrTableEntry.Addr, FLAGS.IQMSGFLAG_GUARANTEED);
        }

        /// <summary>
        /// Packs each entry's first 8 bytes back to back: three entries give a 24-byte buffer.
        /// Every entry must hold at least 8 bytes or BlockCopy throws.
        /// </summary>
        internal void SendMACAddrTable(List<byte[]> macAddrTable)
        {
            byte[] macAddrTableBin = new byte[macAddrTable.Count * 8];
            for (int i = 0; i < macAddrTable.Count; i++)
            {
                System.Buffer.BlockCopy(macAddrTable[i], 0, macAddrTableBin, i * 8, 8);
            }

            SendMACAddrTable(macAddrTableBin);
        }

        /// <summary>
        /// Eight bytes: byte 0 is 2, byte 1 stays 0, bytes 2 to 7 come from the serial number.
        /// </summary>
        public byte[] MyMacAddrTableEntry
        {
            get
            {
                byte[] macAddrTableEntry = new byte[8];
                macAddrTableEntry[0] = 2 + 0;
                CalcMacPart(macAddrTableEntry);
                return macAddrTableEntry;
            }
        }

        /// <summary>
        /// Same layout as MyMacAddrTableEntry but with 0 in byte 0.
        /// </summary>
        public byte[] DownlineMacAddrTableEntry
        {
            get
            {
                byte[] macAddrTableEntry = new byte[8];
                macAddrTableEntry[0] = 0 + 0;
                CalcMacPart(macAddrTableEntry);
                return macAddrTableEntry;
            }
        }

        /// <summary>
        /// Fills bytes 2 to 7 with serial-number bytes 15 down to 10: serial[15] goes to byte 2 and
        /// serial[10] to byte 7. The serial number must hold at least 16 bytes.
        /// </summary>
        private void CalcMacPart(byte[] macAddrTableEntry)
        {
            for (int i = 16; i > 10; i--)
            {
                macAddrTableEntry[18 - i] = SerialNumber[i - 1];
            }
        }



        #region Dispose Pattern

        /// <summary>
        /// The finalizer passes false, so handlers and the wrapped node are left alone.
        /// </summary>
        ~NodeBot()
        {
            Dispose(false);
        }

        /// <summary>
        /// Runs its body once; with isDisposing true it detaches every handler added in the
        /// constructor and disposes the wrapped node.
        /// </summary>
        protected virtual void Dispose(bool isDisposing)
        {
            if (_alreadyDisposed)
                return;

            _alreadyDisposed = true;

            if (isDisposing)
            {
                // Removing with new delegate instances works because delegate equality compares
                // target and method.
                _node.NodeOnlineStatusChanged -= new Node.NodeOnlineStatusChangedHandler(_node_NodeOnlineStatusChanged);
                _node.SyncFinished -= new Node.NodeSyncFinishedHandler(_node_SyncFinished);
                _node.NodeNameChanged -= new Node.NodeNameChangedHandler(_node_NodeNameChanged);
                _node.NodeBusyStatusChanged -= new Node.NodeBusyStatusChangedHandler(_node_NodeBusyStatusChanged);
                _node.NodeAddressChanged -= new Node.NodeAddressChangedHandler(_node_NodeAddressChanged);
                _messaging.ReceiveBridging -= new IQMessaging.ReceiveBridgingHandler(_messaging_ReceiveBridging);
                _node.Dispose();
            }
        }

        /// <summary>
        /// SuppressFinalize keeps the finalizer from running after an explicit Dispose.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        /// <summary>
        /// ATTRIB_DATA keyed by attribute ID; keys must be boxed ushorts, since a boxed int with
        /// the same number is a different Hashtable key.
        /// </summary>
        private Hashtable _attributes = new Hashtable();
        /// <summary>
        /// Attribute IDs changed since the last DoStateMachine pass; only key presence is used, and
        /// the pass clears it after serving every peer.
        /// </summary>
        private Dictionary<ushort, bool> _dirtyAttributes = new Dictionary<ushort, bool>();
        /// <summary>
        /// Raw container values cached by ReceiveSetAttributes and returned by
        /// ReceiveGetAttributes; they stay 0, or null for the GUID, until set.
        /// </summary>
        private ushort VenueData_ContainerId;
        private ushort VenueData_ContainerPosition;
        private ushort VenueData_ContainerType;
        private byte[] VenueData_ContainerGUID;

        /// <summary>
        /// Orders by node address; a null other throws when its address is read.
        /// </summary>
        public int CompareTo(NodeBot other)
        {
            return NodeAddress.CompareTo(other.NodeAddress);
        }

        /// <summary>
        /// Serialized venue data from _attributes; the setter stores a new entry without a dirty
        /// flag, so changes reach peers only when asked for.
        /// </summary>
        public byte[] VenueData
        {
            get
            {
                lock (this)
                {
                    if (_attributes[(ushort)eNmAttributes.NmDnstrmDevListData] != null)
                    {
                        return (byte[])((ATTRIB_DATA)_attributes[(ushort)eNmAttributes.NmDnstrmDevListData]).Val;
                    }
                    // With nothing stored, a newly serialized default VenueData is returned on
                    // every read.
                    return new VenueData().Serialize();
                }
            }
            internal set
            {
                lock (this)
                {
                    _attributes[(ushort)eNmAttributes.NmDnstrmDevListData] = new ATTRIB_DATA(eNmAttributes.NmDnstrmDevListData, eSvValueTypes.ByteBuff, value);
                }
            }
        }
        /// <summary>
        /// An empty array when unset; setting it marks the attribute dirty for the next
        /// DoStateMachine pass.
        /// </summary>
        public byte[] ConfigState
        {
            get
            {
                lock (this)
                {
                    if (_attributes[(ushort)eNmAttributes.NmDnstrmDevConfigState] != null)
                    {
                        return (byte[])((ATTRIB_DATA)_attributes[(ushort)eNmAttributes.NmDnstrmDevConfigState]).Val;
                    }
                    else
                    {
                        return new byte[0];
                    }
                }
            }
            set
            {
                lock (this)
                {
                    _attributes[(ushort)eNmAttributes.NmDnstrmDevConfigState] = new ATTRIB_DATA(eNmAttributes.NmDnstrmDevConfigState, eSvValueTypes.ByteBuff, value);
                    _dirtyAttributes[(ushort)eNmAttributes.NmDnstrmDevConfigState] = true;
                }
            }
        }
        /// <summary>
        /// Read from NodeManager, where the constructor stored the version passed in.
        /// </summary>
        public string SoftwareVersion
        {
            get
            {
                lock (this)
                {
                    return _node.NodeManager.SoftwareVersion;
                }
            }
        }

        /// <summary>
        /// Every read advances the counter, so reading it only to inspect it uses up a number.
        /// Values run 1 to Int32.MaxValue, and the read after MaxValue returns 0.
        /// </summary>
        public int SequenceNumber
        {
            get
            {
                lock (this)
                {
                    // Checked before incrementing so the counter never overflows.
                    if (_sequenceNumber >= Int32.MaxValue)
                    {
                        _sequenceNumber = unchecked(0);
                    }
                    else
                    {
                        _sequenceNumber++;
                    }
                    return (_sequenceNumber);
                }
            }
        }

        /// <summary>
        /// Backed by NodeManager.DeviceState; setting marks the current-state attribute dirty even
        /// when the value is unchanged.
        /// </summary>
        public uint DeviceState
        {
            get
            {
                lock (this)
                {
                    return _node.NodeManager.DeviceState;
                }
            }
            set
            {
                lock (this)
                {
                    _node.NodeManager.DeviceState = value;
                    _dirtyAttributes[(ushort)eNmAttributes.NmDnstrmDevCurrentState] = true;
                }
            }
        }
    }
}
