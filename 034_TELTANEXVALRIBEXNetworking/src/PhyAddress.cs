namespace TELTANEX.VALRIBEX.Networking {
	using System.Net;

	/// <summary>This class holds the information that defines a Phy Address.
	/// A phy address is the way a transport knows how to get there. An address for the
	/// UDP phy might include a host name (IP address) and a port number.
	/// </summary>
	public class PhyAddress {
		/// <summary>The View's standard TCP port</summary>
		public const ushort IQNET_TCP_PORT = 3804;
		string address;
		ushort port;
		bool broadcast;

		/// <summary>Initializes members to null state</summary>
		public PhyAddress() {
			address = null;
			port = 0;
			broadcast = false;
		}
		/// <summary>Constructor sets address string and port.</summary>
		public PhyAddress(string addr, ushort port) {
			this.address = addr;
			this.port = port;
			this.broadcast = false;
		}

		/// <summary>Constructor sets address and port from an IPEndPoint.</summary>
		public PhyAddress(IPEndPoint addr) {
			// Only address and port are set here, so broadcast keeps the field default of false.
			this.address = addr.Address.ToString();
			this.port = (ushort)addr.Port;
		}

		/// <summary>Constructor sets address and port from an IPAddress.</summary>
		public PhyAddress(IPAddress addr, ushort port) {
			address = "";
			byte[] temp = addr.GetAddressBytes();
			int i;
			// Stops one short so the last byte is appended without a trailing dot.
			for (i = 0; i < (temp.Length - 1); i++) {
				address += temp[i];
				address += ".";
			}
			address += temp[i];
			this.port = port;
		}

		/// <summary>String that is the address string</summary>
		public string Address {
			get { return address; }
			set { address = value; }
		}
		/// <summary>True if address is a broadcast address</summary>
		public bool Broadcast {
			get {	return broadcast; }
			set { broadcast = value;}
		}
		/// <summary>Port number of host</summary>
		public ushort Port {
			get {return port; }
			set {port = value; }
		}
		/// <summary>Returns a string representation of the PhyAddress</summary>
		public override string ToString() {
			string caddr;
			if(broadcast)
				caddr = "Broadcast ";
			else
				caddr = "Unicast ";
			caddr += address;
			caddr += ":";
			caddr += port.ToString();
			return caddr;
		}

		/// <summary>Checks for equality of all members</summary>
		public override bool Equals(object obj) {
			// A null or non-PhyAddress argument fails the cast or member access and falls to the
			// catch, returning false.
			try {
				PhyAddress comp = (PhyAddress)obj;
				if (comp.address == this.address)
					if (comp.broadcast == this.broadcast)
						if (comp.port == this.port)
							return true;
				return false;
			}
			catch {
				return false;
			}
		}

		/// <summary>Returns a hash code based on the address string</summary>
		public override int GetHashCode() {
			// Broadcast and unicast forms of the same host and port hash differently, in line with
			// Equals comparing the broadcast flag. A null address throws here.
			if (broadcast)
				return address.GetHashCode() + port + 577;
			return address.GetHashCode()+port;
		}

	}
}
