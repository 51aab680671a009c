namespace TELTANEX.VALRIBEX.Networking {
	using System;
	using System.Net;
	using Foundation.Interfaces;

	/// <summary>
	/// TCP/IP network info: MAC address (6), DHCP flag (1), IP address (4), subnet mask (4),
	/// gateway (4). Addresses are kept in network order, so Twiddle has nothing to swap.
	/// </summary>
	public class TCPIPNetworkInfo : INetInfo, ITCPNetInfo {
		public const int Size = 19;

		public byte[] MacAddr = new byte[6];
		public bool UseDHCP;
		public IPAddress IPAddr = IPAddress.Any;
		public IPAddress SubnetMask = IPAddress.Any;
		public IPAddress Gateway = IPAddress.Any;

		public IPAddress IpAddress {
			get { return IPAddr; }
		}

		/// <summary>The network this info describes (a NETWORK_TYPE number).</summary>
		public int netType {
			get { return (int)NETWORK_TYPE.IQNET_TCPIP; }
		}

		public TCPIPNetworkInfo() {
		}

		/// <summary>Reads the info from the start of the bytes following a disco block.</summary>
		public TCPIPNetworkInfo(byte[] data) {
			int c = 0;
			FromByteArray(data, ref c);
		}

		public virtual Int32 SizeOf() {
			return Size;
		}

		public virtual void ToByteArray(Byte[] array, ref int c) {
			Buffer.BlockCopy(MacAddr, 0, array, c, 6);
			c += 6;
			array[c++] = (byte)(UseDHCP ? 1 : 0);
			foreach (IPAddress a in new IPAddress[] { IPAddr, SubnetMask, Gateway }) {
				Buffer.BlockCopy(a.GetAddressBytes(), 0, array, c, 4);
				c += 4;
			}
		}

		public virtual void FromByteArray(Byte[] array, ref int c) {
			MacAddr = new byte[6];
			Buffer.BlockCopy(array, c, MacAddr, 0, 6);
			c += 6;
			UseDHCP = array[c++] != 0;
			IPAddr = Read(array, ref c);
			SubnetMask = Read(array, ref c);
			Gateway = Read(array, ref c);
		}

		public virtual void Twiddle() {
		}

		private static IPAddress Read(byte[] array, ref int c) {
			byte[] b = new byte[4];
			Buffer.BlockCopy(array, c, b, 0, 4);
			c += 4;
			return new IPAddress(b);
		}

		public override string ToString() {
			return "MAC=" + BitConverter.ToString(MacAddr) + " DHCP=" + UseDHCP + " IP=" + IPAddr + " Mask=" + SubnetMask + " Gateway=" + Gateway;
		}
	}
}
