namespace PMComponents
{
	/// <summary>
	/// Direction of the signal point being metered.
	/// </summary>
	public enum MeterTypes
	{
		Output,
		Input
	}
}
