/*
 * Plane-geometry helpers plus the entry point that starts a level calculation. The Distance
 * overloads give Euclidean length. LineSLineS solves for the parameters where two lines cross.
 * StartCalc optionally rebuilds the grid buffers through SetMeshArr, then hands off to
 * CalcLevelsDLL.
 */
using System;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Drawing;
using System.Drawing.Imaging;

namespace BRATEMEX
{
	public partial class LAC
	{
		private float Distance(float x1, float y1, float x2, float y2)
		{
			float dx = x2 - x1;
			float dy = y2 - y1;
			return (float)(Math.Sqrt(dx * dx + dy * dy));
		}

		private float Distance(PointF pnt1, PointF pnt2)
		{
			float dx = pnt2.X - pnt1.X;
			float dy = pnt2.Y - pnt1.Y;
			return (float)(Math.Sqrt(dx * dx + dy * dy));
		}

		private bool LineSLineS(PointF pL1A, PointF pL1B, PointF pL2A, PointF pL2B, out double u1)
		{
			double div = (pL2B.Y - pL2A.Y) * (pL1B.X - pL1A.X) - (pL2B.X - pL2A.X) * (pL1B.Y - pL1A.Y);

			if (Math.Abs(div) < 0.0001)
			{
				u1 = 0;
				return false;
			}


			u1 = ((pL2B.X - pL2A.X) * (pL1A.Y - pL2A.Y) - (pL2B.Y - pL2A.Y) * (pL1A.X - pL2A.X)) / div;
			double u2 = ((pL1B.X - pL1A.X) * (pL1A.Y - pL2A.Y) - (pL1B.Y - pL1A.Y) * (pL1A.X - pL2A.X)) / div;

			return !((u1 < 0.0) || (u1 > 1.0) || (u2 < 0.0));
		}

		/// <summary>
		/// Same solve, but both parameters must lie in [0, 1], so it tests two finite segments.
		/// When the range check fails, u1 and u2 still hold the computed values.
		/// </summary>
		private bool LineSLineS(PointF pL1A, PointF pL1B, PointF pL2A, PointF pL2B, out double u1, out double u2)
		{
			double div = (pL2B.Y - pL2A.Y) * (pL1B.X - pL1A.X) - (pL2B.X - pL2A.X) * (pL1B.Y - pL1A.Y);
			if (Math.Abs(div) < 0.0001)
			{
				u1 = 0;
				u2 = 0;
				return false;
			}

			u1 = ((pL2B.X - pL2A.X) * (pL1A.Y - pL2A.Y) - (pL2B.Y - pL2A.Y) * (pL1A.X - pL2A.X)) / div;
			u2 = ((pL1B.X - pL1A.X) * (pL1A.Y - pL2A.Y) - (pL1B.Y - pL1A.Y) * (pL1A.X - pL2A.X)) / div;

			if (u1 < 0.0 || u1 > 1.0 || u2 < 0.0 || u2 > 1.0)
				return false;

			return true;
		}

		/// <summary>
		/// With bInit, the grid buffers are rebuilt and nCalcNum and nStep reset, and nothing
		/// starts if SetMeshArr fails. Without it, the existing buffers are reused.
		/// </summary>
		private void StartCalc(bool bInit)
		{
			if (bInit)
			{
				if (!SetMeshArr()) return;
				nCalcNum = 0;
				nStep = 4;
			}

			CalcLevelsDLL();
		}
	}
}
