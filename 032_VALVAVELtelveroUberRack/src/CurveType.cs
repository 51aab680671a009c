namespace VALVAVEL.telvero.UberRack
{
	/// <summary>
	/// The kinds of curve a graph draws; a CurveContainer builds the curve class of its type.
	/// Saved files store the integer value, so members keep their order.
	/// </summary>
	public enum CurveType
	{
		None = -1,
		GEQ,
		PEQ,
		Xover,
		AGC,
		AGCLimiter,
		Gate,
		Compressor,
		Limiter,
		Notch,
		DeEsser,
		AFS,
		RTA,
		Sum
	}
}
