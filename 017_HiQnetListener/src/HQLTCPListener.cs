using System;
using System.Net;
using System.Net.Sockets;

namespace HiQnetListener
{
	/// <summary>
	/// An extension of the System.Net.Sockets.TcpListener class,
	/// created to contain receive and send buffers
	/// and a stopping flag.
	/// </summary>
 	public class HQLTCPListener: TcpListener 
	{
		private bool		_stopping = false;

		/// <summary>
		/// Both buffers are sized to the largest HiQnet message, so one whole message always fits
		/// and no read needs to grow the array.
		/// </summary>
		private Byte[]		_receiveBuffer = new Byte[SockConst.ETHERNET_MTU_SIZE];
		private Byte[]		_sendBuffer = new Byte[SockConst.ETHERNET_MTU_SIZE];

		/// <summary>
		/// Always binds the fixed HiQnet port on the given local address; only the address can
		/// vary.
		/// </summary>
		public                              HQLTCPListener(System.Net.IPAddress localIPAddress) 
            : base(localIPAddress, SockConst.HIQNET_PORT)
        {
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
	}
}
