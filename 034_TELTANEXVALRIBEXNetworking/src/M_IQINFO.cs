namespace TELTANEX.VALRIBEX.Networking {
	using System.Collections;
	using Foundation.Interfaces;

	// Answer (INFO) payloads. Each class's public fields, in order, are its wire layout
	// (see M_IQMESSAGE).

	/// <summary>Disco answer: laid out as the disco request.</summary>
	public class M_IQINFO_DISCO : M_IQDATA_DISCO {
	}

	/// <summary>The device's GUID and one entry per network interface.</summary>
	public class M_IQINFO_GETNETWORKINFO : M_IQMESSAGE {
		public GUID_BLOCK_TYPE Guid = new GUID_BLOCK_TYPE();
		public ArrayList networkInfoInterfaces = new ArrayList();
	}

	public class M_IQINFO_MULTISVGET : M_IQMESSAGE {
		public SV_DATA_VAL[] SvList = new SV_DATA_VAL[0];
	}

	public class M_IQINFO_MULTISVGETPERCENT : M_IQMESSAGE {
		public SV_DATA_PERCENT[] SvList = new SV_DATA_PERCENT[0];
	}

	/// <summary>Each value is the state variable's display string.</summary>
	public class M_IQINFO_MULTISVGETVALUESTRING : M_IQMESSAGE {
		public SV_DATA_VAL[] SvList = new SV_DATA_VAL[0];
	}

	public class M_IQINFO_MULTISVGETATTRIBUTES : M_IQMESSAGE {
		public MULTI_ATTRIB_LIST_INFO[] Attributes = new MULTI_ATTRIB_LIST_INFO[0];
	}

	public class M_IQINFO_GETATTRIBUTES : M_IQMESSAGE {
		public ATTRIB_DATA[] Attributes = new ATTRIB_DATA[0];
	}

	public class M_IQINFO_GETVDLIST : M_IQMESSAGE {
		public string WorkgroupPath = "";
		public byte[] VdList = new byte[0];
	}

	public class M_IQINFO_GETSVLIST : M_IQMESSAGE {
		public ushort[] SvList = new ushort[0];
	}

	public class M_IQINFO_GETOBJECTLIST : M_IQMESSAGE {
		public uint[] ObjList = new uint[0];
	}

	public class M_IQINFO_GETVDIOLIST : M_IQMESSAGE {
		public ushort SourceNode;
		public byte[] VdList = new byte[0];
	}

	public class M_IQINFO_GETOBJIOLIST : M_IQMESSAGE {
		public byte[] _inputRoutingData = new byte[0];
		public byte[] _outputRoutingData = new byte[0];
	}

	/// <summary>Also the set-object-IO-list request, which carries the same lists.</summary>
	public class M_IQINFO_SETOBJIOLIST : M_IQINFO_GETOBJIOLIST {
	}

	public class M_IQINFO_GETVENUETABLE : M_IQMESSAGE {
		public VenueMapping[] _mappings = new VenueMapping[0];
		public bool _localRecallDataTypeIsString;

		/// <summary>The number of mappings (the list carries its own count on the wire).</summary>
		public ushort numMappings {
			get { return (ushort)_mappings.Length; }
			set { System.Array.Resize(ref _mappings, value); }
		}
	}

	public class M_IQINFO_REQUESTEVENTLOG : M_IQMESSAGE {
		public EventLogData[] Events = new EventLogData[0];
	}

	public class M_IQINFO_ENDFLASHSESSION : M_IQMESSAGE {
		public byte status;
	}

	public class M_IQINFO_CABLEDIAG : M_IQMESSAGE {
		public GUID_BLOCK_TYPE Guid = new GUID_BLOCK_TYPE();
		public byte[] diag_data = new byte[0];
	}
}
