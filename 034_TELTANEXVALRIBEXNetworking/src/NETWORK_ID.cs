namespace TELTANEX.VALRIBEX.Networking {
	/// <summary>
	/// Network kinds as sent in the one-byte NetworkID fields. TCPIP and SSL_LP_TCPIP are the same
	/// network; the numbers agree with HiQnetLib's NetworkInfoID (1 TCP/IP, 4 RS232, 5 USB) and
	/// with the AVB id 7 the node simulator sends.
	/// </summary>
	public enum NETWORK_ID : byte {
		NONE = (byte)HiQnetLib.Packet.NetworkInfo.NetworkInfoID.NONE,
		TCPIP = (byte)HiQnetLib.Packet.NetworkInfo.NetworkInfoID.TCPIP,
		SSL_LP_TCPIP = TCPIP,
		SSL_LP_SERIAL = (byte)HiQnetLib.Packet.NetworkInfo.NetworkInfoID.RS232,
		SSL_LP_USB = (byte)HiQnetLib.Packet.NetworkInfo.NetworkInfoID.USBP2P,
		SSL_LP_DMAI = 6,
		SSL_LP_AVB = 7,
	}
}
