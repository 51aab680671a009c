namespace TELTANEX.VALRIBEX.Networking {
	using Foundation.Interfaces;
	using Utilities;

	/// <summary>The sending side of <see cref="IQMessaging"/>: the address it sends from and the basic sends.</summary>
	public interface IIQMessagingSendMethods {
		IQNetAddress MyAddress { get; }
		ushort MyNode { get; }
		bool SendFrame(IQFRAME Frame, M_IQMESSAGE Payload);
		void SendCustomMessage(IQFRAME Frame);
		bool SendMultiSvSet(SV_DATA_VAL[] SvList, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		bool SendGetAttributes(ushort[] Attributes, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		bool SendGetAttributesInfo(ATTRIB_DATA[] Attributes, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
	}
}
