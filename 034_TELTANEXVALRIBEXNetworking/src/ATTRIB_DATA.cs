namespace Foundation.Interfaces {
	/// <summary>One attribute in an attribute message: its ID, data type and value.</summary>
	public struct ATTRIB_DATA {
		public ushort ID;
		public eSvValueTypes Type;
		public object Val;

		public ATTRIB_DATA(eNmAttributes id, eSvValueTypes type, object val) {
			ID = (ushort)id;
			Type = type;
			Val = val;
		}
	}
}
