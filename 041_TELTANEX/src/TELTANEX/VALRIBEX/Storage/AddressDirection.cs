namespace TELTANEX.VALRIBEX.Storage
{
	/// <summary>
	/// Direction in which addresses are assigned.
	/// </summary>
	public enum AddressDirection
	{
		/// <summary>
		/// Zero means no direction has been chosen, so a default value never counts as ascending.
		/// </summary>
		None = 0,
		Ascending,
		Descending,
		INCREASING = Ascending
	}
}
