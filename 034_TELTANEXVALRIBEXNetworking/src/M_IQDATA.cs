/*
 * Declares request payload classes, each an M_IQMESSAGE subclass defined entirely by its field
 * list. Many of them line up field for field with the arguments of an IQMessaging receive
 * delegate. Object and array fields start as new instances, empty arrays or empty strings.
 * M_IQDATA_SETADDRESS is the only class with logic: its NewNetInfo override picks the concrete
 * INetInfo type from the NetworkID field.
 */
namespace TELTANEX.VALRIBEX.Networking {
	using System;
	using Foundation.Interfaces;
	using Utilities;

	// Request (DATA) payloads. Each class's public fields, in order, are its wire layout
	// (see M_IQMESSAGE).

	public class M_IQDATA_GETNETWORKINFO : M_IQMESSAGE {
		public GUID_BLOCK_TYPE Guid = new GUID_BLOCK_TYPE();
	}

	public class M_IQDATA_REQUESTADDRESS : M_IQMESSAGE {
		public ushort Address;
	}

	/// <summary>Gives the device with the serial number a new node address on the network.</summary>
	public class M_IQDATA_SETADDRESS : M_IQMESSAGE {
		public byte[] SerialNumber = new byte[0];
		public ushort Node;
		/// <summary>
		/// NetworkID must stay before NetInfo. Fields are read in order, so NewNetInfo sees the
		/// value just read; if it moved after NetInfo, the type would be chosen from the default 0.
		/// </summary>
		public byte NetworkID;
		/// <summary>
		/// Starts null, unlike every other object field in this file; when the message is read, it
		/// takes the type NewNetInfo returns.
		/// </summary>
		public INetInfo NetInfo;

		/// <summary>The network info is read as the kind NetworkID names.</summary>
		protected override INetInfo NewNetInfo() {
			// Casts the raw byte to NETWORK_ID; for example, a NetworkID equal to
			// NETWORK_ID.SSL_LP_USB yields a USBNetInfo.
			switch ((NETWORK_ID)NetworkID) {
				case NETWORK_ID.TCPIP: return new TCPIPNetworkInfo();
				case NETWORK_ID.SSL_LP_AVB: return new AVBNetworkInfo();
				case NETWORK_ID.SSL_LP_SERIAL: return new RS232NetInfo();
				case NETWORK_ID.SSL_LP_USB: return new USBNetInfo();
				case NETWORK_ID.SSL_LP_DMAI: return new FirewireNetInfo();
				// Any value not listed above gets an UnknownNetInfo built from the raw byte.
				default: return new UnknownNetInfo(NetworkID);
			}
		}
	}

	public class M_IQDATA_GOODBYE : M_IQMESSAGE {
		public ushort address;
	}

	public class M_IQDATA_HELLO : M_IQMESSAGE {
		public ushort sessionNo;
		public ushort flagMask;
	}

	public class M_IQDATA_HIQNET_BRIDGING : M_IQMESSAGE {
		/// <summary>
		/// time comes before Guid, the same order as in M_IQDATA_LOCATE and the
		/// ReceiveBridgingHandler arguments.
		/// </summary>
		public ushort time;
		public GUID_BLOCK_TYPE Guid = new GUID_BLOCK_TYPE();
	}

	public class M_IQDATA_MULTISVSET : M_IQMESSAGE {
		public SV_DATA_VAL[] SvList = new SV_DATA_VAL[0];
	}

	public class M_IQDATA_MULTIOBJECTSVSET : M_IQMESSAGE {
		public OBJ_SV_LIST[] ObjSvList = new OBJ_SV_LIST[0];
	}

	public class M_IQDATA_MULTISVSETPERCENT : M_IQMESSAGE {
		public SV_DATA_PERCENT[] SvList = new SV_DATA_PERCENT[0];
	}

	public class M_IQDATA_MULTISVGET : M_IQMESSAGE {
		public ushort[] SvList = new ushort[0];
	}

	/// <summary>
	/// The plain, percent and value-string get requests share one ushort[] layout; only the class
	/// differs.
	/// </summary>
	public class M_IQDATA_MULTISVGETPERCENT : M_IQMESSAGE {
		public ushort[] SvList = new ushort[0];
	}

	public class M_IQDATA_MULTISVGETVALUESTRING : M_IQMESSAGE {
		public ushort[] SvList = new ushort[0];
	}

	public class M_IQDATA_MULTISVBUMP : M_IQMESSAGE {
		public SV_DATA_VAL[] SvList = new SV_DATA_VAL[0];
	}

	public class M_IQDATA_MULTISVBUMPPERCENT : M_IQMESSAGE {
		public SV_DATA_PERCENT[] SvList = new SV_DATA_PERCENT[0];
	}

	/// <summary>
	/// Asks, for each state variable, for chosen attribute IDs; the set form below sends
	/// MULTI_ATTRIB_LIST_INFO entries with values instead.
	/// </summary>
	public class M_IQDATA_MULTISVGETATTRIBUTES : M_IQMESSAGE {
		public MULTI_ATTRIB_LIST_DATA[] Attributes = new MULTI_ATTRIB_LIST_DATA[0];
	}

	public class M_IQDATA_MULTISVSETATTRIBUTES : M_IQMESSAGE {
		public MULTI_ATTRIB_LIST_INFO[] Attributes = new MULTI_ATTRIB_LIST_INFO[0];
	}

	/// <summary>
	/// Carries attribute IDs only, with no state-variable ID, unlike M_IQDATA_MULTISVGETATTRIBUTES.
	/// </summary>
	public class M_IQDATA_GETATTRIBUTES : M_IQMESSAGE {
		public ushort[] AIDs = new ushort[0];
	}

	public class M_IQDATA_SETATTRIBUTES : M_IQMESSAGE {
		public ATTRIB_DATA[] Attributes = new ATTRIB_DATA[0];
	}

	public class M_IQDATA_MULTISVSUBSCRIBE : M_IQMESSAGE {
		public SUBSCRIBE_DATA[] SubList = new SUBSCRIBE_DATA[0];
	}

	public class M_IQDATA_MULTISVSUBSCRIBEPERCENT : M_IQMESSAGE {
		public SUBSCRIBE_DATA[] SubList = new SUBSCRIBE_DATA[0];
	}

	public class M_IQDATA_MULTISVSUBSCRIBESTRING : M_IQMESSAGE {
		public IQNetAddress Address = new IQNetAddress();
		public ushort[] SubscriptionList = new ushort[0];
	}

	public class M_IQDATA_MULTISVUNSUBSCRIBE : M_IQMESSAGE {
		public IQNetAddress Address = new IQNetAddress();
		public ushort[] SubscriptionList = new ushort[0];
	}

	public class M_IQDATA_SVSUBSCRIBEALL : M_IQMESSAGE {
		public IQNetAddress SubscriberAddress = new IQNetAddress();
		public byte SubscriberType;
		public ushort Rate;
		/// <summary>
		/// This Flags is a payload field, separate from the header Flags, and comes after
		/// SubscriberType and Rate.
		/// </summary>
		public ushort Flags;
	}

	public class M_IQDATA_SVUNSUBSCRIBEALL : M_IQMESSAGE {
		public IQNetAddress SubscriberAddress = new IQNetAddress();
		public byte SubscriberType;
	}

	public class M_IQDATA_SUBSCRIBEEVENTLOG : M_IQMESSAGE {
		public ushort MaxMessageSize;
		public uint InterestMask;
	}

	public class M_IQDATA_UNSUBSCRIBEEVENTLOG : M_IQMESSAGE {
		public uint InterestMask;
	}

	public class M_IQDATA_EVENTLOGSUBSCRIPTIONDATA : M_IQMESSAGE {
		public byte[] Events = new byte[0];
	}

	/// <summary>
	/// Field order matches the trailing payload arguments of ReceiveCreateVDHandler.
	/// </summary>
	public class M_IQDATA_CREATEVD : M_IQMESSAGE {
		public byte VdAddr;
		public ushort VdClassId;
		public byte StoreAction;
		public byte DataType;
		public ushort StoreId;
	}

	public class M_IQDATA_ENDCREATEVD : M_IQMESSAGE {
		public byte VdAddr;
	}

	public class M_IQDATA_GETVDLIST : M_IQMESSAGE {
		public string WorkgroupPath = "";
	}

	public class M_IQDATA_SETSVLIST : M_IQMESSAGE {
		public ushort[] SvList = new ushort[0];
	}

	public class M_IQDATA_SETOBJECTLIST : M_IQMESSAGE {
		public uint[] ObjList = new uint[0];
	}

	public class M_IQDATA_SETVDIOLIST : M_IQMESSAGE {
		public ushort SourceNode;
		public byte[] VdList = new byte[0];
	}

	public class M_IQDATA_STORE : M_IQMESSAGE {
		public byte action;
		public ushort storeNumber;
		public string workPath = "";
		public byte scope;
	}

	/// <summary>
	/// Same layout as M_IQDATA_STORE; only the class tells the two apart.
	/// </summary>
	public class M_IQDATA_RECALL : M_IQMESSAGE {
		public byte action;
		public ushort storeNumber;
		public string workPath = "";
		public byte scope;
	}

	public class M_IQDATA_LOCATE : M_IQMESSAGE {
		public ushort time;
		public GUID_BLOCK_TYPE Guid = new GUID_BLOCK_TYPE();
	}

	public class M_IQDATA_RESET : M_IQMESSAGE {
		public GUID_BLOCK_TYPE Guid = new GUID_BLOCK_TYPE();
	}

	public class M_IQDATA_STARTFLASHSESSION : M_IQMESSAGE {
		public byte flashTarget;
	}

	public class M_IQDATA_ENDFLASHSESSION : M_IQMESSAGE {
		public uint checkSum;
	}

	public class M_IQDATA_FLASHERASE : M_IQMESSAGE {
		public uint address;
	}

	public class M_IQDATA_FLASHWRITE : M_IQMESSAGE {
		public uint address;
		/// <summary>
		/// Has no separate length field in this class; the array's own length is the size of the
		/// block.
		/// </summary>
		public byte[] blockData = new byte[0];
	}
}
