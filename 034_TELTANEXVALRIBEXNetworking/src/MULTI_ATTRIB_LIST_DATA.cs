namespace Foundation.Interfaces {
	/// <summary>A request for attributes of one state variable: its ID and the attribute IDs wanted.</summary>
	public class MULTI_ATTRIB_LIST_DATA {
		public ushort ID;
		public ushort[] AIDs = new ushort[0];
	}
}
