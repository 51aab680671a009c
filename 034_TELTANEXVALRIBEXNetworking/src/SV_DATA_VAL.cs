namespace Foundation.Interfaces {
	/// <summary>A state variable's value in a set, bump or get-info message: its ID, data type and value.</summary>
	public class SV_DATA_VAL {
		public ushort ID;
		public eSvValueTypes Type;
		public object Value;

		public SV_DATA_VAL() {
		}

		public SV_DATA_VAL(ushort id, eSvValueTypes type, object value) {
			ID = id;
			Type = type;
			Value = value;
		}

		public SV_DATA_VAL(SV_DATA_VAL sv)
			: this(sv.ID, sv.Type, sv.Value) {
		}
	}
}
