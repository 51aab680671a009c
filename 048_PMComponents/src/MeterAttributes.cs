namespace PMComponents
{
	/// <summary>
	/// Which quantity a meter displays.
	/// </summary>
	public enum MeterAttributes
	{
		Peak,

		RMS,

		GainReduction,

		// the input level (036 ShowInputMeters)
		In
	}
}
