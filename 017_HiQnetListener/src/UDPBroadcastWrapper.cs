using System.Net;
using System.Net.Sockets;

namespace TELTANEX.VALRIBEX.Networking
{
	/// <summary>
	/// Readies a UDP socket for HiQnet broadcasts on one local endpoint: the socket is allowed to
	/// broadcast and bound to that endpoint. Throws when the endpoint cannot be bound.
	/// </summary>
	public class UDPBroadcastWrapper
	{
		public UDPBroadcastWrapper(IPEndPoint localEP, Socket socket)
		{
			socket.EnableBroadcast = true;
			socket.Bind(localEP);
		}
	}
}
