namespace TELTANEX.VALRIBEX.Networking {
	/// <summary>The NetworkID byte of a disco message, by transport; same numbers as <see cref="NETWORK_ID"/>.</summary>
	public enum NETWORK_TYPE : byte {
		IQNET_TCPIP = (byte)NETWORK_ID.TCPIP,
		IQNET_RS232 = (byte)NETWORK_ID.SSL_LP_SERIAL,
		IQNET_USB = (byte)NETWORK_ID.SSL_LP_USB,
		IQNET_FIREWIRE = (byte)NETWORK_ID.SSL_LP_DMAI,
		IQNET_UDPIP = (byte)NETWORK_ID.SSL_LP_AVB,
	}
}
