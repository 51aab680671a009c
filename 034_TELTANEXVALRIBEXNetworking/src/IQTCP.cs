namespace TELTANEX.VALRIBEX.Networking {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Net;
	using System.Net.Sockets;
	using System.Threading;
	using Foundation.Interfaces;
	using HiQnetListener;

	/// <summary>
	/// A HiQnet adapter on TCP: peers connect to it (Listen) or it connects to a peer (Connect).
	/// Each peer's frames are read on their own thread and handed to the router; frames the
	/// router delivers go to the peer that holds the destination node, or to every peer.
	/// </summary>
	public class IQTCP : Protocol {
		public const byte IQNET_CURRENT_VERSION = SockConst.HIQNET_VERSION;

		/// <summary>Local addresses adapters listen on.</summary>
		public static ArrayList ActiveIPAddresses = new ArrayList();

		/// <summary>How long (ms) a send, or the rest of a started frame, may take.</summary>
		private const int IO_TIMEOUT = 5000;

		public string adapterIPAddress;

		private IPAddress _adapter;
		private ushort _port;
		private Router.RefreshBroadcastDiscoHandler _refreshBroadcastDiscos;
		private TcpListener _listener;
		private List<Peer> _peers = new List<Peer>();
		private Dictionary<ushort, GUID_BLOCK_TYPE> _guids = new Dictionary<ushort, GUID_BLOCK_TYPE>();
		private volatile bool _closing;

		private class Peer {
			public IPhyStream Stream;
			public List<ushort> Nodes = new List<ushort>();
		}

		public IQTCP(Router router, IPAddress adapter, ushort port, Router.RefreshBroadcastDiscoHandler refreshBroadcastDiscos) {
			Owner = router;
			_adapter = adapter;
			_port = port;
			adapterIPAddress = adapter.ToString();
			_refreshBroadcastDiscos = refreshBroadcastDiscos;
			Phy = new TCPPhy();
			Phy.Start(new Hashtable());
		}

		/// <summary>Accepts peers on the adapter's address and port.</summary>
		public void Listen() {
			_listener = new TcpListener(_adapter, _port);
			_listener.Start();
			lock (ActiveIPAddresses)
				ActiveIPAddresses.Add(_adapter);
			Thread t = new Thread(AcceptLoop);
			t.IsBackground = true;
			t.Name = "IQTCP accept " + adapterIPAddress;
			t.Start();
		}

		/// <summary>Opens a connection to a peer, waiting at most connectionTimeout ms.</summary>
		public void Connect(PhyAddress dest, int connectionTimeout) {
			AddPeer(Phy.getStream(new PhyAddress(adapterIPAddress, 0), dest, 0, connectionTimeout));
		}

		private void AcceptLoop() {
			try {
				while (!_closing) {
					Socket s = _listener.AcceptSocket();
					IPEndPoint remote = (IPEndPoint)s.RemoteEndPoint;
					Peer peer = AddPeer(Phy.getStream(new PhyAddress(adapterIPAddress, _port), new PhyAddress(remote), 0, s));
					if (_refreshBroadcastDiscos != null)
						foreach (IQFRAME disco in _refreshBroadcastDiscos(this))
							Send(peer, disco);
				}
			}
			catch (Exception e) {
				if (!_closing)
					EventLog.TeltaNexLog.Trace(1, e, "IQTCP accept on " + adapterIPAddress);
			}
		}

		private Peer AddPeer(IPhyStream stream) {
			Peer peer = new Peer();
			peer.Stream = stream;
			lock (_peers)
				_peers.Add(peer);
			Thread t = new Thread(() => ReadLoop(peer));
			t.IsBackground = true;
			t.Name = "IQTCP read " + adapterIPAddress;
			t.Start();
			return peer;
		}

		private void ReadLoop(Peer peer) {
			try {
				while (!_closing) {
					Socket s = peer.Stream.GetSocket();
					if (s == null)
						break;
					if (!s.Poll(100000, SelectMode.SelectRead))
						continue;
					if (s.Available == 0)
						break;
					IQFRAME frame = IQFRAME.Receive(peer.Stream, IO_TIMEOUT);
					if (frame == null)
						break;
					CountReceived();
					Heard(peer, frame);
					Owner.Route(frame, this);
				}
			}
			catch (Exception e) {
				if (!_closing)
					EventLog.TeltaNexLog.Trace(1, e, "IQTCP read on " + adapterIPAddress);
			}
			lock (_peers)
				_peers.Remove(peer);
			peer.Stream.Close();
			if (!_closing)
				Owner.ConnectionLost(this, peer.Nodes);
		}

		/// <summary>Learns which node speaks over the peer, and its GUID when the frame is a disco.</summary>
		private void Heard(Peer peer, IQFRAME frame) {
			ushort node = frame.Header.Src.node;
			if (node == 0 || node == SockConst.BROADCAST_NODEADDR)
				return;
			GUID_BLOCK_TYPE guid = null;
			if (frame.Header.Method == (ushort)METHODS.IQMSG_DISCO && frame.Payload != null) {
				try {
					M_IQDATA_DISCO d = new M_IQDATA_DISCO();
					d.FromByteArray(frame.Payload);
					guid = d.Guid;
				}
				catch (Exception) {
				}
			}
			lock (_peers) {
				if (!peer.Nodes.Contains(node))
					peer.Nodes.Add(node);
				if (guid != null)
					_guids[node] = guid;
				else if (!_guids.TryGetValue(node, out guid))
					guid = new GUID_BLOCK_TYPE();
			}
			Owner.NodeHeard(this, node, guid);
		}

		internal override void Deliver(IQFRAME frame) {
			List<Peer> to = new List<Peer>();
			lock (_peers) {
				foreach (Peer p in _peers)
					if (p.Nodes.Contains(frame.Header.Dest.node))
						to.Add(p);
				if (to.Count == 0)
					to.AddRange(_peers);
			}
			foreach (Peer p in to)
				Send(p, frame);
		}

		private void Send(Peer peer, IQFRAME frame) {
			try {
				byte[] bytes = WithNetworkInfo(frame).ToByteArray();
				peer.Stream.Send(bytes, bytes.Length, IO_TIMEOUT);
				CountSent();
			}
			catch (Exception e) {
				EventLog.TeltaNexLog.Trace(1, e, "IQTCP send on " + adapterIPAddress);
			}
		}

		/// <summary>
		/// A TCP/IP disco that has no network info after its disco block (receivers drop such a
		/// disco) goes out with this adapter's network info appended; other frames go as they are.
		/// </summary>
		private IQFRAME WithNetworkInfo(IQFRAME frame) {
			if (frame.Header.Method != (ushort)METHODS.IQMSG_DISCO || frame.Payload == null)
				return frame;
			M_IQDATA_DISCO disco = new M_IQDATA_DISCO();
			int discoSize = disco.SizeOf();
			if (frame.Payload.Length < discoSize)
				return frame;
			disco.FromByteArray(frame.Payload);
			if (disco.NetworkID != (byte)NETWORK_TYPE.IQNET_TCPIP || frame.Payload.Length >= discoSize + TCPIPNetworkInfo.Size)
				return frame;
			byte[] payload = new byte[discoSize + TCPIPNetworkInfo.Size];
			Buffer.BlockCopy(frame.Payload, 0, payload, 0, discoSize);
			int c = discoSize;
			((TCPIPNetworkInfo)GetNetInfo(disco.Node)).ToByteArray(payload, ref c);
			IQFRAME withInfo = new IQFRAME();
			withInfo.Header = frame.Header;
			withInfo.Payload = payload;
			return withInfo;
		}

		internal override void Close() {
			_closing = true;
			if (_listener != null) {
				_listener.Stop();
				lock (ActiveIPAddresses)
					ActiveIPAddresses.Remove(_adapter);
			}
			List<Peer> all;
			lock (_peers) {
				all = new List<Peer>(_peers);
				_peers.Clear();
			}
			foreach (Peer p in all)
				p.Stream.Close();
			Phy.Stop();
		}

		public override INetInfo GetNetInfo(UInt16 nodeAddr) {
			TCPIPNetworkInfo info = new TCPIPNetworkInfo();
			info.IPAddr = _adapter;
			return info;
		}

		public override NETWORK_ID GetNetworkType() {
			return NETWORK_ID.TCPIP;
		}

		public override uint GetMaxPayload(UInt16 nodeAddress) {
			return GUIProtocol.MAX_PAYLOAD;
		}

		public override GUID_BLOCK_TYPE GetGuidForNode(UInt16 nodeAddress) {
			lock (_peers) {
				GUID_BLOCK_TYPE guid;
				return _guids.TryGetValue(nodeAddress, out guid) ? guid : new GUID_BLOCK_TYPE();
			}
		}

		public override void SetDeviceNoOffline(bool enabled) {
		}
	}
}
