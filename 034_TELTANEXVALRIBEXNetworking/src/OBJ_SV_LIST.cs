namespace Foundation.Interfaces {
	/// <summary>The state variable values of one object of a multi-object set.</summary>
	public class OBJ_SV_LIST {
		public uint ObjAddress;
		public SV_DATA_VAL[] SvList = new SV_DATA_VAL[0];
	}
}
