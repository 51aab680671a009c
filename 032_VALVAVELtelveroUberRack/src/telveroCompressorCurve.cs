namespace VALVAVEL.telvero.UberRack
{
	/// <summary>
	/// A compressor's input-to-output gain curve (dB on both axes). CurveContainer creates it empty when a graph with one is loaded; the editor
	/// that would bind it to its module's state variables is not in this tree, so it has no
	/// parameters and passes the input gain unchanged.
	/// </summary>
	public class telveroCompressorCurve : telveroGraphCurve
	{
		public override CurveType Type
		{
			get { return CurveType.Compressor; }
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
