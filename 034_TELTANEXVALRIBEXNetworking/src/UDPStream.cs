/*
 * Wraps one UDP socket as an IPhyStream. The constructor binds the socket to the source and
 * remembers the destination that every Send goes to. Socket failures in Send and Receive are
 * logged and rethrown as NetworkException PHY_IO_ERROR, so callers handle a single exception type.
 */
namespace TELTANEX.VALRIBEX.Networking {
	using System;
	using System.Net;
	using System.Net.Sockets;

	/// <summary>Datagram stream: sends to dest from a socket bound to src, receives from anyone.</summary>
	public class UDPStream : IPhyStream {
		private Socket socket;
		private PhyAddress dest;

		public UDPStream(PhyAddress src, PhyAddress dest) {
			this.dest = dest;
			socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
			socket.EnableBroadcast = dest.Broadcast;
			// A null source, or a null source address, binds to any local address. A null source
			// also gets port 0, which lets the system pick a free port.
			socket.Bind(new IPEndPoint(src == null || src.Address == null ? IPAddress.Any : IPAddress.Parse(src.Address), src == null ? 0 : src.Port));
		}

		public Socket GetSocket() {
			return socket;
		}

		public void Send(byte[] data, int count, int timeout) {
			try {
				socket.SendTimeout = timeout;
				// A broadcast destination sends to the limited broadcast address and ignores
				// dest.Address.
				socket.SendTo(data, count, SocketFlags.None, new IPEndPoint(dest.Broadcast ? IPAddress.Broadcast : IPAddress.Parse(dest.Address), dest.Port));
			}
			catch (Exception e) {
				EventLog.TeltaNexLog.Trace(1, e, "UDP send to " + dest.ToString());
				throw new NetworkException(NetworkException.CODES.PHY_IO_ERROR);
			}
		}

		/// <summary>One datagram; count is the most bytes taken from it.</summary>
		public byte[] Receive(out PhyAddress sender, int count, int timeout) {
			byte[] buf = new byte[count];
			EndPoint from = new IPEndPoint(IPAddress.Any, 0);
			try {
				socket.ReceiveTimeout = timeout;
				int n = socket.ReceiveFrom(buf, ref from);
				// The buffer is trimmed to the bytes actually received. For example, count 512
				// with a 40-byte datagram returns 40 bytes.
				Array.Resize(ref buf, n);
			}
			catch (Exception e) {
				EventLog.TeltaNexLog.Trace(1, e, "UDP receive");
				throw new NetworkException(NetworkException.CODES.PHY_IO_ERROR);
			}
			sender = new PhyAddress((IPEndPoint)from);
			return buf;
		}

		public byte[] Receive(int count, int timeout) {
			return Receive(out _, count, timeout);
		}

		public int BytesAvailable() {
			return socket.Available;
		}

		public void Close() {
			socket.Close();
		}
	}
}
