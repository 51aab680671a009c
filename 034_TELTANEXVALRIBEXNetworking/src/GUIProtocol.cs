namespace TELTANEX.VALRIBEX.Networking {
	using System.Collections;
	using System.Collections.Generic;
	using HiQnetListener;

	/// <summary>
	/// The program's own side of the router: each <see cref="Router.GUIConnection"/> made here
	/// speaks for the nodes in its cost list and queues the frames addressed to them.
	/// </summary>
	public abstract class GUIProtocol : Protocol {
		/// <summary>Largest payload of one frame: the HiQnet message size less the header.</summary>
		public const uint MAX_PAYLOAD = SockConst.ETHERNET_MTU_SIZE - SockConst.HIQNET_HEADERLEN;

		private List<Router.GUIConnection> _guiConnections = new List<Router.GUIConnection>();

		/// <summary>A connection for the nodes of the list (the list is shared, not copied).</summary>
		public Router.GUIConnection CreateGUIConnection(ArrayList nodeCostItemList) {
			Router.GUIConnection gc = new Router.GUIConnection(this, nodeCostItemList);
			lock (_guiConnections)
				_guiConnections.Add(gc);
			return gc;
		}

		/// <summary>Queues the frame on every connection that holds its destination; broadcasts reach all.</summary>
		internal override void Deliver(IQFRAME frame) {
			lock (_guiConnections) {
				foreach (Router.GUIConnection gc in _guiConnections)
					if (frame.Header.Dest.node == SockConst.BROADCAST_NODEADDR || gc.HasNode(frame.Header.Dest.node))
						gc.Enqueue(frame);
			}
		}

		internal bool HasNode(ushort node) {
			lock (_guiConnections) {
				foreach (Router.GUIConnection gc in _guiConnections)
					if (gc.HasNode(node))
						return true;
			}
			return false;
		}
	}
}
