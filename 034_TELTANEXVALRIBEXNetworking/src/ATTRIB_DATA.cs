namespace Foundation.Interfaces {
	using System;

	/// <summary>One attribute in an attribute message: its ID, data type and value.</summary>
	public struct ATTRIB_DATA {
		public ushort ID;
		public eSvValueTypes Type;
		public object Val;

		/// <summary>id is the attribute's number in any attribute enumeration (eNmAttributes...).</summary>
		public ATTRIB_DATA(Enum id, eSvValueTypes type, object val) {
			ID = Convert.ToUInt16(id);
			Type = type;
			Val = val;
		}
	}
}
