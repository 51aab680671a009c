namespace VALVAVEL.telvero.UberRack
{
	/// <summary>
	/// The limiter stage of an AGC: input-to-output gain (dB on both axes). CurveContainer creates it empty when a graph with one is loaded; the editor
	/// that would bind it to its module's state variables is not in this tree, so it has no
	/// parameters and passes the input gain unchanged.
	/// </summary>
	public class telveroAGCLimiterCurve : telveroGraphCurve
	{
		public override CurveType Type
		{
			get { return CurveType.AGCLimiter; }
		}

		public override float ComputeGain( float inputGain, bool summation )
		{
			return inputGain;
		}

		public override float ComputeGainDB( float inputGain, bool summation )
		{
			return inputGain;
		}
	}
}
