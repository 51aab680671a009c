namespace VALVAVEL.telvero.UberRack
{
	/// <summary>
	/// An AGC's input-to-output gain curve (dB on both axes, as on a telveroDynGraph). CurveContainer creates it empty when a graph with one is loaded; the editor
	/// that would bind it to its module's state variables is not in this tree, so it has no
	/// parameters and passes the input gain unchanged.
	/// </summary>
	public class telveroAGCCurve : telveroGraphCurve
	{
		public override CurveType Type
		{
			get { return CurveType.AGC; }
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
