/*
 * Draws, onto a GDI+ Graphics, the outlines of parts under the selected box, Boxes[_nBoxNum - 1],
 * in a plot. Each point is placed in a local frame at the box's bottom point, with c along the box
 * and d across it. The frame is rotated by x = xb + c*cos + d*sin, y = yb - c*sin + d*cos, then
 * mapped to pixels by subtracting _xminPl, flipping against _ymaxPl, scaling by K and adding the
 * origin arguments. DrawBottomAFT_V20 uses the class's ApaCos and ApaSin, while the two DrawPB
 * methods compute their own from the box's angle. Every dimension is a constant divided by a local
 * M2Ft, so one set of numbers serves both unit settings.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace BRATEMEX
{
	/// <summary>
	/// Summary description for LeftandCenterArrays.
	/// </summary>
	public partial class LAC : System.Windows.Forms.Form
	{
		/// <summary>
		/// Draws a base rectangle, an open outline hanging below it and six hole markers. For the
		/// front or rear extension riggings it also draws an extension bar with its tab, two
		/// markers and cross ticks. ApaCos and ApaSin must already hold the box's rotation, since
		/// this method only reads them.
		/// </summary>
		private void DrawBottomAFT_V20(Graphics gr, float K, float x0, float Y0)
		{
			// c and d are reused throughout as the current local offsets; ax and ay hold the
			// rotated plot coordinates of the point being placed.
			float c, d, ax, ay;
			PointF[] pts = new PointF[4];
			PointF[] aft = new PointF[6];
			int ip;

			// Disposed in the finally block, so the GDI handle is released even if a Boxes lookup
			// or a drawing call throws.
			Pen pen = new Pen(Color.Black);
			try
			{
				pen.Width = 2;
				pen.DashCap = DashCap.Flat;
				// Divisor for every dimension below: 12 in non-metric units, or 12 times the
				// class's M2Ft field in metric units. When not metric, 4 / M2Ft comes to one third
				// of a plot unit.
				float M2Ft = 12;
				if (_nUnits == ((int)Units.Metric))
					M2Ft *= this.M2Ft;

				// _nBoxNum is 1-based; a value of 0 would index -1 and throw before anything is
				// drawn.
				float xb = Boxes[_nBoxNum - 1].X_bottom_of_box;
				float yb = Boxes[_nBoxNum - 1].Y_bottom_of_box;
				// ch and dh put the first corner just ahead of and below the bottom point; with
				// M2Ft = 12, ch = 0.0325 and dh = -0.0325.
				float ch = .39F / M2Ft;
				float dh = -.39F / M2Ft;
				// Here c and d briefly hold rotated plot coordinates rather than offsets; from the
				// next block on they are local offsets again.
				c = xb + ch * ApaCos + dh * ApaSin;
				d = yb - ch * ApaSin + dh * ApaCos;
				pts[0] = new PointF(((c) - _xminPl) * K + x0, (_ymaxPl - d) * K + Y0);

				// cRear lies Fmin behind ch and dLow lies 4 below dh. The corners are visited as
				// ch/dh, cRear/dh, cRear/dLow, ch/dLow, and DrawPolygon closes the shape back to
				// the first corner.
				float cRear = ch - Fmin / M2Ft;
				float dLow = dh - 4 / M2Ft;

				c = cRear;
				d = dh;
				ax = xb + c * ApaCos + d * ApaSin;
				ay = yb - c * ApaSin + d * ApaCos;
				pts[1] = new PointF((ax - _xminPl) * K + x0, (_ymaxPl - ay) * K + Y0);

				c = cRear;
				d = dLow;
				ax = xb + c * ApaCos + d * ApaSin;
				ay = yb - c * ApaSin + d * ApaCos;
				pts[2] = new PointF((ax - _xminPl) * K + x0, (_ymaxPl - ay) * K + Y0);

				c = ch;
				d = dLow;
				ax = xb + c * ApaCos + d * ApaSin;
				ay = yb - c * ApaSin + d * ApaCos;
				pts[3] = new PointF((ax - _xminPl) * K + x0, (_ymaxPl - ay) * K + Y0);

				gr.DrawPolygon(pen, pts);

				// The hanging outline starts 2.25 ahead of the rear edge on dLow and drops 1.75.
				// It then runs a bevel, 16.5 along and another bevel, and rises back to dLow at
				// cRear + 19.75. DrawLines leaves it open along dLow.
				c = cRear + 2.25F / M2Ft;
				d = dLow;
				ax = xb + c * ApaCos + d * ApaSin;
				ay = yb - c * ApaSin + d * ApaCos;
				aft[0] = new PointF((ax - _xminPl) * K + x0, (_ymaxPl - ay) * K + Y0);

				d -= 1.75F / M2Ft;
				ax = xb + c * ApaCos + d * ApaSin;
				ay = yb - c * ApaSin + d * ApaCos;
				aft[1] = new PointF((ax - _xminPl) * K + x0, (_ymaxPl - ay) * K + Y0);

				// The same bevel size cuts the corners of the extension tabs further down.
				float bevel = 0.5F / M2Ft;
				c += bevel;
				d -= bevel;
				ax = xb + c * ApaCos + d * ApaSin;
				ay = yb - c * ApaSin + d * ApaCos;
				aft[2] = new PointF((ax - _xminPl) * K + x0, (_ymaxPl - ay) * K + Y0);

				c += 16.5F / M2Ft;
				ax = xb + c * ApaCos + d * ApaSin;
				ay = yb - c * ApaSin + d * ApaCos;
				aft[3] = new PointF((ax - _xminPl) * K + x0, (_ymaxPl - ay) * K + Y0);

				c += bevel;
				d += bevel;
				ax = xb + c * ApaCos + d * ApaSin;
				ay = yb - c * ApaSin + d * ApaCos;
				aft[4] = new PointF((ax - _xminPl) * K + x0, (_ymaxPl - ay) * K + Y0);

				d = dLow;
				ax = xb + c * ApaCos + d * ApaSin;
				ay = yb - c * ApaSin + d * ApaCos;
				aft[5] = new PointF((ax - _xminPl) * K + x0, (_ymaxPl - ay) * K + Y0);
				gr.DrawLines(pen, aft);

				// The six markers start 1.81 behind ch and 1.125 below dLow, stepping 2.876 toward
				// the rear, so the last one sits at ch - 1.81 - 5 * 2.876 = ch - 16.19.
				int nCount = 6;
				c = ch - 1.81F / M2Ft;
				d = dLow - 1.125F / M2Ft;
				float dHoleSpace = 2.876F / M2Ft;
				for (ip = 0; ip < nCount; ip++)
				{
					ax = xb + c * ApaCos + d * ApaSin;
					ay = yb - c * ApaSin + d * ApaCos;
					float x = ((ax) - _xminPl) * K + x0;
					float y = (_ymaxPl - ay) * K + Y0;
					// The diamond is offset by 3 pixels in screen space, so its size is the same
					// at any scale K.
					PointF[] dia = new PointF[]
					{
						new PointF(x,y + 3),
						new PointF(x+3,y),
						new PointF(x,y-3),
						new PointF(x-3,y)
					};
					gr.FillPolygon(Brushes.Black, dia);
					c -= dHoleSpace;
				}

				if (RiggingBot == Rigging.VTX_V20_FT_EXT_FRONT || RiggingBot == Rigging.VTX_V20_FT_2_EXT_FRONT)
				{
					PointF[] capi = new PointF[4];

					// Bar length drops by 3 per step of _extBarPos: position 1 gives 15.88 and
					// position 3 gives 9.88. The bar runs forward from ch to cEnd between HBU,
					// 3.75 below dh, and HBD, 0.25 below dh. DrawLines leaves its ch end open.
					float HBL = (15.88F - (_extBarPos - 1) * 3) / M2Ft;
					float HBU = dh - 3.75F / M2Ft;
					float HBD = dh - .25F / M2Ft;
					float cEnd = ch + HBL;

					c = ch;
					d = HBU;
					ax = xb + c * ApaCos + d * ApaSin;
					ay = yb - c * ApaSin + d * ApaCos;
					capi[0] = new PointF((ax - _xminPl) * K + x0, (_ymaxPl - ay) * K + Y0);
					c = cEnd;
					d = HBU;
					ax = xb + c * ApaCos + d * ApaSin;
					ay = yb - c * ApaSin + d * ApaCos;
					capi[1] = new PointF((ax - _xminPl) * K + x0, (_ymaxPl - ay) * K + Y0);
					c = cEnd;
					d = HBD;
					ax = xb + c * ApaCos + d * ApaSin;
					ay = yb - c * ApaSin + d * ApaCos;
					capi[2] = new PointF((ax - _xminPl) * K + x0, (_ymaxPl - ay) * K + Y0);
					c = ch;
					d = HBD;
					ax = xb + c * ApaCos + d * ApaSin;
					ay = yb - c * ApaSin + d * ApaCos;
					capi[3] = new PointF((ax - _xminPl) * K + x0, (_ymaxPl - ay) * K + Y0);
					gr.DrawLines(pen, capi);

					// At the TheFxss position an extra 3-long open box is drawn behind cRear,
					// across the same band as the bar.
					if (_extBarPos == ((int)ArchWidthsLAC.TheFxss))
					{
						c = cRear;
						d = HBU;
						ax = xb + c * ApaCos + d * ApaSin;
						ay = yb - c * ApaSin + d * ApaCos;
						capi[0] = new PointF((ax - _xminPl) * K + x0, (_ymaxPl - ay) * K + Y0);
						c = cRear - 3 / M2Ft;
						d = HBU;
						ax = xb + c * ApaCos + d * ApaSin;
						ay = yb - c * ApaSin + d * ApaCos;
						capi[1] = new PointF((ax - _xminPl) * K + x0, (_ymaxPl - ay) * K + Y0);
						c = cRear - 3 / M2Ft;
						d = HBD;
						ax = xb + c * ApaCos + d * ApaSin;
						ay = yb - c * ApaSin + d * ApaCos;
						capi[2] = new PointF((ax - _xminPl) * K + x0, (_ymaxPl - ay) * K + Y0);
						c = cRear;
						d = HBD;
						ax = xb + c * ApaCos + d * ApaSin;
						ay = yb - c * ApaSin + d * ApaCos;
						capi[3] = new PointF((ax - _xminPl) * K + x0, (_ymaxPl - ay) * K + Y0);
						gr.DrawLines(pen, capi);
					}

					// draw lines on bumper where TH will be
					capi = new PointF[8];
					// z and y are how far the tab reaches behind and ahead of cEnd. The tab spans
					// HBU up to the_d, which is 2.75 above HBD, and three of its corners are cut
					// by bevel. The eight points trace it from HBD round to cEnd on HBU.
					float z = 2.75F / M2Ft, y = 3.25F / M2Ft;

					c = cEnd - z;
					d = HBD;
					ax = xb + c * ApaCos + d * ApaSin;
					ay = yb - c * ApaSin + d * ApaCos;
					capi[0] = new PointF((ax - _xminPl) * K + x0, (_ymaxPl - ay) * K + Y0);

					float the_d = HBD + 2.75F / M2Ft;
					float va = the_d - bevel;

					d = va;
					ax = xb + c * ApaCos + d * ApaSin;
					ay = yb - c * ApaSin + d * ApaCos;
					capi[1] = new PointF((ax - _xminPl) * K + x0, (_ymaxPl - ay) * K + Y0);

					c += bevel;
					d = the_d;
					ax = xb + c * ApaCos + d * ApaSin;
					ay = yb - c * ApaSin + d * ApaCos;
					capi[2] = new PointF((ax - _xminPl) * K + x0, (_ymaxPl - ay) * K + Y0);

					c = cEnd + y - bevel;
					d = the_d;
					ax = xb + c * ApaCos + d * ApaSin;
					ay = yb - c * ApaSin + d * ApaCos;
					capi[3] = new PointF((ax - _xminPl) * K + x0, (_ymaxPl - ay) * K + Y0);

					c += bevel;
					d = va;
					ax = xb + c * ApaCos + d * ApaSin;
					ay = yb - c * ApaSin + d * ApaCos;
					capi[4] = new PointF((ax - _xminPl) * K + x0, (_ymaxPl - ay) * K + Y0);

					va = HBU + bevel;
					d = va;
					ax = xb + c * ApaCos + d * ApaSin;
					ay = yb - c * ApaSin + d * ApaCos;
					capi[5] = new PointF((ax - _xminPl) * K + x0, (_ymaxPl - ay) * K + Y0);

					c -= bevel;
					d = HBU;
					ax = xb + c * ApaCos + d * ApaSin;
					ay = yb - c * ApaSin + d * ApaCos;
					capi[6] = new PointF((ax - _xminPl) * K + x0, (_ymaxPl - ay) * K + Y0);

					c = cEnd;
					d = HBU;
					ax = xb + c * ApaCos + d * ApaSin;
					ay = yb - c * ApaSin + d * ApaCos;
					capi[7] = new PointF((ax - _xminPl) * K + x0, (_ymaxPl - ay) * K + Y0);

					gr.DrawLines(pen, capi);

					// Two filled markers 2.5 apart, at cEnd - 0.56 and cEnd + 1.94, sit 5.38 above
					// dLow; this branch does not record their positions.
					c = cEnd - 0.56F / M2Ft;
					d = dLow + 5.38F / M2Ft;
					ax = xb + c * ApaCos + d * ApaSin;
					ay = yb - c * ApaSin + d * ApaCos;
					float x = ((ax) - _xminPl) * K + x0;
					float y1 = (_ymaxPl - ay) * K + Y0;
					PointF[] dia = new PointF[] { new PointF(x,y1+3), new PointF(x+3,y1), new PointF(x,y1-3), new PointF(x-3,y1) };
					gr.FillPolygon(Brushes.Black, dia);

					c += 2.5F / M2Ft;
					ax = xb + c * ApaCos + d * ApaSin;
					ay = yb - c * ApaSin + d * ApaCos;
					x = ((ax) - _xminPl) * K + x0;
					y1 = (_ymaxPl - ay) * K + Y0;
					dia = new PointF[] { new PointF(x,y1+3), new PointF(x+3,y1), new PointF(x,y1-3), new PointF(x-3,y1) };
					gr.FillPolygon(Brushes.Black, dia);

					// Plus-sign ticks 1 and 10 behind ch, 2 above dLow, drawn 4 pixels wide
					// regardless of K.
					d = dLow + 2 / M2Ft;
					c = ch - 1 / M2Ft;
					ax = xb + c * ApaCos + d * ApaSin;
					ay = yb - c * ApaSin + d * ApaCos;
					x = ((ax) - _xminPl) * K + x0;
					y1 = (_ymaxPl - ay) * K + Y0;

					gr.DrawLine(pen, x, y1-2, x, y1+2);
					gr.DrawLine(pen, x-2,y1, x+2, y1);

					c = ch - 10 / M2Ft;
					ax = xb + c * ApaCos + d * ApaSin;
					ay = yb - c * ApaSin + d * ApaCos;
					x = ((ax) - _xminPl) * K + x0;
					y1 = (_ymaxPl - ay) * K + Y0;
					gr.DrawLine(pen, x, y1-2, x, y1+2);
					gr.DrawLine(pen, x-2,y1, x+2, y1);

					// One cross is drawn per step between _extBarPos and TheFxss, starting 4.88
					// behind cEnd and spaced 3, the same 3 the bar loses per step. Two steps below
					// TheFxss, for example, puts crosses at cEnd - 4.88 and cEnd - 7.88. A
					// position above TheFxss gives a negative count and draws none.
					if (_extBarPos != ((int)ArchWidthsLAC.TheFxss))
					{
						c = cEnd - 4.88F / M2Ft;
						int stop = ((int)ArchWidthsLAC.TheFxss) - _extBarPos;
						for (ip = 0; ip < stop; ip++)
						{
							ax = xb + c * ApaCos + d * ApaSin;
							ay = yb - c * ApaSin + d * ApaCos;
							x = ((ax) - _xminPl) * K + x0;
							y1 = (_ymaxPl - ay) * K + Y0;
							gr.DrawLine(pen, x, y1 - 2, x, y1 + 2);
							gr.DrawLine(pen, x - 2, y1, x + 2, y1);
							c -= 3 / M2Ft;
						}
					}
				}

				else if (RiggingBot == Rigging.VTX_V20_FT_EXT_REAR || RiggingBot == Rigging.VTX_V20_FT_2_EXT_REAR)
				{
					// Mirrors the front extension: the bar runs backward from cRear to cEnd =
					// cRear - HB, and each offset along the box below has the opposite sign.
					PointF[] Cadi = new PointF[4];

					float HB = (15.88F - (_extBarPos - 1) * 3) / M2Ft;
					float HBU = dh - 3.75F / M2Ft;
					float HBD = dh - .25F / M2Ft;
					float cEnd = cRear - HB;

					c = cRear;
					d = HBU;
					ax = xb + c * ApaCos + d * ApaSin;
					ay = yb - c * ApaSin + d * ApaCos;
					Cadi[0] = new PointF((ax - _xminPl) * K + x0, (_ymaxPl - ay) * K + Y0);
					c = cEnd;
					d = HBU;
					ax = xb + c * ApaCos + d * ApaSin;
					ay = yb - c * ApaSin + d * ApaCos;
					Cadi[1] = new PointF((ax - _xminPl) * K + x0, (_ymaxPl - ay) * K + Y0);
					c = cEnd;
					d = HBD;
					ax = xb + c * ApaCos + d * ApaSin;
					ay = yb - c * ApaSin + d * ApaCos;
					Cadi[2] = new PointF((ax - _xminPl) * K + x0, (_ymaxPl - ay) * K + Y0);
					c = cRear;
					d = HBD;
					ax = xb + c * ApaCos + d * ApaSin;
					ay = yb - c * ApaSin + d * ApaCos;
					Cadi[3] = new PointF((ax - _xminPl) * K + x0, (_ymaxPl - ay) * K + Y0);
					gr.DrawLines(pen, Cadi);

					// In this branch the TheFxss extra box sits ahead of ch, 3 long.
					if (_extBarPos == ((int)ArchWidthsLAC.TheFxss))
					{
						c = ch;
						d = HBU;
						ax = xb + c * ApaCos + d * ApaSin;
						ay = yb - c * ApaSin + d * ApaCos;
						Cadi[0] = new PointF((ax - _xminPl) * K + x0, (_ymaxPl - ay) * K + Y0);
						c = ch + 3 / M2Ft;
						d = HBU;
						ax = xb + c * ApaCos + d * ApaSin;
						ay = yb - c * ApaSin + d * ApaCos;
						Cadi[1] = new PointF((ax - _xminPl) * K + x0, (_ymaxPl - ay) * K + Y0);
						c = ch + 3 / M2Ft;
						d = HBD;
						ax = xb + c * ApaCos + d * ApaSin;
						ay = yb - c * ApaSin + d * ApaCos;
						Cadi[2] = new PointF((ax - _xminPl) * K + x0, (_ymaxPl - ay) * K + Y0);
						c = ch;
						d = HBD;
						ax = xb + c * ApaCos + d * ApaSin;
						ay = yb - c * ApaSin + d * ApaCos;
						Cadi[3] = new PointF((ax - _xminPl) * K + x0, (_ymaxPl - ay) * K + Y0);
						gr.DrawLines(pen, Cadi);
					}
					Cadi = new PointF[8];
					float z = 2.75F / M2Ft, y = 3.25F / M2Ft;
					// The tab is mirrored, reaching z ahead of cEnd and y behind it, with the same
					// heights and bevels as in the front branch.
					c = cEnd + z;
					d = HBD;
					ax = xb + c * ApaCos + d * ApaSin;
					ay = yb - c * ApaSin + d * ApaCos;
					Cadi[0] = new PointF((ax - _xminPl) * K + x0, (_ymaxPl - ay) * K + Y0);

					float the_d = HBD + 2.75F / M2Ft;
					float va = the_d - bevel;

					d = va;
					ax = xb + c * ApaCos + d * ApaSin;
					ay = yb - c * ApaSin + d * ApaCos;
					Cadi[1] = new PointF((ax - _xminPl) * K + x0, (_ymaxPl - ay) * K + Y0);

					c -= bevel;
					d = the_d;
					ax = xb + c * ApaCos + d * ApaSin;
					ay = yb - c * ApaSin + d * ApaCos;
					Cadi[2] = new PointF((ax - _xminPl) * K + x0, (_ymaxPl - ay) * K + Y0);
					c = cEnd - y + bevel;
					d = the_d;
					ax = xb + c * ApaCos + d * ApaSin;
					ay = yb - c * ApaSin + d * ApaCos;
					Cadi[3] = new PointF((ax - _xminPl) * K + x0, (_ymaxPl - ay) * K + Y0);
					c -= bevel;
					d = va;
					ax = xb + c * ApaCos + d * ApaSin;
					ay = yb - c * ApaSin + d * ApaCos;
					Cadi[4] = new PointF((ax - _xminPl) * K + x0, (_ymaxPl - ay) * K + Y0);
					va = HBU + bevel;
					d = va;
					ax = xb + c * ApaCos + d * ApaSin;
					ay = yb - c * ApaSin + d * ApaCos;
					Cadi[5] = new PointF((ax - _xminPl) * K + x0, (_ymaxPl - ay) * K + Y0);
					c += bevel;
					d = HBU;
					ax = xb + c * ApaCos + d * ApaSin;
					ay = yb - c * ApaSin + d * ApaCos;
					Cadi[6] = new PointF((ax - _xminPl) * K + x0, (_ymaxPl - ay) * K + Y0);
					c = cEnd;
					d = HBU;
					ax = xb + c * ApaCos + d * ApaSin;
					ay = yb - c * ApaSin + d * ApaCos;
					Cadi[7] = new PointF((ax - _xminPl) * K + x0, (_ymaxPl - ay) * K + Y0);
					gr.DrawLines(pen, Cadi);

					c = cEnd + 0.56F / M2Ft;
					d = dLow + 5.38F / M2Ft;
					ax = xb + c * ApaCos + d * ApaSin;
					ay = yb - c * ApaSin + d * ApaCos;
					float x = ((ax) - _xminPl) * K + x0;
					float y1 = (_ymaxPl - ay) * K + Y0;
					// Only this branch stores the marker centres, in plot coordinates before the
					// pixel mapping: the first marker goes into slot 10 of THX/THY and the second
					// into slot 9.
					THX[10] = ax;
					THY[10] = ay;
					PointF[] dia = new PointF[] { new PointF(x,y1+3), new PointF(x+3,y1), new PointF(x,y1-3), new PointF(x-3,y1) };
					gr.FillPolygon(Brushes.Black, dia);
					c -= 2.5F / M2Ft;
					ax = xb + c * ApaCos + d * ApaSin;
					ay = yb - c * ApaSin + d * ApaCos;
					x = ((ax) - _xminPl) * K + x0;
					y1 = (_ymaxPl - ay) * K + Y0;
					THX[9] = ax;
					THY[9] = ay;
					dia = new PointF[] { new PointF(x,y1+3), new PointF(x+3,y1), new PointF(x,y1-3), new PointF(x-3,y1) };
					gr.FillPolygon(Brushes.Black, dia);

					// Ticks 1 and 10 ahead of cRear, mirroring the front branch's ticks behind ch.
					d = dLow + 2 / M2Ft;
					c = cRear + 1 / M2Ft;
					ax = xb + c * ApaCos + d * ApaSin;
					ay = yb - c * ApaSin + d * ApaCos;
					x = ((ax) - _xminPl) * K + x0;
					y1 = (_ymaxPl - ay) * K + Y0;
					gr.DrawLine(pen, x, y1 - 2, x, y1 + 2);
					gr.DrawLine(pen, x - 2, y1, x + 2, y1);
					c = cRear + 10 / M2Ft;
					ax = xb + c * ApaCos + d * ApaSin;
					ay = yb - c * ApaSin + d * ApaCos;
					x = ((ax) - _xminPl) * K + x0;
					y1 = (_ymaxPl - ay) * K + Y0;
					gr.DrawLine(pen, x, y1 - 2, x, y1 + 2);
					gr.DrawLine(pen, x - 2, y1, x + 2, y1);
					if (_extBarPos != ((int)ArchWidthsLAC.TheFxss))
					{
						// The crosses walk forward from cEnd + 4.88 in steps of 3; their count
						// follows the same rule as in the front branch.
						c = cEnd + 4.88F / M2Ft;
						int stop = ((int)ArchWidthsLAC.TheFxss) - _extBarPos;
						for (ip = 0; ip < stop; ip++)
						{
							ax = xb + c * ApaCos + d * ApaSin;
							ay = yb - c * ApaSin + d * ApaCos;
							x = ((ax) - _xminPl) * K + x0;
							y1 = (_ymaxPl - ay) * K + Y0;
							gr.DrawLine(pen, x, y1 - 2, x, y1 + 2);
							gr.DrawLine(pen, x - 2, y1, x + 2, y1);
							c += 3 / M2Ft;
						}
					}
				}
			}
			finally
			{
				pen?.Dispose();
			}
		}


		/// <summary>
		/// Draws a closed rectangle 7 long and 1.5 deep, starting 12 behind and 0.2 below the box's
		/// bottom point. Its rotation adds the JBLV20 entry of _data.BoxHalfAngleDraft to the box's
		/// pointing angle. The local ApaCos and ApaSin hide the class members of the same name, so
		/// DrawBottomAFT_V20 is unaffected.
		/// </summary>
		private void DrawPB_V20(Graphics gr, float K, float X0, float Y0)
		{
			float c, d, ax, ay;
			PointF[] pts = new PointF[4];
			float Actual_pointing_angle = Boxes[_nBoxNum - 1].Actual_pointing_angle + _data.BoxHalfAngleDraft[((int)DRADETIADraftSize.JBLV20)];
			// Math.Cos and Math.Sin take radians, so both the pointing angle and the added draft
			// angle must be in radians.
			float ApaCos = (float)Math.Cos(Actual_pointing_angle);
			float ApaSin = (float)Math.Sin(Actual_pointing_angle);
			Pen mainPen = new Pen(Color.Black);
			try
			{
				mainPen.Width = 2;
				mainPen.DashCap = DashCap.Flat;
				float M2Ft = 12;
				if (_nUnits == ((int)Units.Metric))
					M2Ft *= this.M2Ft;

				float xb = Boxes[_nBoxNum - 1].X_bottom_of_box;
				float yb = Boxes[_nBoxNum - 1].Y_bottom_of_box;
				float ch = -12 / M2Ft;
				float dh = -.2F / M2Ft;
				c = xb + ch * ApaCos + dh * ApaSin;
				d = yb - ch * ApaSin + dh * ApaCos;
				pts[0] = new PointF(((c) - _xminPl) * K + X0, (_ymaxPl - d) * K + Y0);

				c = ch - 7 / M2Ft;
				d = dh;
				ax = xb + c * ApaCos + d * ApaSin;
				ay = yb - c * ApaSin + d * ApaCos;
				pts[1] = new PointF((ax - _xminPl) * K + X0, (_ymaxPl - ay) * K + Y0);

				c = ch - 7 / M2Ft;
				d = dh - 1.5F / M2Ft;
				ax = xb + c * ApaCos + d * ApaSin;
				ay = yb - c * ApaSin + d * ApaCos;
				pts[2] = new PointF((ax - _xminPl) * K + X0, (_ymaxPl - ay) * K + Y0);

				c = ch;
				d = dh - 1.5F / M2Ft;
				ax = xb + c * ApaCos + d * ApaSin;
				ay = yb - c * ApaSin + d * ApaCos;
				pts[3] = new PointF((ax - _xminPl) * K + X0, (_ymaxPl - ay) * K + Y0);

				gr.DrawPolygon(mainPen, pts);
			}
			finally
			{
				mainPen?.Dispose();
			}
		}


		/// <summary>
		/// Draws a closed four-sided outline rotated by the box's pointing angle alone, with no
		/// draft offset. It starts 22.3 behind the bottom point and lies above it, 4.34 long,
		/// between d = 0.42 and about 1.77.
		/// </summary>
		private void DrawPB_V25(Graphics gr, float K, float X0, float Y0)
		{
			float c, d, ax, ay;
			PointF[] pts = new PointF[4];
			float Actual_pointing_angle = Boxes[_nBoxNum - 1].Actual_pointing_angle;
			float ApaCos = (float)Math.Cos(Actual_pointing_angle);
			float ApaSin = (float)Math.Sin(Actual_pointing_angle);
			Pen mainPen = new Pen(Color.Black);
			try
			{
				mainPen.Width = 2;
				mainPen.DashCap = DashCap.Flat;
				float M2Ft = 12;
				if (_nUnits == ((int)Units.Metric))
					M2Ft *= this.M2Ft;

				float xb = Boxes[_nBoxNum - 1].X_bottom_of_box;
				float yb = Boxes[_nBoxNum - 1].Y_bottom_of_box;
				// The first corner is at d = 1.77 and the next three at 0.42, 0.42 and 0.42 +
				// 1.34. DrawPolygon closes the shape from the last point back to the first.
				float ch = -22.3F / M2Ft;
				float dh = 1.77F / M2Ft;
				c = xb + ch * ApaCos + dh * ApaSin;
				d = yb - ch * ApaSin + dh * ApaCos;
				pts[0] = new PointF(((c) - _xminPl) * K + X0, (_ymaxPl - d) * K + Y0);

				c = ch;
				d = 0.42F / M2Ft;
				ax = xb + c * ApaCos + d * ApaSin;
				ay = yb - c * ApaSin + d * ApaCos;
				pts[1] = new PointF((ax - _xminPl) * K + X0, (_ymaxPl - ay) * K + Y0);

				c = ch - 4.34F / M2Ft;
				d = 0.42F / M2Ft;
				ax = xb + c * ApaCos + d * ApaSin;
				ay = yb - c * ApaSin + d * ApaCos;
				pts[2] = new PointF((ax - _xminPl) * K + X0, (_ymaxPl - ay) * K + Y0);

				c = ch - 4.34F / M2Ft;
				d = 0.42F / M2Ft + 1.34F / M2Ft;
				ax = xb + c * ApaCos + d * ApaSin;
				ay = yb - c * ApaSin + d * ApaCos;
				pts[3] = new PointF((ax - _xminPl) * K + X0, (_ymaxPl - ay) * K + Y0);

				gr.DrawPolygon(mainPen, pts);
			}
			finally
			{
				mainPen?.Dispose();
			}
		}
	}
}
