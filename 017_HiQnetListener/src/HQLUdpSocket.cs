using System;

using System.Net;
using System.Net.Sockets;
using TELTANEX.VALRIBEX.Networking;

namespace HiQnetListener
{
	/// <summary>
	/// An extension of the System.Net.Sockets.Socket class,
	/// created to contain a receive buffer that can be passed
	/// to the ReceiveAync call, to enable multithreading.
	/// </summary>
 	public class HQLUdpSocket: Socket 
	{
		private bool		_stopping = false;
		private UDPBroadcastWrapper	_sbcast;

		/// <summary>
		/// The getters return these same arrays, so concurrent receives or sends on one socket
		/// share them.
		/// </summary>
		private Byte[]		_receiveBuffer = new Byte[SockConst.ETHERNET_MTU_SIZE];
		private Byte[]		_sendBuffer = new Byte[SockConst.ETHERNET_MTU_SIZE];

		public                              HQLUdpSocket(IPEndPoint localEP) 
            : base(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp)
        {
			// A failure building the broadcast wrapper is swallowed, so the socket still exists
			// and Sbcast stays null.
			try
			{
				_sbcast = new UDPBroadcastWrapper(localEP, this);
			}
			catch
			{
			}
		}

		public Byte[]		ReceiveBuffer
		{
			get {return _receiveBuffer;}
		}
		public Byte[]		SendBuffer
		{
			get {return _sendBuffer;}
		}
		public bool			Stopping
        {
            get { return _stopping; }
            set { _stopping = value; }
        }
		/// <summary>
		/// Null when the wrapper could not be created in the constructor; callers must check before
		/// broadcasting.
		/// </summary>
		public UDPBroadcastWrapper Sbcast
		{
			get {return _sbcast;}
		}
	}
}
