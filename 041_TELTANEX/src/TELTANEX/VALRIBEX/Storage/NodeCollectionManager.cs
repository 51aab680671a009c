using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using TELTANEX.VALRIBEX.Networking;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// The single manager of the nodes of the venue and of the network, found by address, key or
    /// class id. Nodes are added as they are created or come online and removed when deleted.
    /// </summary>
    public class NodeCollectionManager : IProductFactory, INodeAggregator, INodeEvents, INetworkInitializer, IHaveDefaultState
    {
        private readonly List<Node> _nodes = new List<Node>();
        private readonly NodeCollection _root = new NodeCollection("Venue", null);

        public static NodeCollectionManager Instance { get; private set; }

        public static ISynchronizeInvoke Synchronizer { get; set; }

        /// <summary>Messaging the nodes send on instead of the network's (the load simulator's).</summary>
        public static IQMessaging AltMessaging { get; set; }

        public static ProductInfoCollection ProductSet { get; set; }

        public static NodeCollectionManager CreateInstance()
        {
            if (Instance == null) Instance = new NodeCollectionManager();
            return Instance;
        }

        /// <summary>Creates the instance with the products, synchronizer, preferences and firmware helpers of args.</summary>
        public static NodeCollectionManager CreateInstance(NodeAggregatorArgs args)
        {
            CreateInstance();
            ProductSet = args.products;
            Synchronizer = args.synchronizeInvoke;
            Instance.NetworkPreferences = args.networkPrefs;
            Instance.InstallDir = args.installDir;
            Instance.RALRAREXFirmwareHelper = args.BLUFirmwareHelper;
            Instance.FirmwareUpdateHelper = args.FirmwareBundleHelper;
            return Instance;
        }

        public static void DestroyInstance()
        {
            if (Instance == null) return;
            foreach (Node n in Instance._nodes.ToArray()) Instance.Remove(n);
            Instance = null;
        }

        public event NodeEventDelegate NodeAdded;
        public event NodeEventDelegate NodeRemoved;
        /// <summary>Raised with the key of a device whose address changed.</summary>
        public event Action<IVenueElementKey> NodeAddressChanged;

        public ProductInfoCollection Products { get { return ProductSet; } }

        /// <summary>Called after each device a venue file load reads; false cancels the load.</summary>
        public delegate bool LoadVenueFileNodesCallback(object userContext);

        /// <summary>
        /// Creates the node of a product (found by its name through the node classes'
        /// ProductDefinitionNode) from its venue file element; null for an unknown product.
        /// </summary>
        public static IVenueDevice CreateProduct(string name, string productName, ushort address, bool online, XmlReader reader, bool isLoading, bool startup)
        {
            Type t = ProductDefinitionNode.FindNodeType(productName);
            if (t == null) return null;
            IQMessaging msg = AltMessaging ?? (Instance != null && Instance.DiscoveryManager != null ? Instance.DiscoveryManager.Messaging : null);
            Node node = (Node)Activator.CreateInstance(t, address, online, msg, (XmlTextReader)reader);
            node.Name = name;
            return node;
        }

        /// <summary>
        /// Creates an offline node of a product at the first free address and adds it, for work
        /// done on a device model rather than a venue device (reading its presets); null for an
        /// unknown product. SATestEngine_RemoveDevice takes it away again.
        /// </summary>
        public IVenueDevice SATestEngine_InsertDevice(string productName, string name)
        {
            Type t = ProductDefinitionNode.FindNodeType(productName);
            if (t == null) return null;
            ushort address = 1;
            while (GetNodeByAddress(address) != null) address++;
            Node node = (Node)Activator.CreateInstance(t, address, false, AltMessaging, true);
            if (!string.IsNullOrEmpty(name)) node.Name = name;
            Add(node);
            return node;
        }

        public void SATestEngine_RemoveDevice(Node node)
        {
            if (node == null) return;
            Remove(node);
            node.Dispose();
        }

        /// <summary>Creates an offline product read from a venue file, at the address its element gives.</summary>
        public IVenueDevice CreateProduct(string name, string productName, XmlReader reader, bool startup)
        {
            return CreateProduct(name, productName, Convert.ToUInt16(reader.GetAttribute("Address")), false, reader, true, startup);
        }

        /// <summary>True while the network has a connection open.</summary>
        public bool IsNetworkActive()
        {
            return DiscoveryManager != null && DiscoveryManager.Network != null && DiscoveryManager.Network._Connections.Count > 0;
        }

        /// <summary>True once Startup has run.</summary>
        public bool IsStarted { get; private set; }

        /// <summary>
        /// Readies the manager after its products and helpers are set; the network is started
        /// now only when asked (the load simulator starts its own networking later).
        /// </summary>
        public void Startup(bool startNetwork)
        {
            IsStarted = true;
            if (startNetwork) StartNetwork();
        }

        /// <summary>
        /// The load simulator's bots take their software versions from the firmware bundles.
        /// FirmwareUpdateHelper finds a device's bundles when asked, so no bundle reading thread
        /// is started here.
        /// </summary>
        public void LoadSimStartFWUPDBundleThreads()
        {
        }

        public void StartNetwork()
        {
            if (DiscoveryManager != null && DiscoveryManager.Network != null && !IsNetworkActive())
                DiscoveryManager.Network.OpenConnection();
            OnNetworkStateChanged();
        }

        public void StopNetwork()
        {
            if (DiscoveryManager != null && DiscoveryManager.Network != null)
                DiscoveryManager.Network.CloseAllConnections();
            OnNetworkStateChanged();
        }

        /// <summary>Raised with IsNetworkActive() after the network is started or stopped.</summary>
        public event Action<bool> NetworkStateChanged;

        private void OnNetworkStateChanged()
        {
            if (NetworkStateChanged != null) NetworkStateChanged(IsNetworkActive());
        }

        /// <summary>The network is active, so the online control modes can be entered.</summary>
        public bool OnlineMode
        {
            get { return IsNetworkActive(); }
        }

        /// <summary>Online modes may run unless venue devices are being matched to the devices online.</summary>
        public bool CanExecuteOnlineModes
        {
            get { return !MatchingDevices; }
        }

        /// <summary>
        /// Set while a venue file's nodes load (044 PMVenueFileIO), so that node ids are not given
        /// out meanwhile; the manager itself gives ids only when asked (GetNewNodeAddress).
        /// </summary>
        public bool LoadingXML { get; set; }

        /// <summary>Set while venue devices are being matched to the devices online.</summary>
        public bool MatchingDevices { get; set; }

        /// <summary>Tells whether a BLU device's firmware needs updating.</summary>
        public IRALRAREXFirmwareHelper RALRAREXFirmwareHelper { get; set; }

        /// <summary>The firmware bundles on this machine.</summary>
        public FirmwareUpdate.IFirmwareUpdateBundle FirmwareUpdateHelper { get; set; }

        public IPreferences NetworkPreferences { get; private set; }

        public string InstallDir { get; private set; }

        private DiscoveryManager _discoveryManager;

        /// <summary>The devices answering on the network; its online and offline news is passed on by NodeOnline and NodeOffline.</summary>
        public DiscoveryManager DiscoveryManager
        {
            get { return _discoveryManager; }
            set
            {
                if (_discoveryManager != null)
                {
                    _discoveryManager.NodeOnline -= OnNodeOnline;
                    _discoveryManager.NodeOffline -= OnNodeOffline;
                }
                _discoveryManager = value;
                if (_discoveryManager != null)
                {
                    _discoveryManager.NodeOnline += OnNodeOnline;
                    _discoveryManager.NodeOffline += OnNodeOffline;
                }
            }
        }

        public event NodeOnlineOfflineHandler NodeOnline;
        public event NodeOnlineOfflineHandler NodeOffline;

        private void OnNodeOnline(IDetectedNode node)
        {
            if (NodeOnline != null) NodeOnline(node);
        }

        private void OnNodeOffline(IDetectedNode node)
        {
            if (NodeOffline != null) NodeOffline(node);
        }

        /// <summary>Set while the application shows a message box, so no second one is raised over it.</summary>
        public bool IsMessageBoxUp { get; set; }

        /// <summary>The HiQnet address of the venue node with that key; 0 when there is none.</summary>
        public ushort GetAddressFromKey(IVenueElementKey key)
        {
            Node node = GetNodeByKey(key);
            return node == null ? (ushort)0 : node.Address;
        }

        public GUID_BLOCK_TYPE GetGuidForNode(ushort nodeAddress)
        {
            return DiscoveryManager.GetGuidForNode(nodeAddress);
        }

        /// <summary>
        /// The firmware state of an online device from the state it reports: a device in its boot
        /// loader must restart its update, one asking for a reboot must be reset.
        /// </summary>
        public FirmwareStatus CheckFirmwareVersion(ushort nodeAddress)
        {
            IDetectedNode node = DiscoveryManager == null ? null : DiscoveryManager.GetOnlineNode(nodeAddress);
            if (node == null) return FirmwareStatus.UpToDate;
            if ((node.DeviceState & enDeviceState.InBootLoader) != 0) return FirmwareStatus.RestartUpdate;
            if ((node.DeviceState & enDeviceState.NeedsReboot) != 0) return FirmwareStatus.ResetRequired;
            return FirmwareStatus.UpToDate;
        }

        public IEnumerable<Node> VenueNodes { get { return _nodes; } }

        /// <summary>The nodes that are AVB devices (those with an EthernetAVB part).</summary>
        public List<Node> AvbNodeList { get { return _nodes.Where(n => n.EthernetAVB != null).ToList(); } }

        /// <summary>The venue's top collection: every rack, array and device sits in it or below.</summary>
        public NodeCollection RootNodeCollection { get { return _root; } }

        public INodeCollection Root { get { return _root; } }

        public int VenueDeviceCount { get { return _root.AllVenueDevices.Count(); } }

        public int CollectionCount { get { return GetNodeCollectionList().Count; } }

        /// <summary>No rack of the venue has that id.</summary>
        public bool IsRackIdAvailable(ushort id)
        {
            return !GetNodeCollectionList().OfType<RackModel>().Any(r => r.ID == id);
        }

        /// <summary>Every collection of the venue, the root's children first.</summary>
        public List<NodeCollection> GetNodeCollectionList()
        {
            var list = new List<NodeCollection>();
            var todo = new Queue<NodeCollection>(new[] { _root });
            while (todo.Count > 0)
            {
                foreach (NodeCollection c in todo.Dequeue().Collection.OfType<NodeCollection>())
                {
                    list.Add(c);
                    todo.Enqueue(c);
                }
            }
            return list;
        }

        public IVenueItem GetByElementKey(IVenueElementKey key)
        {
            return (IVenueItem)GetNodeByKey(key) ?? _root.GetByElementKey(key);
        }

        public INode GetByHiQnetAddress(ushort address)
        {
            return GetNodeByAddress(address);
        }

        public bool IsDeviceLocked(ushort nodeAddress)
        {
            Node n = GetNodeByAddress(nodeAddress);
            return n != null && n.IsLocked;
        }

        public bool GetIsMatchedAddress(ushort nodeAddress)
        {
            Node n = GetNodeByAddress(nodeAddress);
            return n != null && n.IsMatched;
        }

        public IEnumerable<ushort> AddressList { get { return _nodes.Select(n => n.Address); } }

        public void Add(Node node)
        {
            if (_nodes.Contains(node)) return;
            _nodes.Add(node);
            node.NodeAddressChanged += OnNodeAddressChanged;
            node.NodeDeviceStateChanged += OnNodeDeviceStateChanged;
            if (NodeAdded != null) NodeAdded(node);
            if (ElementAdded != null) ElementAdded(node);
        }

        /// <summary>A new venue: the last one's nodes and collections go.</summary>
        public void RevertToDefault()
        {
            ClearRootNodeCollection();
        }

        /// <summary>Empties the venue: every node and collection goes.</summary>
        public void ClearRootNodeCollection()
        {
            foreach (Node n in _nodes.ToArray()) Remove(n);
            _root.Collection.Clear();
        }

        public bool Remove(Node node)
        {
            if (!_nodes.Remove(node)) return false;
            node.NodeAddressChanged -= OnNodeAddressChanged;
            node.NodeDeviceStateChanged -= OnNodeDeviceStateChanged;
            if (NodeRemoved != null) NodeRemoved(node);
            if (ElementRemoved != null) ElementRemoved(node);
            return true;
        }

        private void OnNodeDeviceStateChanged(ushort nodeAddress, enDeviceState deviceState)
        {
            if (DeviceStateChanged != null) DeviceStateChanged(nodeAddress, deviceState);
        }

        private void OnNodeAddressChanged(Node node)
        {
            if (NodeAddressChanged != null) NodeAddressChanged(node.Key);
        }

        /// <summary>Readdresses a device (and, for a venue device, its venue node) through the undoable command.</summary>
        public bool ReaddressDevice(ushort addressOld, ushort addressNew, bool isVenueDevice)
        {
            return new global::Storage.PMUndoReaddressDevice(addressOld, addressNew, isVenueDevice).Execute();
        }

        /// <summary>Moves the venue node at addressOld to addressNew.</summary>
        public void PMUpdateVenueNodeAddress(ushort addressOld, ushort addressNew)
        {
            Node n = GetNodeByAddress(addressOld);
            if (n == null) return;
            n.Address = addressNew;
            if (LegacyNodeAddressChanged != null) LegacyNodeAddressChanged(addressOld, addressNew);
        }

        public bool IsEquivalentClassName(string className1, string className2)
        {
            return className1 == className2 || (Products != null && Products.IsEquivalentClassName(className1, className2));
        }

        /// <summary>The device's channels of a kind (its node manager's channel table).</summary>
        public List<Channel> GetChannelData(Node device, eChannelType type)
        {
            return device.GetDeviceChannels().Where(c => c.Type == type).ToList();
        }

        public Node GetNodeByAddress(ushort address)
        {
            return _nodes.FirstOrDefault(n => n.Address == address);
        }

        public Node GetNodeByKey(IVenueElementKey key)
        {
            return key == null ? null : _nodes.FirstOrDefault(n => key.Equals(n.Key));
        }

        public List<Node> GetNodesByClassID(ushort classID)
        {
            return _nodes.Where(n => n.ClassID == classID).ToList();
        }

        public IEnumerable<IVenueDevice> GetAllVenueDevices()
        {
            return _nodes.Cast<IVenueDevice>();
        }

        /// <summary>The venue's devices of a kind.</summary>
        public IEnumerable<T> GetAllVenueDevices<T>()
        {
            return _nodes.OfType<T>();
        }

        /// <summary>The number of devices in the venue.</summary>
        public int VenueNodeCount
        {
            get { return _nodes.Count; }
        }

        /// <summary>Turns locate off on every venue node that has it on.</summary>
        public void LocateOff()
        {
            foreach (Node n in _nodes.Where(n => n.IsLocateOn)) n.Locate(false);
        }

        /// <summary>Marks the venue node at a network address matched (or no longer matched) to the device online.</summary>
        public void MatchDevice(ushort address, bool isMatched)
        {
            Node n = GetNodeByAddress(address);
            if (n == null) return;
            n.IsMatched = isMatched;
            if (isMatched) n.WasMatched = true;
            if (IsMatchedChanged != null) IsMatchedChanged(n);
        }

        /// <summary>
        /// Matches the discovered device at address to the planned node; a venue node already
        /// holding the address is moved to a free one first, when promptToReassign agrees.
        /// </summary>
        public void AddMatchedDevice(ushort address, IAddressableDevice offlineNode, Func<string, bool> promptToReassign)
        {
            Node holder = GetNodeByAddress(address);
            if (holder != null && !ReferenceEquals(holder, offlineNode))
            {
                if (!promptToReassign(string.Format("Node address {0} is already used by {1}. Move {1} to a new address?", address, holder.Name))) return;
                PMUpdateVenueNodeAddress(address, GetNewNodeAddress());
            }
            if (offlineNode.Address != address) PMUpdateVenueNodeAddress(offlineNode.Address, address);
            MatchDevice(address, true);
        }

        /// <summary>The lowest node address no venue node uses.</summary>
        public ushort GetNewNodeAddress()
        {
            ushort address = 1;
            GetNewNodeAddrBlock(false, ref address, 1, 1, AddressDirection.Ascending);
            return address;
        }

        /// <summary>The first venue node whose firmware is not up to date, with its address (UpToDate and 0 when none).</summary>
        public FirmwareStatus CheckFirmware(out ushort nodeAddress)
        {
            foreach (Node n in _nodes)
            {
                FirmwareStatus status = CheckFirmwareVersion(n.Address);
                if (status == FirmwareStatus.UpToDate) continue;
                nodeAddress = n.Address;
                return status;
            }
            nodeAddress = 0;
            return FirmwareStatus.UpToDate;
        }

        IEnumerable<INode> INodeAggregator.VenueNodes { get { return _nodes; } }

        public event DeviceStateChangedHandler DeviceStateChanged;
        public event IsMatchedChangedHandler IsMatchedChanged;
        public event LegacyNodeAddressChangedHandler LegacyNodeAddressChanged;
        public event Action<IVenueItem> ElementAdded;
        public event Action<IVenueItem> ElementRemoved;
        public event Action<IVenueElementKey> NodeCollectionKeyAdded;
        public event Action<IVenueElementKey> NodeCollectionKeyRemoved;
        public event Action<IVenueItem, IVenueElementKey, IVenueElementKey, System.Drawing.Point> ElementMoved;

        /// <summary>
        /// The collection, at or below collection (the venue root when null), whose own items hold
        /// the device; null when none does.
        /// </summary>
        public NodeCollection FindParentCollection(IVenueItem device, NodeCollection collection)
        {
            collection = collection ?? _root;
            if (collection.Collection.Contains(device)) return collection;
            foreach (NodeCollection child in collection.Collection.OfType<NodeCollection>())
            {
                NodeCollection found = FindParentCollection(device, child);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// Moves start to the first address, from start on in the direction given, at which count
        /// addresses step apart are all free of venue nodes (HiQnet node addresses run 1 to 0xFFFE);
        /// false when none is left. No caller passes the first flag set and the tree gives it no
        /// rule, so it changes nothing.
        /// </summary>
        public bool GetNewNodeAddrBlock(bool unused, ref ushort start, ushort count, int step, AddressDirection direction)
        {
            int dir = direction == AddressDirection.Descending ? -1 : 1;
            HashSet<int> taken = new HashSet<int>(_nodes.Select(n => (int)n.Address));
            for (int first = Math.Max((int)start, 1); first >= 1 && first <= 0xFFFE; first += dir)
            {
                int last = first + dir * step * (Math.Max((int)count, 1) - 1);
                if (last < 1 || last > 0xFFFE) break;
                bool free = true;
                for (int i = 0; i < count && free; i++) free = !taken.Contains(first + dir * step * i);
                if (free)
                {
                    start = (ushort)first;
                    return true;
                }
            }
            return false;
        }

        public bool DoesAddressConflictExist(ushort address)
        {
            return _nodes.Count(n => n.Address == address) > 1;
        }

        /// <summary>True when any of the addresses is already a venue device's address.</summary>
        public bool DoesAddressConflictExist(List<ushort> addresses)
        {
            return _nodes.Any(n => addresses.Contains(n.Address));
        }
    }
}
