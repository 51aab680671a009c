namespace Foundation.Interfaces {
	using TELTANEX.VALRIBEX.Networking;
	using Utilities;

	// Handlers of received IQ messages that callers name in Foundation.Interfaces; the others are
	// nested in IQMessaging. Dest, Src and Flags always come from the frame header.

	public delegate void ReceiveDiscoHandler(ushort Node, byte Cost, GUID_BLOCK_TYPE Guid, uint MaxMessageSize, byte NetworkID, IQNetAddress Dest, IQNetAddress Src, ushort Flags, INetInfo netInfo);
	public delegate void ReceiveGetAttributesHandler(ushort[] Attributes, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
	public delegate void ReceiveGetAttributesInfoHandler(ATTRIB_DATA[] Attributes, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
	public delegate void ReceiveGetNetworkInfoRequestHandler(GUID_BLOCK_TYPE Guid, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
	public delegate void ReceiveGoodbyeHandler(IQNetAddress Dest, IQNetAddress Src, ushort Flags);
	public delegate void ReceiveHelloHandler(IQNetAddress Dest, IQNetAddress Src, ushort Flags, ushort sessionNo, ushort flagMask);
	public delegate void ReceiveMultiObjectSvSetHandler(OBJ_SV_LIST[] SVs, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
}
