namespace TELTANEX.VALRIBEX.Networking {
	using System.Collections;

	/// <summary>A physical transport (TCP, UDP...) that hands out streams to peers.</summary>
	public interface IPhy {
		void Start(Hashtable startupParams);
		void Stop();
		bool isActive();
		/// <summary>An outbound stream to dest; flags 0 is a connection, 1 a datagram stream.</summary>
		IPhyStream getStream(PhyAddress src, PhyAddress dest, int flags, int connectionTimeout);
		/// <summary>A stream over an accepted inbound connection (protocolPrimative).</summary>
		IPhyStream getStream(PhyAddress src, PhyAddress dest, int flags, object protocolPrimative);
	}
}
