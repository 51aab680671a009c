namespace PMComponents
{
	/// <summary>
	/// Direction of the signal point being metered.
	/// </summary>
	public enum MeterTypes
	{
		Output,
		Input,
		// the graphic meters the venue view shows (036 ShowInputMeters)
		Graphic
	}
}
