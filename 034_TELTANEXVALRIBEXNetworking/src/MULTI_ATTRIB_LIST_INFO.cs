namespace Foundation.Interfaces {
	/// <summary>The attributes of one state variable: its ID and one entry per attribute.</summary>
	public class MULTI_ATTRIB_LIST_INFO {
		public ushort ID;
		public ATTRIB_DATA[] AIDs = new ATTRIB_DATA[0];

		/// <summary>Setting the count makes a fresh list of that many empty attributes.</summary>
		public ushort NumAIDs {
			get { return (ushort)AIDs.Length; }
			set { AIDs = new ATTRIB_DATA[value]; }
		}
	}
}
