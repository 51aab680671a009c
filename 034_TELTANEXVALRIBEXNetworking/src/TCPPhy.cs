namespace TELTANEX.VALRIBEX.Networking {
	using System.Collections;

	/// <summary>TCP Phy layer</summary>
	public class TCPPhy : IPhy {
		private Hashtable startupParams;
		private bool running;

		/// <summary>default constructor</summary>
		public TCPPhy() {
			running = false;
		}

		/// <summary>Start the TCP phy, takes a hashtable that has params for the phy.</summary>
		public void Start(Hashtable startupParams) {
			// The parameters are kept but nothing else in this class reads them; running only
			// records Start and Stop.
			this.startupParams = startupParams;
			running = true;
		}

		/// <summary>Stop the TCP phy</summary>
		public void Stop() {
			running = false;
		}

		/// <summary>true if phy is running</summary>
		public bool isActive() {
			return running;
		}

		/// <summary>
		/// Method that returns a TCPStream object to use to send data.
		/// See <see cref="TCPStream"/>.
		/// </summary>
		public IPhyStream getStream(
			TELTANEX.VALRIBEX.Networking.PhyAddress src, 
			TELTANEX.VALRIBEX.Networking.PhyAddress dest,
			int flags, int connectionTimeout) {
			// Flag 0 opens an outbound TCP connection, which blocks until it connects or
			// connectionTimeout runs out. Flag 1 gives a UDP stream. Any other value throws.
			if (flags == 0)
				return new TCPStream(dest, connectionTimeout);
			else if (flags == 1)
				return new UDPStream(src, dest);
			throw new NetworkException(NetworkException.CODES.PHY_HANDLE_ERROR);
		}

		/// <summary>Get an incoming stream.</summary>
		public IPhyStream getStream(
			PhyAddress src, 
			PhyAddress dest,
			int flags, object protocolPrimative) {
			// protocolPrimative must be an accepted Socket; anything else makes the cast throw.
			// src and flags are not used.
			return new TCPStream(dest, (System.Net.Sockets.Socket)protocolPrimative);
		}
	}
}
