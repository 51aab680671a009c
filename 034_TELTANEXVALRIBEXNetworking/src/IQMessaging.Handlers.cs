/*
 * Declares the callback shapes for incoming messages: one delegate type per message kind, each
 * taking decoded fields rather than raw bytes. Where an M_IQDATA request class exists, the
 * delegate's payload arguments usually follow its fields in the same order, so a change to a
 * payload class needs the matching change here. Many delegates come in pairs. The plain form takes
 * bare IDs (ushort[] or MULTI_ATTRIB_LIST_DATA), while its Info partner takes full entries such as
 * SV_DATA_VAL or MULTI_ATTRIB_LIST_INFO. The flash, cable-diagnostic and ACK delegates take one
 * IQNetHeader instead of separate Dest, Src and Flags.
 */
namespace TELTANEX.VALRIBEX.Networking {
	using System.Collections;
	using Foundation.Interfaces;
	using Utilities;

	// Handlers of received IQ messages, one for each receive event. Dest, Src and Flags always
	// come from the frame header; the other arguments are the message's payload fields.
	public partial class IQMessaging {
		/// <summary>
		/// networkInfoInterfaces is an untyped ArrayList, so a handler must cast each element;
		/// M_IQDATA_GETNETWORKINFO itself holds only the GUID.
		/// </summary>
		public delegate void ReceiveGetNetworkInfoHandler(GUID_BLOCK_TYPE Guid, ArrayList networkInfoInterfaces, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		public delegate void ReceiveResetHandler(GUID_BLOCK_TYPE Guid, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		/// <summary>
		/// Time and Guid come in the order of M_IQDATA_LOCATE's fields. ReceiveBridgingHandler has
		/// the same shape but is a separate delegate type, so a delegate of one type cannot be
		/// assigned where the other is expected.
		/// </summary>
		public delegate void ReceiveLocateHandler(ushort Time, GUID_BLOCK_TYPE Guid, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		public delegate void ReceiveBridgingHandler(ushort Time, GUID_BLOCK_TYPE Guid, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		public delegate void ReceiveMultiSvSetHandler(SV_DATA_VAL[] SVs, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		public delegate void ReceiveMultiSvSetPercentHandler(SV_DATA_PERCENT[] SVs, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		/// <summary>
		/// A get request passes only state-variable IDs, matching M_IQDATA_MULTISVGET.SvList, while
		/// ReceiveMultiSvGetInfoHandler gets SV_DATA_VAL entries; the percent and value-string
		/// pairs split the same way.
		/// </summary>
		public delegate void ReceiveMultiSvGetHandler(ushort[] SVs, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		public delegate void ReceiveMultiSvGetInfoHandler(SV_DATA_VAL[] SVs, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		public delegate void ReceiveMultiSvGetPercentHandler(ushort[] SVs, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		public delegate void ReceiveMultiSvGetPercentInfoHandler(SV_DATA_PERCENT[] SVs, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		public delegate void ReceiveMultiSvGetValueStringHandler(ushort[] SVs, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		public delegate void ReceiveMultiSvGetValueStringInfoHandler(SV_DATA_VAL[] SVs, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		public delegate void ReceiveMultiSvBumpHandler(SV_DATA_VAL[] SVs, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		public delegate void ReceiveMultiSvBumpPercentHandler(SV_DATA_PERCENT[] SVs, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		/// <summary>
		/// Address is the payload's requested node address, separate from Dest.node and Src.node in
		/// the header.
		/// </summary>
		public delegate void ReceiveRequestAddressHandler(ushort Address, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		public delegate void ReceiveAddressUsedHandler(IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		/// <summary>
		/// Arguments follow M_IQDATA_SETADDRESS field order. Its NewNetInfo picks NetInfo's
		/// concrete type from NetworkID (TCPIPNetworkInfo for NETWORK_ID.TCPIP, UnknownNetInfo for
		/// an unlisted value), so test the type before casting.
		/// </summary>
		public delegate void ReceiveSetAddressHandler(byte[] SerialNumber, ushort NodeAddress, byte NetworkID, INetInfo NetInfo, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		/// <summary>
		/// Each MULTI_ATTRIB_LIST_DATA names one state variable and the attribute IDs wanted; the
		/// Info form below takes MULTI_ATTRIB_LIST_INFO entries plus the whole IQFRAME.
		/// </summary>
		public delegate void ReceiveMultiSvGetAttributesHandler(MULTI_ATTRIB_LIST_DATA[] Attributes, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		public delegate void ReceiveMultiSvGetAttributesInfoHandler(MULTI_ATTRIB_LIST_INFO[] Attributes, IQNetAddress Dest, IQNetAddress Src, ushort Flags, IQFRAME Frame);
		public delegate void ReceiveMultiSvSetAttributesHandler(MULTI_ATTRIB_LIST_INFO[] Attributes, IQNetAddress Dest, IQNetAddress Src, ushort Flags, IQFRAME Frame);
		public delegate void ReceiveSetAttributesHandler(ATTRIB_DATA[] Attributes, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		public delegate void ReceiveMultiSvSubscribeHandler(SUBSCRIBE_DATA[] List, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		/// <summary>
		/// Address is a payload field, not the header's Src; ReceiveMultiSvUnsubscribeHandler takes
		/// the same two payload fields in the same order.
		/// </summary>
		public delegate void ReceiveMultiSvSubscribeStringHandler(IQNetAddress Address, ushort[] SubscriptionList, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		public delegate void ReceiveMultiSvSubscribePercentHandler(SUBSCRIBE_DATA[] List, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		public delegate void ReceiveMultiSvUnsubscribeHandler(IQNetAddress Address, ushort[] SubscriptionList, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		public delegate void ReceiveSvSubscribeAllHandler(IQNetAddress Address, byte Type, ushort Rate, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		/// <summary>
		/// SubFlags is a payload value and comes before the header Flags; both are ushort, so
		/// swapping them at a call site still compiles.
		/// </summary>
		public delegate void ReceiveSvSubscriptionHandler(IQNetAddress Address, byte Type, ushort Rate, ushort SubFlags, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		public delegate void ReceiveSvUnsubscribeAllHandler(IQNetAddress Address, byte Type, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		/// <summary>
		/// The Server variant has an identical signature but is a distinct type, so server and
		/// client handlers stay separately assignable. Fields follow M_IQDATA_SUBSCRIBEEVENTLOG
		/// order.
		/// </summary>
		public delegate void ReceiveSubscribeEventLogHandler(ushort MaxMessageSize, uint InterestMask, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		public delegate void ServerReceiveSubscribeEventLogHandler(ushort MaxMessageSize, uint InterestMask, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		public delegate void ReceiveEventLogSubscriptionDataHandler(byte[] Events, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		/// <summary>
		/// Unlike most delegates here, the header values come first and the payload follows in
		/// M_IQDATA_CREATEVD order: VdAddr, VdClassId, StoreAction, DataType, StoreId.
		/// </summary>
		public delegate void ReceiveCreateVDHandler(IQNetAddress Dest, IQNetAddress Src, ushort Flags, byte VdAddr, ushort VdClassId, byte StoreAction, byte DataType, ushort StoreId);
		public delegate void ReceiveEndCreateVDHandler(IQNetAddress Dest, IQNetAddress Src, ushort Flags, byte VdAddr);
		public delegate void ReceiveDescribeVDHandler(IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		public delegate void ReceiveGetVdListHandler(string WorkgroupPath, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		public delegate void ReceiveGetVdListInfoHandler(string WorkgroupPath, byte[] VdList, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		public delegate void ReceiveSetSvListHandler(ushort[] SvList, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		public delegate void ReceiveGetSvListHandler(IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		public delegate void ReceiveGetSvListInfoHandler(ushort[] SvList, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		public delegate void ReceiveGetObjectListHandler(IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		public delegate void ReceiveGetObjectListInfoHandler(uint[] ObjList, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		public delegate void ReceiveSetObjectListHandler(uint[] ObjList, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		public delegate void ReceiveGetVdIoListHandler(IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		public delegate void ReceiveGetVdIoListInfoHandler(ushort SourceNode, byte[] VdList, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		public delegate void ReceiveSetVdIoListHandler(ushort SourceNode, byte[] VdList, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		public delegate void ReceiveGetObjIOListHandler(IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		public delegate void ReceiveGetObjIOListInfoHandler(byte[] InputRoutingData, byte[] OutputRoutingData, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		public delegate void ReceiveSetObjIOListHandler(byte[] InputRoutingData, byte[] OutputRoutingData, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		/// <summary>
		/// Store and recall share the M_IQDATA_STORE and M_IQDATA_RECALL layout (action, store
		/// number, work path, scope); only the delegate type tells them apart.
		/// </summary>
		public delegate void ReceiveStoreVenueHandler(byte Action, ushort StoreNumber, string WorkPath, byte Scope, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		public delegate void ReceiveRecallVenueHandler(byte Action, ushort StoreNumber, string WorkPath, byte Scope, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		public delegate void ReceiveGetVenueTableHandler(IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		public delegate void ReceiveGetVenueTableInfoHandler(VenueMapping[] Mappings, bool LocalRecallDataTypeIsString, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		public delegate void ReceiveUnsubscribeEventLogHandler(uint InterestMask, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		public delegate void ServerReceiveUnsubscribeEventLogHandler(uint InterestMask, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		public delegate void ReceiveRequestEventLogHandler(IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		public delegate void ReceiveRequestEventLogInfoHandler(EventLogData[] Events, IQNetAddress Dest, IQNetAddress Src, ushort Flags);
		/// <summary>
		/// Takes the whole undecoded IQFRAME, plus the IQTrace.IQTraceMessageItem the trace keeps
		/// for that frame.
		/// </summary>
		public delegate void HandleCustomMessageHandler(IQFRAME Frame, IQTrace.IQTraceMessageItem TraceItem);
		/// <summary>
		/// Passing the full IQNetHeader also gives the handler SequenceNum, SessionNo and
		/// ErrorCode, not just Dest, Src and Flags.
		/// </summary>
		public delegate void ReceiveStartFlashSessionHandler(IQNetHeader Header, byte FlashTarget);
		public delegate void ReceiveEndFlashSessionHandler(IQNetHeader Header, uint CheckSum);
		public delegate void ReceiveEndFlashSessionInfoHandler(IQNetHeader Header, byte Status);
		public delegate void ReceiveFlashEraseHandler(IQNetHeader Header, uint Address);
		/// <summary>
		/// Address and BlockData follow M_IQDATA_FLASHWRITE; the block length is BlockData.Length,
		/// with no separate count argument.
		/// </summary>
		public delegate void ReceiveFlashWriteHandler(IQNetHeader Header, uint Address, byte[] BlockData);
		public delegate void ReceiveCableDiagInfoHandler(IQNetHeader Header, byte[] DiagData, GUID_BLOCK_TYPE Guid);
		public delegate void ReceiveACKHandler(IQNetHeader Header);
	}
}
