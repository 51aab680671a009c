namespace Foundation.Interfaces {
	/// <summary>A state variable's value as a percentage of its range, in 1/100 % steps.</summary>
	public class SV_DATA_PERCENT {
		public ushort ID;
		public short Percent;
	}
}
