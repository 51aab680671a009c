namespace TELTANEX.VALRIBEX.Networking {
	using System.Collections.Generic;
	using System.Net;

	/// <summary>
	/// The adapter HiQnet applications connect to (Router.OpenHiQnetAppConnection): an IQTCP
	/// listening on one local address. It also keeps which simulated nodes have bridging on.
	/// </summary>
	public class HiQnetAppProtocol : IQTCP {
		private static readonly HashSet<ushort> _bridgingNodes = new HashSet<ushort>();

		private readonly IPAddress _address;

		public HiQnetAppProtocol(Router router, IPAddress adapter, ushort port, Router.RefreshBroadcastDiscoHandler refreshBroadcastDiscos)
			: base(router, adapter, port, refreshBroadcastDiscos) {
			_address = adapter;
		}

		/// <summary>True when the adapter listens on a loopback address.</summary>
		public bool IsLoopback {
			get { return IPAddress.IsLoopback(_address); }
		}

		/// <summary>Turns bridging on or off for a simulated node.</summary>
		public static void SetNodeBotBridging(ushort node, bool bridging) {
			lock (_bridgingNodes) {
				if (bridging)
					_bridgingNodes.Add(node);
				else
					_bridgingNodes.Remove(node);
			}
		}

		public static bool IsNodeBotBridging(ushort node) {
			lock (_bridgingNodes)
				return _bridgingNodes.Contains(node);
		}
	}
}
