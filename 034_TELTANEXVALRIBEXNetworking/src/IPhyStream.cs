namespace TELTANEX.VALRIBEX.Networking {
	using System.Net.Sockets;

	/// <summary>A byte stream to one peer of a <see cref="IPhy"/>.</summary>
	public interface IPhyStream {
		Socket GetSocket();
		void Send(byte[] data, int count, int timeout);
		byte[] Receive(out PhyAddress sender, int count, int timeout);
		byte[] Receive(int count, int timeout);
		int BytesAvailable();
		void Close();
	}
}
