namespace TELTANEX.VALRIBEX.Networking {
	/// <summary>AVB (UDP) network info: laid out as the TCP/IP info.</summary>
	public class AVBNetworkInfo : TCPIPNetworkInfo {
		public AVBNetworkInfo() {
		}

		public AVBNetworkInfo(byte[] data)
			: base(data) {
		}
	}
}
