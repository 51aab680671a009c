namespace TELTANEX.VALRIBEX.Utility {
	/// <summary>A node on the IQ network, known by its node address and its adapter's MAC address.</summary>
	public interface IQNetNode {
		ushort NodeAddr { get; }
		byte[] MacAddr { get; }
	}
}
