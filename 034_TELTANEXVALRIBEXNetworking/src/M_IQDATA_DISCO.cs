namespace TELTANEX.VALRIBEX.Networking {
	/// <summary>Disco and set-proxy: the node announcing itself; its network info follows on the wire.</summary>
	public class M_IQDATA_DISCO : M_IQMESSAGE {
		public ushort Node;
		public byte Cost;
		public GUID_BLOCK_TYPE Guid = new GUID_BLOCK_TYPE();
		public uint MaxMessageSize;
		public ushort KeepAlivePeriod;
		public byte NetworkID;
	}
}
