namespace TELTANEX.VALRIBEX.Networking {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Net;
	using System.Net.NetworkInformation;
	using System.Net.Sockets;
	using System.Threading;
	using System.Windows.Forms;
	using Foundation.Interfaces;
	using HiQnetListener;

	/// <summary>
	/// Carries IQ frames between its connections (<see cref="ConnectionItem"/>s): the program's
	/// own nodes behind a <see cref="GUIProtocol"/> and the network adapters behind
	/// <see cref="IQTCP"/>. A frame goes to the connection whose node-cost list holds its
	/// destination; a broadcast, or a frame for a node no list holds, goes to every other
	/// connection.
	/// </summary>
	public class Router {
		/// <summary>Keep-alive period (ms) asked of the peers in disco messages.</summary>
		public const ushort REQUESTED_KEEP_ALIVE_RATE = 10000;

		public delegate void NetworkConnectionActiveHandler(ushort ConnectionNum, GUID_BLOCK_TYPE guid);
		public delegate void NetworkConnectionInactiveHandler(ushort ConnectionNum, GUID_BLOCK_TYPE guid);
		public delegate void NetworkNodeAddressChangedHandler(ushort AddressOld, ushort AddressNew);
		public delegate void NetworkNodeAddressConflictHandler(ushort Address);
		/// <summary>Gives the disco frames to announce on an adapter.</summary>
		public delegate IQFRAME[] RefreshBroadcastDiscoHandler(Protocol adapter);

		/// <summary>A remote node was first heard on an adapter.</summary>
		public event NetworkConnectionActiveHandler NetworkConnectionActive;
		/// <summary>A remote node's connection closed.</summary>
		public event NetworkConnectionInactiveHandler NetworkConnectionInactive;
		public event NetworkNodeAddressChangedHandler NetworkNodeAddressChanged;
		/// <summary>A remote node uses an address one of our own nodes has.</summary>
		public event NetworkNodeAddressConflictHandler NetworkNodeAddressConflict;

		/// <summary>The most recently made router.</summary>
		public static Router GlobalNetwork;

		private static List<Router> _routers = new List<Router>();

		/// <summary>The connections, each a <see cref="ConnectionItem"/>; its index is the connection number.</summary>
		public ArrayList _Connections = new ArrayList();

		public SessionList Sessions = new SessionList();

		private Form _caller;

		public Router(Form caller) {
			_caller = caller;
			GlobalNetwork = this;
			lock (_routers)
				_routers.Add(this);
		}

		/// <summary>Adds an empty connection and gives its number.</summary>
		public int OpenConnection() {
			lock (_Connections) {
				_Connections.Add(new ConnectionItem());
				return _Connections.Count - 1;
			}
		}

		/// <summary>
		/// Opens a <see cref="HiQnetAppProtocol"/> adapter on the local address: applications connect to it on
		/// SockConst.HIQNET_PORT and are sent the discos of the nodes at once. Only the routing flags are
		/// kept; false if the adapter cannot listen there.
		/// </summary>
		public bool OpenHiQnetAppConnection(IDictionary nodeBroadcastDiscoList, IPAddress ip, bool guaranteed,
			RefreshBroadcastDiscoHandler refreshBroadcastDiscos, bool routeSharing, bool bridging) {
			try {
				IQTCP tcp = new HiQnetAppProtocol(this, ip, SockConst.HIQNET_PORT, refreshBroadcastDiscos);
				AddProtocol(tcp);
				tcp.Listen();
				return true;
			}
			catch (Exception e) {
				EventLog.TeltaNexLog.Log(0, EventLog.logType.Error, EventLog.logCategory.Network, EventLog.logPriority.High, DateTime.Now, "OpenHiQnetAppConnection", e.ToString());
				return false;
			}
		}

		/// <summary>Connects to a node or application at address:port; gives the connection number.</summary>
		public int OpenTCPConnection(string address, ushort port, int connectionTimeout) {
			IQTCP tcp = new IQTCP(this, IPAddress.Any, port, null);
			tcp.Connect(new PhyAddress(address, port), connectionTimeout);
			return AddProtocol(tcp);
		}

		private int AddProtocol(Protocol p) {
			p.Owner = this;
			lock (_Connections) {
				int n = OpenConnection();
				((ConnectionItem)_Connections[n])._Protocol = p;
				return n;
			}
		}

		public void CloseAllConnections() {
			List<Protocol> all = new List<Protocol>();
			lock (_Connections) {
				foreach (ConnectionItem ci in _Connections)
					if (ci._Protocol != null)
						all.Add(ci._Protocol);
			}
			foreach (Protocol p in all)
				p.Close();
			Sessions.RemoveAllSessions();
		}

		/// <summary>Frames received and sent on all adapters.</summary>
		public void GetAppProtoTotals(out long frameReceivedCount, out long frameSentCount) {
			frameReceivedCount = 0;
			frameSentCount = 0;
			lock (_Connections) {
				foreach (ConnectionItem ci in _Connections)
					if (ci._Protocol is IQTCP) {
						frameReceivedCount += Interlocked.Read(ref ci._Protocol.FramesReceived);
						frameSentCount += Interlocked.Read(ref ci._Protocol.FramesSent);
					}
			}
		}

		/// <summary>Network details last heard from a node in its disco; false if none were.</summary>
		public bool GetNetworkInfo(ushort node, ref byte[] hwAddr, ref bool hasIPAddress, ref TCPIPNetworkInfo netInfo) {
			IQFRAME disco = null;
			INetInfo info = null;
			Protocol proto = null;
			if (!Sessions.GetDiscoInfo(node, ref disco, ref info, ref proto) || !(info is TCPIPNetworkInfo))
				return false;
			netInfo = (TCPIPNetworkInfo)info;
			hwAddr = netInfo.MacAddr;
			hasIPAddress = !netInfo.IPAddr.Equals(IPAddress.Any);
			return true;
		}

		/// <summary>True when this is the first program holding the named mutex (it is then held).</summary>
		public static bool FirstSARunning(string name, out Mutex mutex) {
			bool createdNew;
			mutex = new Mutex(true, name, out createdNew);
			return createdNew;
		}

		/// <summary>The machine's IPv4 interfaces that are up, and loopback, each with its TCP/IP details.</summary>
		public static IEnumerable<NetworkInfoInterfaceData> GetNetworkInterfaceData() {
			List<NetworkInfoInterfaceData> list = new List<NetworkInfoInterfaceData>();
			foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces()) {
				if (nic.OperationalStatus != OperationalStatus.Up && nic.NetworkInterfaceType != NetworkInterfaceType.Loopback)
					continue;
				IPInterfaceProperties props = nic.GetIPProperties();
				foreach (UnicastIPAddressInformation ua in props.UnicastAddresses) {
					if (ua.Address.AddressFamily != AddressFamily.InterNetwork)
						continue;
					TCPIPNetworkInfo info = new TCPIPNetworkInfo();
					byte[] mac = nic.GetPhysicalAddress().GetAddressBytes();
					Buffer.BlockCopy(mac, 0, info.MacAddr, 0, Math.Min(IQNetNodeKey.MACADDR_LEN, mac.Length));
					info.IPAddr = ua.Address;
					info.SubnetMask = ua.IPv4Mask ?? IPAddress.Any;
					foreach (GatewayIPAddressInformation g in props.GatewayAddresses)
						if (g.Address.AddressFamily == AddressFamily.InterNetwork)
							info.Gateway = g.Address;
					list.Add(new NetworkInfoInterfaceData(nic.Name, nic.Description, GUIProtocol.MAX_PAYLOAD, (byte)NETWORK_ID.TCPIP, info));
				}
			}
			return list;
		}

		internal static Router Find(Protocol p) {
			if (p.Owner != null)
				return p.Owner;
			lock (_routers) {
				foreach (Router r in _routers)
					lock (r._Connections)
						foreach (ConnectionItem ci in r._Connections)
							if (ci._Protocol == p)
								return p.Owner = r;
			}
			return null;
		}

		private static IQTrace _listener;

		/// <summary>
		/// Opens (or brings up) the frame listener window (IQTrace), which lists every frame the global
		/// network routes from then on; 0 when shown, 1 when no network exists yet.
		/// </summary>
		public static int ShowHiQnetListenerLoadSim() {
			if (GlobalNetwork == null)
				return 1;
			if (_listener == null || _listener.IsDisposed) {
				_listener = new IQTrace();
				_listener.Text = "IQTrace";
			}
			_listener.Show();
			_listener.Activate();
			return 0;
		}

		/// <summary>Sends a frame that came in on the connection of <paramref name="from"/> on to where it is addressed.</summary>
		internal void Route(IQFRAME frame, Protocol from) {
			IQTrace listener = _listener;
			if (listener != null && this == GlobalNetwork)
				listener.AddMessageItem(new IQTrace.IQTraceMessageItem {
					_Dir = from is GUIProtocol ? IQTrace.IQDirection.SEND : IQTrace.IQDirection.RECEIVE,
					_sMessageName = ((METHODS)frame.Header.Method).ToString(),
					_nLength = frame.Header.TotalPacketLength,
					_From = frame.Header.Src,
					_To = frame.Header.Dest,
					_frameHeader = frame.Header,
					_sMessageData = "Header:\r\n" + frame.Header.ToString() + "\r\n",
				});
			ushort dest = frame.Header.Dest.node;
			List<Protocol> targets = new List<Protocol>();
			lock (_Connections) {
				foreach (ConnectionItem ci in _Connections)
					if (ci._Protocol != null && ci._Protocol != from && dest != SockConst.BROADCAST_NODEADDR && Holds(ci, dest))
						targets.Add(ci._Protocol);
				if (targets.Count == 0)
					foreach (ConnectionItem ci in _Connections)
						if (ci._Protocol != null && ci._Protocol != from)
							targets.Add(ci._Protocol);
			}
			foreach (Protocol p in targets)
				p.Deliver(frame);
		}

		private static bool Holds(ConnectionItem ci, ushort node) {
			if (ci._Protocol is GUIProtocol)
				return ((GUIProtocol)ci._Protocol).HasNode(node);
			lock (ci.NodeCostItemList)
				foreach (NodeCostItem nci in ci.NodeCostItemList)
					if (nci.nodeId == node)
						return true;
			return false;
		}

		/// <summary>
		/// A node was heard on an adapter: it joins that connection's cost list, and the first time
		/// it is heard the connection is reported active. A node that is one of our own is a
		/// conflict.
		/// </summary>
		internal void NodeHeard(IQTCP adapter, ushort node, GUID_BLOCK_TYPE guid) {
			bool conflict = false;
			bool added = false;
			lock (_Connections) {
				foreach (ConnectionItem ci in _Connections) {
					if (ci._Protocol is GUIProtocol && ((GUIProtocol)ci._Protocol).HasNode(node)) {
						conflict = true;
						ci._Protocol.RaiseDuplicateConnectionDetected(node);
					}
					if (ci._Protocol == adapter && !Holds(ci, node)) {
						ci.NodeCostItemList.Add(new NodeCostItem(node, 1, guid.Guid));
						added = true;
					}
				}
			}
			if (conflict && NetworkNodeAddressConflict != null)
				NetworkNodeAddressConflict(node);
			if (added && NetworkConnectionActive != null)
				NetworkConnectionActive(node, guid);
		}

		/// <summary>An adapter's peer went away: its nodes leave the cost list and are reported inactive.</summary>
		internal void ConnectionLost(IQTCP adapter, List<ushort> nodes) {
			List<NodeCostItem> gone = new List<NodeCostItem>();
			lock (_Connections) {
				foreach (ConnectionItem ci in _Connections)
					if (ci._Protocol == adapter)
						for (int i = 0; i < ci.NodeCostItemList.Count; i++) {
							NodeCostItem nci = (NodeCostItem)ci.NodeCostItemList[i];
							if (nodes.Contains(nci.nodeId)) {
								gone.Add(nci);
								ci.NodeCostItemList.RemoveAt(i--);
							}
						}
			}
			foreach (NodeCostItem nci in gone) {
				Sessions.RemoveSession(nci.nodeId);
				if (NetworkConnectionInactive != null)
					NetworkConnectionInactive(nci.nodeId, new GUID_BLOCK_TYPE(nci.guid));
			}
		}

		/// <summary>A node reachable over a connection, at a cost, with its GUID.</summary>
		public class NodeCostItem {
			public ushort nodeId;
			public ushort cost;
			public byte[] guid;

			public NodeCostItem(ushort nodeId, ushort cost, byte[] guid) {
				this.nodeId = nodeId;
				this.cost = cost;
				this.guid = guid;
			}
		}

		/// <summary>
		/// The program's end of the router for the nodes in its cost list: frames sent here go out
		/// through the router, frames for those nodes wait here until ReceiveFrame takes them.
		/// </summary>
		public class GUIConnection {
			public int ID;

			private GUIProtocol _protocol;
			private ArrayList _nodeCostItemList;
			private Queue<IQFRAME> _inbound = new Queue<IQFRAME>();
			private AutoResetEvent _arrived = new AutoResetEvent(false);

			internal GUIConnection(GUIProtocol protocol, ArrayList nodeCostItemList) {
				_protocol = protocol;
				_nodeCostItemList = nodeCostItemList;
			}

			/// <summary>The node address of the i-th node of the cost list.</summary>
			public ushort this[int i] {
				get {
					lock (_nodeCostItemList)
						return ((NodeCostItem)_nodeCostItemList[i]).nodeId;
				}
			}

			internal bool HasNode(ushort node) {
				lock (_nodeCostItemList)
					foreach (NodeCostItem nci in _nodeCostItemList)
						if (nci.nodeId == node)
							return true;
				return false;
			}

			/// <summary>Sends the frame on; a frame for a node of this protocol's own connections stays here.</summary>
			public void SendFrame(IQFRAME frame) {
				if (_protocol.HasNode(frame.Header.Dest.node)) {
					_protocol.Deliver(frame);
					return;
				}
				Router router = Find(_protocol);
				if (router == null)
					throw new NetworkException(NetworkException.CODES.PHY_HANDLE_ERROR);
				router.Route(frame, _protocol);
			}

			/// <summary>The next frame for our nodes, waiting up to 100 ms; null if none came.</summary>
			public object ReceiveFrame() {
				lock (_inbound)
					if (_inbound.Count > 0)
						return _inbound.Dequeue();
				_arrived.WaitOne(100);
				lock (_inbound)
					return _inbound.Count > 0 ? _inbound.Dequeue() : null;
			}

			internal void Enqueue(IQFRAME frame) {
				lock (_inbound)
					_inbound.Enqueue(frame);
				_arrived.Set();
			}
		}
	}
}
