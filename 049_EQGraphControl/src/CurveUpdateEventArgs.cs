/*
 * Event data pairing a filter curve with its index; the parameterless constructor leaves them null
 * and zero.
 */
using System;
using LACUtilities;

namespace EQGraphControl
{
	public class CurveUpdateEventArgs : EventArgs
	{
		public filter curve;
		public int index;

		public CurveUpdateEventArgs() : base()
		{
		}

		public CurveUpdateEventArgs(int selectedFilter, filter cv) : base()
		{
			index = selectedFilter;
			curve = cv;
		}
	}
}
