namespace TELTANEX.VALRIBEX.Networking {
	using System;
	using System.Collections;
	using Foundation.Interfaces;
	using Utilities;

	// Request payloads. Each class's public fields, in order, are its wire layout (M_IQMESSAGE).

	/// <summary>Disco (and set-proxy): the node announcing itself; network info follows on the wire.</summary>
	public class M_IQDATA_DISCO : M_IQMESSAGE {
		public ushort Node;
		public byte Cost;
		public GUID_BLOCK_TYPE Guid = new GUID_BLOCK_TYPE();
		public uint MaxMessageSize;
		public ushort KeepAlivePeriod;
		public byte NetworkID;
	}
}
