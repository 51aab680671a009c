namespace TELTANEX.VALRIBEX.Networking {
	using System;
	using System.Threading;
	using Foundation.Interfaces;

	/// <summary>
	/// One kind of connection the <see cref="Router"/> carries frames over: the program's own
	/// nodes (<see cref="GUIProtocol"/>) or a network adapter (<see cref="IQTCP"/>).
	/// </summary>
	public abstract class Protocol {
		/// <summary>Raised with a node address that turned up on two connections.</summary>
		public delegate void DuplicateConnectionDetectedHandler(ushort nodeId);

		public event DuplicateConnectionDetectedHandler DuplicateConnectionDetected;

		/// <summary>The physical layer under this protocol, if it has one.</summary>
		public IPhy Phy;

		/// <summary>The router whose connection list holds this protocol.</summary>
		internal Router Owner;

		internal long FramesSent;
		internal long FramesReceived;

		public abstract INetInfo GetNetInfo(UInt16 nodeAddr);
		public abstract NETWORK_ID GetNetworkType();
		public abstract uint GetMaxPayload(UInt16 nodeAddress);
		public abstract GUID_BLOCK_TYPE GetGuidForNode(UInt16 nodeAddress);
		public abstract void SetDeviceNoOffline(bool enabled);

		/// <summary>Takes a frame the router sends out over this connection.</summary>
		internal abstract void Deliver(IQFRAME frame);

		/// <summary>Closes what the protocol holds open.</summary>
		internal virtual void Close() {
		}

		internal void RaiseDuplicateConnectionDetected(ushort nodeId) {
			DuplicateConnectionDetectedHandler h = DuplicateConnectionDetected;
			if (h != null)
				h(nodeId);
		}

		internal void CountSent() {
			Interlocked.Increment(ref FramesSent);
		}

		internal void CountReceived() {
			Interlocked.Increment(ref FramesReceived);
		}
	}
}
