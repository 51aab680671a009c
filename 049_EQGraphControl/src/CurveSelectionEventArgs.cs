using System;

namespace EQGraphControl
{
	/// <summary>
	/// Carries the graph and its newly selected curve (null when none) to selection handlers.
	/// </summary>
	public class CurveSelectionEventArgs : EventArgs
	{
		public EQGraph _graph;
		public EQCurve _curve;

		public CurveSelectionEventArgs(EQGraph graph, EQCurve curve) : base()
		{
			_graph = graph;
			_curve = curve;
		}
	}
}
