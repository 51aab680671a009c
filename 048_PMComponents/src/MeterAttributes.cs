namespace PMComponents
{
	/// <summary>
	/// Which quantity a meter displays.
	/// </summary>
	public enum MeterAttributes
	{
		Peak,

		RMS,

		GainReduction
	}
}
