namespace EQGraphControl
{
	/// <summary>
	/// How the graph's curve colors are handed to the curves: by curve index, channel or band.
	/// With Single the curves keep the one color they were given.
	/// </summary>
	public enum CurveColorScheme
	{
		BY_INDEX,
		BY_CHANNEL,
		BY_BAND,
		Single
	}
}
