namespace TELTANEX.VALRIBEX.Networking {
	using System;
	using System.Threading;
	using HiQnetListener;
	using Utilities;

	/// <summary>
	/// Finds a HiQnet node address for the program: a random candidate (1 to 0xfffd) is offered
	/// in a broadcast RequestAddress sent from that address, and is taken (NodeAddress) when no
	/// node answers AddressUsed within ReplyTimeout ms. With the HiQnet listener the offer goes
	/// through the listener on this machine (loopback, HiQnet port); otherwise through the
	/// program's running network (Router.GlobalNetwork).
	/// </summary>
	public class AddressNegotiator {
		public enum AddressNegotiatorStatus {
			Success,
			NotInitialized,
			ListenerUnavailable,
			AddressInUse,
			SendFailed,
		}

		public static int ReplyTimeout = 1000;

		private static readonly Random _random = new Random();
		private readonly bool _useHiQnetListener;

		public AddressNegotiator(bool useHiQnetListener) {
			_useHiQnetListener = useHiQnetListener;
		}

		/// <summary>The address negotiated last (0 until one succeeds).</summary>
		public ushort NodeAddress { get; private set; }

		public AddressNegotiatorStatus NegotiateNodeAddress() {
			ushort candidate;
			lock (_random)
				candidate = (ushort)_random.Next(1, 0xfffe);

			Router router = Router.GlobalNetwork;
			if (_useHiQnetListener) {
				// A router of its own for the talk with the listener; the program's global
				// network stays what it was.
				Router globalNetwork = Router.GlobalNetwork;
				router = new Router(null);
				Router.GlobalNetwork = globalNetwork;
				try {
					router.OpenTCPConnection("127.0.0.1", SockConst.HIQNET_PORT, ReplyTimeout);
				}
				catch (Exception) {
					router.CloseAllConnections();
					return AddressNegotiatorStatus.ListenerUnavailable;
				}
			}
			else if (router == null) {
				return AddressNegotiatorStatus.NotInitialized;
			}

			// The candidate is a node of its own connection while it is offered, so an AddressUsed
			// sent back to it is routed here.
			DeviceProtocol proto = new DeviceProtocol();
			ConnectionItem ci;
			lock (router._Connections)
				ci = (ConnectionItem)router._Connections[router.OpenConnection()];
			ci._Protocol = proto;
			ci.NodeCostItemList.Add(new Router.NodeCostItem(candidate, 0, new byte[GUID_BLOCK_TYPE.SIZE]));
			IQMessaging global = IQMessaging.GlobalMessaging;
			IQMessaging messaging = new IQMessaging(null, proto.CreateGUIConnection(ci.NodeCostItemList));
			IQMessaging.GlobalMessaging = global;
			ManualResetEvent used = new ManualResetEvent(false);
			messaging.ReceiveAddressUsed += (dest, src, flags) => used.Set();
			try {
				messaging.Start(0, 0, 0);
				if (!messaging.SendRequestAddress(candidate, new IQNetAddress(SockConst.BROADCAST_NODEADDR)))
					return AddressNegotiatorStatus.SendFailed;
				if (used.WaitOne(ReplyTimeout))
					return AddressNegotiatorStatus.AddressInUse;
				NodeAddress = candidate;
				return AddressNegotiatorStatus.Success;
			}
			finally {
				messaging.Stop();
				ci._Protocol = null;
				ci.NodeCostItemList.Clear();
				if (_useHiQnetListener)
					router.CloseAllConnections();
			}
		}
	}
}
