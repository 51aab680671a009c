namespace VALVAVEL.telvero.UberRack
{
	/// <summary>
	/// Base of the curves of the earlier dbx graph family (the gate curve): a telveroGraphCurve
	/// that names its kind with its own CurveType.
	/// </summary>
	public abstract class dbxGraphCurve : telveroGraphCurve
	{
		public new enum CurveType
		{
			None = UberRack.CurveType.None,
			Gate = UberRack.CurveType.Gate
		}

		public new virtual CurveType Type
		{
			get { return CurveType.None; }
		}
	}
}
