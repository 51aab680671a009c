namespace VALVAVEL.telvero.UberRack
{
	/// <summary>
	/// A crossover band's frequency response. CurveContainer creates it empty when a graph with one is loaded; the editor
	/// that would bind it to its module's state variables is not in this tree, so it has no
	/// parameters and passes the signal unchanged.
	/// </summary>
	public class telveroCrossoverCurve : telveroGraphCurve
	{
		public override CurveType Type
		{
			get { return CurveType.Xover; }
		}

		public override float ComputeGain( float frequency, bool summation )
		{
			return 1.0F;
		}

		public override float ComputeGainDB( float frequency, bool summation )
		{
			return 0.0F;
		}
	}
}
