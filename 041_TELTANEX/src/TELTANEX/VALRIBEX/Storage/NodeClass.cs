using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Networking;
using Utilities;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// A device on the IQ network (or offline in the venue): its address, virtual devices
    /// (index 0 is the NodeManager) with their objects and state variables, and its online,
    /// busy and name state with change events. Device plug-ins derive from it, mark the class
    /// with [ProductDefinitionNode] and override the factories that build the object tree.
    /// </summary>
    public class Node : INode, IHiQnetObject, IDisposable, IQueryFromXmlReason, IHaveVenueData
    {
        public delegate void NodeAddressChangedHandler(Node node);
        public delegate void NodeBusyStatusChangedHandler(Node node);
        public delegate void NodeNameChangedHandler(Node node, string oldName, string newName);
        public delegate void NodeOnlineStatusChangedHandler(Node node);
        public delegate void NodeSyncFinishedHandler(Node node);

        private ushort _address;
        private bool _online;
        private bool _busy;
        private string _name;

        public Node(ushort address, bool online, IQMessaging msg, bool startup, IVenueElementKey key)
        {
            _address = address;
            _online = online;
            Messaging = msg;
            Key = key;
            VirtualDevices = new VirtualDeviceCollection();
            ProductDefinitionNode pd = ProductDefinitionNode.Get(GetType());
            if (pd != null)
            {
                ClassID = pd.ClassId;
                ClassName = pd.Name;
                ProductName = pd.Name;
                Brand = pd.Oem;
            }
            _name = ClassName;
        }

        public Node(ushort address, bool online, IQMessaging msg, bool startup)
            : this(address, online, msg, startup, null)
        {
        }

        public Node(ushort address, bool online, IQMessaging msg, XmlTextReader r)
            : this(address, online, msg, false, null)
        {
        }

        /// <summary>Copies address, messaging, identity and name; the object tree is not copied.</summary>
        public Node(Node node)
            : this(node._address, node._online, node.Messaging, false, node.Key)
        {
            _name = node._name;
        }

        public event NodeAddressChangedHandler NodeAddressChanged;
        public event NodeBusyStatusChangedHandler NodeBusyStatusChanged;
        public event NodeNameChangedHandler NodeNameChanged;
        public event NodeOnlineStatusChangedHandler NodeOnlineStatusChanged;
        public event NodeEventDelegate NodeStatusChangedOnlineEvent;
        public event Action<INode> INodeOnlineStatusChanged;
        public event NodeSyncFinishedHandler SyncFinished;
        public event NodeEventDelegate NodePresetRecalled;

        public ushort ClassID { get; protected set; }
        public string ClassName { get; protected set; }
        public string ProductName { get; protected set; }
        public string Brand { get; protected set; }
        public IQMessaging Messaging { get; set; }
        public VirtualDeviceCollection VirtualDevices { get; private set; }
        public IVenueElementKey Key { get; set; }
        public IVenueElementKey Path { get { return Key; } }
        public INodeCollection Parent { get; set; }
        /// <summary>The key path of the collection holding the device as text (empty outside any).</summary>
        public string ParentPath
        {
            get { return Parent != null && Parent.Path != null ? Parent.Path.ToString() : string.Empty; }
        }
        public VenueData VenueData { get; set; }
        public bool IsDiscovered { get; set; }
        public IProductInfo ProductInfo { get; set; }
        public DeviceContainerType ContainerType { get; set; }
        /// <summary>The device's AVB part (its streams and routes); null for a device without AVB.</summary>
        public TELTANEX.VALRIBEX.Storage.Interfaces.IEthernetAVB EthernetAVB { get; set; }
        /// <summary>The image the device's venue tile shows: its product's toolbox image.</summary>
        public System.Drawing.Image ItemImage { get { return ProductInfo != null ? ProductInfo.ToolBoxImage : null; } }
        public DeviceCategory Category { get { return ProductInfo != null ? ProductInfo.Category : default(DeviceCategory); } }
        public Point LocationHint { get; set; }
        /// <summary>The device's front-panel lock: the node itself when its class has one, else null.</summary>
        public TELTANEX.VALRIBEX.Storage.Interfaces.ILockFrontPanel LockFrontPanelInterface
        {
            get { return this as TELTANEX.VALRIBEX.Storage.Interfaces.ILockFrontPanel; }
        }

        /// <summary>The drawn size of the device on the venue surface (as NodeCollection's).</summary>
        public double ItemWidth { get; set; }
        public double ItemHeight { get; set; }
        private enDeviceState _currentDeviceState;

        /// <summary>The device's state; a change is told to NodeDeviceStateChanged listeners (the venue's node manager).</summary>
        public enDeviceState CurrentDeviceState
        {
            get { return _currentDeviceState; }
            set
            {
                if (_currentDeviceState == value) return;
                _currentDeviceState = value;
                if (NodeDeviceStateChanged != null) NodeDeviceStateChanged(Address, value);
            }
        }

        public event DeviceStateChangedHandler NodeDeviceStateChanged;
        public bool IsMatched { get; set; }
        public bool WasMatched { get; set; }
        public int RackHeightUnits { get; protected set; }
        public bool SendPresets { get; set; }
        public bool IsDisposed { get; private set; }
        public bool IsLocateOn { get; set; }
        public int PresetNumber { get; set; }
        public string DeviceName { get { return Name; } }
        public string LoadSimGroupPath { get; set; }
        public string LoadSimName { get { return Name; } }

        /// <summary>Sets the address and tells NodeAddressChanged listeners even when it is the same.</summary>
        public ushort AddressSetAndFireNotification
        {
            set
            {
                _address = value;
                if (NodeAddressChanged != null) NodeAddressChanged(this);
            }
        }
        public string Model { get; set; }
        public SyncReasonType FromXmlReason { get; private set; }
        public FileLoadReasonSubtype FromXmlReasonSubtype { get; private set; }
        public bool IsLocked { get; set; }
        public NodeFaultAttribute[] Faults { get; set; }

        private readonly Dictionary<NodeFaultAttribute, bool> _activeFaults = new Dictionary<NodeFaultAttribute, bool>();

        public NodeManager NodeManager { get { return VirtualDevices[0] as NodeManager; } }

        public IQNetAddress IQAddress { get { return new IQNetAddress(_address); } }

        public ushort Address
        {
            get { return _address; }
            set
            {
                if (_address == value) return;
                _address = value;
                if (NodeAddressChanged != null) NodeAddressChanged(this);
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                if (_name == value) return;
                string old = _name;
                _name = value;
                if (NodeNameChanged != null) NodeNameChanged(this, old, value);
            }
        }

        public virtual bool Online
        {
            get { return _online; }
            set
            {
                if (_online == value) return;
                _online = value;
                if (NodeOnlineStatusChanged != null) NodeOnlineStatusChanged(this);
                if (NodeStatusChangedOnlineEvent != null) NodeStatusChangedOnlineEvent(this);
                if (INodeOnlineStatusChanged != null) INodeOnlineStatusChanged(this);
            }
        }

        public bool Busy
        {
            get { return _busy; }
            set
            {
                if (_busy == value) return;
                _busy = value;
                if (NodeBusyStatusChanged != null) NodeBusyStatusChanged(this);
            }
        }

        /// <summary>Whether the fault of that name is active (from the last fault attributes).</summary>
        public bool IsFaultActive(string faultName)
        {
            return _activeFaults.Any(f => f.Key.Name == faultName && f.Value);
        }

        public void BusyClear()
        {
            Busy = false;
        }

        /// <summary>
        /// Applies fault attribute values: a fault with the attribute's id is active while its
        /// mask bits are set, and the node is in DeviceFault while any fault is active.
        /// </summary>
        public void ProcessNodeFaultAttributes(ATTRIB_DATA[] attributes)
        {
            if (Faults == null) return;
            foreach (ATTRIB_DATA a in attributes)
                foreach (NodeFaultAttribute f in Faults)
                    if (f.AttribID == a.ID) _activeFaults[f] = (Convert.ToInt64(a.Val) & f.Mask) != 0;
            CurrentDeviceState = _activeFaults.Values.Any(v => v)
                ? CurrentDeviceState | enDeviceState.DeviceFault
                : CurrentDeviceState & ~enDeviceState.DeviceFault;
        }

        /// <summary>Tells the NodePresetRecalled subscribers that a preset was recalled.</summary>
        protected void FirePresetRecalled(int presetNumber)
        {
            PresetNumber = presetNumber;
            if (NodePresetRecalled != null) NodePresetRecalled(this);
        }

        /// <summary>Turns locate on or off; true when that changed the state.</summary>
        public bool Locate(bool on)
        {
            bool changed = IsLocateOn != on;
            IsLocateOn = on;
            return changed;
        }

        public void LocateIfAutoLocateIsOn(bool on)
        {
            if (IsLocateOn != on) Locate(on);
        }

        public virtual string ProductExtension { get { return string.Empty; } }

        /// <summary>A device that goes in a rack.</summary>
        public bool IsRackType
        {
            get { return ContainerType == DeviceContainerType.Rack || ContainerType == DeviceContainerType.VRack; }
        }

        /// <summary>
        /// The node's place in the venue: "\" and the name of each collection from the top one
        /// down, then the node's own name (just "\Name" when it sits in no collection).
        /// </summary>
        public string GroupPath
        {
            get
            {
                string path = "\\" + Name;
                for (INodeCollection c = Parent; c != null && c.Parent != null; c = c.Parent)
                {
                    path = "\\" + c.Name + path;
                }
                return path;
            }
        }

        /// <summary>Entries of the device's event log, as the device answered a request for it.</summary>
        public virtual void ReceivedEventLogData(EventLogData[] Entries)
        {
        }

        public virtual bool SupportACForcedSend { get { return false; } }

        public int NumberOfChannels { get { return GetDeviceChannelNumbers().Count(); } }

        /// <summary>The channels of the node manager's channel table.</summary>
        public List<Channel> GetDeviceChannels()
        {
            return NodeManager != null ? NodeManager.ChannelTable : new List<Channel>();
        }

        public IEnumerable<int> GetDeviceChannelNumbers()
        {
            return GetDeviceChannels().Select(c => c.Number);
        }

        #region Factories

        /// <summary>Builds virtual device index: 0 is the NodeManager.</summary>
        public virtual VirtualDevice VirtualDeviceFactory(byte vdIndex)
        {
            if (vdIndex == 0) return new NodeManager(0, this, Key);
            return new VirtualDevice(0, vdIndex, this, Key);
        }

        public virtual Object ObjectFactory(ushort classID, uint address, byte vd, IVenueElementKey key = null, OptionalObjectParameters optionalParameters = null)
        {
            Object o = new Object(classID, ((uint)vd << 24) | (address & 0xFFFFFF), VirtualDevices[vd]);
            o.Key = key;
            return o;
        }

        public virtual StateVariable StateVariableFactory(ushort classID, ushort index, Object o, IVenueElementKey key = null)
        {
            StateVariable sv = new StateVariable(classID, o, key);
            sv.ID = index;
            return sv;
        }

        /// <summary>
        /// Builds the panel that shows an object of this node; devices with panels override it.
        /// The application shows the returned proxy (null: no panel).
        /// </summary>
        public virtual FormProxy FormFactory(FormId formId, FormTypes formType)
        {
            return null;
        }

        #endregion

        #region Lookup

        /// <summary>Finds the object (or virtual device) at an address of this node.</summary>
        public Object FindObjectByAddress(IQNetAddress address)
        {
            VirtualDevice vd = VirtualDevices[address.vd];
            if (vd == null) return null;
            if (address.obj == 0) return vd;
            return vd.Objects.FindByAddress(address.Obj);
        }

        /// <summary>As FindObjectByAddress; older tables store the object part without the vd byte.</summary>
        public Object FindObjectByAddressLegacy(IQNetAddress address, bool logFailure)
        {
            Object o = FindObjectByAddress(address);
            if (o != null || address.vd != 0) return o;
            foreach (VirtualDevice vd in VirtualDevices)
            {
                o = vd.Objects.FindByAddress(((uint)vd.Index << 24) | address.obj);
                if (o != null) return o;
            }
            return null;
        }

        public Object FindObjectByAddressLegacy(IQNetAddress address)
        {
            return FindObjectByAddressLegacy(address, true);
        }

        #endregion

        #region Network (overridden by devices)

        public virtual void SendData(bool sendPresets)
        {
        }

        public virtual void RequestData()
        {
        }

        public virtual void SendNMVDAttributes()
        {
        }

        public virtual void SendGetVirtualDevice(byte index)
        {
        }

        public virtual void SendDeviceEventInitialState()
        {
        }

        public virtual void ReceiveACK(IQNetHeader header)
        {
        }

        public virtual void ReceiveEndCreateVDACK(byte vdIndex)
        {
        }

        public virtual void ReceiveEndDescribeVDACK(byte vdIndex)
        {
        }

        public virtual bool AcceptsMessagesFrom(string className)
        {
            return IsValidClassName(className);
        }

        protected virtual bool IsValidClassName(string name)
        {
            return name == ClassName;
        }

        /// <summary>True when the device's configuration differs from the local one.</summary>
        public virtual bool IsNewConfig(byte[] localConfigState, byte[] remoteConfigState)
        {
            if (localConfigState == null || remoteConfigState == null) return localConfigState != remoteConfigState;
            return !localConfigState.SequenceEqual(remoteConfigState);
        }

        public virtual bool Execute(string cmd, params object[] args)
        {
            return false;
        }

        public virtual void Mute()
        {
        }

        public virtual bool Mute(int number, eChannelType type)
        {
            return false;
        }

        public virtual void UnMute()
        {
        }

        public virtual bool UnMute(int number, eChannelType type)
        {
            return false;
        }

        public virtual void Solo()
        {
        }

        public virtual bool Solo(int number, eChannelType type)
        {
            return false;
        }

        /// <summary>Tells every state variable's subscribers its current value.</summary>
        public void UpdateAll()
        {
            foreach (VirtualDevice vd in VirtualDevices) UpdateAll(vd);
        }

        private static void UpdateAll(Object o)
        {
            foreach (StateVariable sv in o.StateVariables.Collection) sv.FireChangeNotification(o, eSvChangeType.Update);
            foreach (Object c in o.Objects.Collection) UpdateAll(c);
        }

        #endregion

        #region Xml

        /// <summary>Writes the node and its virtual devices.</summary>
        public virtual void ToXml(XmlTextWriter w)
        {
            w.WriteStartElement("Node");
            w.WriteAttributeString("ClassID", ClassID.ToString());
            if (ClassName != null) w.WriteAttributeString("ClassName", ClassName);
            w.WriteAttributeString("Address", _address.ToString());
            if (_name != null) w.WriteAttributeString("Name", _name);
            foreach (VirtualDevice vd in VirtualDevices) vd.ToXml(w);
            w.WriteEndElement();
        }

        /// <summary>Reads a Node element written by ToXml into the existing virtual devices.</summary>
        public virtual void FromXml(XmlTextReader r)
        {
            if (r.NodeType != XmlNodeType.Element) r.MoveToContent();
            string name = r.GetAttribute("Name");
            if (name != null) Name = name;
            if (r.IsEmptyElement) return;
            int depth = r.Depth;
            while (r.Read() && r.Depth > depth)
            {
                if (r.NodeType == XmlNodeType.Element && r.Name == "Object" && r.Depth == depth + 1)
                {
                    VirtualDevice vd = VirtualDevices[(byte)(uint.Parse(r.GetAttribute("Address")) >> 24)];
                    if (vd != null) vd.FromXml(r);
                }
            }
        }

        /// <summary>Records why the node's state is being loaded, for its objects to ask.</summary>
        public void SetFromXmlReason(SyncReasonType reason, FileLoadReasonSubtype subtype)
        {
            FromXmlReason = reason;
            FromXmlReasonSubtype = subtype;
        }

        public void ClearFromXmlReason()
        {
            SetFromXmlReason(SyncReasonType.Normal, FileLoadReasonSubtype.New);
        }

        public void LoadXml(string fileName)
        {
            using (XmlTextReader r = new XmlTextReader(fileName))
            {
                r.MoveToContent();
                FromXml(r);
            }
        }

        #endregion

        public virtual void Dispose()
        {
            if (IsDisposed) return;
            VirtualDevices.Dispose();
            IsDisposed = true;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
