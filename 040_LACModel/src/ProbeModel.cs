/*
 * Holds one frequency probe's state as public fields: its enabled and activated flags, its plane
 * index, its 2D position and its color.
 */
using System.Windows.Media;
using System.Drawing;
using System;

namespace LACModel
{
	public class ProbeModel
	{
		public event EventHandler ProbeChanged;

		public bool enabled;

		public bool activated;

		/// <summary>
		/// -1 means no plane; Clear restores it.
		/// </summary>
		public int plane = -1;

		public PointF pos;

		public System.Windows.Media.Color color;

		public ProbeModel()
		{ }

		public Double PosDist() { return Math.Sqrt(pos.X*pos.X + pos.Y*pos.Y); }

		public void CopyInto(ProbeModel probe)
		{
			probe.enabled = enabled;
			probe.activated = activated;
			probe.plane = plane;
			probe.pos.X = pos.X;
			probe.pos.Y = pos.Y;
			probe.color = color;
		}

		/// <summary>
		/// Resets the flags and the plane and raises ProbeChanged, but leaves pos and color
		/// unchanged.
		/// </summary>
		public void Clear()
		{
			enabled = false;
			activated = false;
			plane = -1;
			ProbeChanged?.Invoke(this, new EventArgs());
		}
	}
}
