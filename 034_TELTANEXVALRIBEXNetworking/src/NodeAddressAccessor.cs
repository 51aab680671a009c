namespace TELTANEX.VALRIBEX.Networking {
	/// <summary>
	/// Implemented by receivers that speak for one node: with a synchroniser, IQMessaging passes
	/// such a receiver only the messages from that node.
	/// </summary>
	public interface NodeAddressAccessor {
		ushort GetNodeAddress();
	}
}
