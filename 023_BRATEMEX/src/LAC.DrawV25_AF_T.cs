/*
 * Checks where VT4886 and VT4883 boxes may sit in a box list, and draws the top-frame rigging
 * diagram for the V25 AF rigging family. Check86 reads _dataTM, nBoxSize and _clusterType. It
 * clears bErr86 and bErr83, then flags at most one offending box by setting the matching flag and
 * nulling that box's nAdapter entry; panelPlotA is repainted only when bRecalc is set.
 * GetBoxModelNum folds box types, including their adapter variants, into model indices 0–24.
 * DrawV25_AF_T paints onto a supplied Graphics: the frame, its nine top holes, optional front and
 * rear extension bars chosen by RiggingTop, red labels for nErrHole1 and nErrHole2, and blue
 * diamonds for the rig points or for a position derived from _cgXaxis1 and SA1.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace BRATEMEX
{
	public partial class LAC : Form, IDisposable
	{
		private void Check86()
		{
			// The two scans below only decide which rule set applies. If neither type is among the
			// first _nBoxNum boxes, both flags stay false and nothing else changes.
			bool hasVT4886 = false;
			bool hasVT4883 = false;
			this.bErr86 = false;
			this.bErr83 = false;
			for (int i = 0; i < this._nBoxNum; i++)
			{
				if (this._dataTM[i] == BoxTypes.VT4886)
				{
					hasVT4886 = true;
					break;
				}
			}
			for (int i = 0; i < this._nBoxNum; i++)
			{
				if (this._dataTM[i] == BoxTypes.VT4883)
				{
					hasVT4883 = true;
					break;
				}
			}
			if (!hasVT4886 && !hasVT4883)
			{
				return;
			}
            // Flown and GSoE clusters check the box before each VT box (index i - 1). Other
            // cluster types use the rules further down.
            if (_clusterType == ClusterType.Flown || _clusterType == ClusterType.GSoE)
            {
                // VT4883 takes precedence: when both types are present, only the VT4883 rule runs
                // and bErr86 stays false.
                if (hasVT4883)
                {
                    for (int i = 0; i < _nBoxNum; i++)
                    {
                        // A VT4883 at index 0 is never flagged here because it has no box before
                        // it. Example: with a VT4883 at index 1 and nBoxSize[0] = 3, nAdapter[1]
                        // becomes Null and bErr83 is set.
                        if (i > 0 && _dataTM[i] == BoxTypes.VT4883 && nBoxSize[i - 1] != 5)
                        {
                            nAdapter[i] = AdapterFrame.Null;
                            bErr83 = true;
                            // Repainting is tied to bRecalc, so a plain check only updates the
                            // flags and nAdapter.
                            if (bRecalc)
                            {
                                panelPlotA.Refresh();
                            }
                            break;
                        }
                    }
                    return;
                }
                // A VT4886 is accepted after a box of size 0–2 or exactly 5. Example: nBoxSize[i -
                // 1] = 4 flags box i; 5 or 2 does not.
                for (int i = 1; i < _nBoxNum; i++)
                {
                    if (_dataTM[i] == BoxTypes.VT4886 && this.nBoxSize[i - 1] > 2 && this.nBoxSize[i - 1] != 5)
                    {
                        nAdapter[i] = AdapterFrame.Null;
                        bErr86 = true;
                        if (bRecalc)
                        {
                            panelPlotA.Refresh();
                        }
                        break;
                    }
                }
                return;
            }
            if (hasVT4883)
            {
                // For other cluster types, any VT4883 in the list requires every box, whatever its
                // type, to have size 5. The first box that differs loses its adapter.
                for (int i = 0; i < _nBoxNum; i++)
                {
                    if (this.nBoxSize[i] != 5)
                    {
                        nAdapter[i] = AdapterFrame.Null;
                        bErr83 = true;
                        if (bRecalc)
                        {
                            panelPlotA.Refresh();
                        }
                        break;
                    }
                }
                return;
            }
            // Walks only the leading run of VT4886 boxes and checks the box after each one. The
            // bound _nBoxNum - 1 keeps i + 1 in range. Example: types [VT4886, VT4886, other] with
            // nBoxSize[1] = 3 nulls nAdapter[1].
            for (int i = 0; i < _nBoxNum - 1; i++)
            {
                if (_dataTM[i] != BoxTypes.VT4886)
                {
                    break;
                }
                if (nBoxSize[i + 1] > 2 && nBoxSize[i + 1] != 5)
                {
                    nAdapter[i + 1] = AdapterFrame.Null;
                    bErr86 = true;
                    if (bRecalc)
                    {
                        panelPlotA.Refresh();
                    }
                    break;
                }
            }
		}

        /// <summary>
        /// Adapter variants (_AN, _CN, _DA) share their model's index. Unlisted types fall to 0,
        /// the same value as VTX_V25, so a caller cannot tell them apart.
        /// </summary>
        private int GetBoxModelNum(BoxTypes bt)
		{
			switch (bt)
			{
			case BoxTypes.VTX_V25:
				return 0;
			case BoxTypes.VT4889:
			case BoxTypes.VT4889_M4:
				return 1;
			case BoxTypes.VT4889_1:
				return 2;
			case BoxTypes.VT4889ADP_AN:
			case BoxTypes.VT4889ADP_CN:
			case BoxTypes.VT4889ADP_DA:
				return 3;
			case BoxTypes.VT4888:
				return 4;
			case BoxTypes.VT4888DP_AN:
			case BoxTypes.VT4888DP_CN:
			case BoxTypes.VT4888DP_DA:
				return 5;
			case BoxTypes.VT4887:
				return 6;
			case BoxTypes.VT4887A:
				return 7;
			case BoxTypes.VT4887ADP_AN:
			case BoxTypes.VT4887ADP_CN:
			case BoxTypes.VT4887ADP_DA:
				return 8;
			case BoxTypes.VT4886:
				return 9;
			case BoxTypes.VTX_S28:
				return 10;
			case BoxTypes.VTX_G28:
				return 11;
			case BoxTypes.VT4880:
				return 12;
			case BoxTypes.VT4880A:
				return 13;
			case BoxTypes.VT4880ADP_AN:
			case BoxTypes.VT4880ADP_CN:
			case BoxTypes.VT4880ADP_DA:
				return 14;
			case BoxTypes.VT4882:
				return 15;
			case BoxTypes.VT4882DP_AN:
			case BoxTypes.VT4882DP_CN:
			case BoxTypes.VT4882DP_DA:
				return 16;
			case BoxTypes.VT4881A:
				return 17;
			case BoxTypes.VT4881ADP_AN:
			case BoxTypes.VT4881ADP_CN:
			case BoxTypes.VT4881ADP_DA:
				return 18;
			case BoxTypes.VT4883:
				return 19;
			case BoxTypes.VTX_V20:
				return 20;
			case BoxTypes.VTX_S25:
				return 21;
			case BoxTypes.VTX_V25_CS:
				return 22;
			case BoxTypes.VTX_V25_II:
				return 23;
			case BoxTypes.VTX_V25_II_CS:
				return 24;
			default:
				return 0;
			}
		}

		private void DrawV25_AF_T(Graphics gr, Rectangle rect, StringFormat strForm, bool bPrint)
		{
			// Centred alignment makes each label's x coordinate the centre of its text, so labels
			// sit over their holes.
			strForm.Alignment = StringAlignment.Center;
			float frameHeight = 0.45f * panelTopFrame.Height;
			// Print output uses 0.4 of the panel height instead of 0.45, giving a smaller frame
			// with the same proportions.
			if (bPrint)
			{
				frameHeight = 0.4f * panelTopFrame.Height;
			}
			// scale is the drawing scale per frame unit, with the frame depth taken as 0.5575
			// units. Example: a panel 200 px high gives frameHeight = 90, scale ≈ 161.4 and
			// frameWidth ≈ 403.6 px.
			float scale = frameHeight / 0.5575f;
			float frameWidth = 2.5f * scale;
			float frameLeft = (rect.Width - frameWidth) / 2f + rect.X;
			// rect.Height / 2 and rect.Height / 4 are integer divisions. labelY stays above
			// frameTop for any rect taller than about 12 px, so hole numbers print above the
			// frame.
			float frameTop = rect.Height / 2 - 1 + rect.Y;
			float labelY = rect.Height / 4 + 2 + rect.Y;
			using ( Pen pen = new Pen(Color.Black))
			{
				pen.Width = 2f;
				// Offsets written as k * scale / 12 are k twelfths of one frame unit; capHeight is 2.5
				// of them.
				float capHeight = 2.5f * scale / 12f;
				// The body rectangle starts one capHeight below frameTop. The polyline that
				// follows draws the raised strip above it.
				gr.DrawRectangle(pen, frameLeft, frameTop + capHeight, frameWidth, frameHeight - capHeight);
				// The open polyline starts one chamfer in from the body's left edge. It rises with
				// equal-sided corner cuts to frameTop, runs right and drops back to the body top.
				PointF[] outline = new PointF[6];
				float chamfer = 0.5f * scale / 12f;
				float capLeft = frameLeft + chamfer;
				outline[0] = new PointF(capLeft, frameTop + capHeight);
				outline[1] = new PointF(capLeft, frameTop + chamfer);
				outline[2] = new PointF(capLeft + chamfer, frameTop);
				outline[3] = new PointF(capLeft + frameWidth - 3f * chamfer - 1f, frameTop);
				outline[4] = new PointF(capLeft + frameWidth - 2f * chamfer - 1f, frameTop + chamfer);
				outline[5] = new PointF(capLeft + frameWidth - 2f * chamfer - 1f, frameTop + capHeight);
				gr.DrawLines(pen, outline);
				int frontHole;
				int rearHole;
                // Rig points are 1-based hole numbers. Without a front extension the main holes
                // are numbered 1–9; with one they are 3–11. Example: FrontRigPoint 5 gives index 4
                // for VTX_V25_AF but index 2 with a front extension.
                if (RiggingTop == Rigging.VTX_V25_AF || RiggingTop == Rigging.VTX_V25_AF_EXT_REAR || RiggingTop == Rigging.VTX_V25_AF_2_EXT_REAR)
				{
					frontHole = FrontRigPoint - 1;
					rearHole = RearRigPoint - 1;
				}
				else
				{
					frontHole = FrontRigPoint - 3;
					rearHole = RearRigPoint - 3;
				}
				using ( Font font = new Font("Arial", 8f, FontStyle.Bold) )
				{
					// All nine main holes share the y from FrameChartTopHolesY[0]. The extension
					// bars use FrameChartTopHolesY[1].
					float holeY = frameTop + _data.FrameChartTopHolesY[0] * scale;
					float holeX;
					int px;
					int py;
                    for (int i=0; i< 9; i++)
					{
						// rect.Width + 2 * rect.X - frameLeft is the right edge of the frame, so hole X
						// offsets are measured from that edge.
						holeX = (float)rect.Width - frameLeft + _data.FrameChartTopHolesX[i] * scale + 2 * rect.X;
						px = (int)holeX;
						py = (int)holeY;
						// Each hole is a filled 4 px square with a 7 px cross over it. The same
						// marker is repeated for the extension-bar holes.
						gr.FillRectangle(Brushes.Black, px - 2, py - 2, 4, 4);
						gr.DrawLine(pen, px, py - 3, px, py + 3);
						gr.DrawLine(pen, px - 3, py, px + 3, py);
						// With a front extension, holes 1 and 2 are on the bar, so main holes are
						// labelled i + 3. Indices 0–2 are always drawn black here.
						if (RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT || RiggingTop == Rigging.VTX_V25_AF_2_EXT_FRONT || RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT_REAR)
						{
							if (i > 2)
							{
								if (i == this.nErrHole1 || i == this.nErrHole2)
								{
									gr.DrawString((i + 3).ToString(CultureInfo.InvariantCulture), font, Brushes.Red, holeX, labelY, strForm);
								}
								else
								{
									gr.DrawString((i + 3).ToString(CultureInfo.InvariantCulture), font, Brushes.Black, holeX, labelY, strForm);
								}
							}
							else
							{
								gr.DrawString((i + 3).ToString(), font, Brushes.Black, holeX, labelY, strForm);
							}
						}
						else if (i == this.nErrHole1 || i == this.nErrHole2)
						{
							gr.DrawString((i + 1).ToString(CultureInfo.InvariantCulture), font, Brushes.Red, holeX, labelY, strForm);
						}
						else
						{
							gr.DrawString((i + 1).ToString(), font, Brushes.Black, holeX, labelY, strForm);
						}
						// In single-point mode the rig-point diamonds are not drawn. A diamond is
						// placed at a position computed from _cgXaxis1 and SA1 instead.
						if (this.rbSinglePointYes.Checked)
						{
							float cgX = 0.0f;
							if (UnitsFeet)
							{
								cgX = _cgXaxis1;
							}
							else
							{
								// _cgXaxis1 is converted to feet when the display is metric (1 m ≈
								// 3.281 ft), because scale is applied in feet.
								cgX = _cgXaxis1 * M2Ft;
							}
							// The base offset is 2.25/12 of a unit. If the first box's enum value
							// lies in 1–5 or 18–22, 3.25/12 is added. The two ranges do not
							// overlap, so at most one addition applies.
							float refOffset = 0.1875f;
							if ((int)this._dataTM[0] >= 1 && (int)this._dataTM[0] <= 5)
							{
								refOffset += 0.270833343f;
							}
							if ((int)this._dataTM[0] >= 18 && (int)this._dataTM[0] <= 22)
							{
								refOffset += 0.270833343f;
							}
							// The ±89 bound keeps SA1 short of ±90, where the cosine reaches zero
							// and the tangent has no finite value. Outside that range no diamond
							// is drawn.
							if (SA1 > -89f && SA1 < 89f)
							{
								// Example: with SA1 = 0 and cgX = 1.0, refOffset is 0.1875, so
								// cgPos = 0.8125 units. px is then the frame's right edge plus
								// 0.8125 * scale, measured the same way as the hole positions.
								float cgPos = (float)((double)cgX / Math.Cos((double)(SA1 / _data.RadDeg)) - (double)refOffset + 0.505833328f * Math.Tan((double)(SA1 / _data.RadDeg)));
								px = (int)((float)rect.Width - frameLeft + cgPos * scale + 2 * rect.X);
								py = (int)holeY;
								PointF[] points = new PointF[4]
								{
									new PointF( px, (py + 6)),
									new PointF(px + 6, py),
									new PointF(px, py - 6),
									new PointF(px - 6, py)
								};
								gr.FillPolygon(Brushes.Blue, points);
							}
						}
						else if (i == frontHole || i == rearHole)
						{
							PointF[] points2 = new PointF[4]
							{
								new PointF( px, (py + 6)),
								new PointF(px + 6, py),
								new PointF(px, py - 6),
								new PointF(px - 6, py)
							};
							gr.FillPolygon(Brushes.Blue, points2);
						}
					}
                    // The front extension bar extends rightward from the frame's right edge
                    // (frameLeft + frameWidth).
                    if (RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT || RiggingTop == Rigging.VTX_V25_AF_2_EXT_FRONT || RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT_REAR)
					{
						PointF[] barOutline = new PointF[4];
						// The bar shortens by 2.5/12 of a unit per _extBarPos step. Example:
						// _extBarPos = 1 gives 18/12 = 1.5 units; _extBarPos = 3 gives 13/12.
						float barLength = (18f - (float)(this._extBarPos - 1) * 2.5f) * scale / 12f;
						float barStart = frameLeft + frameWidth;
						float barEnd = barStart + barLength;
						// The bar is inset 2 px from the body's top and bottom so its outline
						// stays clear of the frame lines.
						float barTop = frameTop + capHeight + 2f;
						float barBottom = barTop + frameHeight - capHeight - 4f;
						barOutline[0] = new PointF(barStart, barTop);
						barOutline[1] = new PointF(barEnd, barTop);
						barOutline[2] = new PointF(barEnd, barBottom);
						barOutline[3] = new PointF(barStart, barBottom);
						gr.DrawLines(pen, barOutline);
						// The end piece spans from capInset (2.5/12) inside barEnd to capOutset
						// (3.5/12) beyond it. It rises to frameTop with the same chamfer as the
						// frame's cap.
						PointF[] barCap = new PointF[8];
						float capInset = 0.208333328f * scale;
						float capOutset = 0.291666657f * scale;
						barCap[0] = new PointF(barEnd - capInset, barTop);
						barCap[1] = new PointF(barEnd - capInset, frameTop + chamfer);
						barCap[2] = new PointF(barEnd - capInset + chamfer, frameTop);
						barCap[3] = new PointF(barEnd + capOutset - chamfer, frameTop);
						barCap[4] = new PointF(barEnd + capOutset, frameTop + chamfer);
						barCap[5] = new PointF(barEnd + capOutset, barBottom - chamfer);
						barCap[6] = new PointF(barEnd + capOutset - chamfer, barBottom);
						barCap[7] = new PointF(barEnd, barBottom);
						gr.DrawLines(pen, barCap);
						// Hole 2 sits 0.5/12 inside barEnd, and hole 1 sits one capInset further
						// right. These positions round with +0.5, whereas the main loop truncates.
						float holeInset = 0.0416666679f * scale;
						holeX = barEnd - holeInset;
						holeY = frameTop + _data.FrameChartTopHolesY[1] * scale;
						px = (int)(holeX + 0.5f);
						py = (int)(holeY + 0.5f);
						gr.FillRectangle(Brushes.Black, px - 2, py - 2, 4, 4);
						gr.DrawLine(pen, px, py - 3, px, py + 3);
						gr.DrawLine(pen, px - 3, py, px + 3, py);
						// Error indices 1 and 0 correspond to bar holes 2 and 1.
						gr.DrawString("2", font, (this.nErrHole1 == 1) ? Brushes.Red : Brushes.Black, holeX, labelY, strForm);
						if (this.FrontRigPoint == 2 && this.rbSinglePointNo.Checked)
						{
							PointF[] points3 = new PointF[4]
							{
								new PointF( px, (py + 6)),
								new PointF(px + 6, py),
								new PointF(px, py - 6),
								new PointF(px - 6, py)
							};
							gr.FillPolygon(Brushes.Blue, points3);
						}
						holeX += capInset;
						px = (int)(holeX + 0.5f);
						gr.FillRectangle(Brushes.Black, px - 2, py - 2, 4, 4);
						gr.DrawLine(pen, px, py - 3, px, py + 3);
						gr.DrawLine(pen, px - 3, py, px + 3, py);
						gr.DrawString("1", font, (this.nErrHole1 == 0) ? Brushes.Red : Brushes.Black, holeX, labelY, strForm);
						if (this.FrontRigPoint == 1 && this.rbSinglePointNo.Checked)
						{
							PointF[] points4 = new PointF[4]
							{
								new PointF( px, (py + 6)),
								new PointF(px + 6, py),
								new PointF(px, py - 6),
								new PointF(px - 6, py)
							};
							gr.FillPolygon(Brushes.Blue, points4);
						}
						// A third hole sits one capInset directly below hole 1. It gets no label
						// and no rig marker.
						holeY += capInset;
						py = (int)(holeY + 0.5f);
						gr.FillRectangle(Brushes.Black, px - 2, py - 2, 4, 4);
						gr.DrawLine(pen, px, py - 3, px, py + 3);
						gr.DrawLine(pen, px - 3, py, px + 3, py);
						// The crosses sit 1.75/12 above the bar bottom. The two fixed ones lie
						// inside the main frame, 11.25/12 and 1.25/12 left of its right edge.
						float crossY = barBottom - 1.75f * scale / 12f;
						float crossX = barStart - 11.25f * scale / 12f - 1f;
						gr.DrawLine(pen, crossX, crossY - 2f, crossX, crossY + 2f);
						gr.DrawLine(pen, crossX - 2f, crossY, crossX + 2f, crossY);
						crossX = barStart - 1.25f * scale / 12f - 1f;
						gr.DrawLine(pen, crossX, crossY - 2f, crossX, crossY + 2f);
						gr.DrawLine(pen, crossX - 2f, crossY, crossX + 2f, crossY);
						// Shorter bars get 6 - _extBarPos extra crosses, stepping left from
						// 6.75/12 inside barEnd. Example: _extBarPos = 3 draws three, at 6.75,
						// 9.25 and 11.75 twelfths from barEnd.
						if (this._extBarPos < 6)
						{
							crossX = barEnd - 6.75f * scale / 12f - 1f;
							int unusedHoles = 6 - this._extBarPos;
                            for (int i = 0; i < unusedHoles; i++)
							{
								gr.DrawLine(pen, crossX, crossY - 2f, crossX, crossY + 2f);
								gr.DrawLine(pen, crossX - 2f, crossY, crossX + 2f, crossY);
								crossX -= 2.5f * scale / 12f;
							}
						}
					}
					// The rear bar mirrors the front bar to the left of frameLeft, so every
					// horizontal offset has its sign reversed.
					if (RiggingTop == Rigging.VTX_V25_AF_EXT_REAR || RiggingTop == Rigging.VTX_V25_AF_2_EXT_REAR || RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT_REAR)
					{
						PointF[] rearBarOutline = new PointF[4];
						float rearBarLength = (18f - (float)(this._extBarPos - 1) * 2.5f) * scale / 12f;
						float rearBarStart = frameLeft;
						float rearBarEnd = rearBarStart - rearBarLength;
						float rearBarTop = frameTop + capHeight + 2f;
						float rearBarBottom = rearBarTop + frameHeight - capHeight - 4f;
						rearBarOutline[0] = new PointF(rearBarStart, rearBarTop);
						rearBarOutline[1] = new PointF(rearBarEnd, rearBarTop);
						rearBarOutline[2] = new PointF(rearBarEnd, rearBarBottom);
						rearBarOutline[3] = new PointF(rearBarStart, rearBarBottom);
						gr.DrawLines(pen, rearBarOutline);
						PointF[] rearBarCap = new PointF[8];
						float rearCapInset = 0.208333328f * scale;
						float rearCapOutset = 0.291666657f * scale;
						rearBarCap[0] = new PointF(rearBarEnd + rearCapInset, rearBarTop);
						rearBarCap[1] = new PointF(rearBarEnd + rearCapInset, frameTop + chamfer);
						rearBarCap[2] = new PointF(rearBarEnd + rearCapInset - chamfer, frameTop);
						rearBarCap[3] = new PointF(rearBarEnd - rearCapOutset + chamfer, frameTop);
						rearBarCap[4] = new PointF(rearBarEnd - rearCapOutset, frameTop + chamfer);
						rearBarCap[5] = new PointF(rearBarEnd - rearCapOutset, rearBarBottom - chamfer);
						rearBarCap[6] = new PointF(rearBarEnd - rearCapOutset + chamfer, rearBarBottom);
						rearBarCap[7] = new PointF(rearBarEnd, rearBarBottom);
						gr.DrawLines(pen, rearBarCap);
						float rearHoleInset = 0.041666668f * scale;
						holeX = rearBarEnd + rearHoleInset;
						holeY = frameTop + _data.FrameChartTopHolesY[1] * scale;
						// Rear hole x positions get one extra pixel after rounding.
						px = (int)(holeX + 0.5f) + 1;
						py = (int)(holeY + 0.5f);
						gr.FillRectangle(Brushes.Black, px - 2, py - 2, 4, 4);
						gr.DrawLine(pen, px, py - 3, px, py + 3);
						gr.DrawLine(pen, px - 3, py, px + 3, py);
						int holeLabel;
						// With both extensions the main holes are 3–11, so the rear holes are 12
						// and 13; otherwise they are 10 and 11. nErrHole2 values 9 and 10 continue
						// the main loop's indices 0–8.
						if (RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT_REAR)
						{
							gr.DrawString("12", font, (this.nErrHole2 == 9) ? Brushes.Red : Brushes.Black, holeX, labelY, strForm);
							holeLabel = 12;
						}
						else
						{
							gr.DrawString("10", font, (this.nErrHole2 == 9) ? Brushes.Red : Brushes.Black, holeX, labelY, strForm);
							holeLabel = 10;
						}
						// Either rig point may fall on a rear bar hole, so both FrontRigPoint and
						// RearRigPoint are compared with the label number.
						if ((this.FrontRigPoint == holeLabel || this.RearRigPoint == holeLabel) && this.rbSinglePointNo.Checked)
						{
							PointF[] points5 = new PointF[4]
							{
								new PointF( px, (py + 6)),
								new PointF(px + 6, py),
								new PointF(px, py - 6),
								new PointF(px - 6, py)
							};
							gr.FillPolygon(Brushes.Blue, points5);
						}
						holeX -= rearCapInset;
						px = (int)(holeX + 0.5f) + 1;
						gr.FillRectangle(Brushes.Black, px - 2, py - 2, 4, 4);
						gr.DrawLine(pen, px, py - 3, px, py + 3);
						gr.DrawLine(pen, px - 3, py, px + 3, py);
						if (RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT_REAR)
						{
							// This label is drawn 2 px left of its hole.
							gr.DrawString("13", font, (this.nErrHole2 == 10) ? Brushes.Red : Brushes.Black, holeX - 2f, labelY, strForm);
							holeLabel = 13;
						}
						else
						{
							gr.DrawString("11", font, (this.nErrHole2 == 10) ? Brushes.Red : Brushes.Black, holeX - 2f, labelY, strForm);
							holeLabel = 11;
						}
						if ((this.FrontRigPoint == holeLabel || this.RearRigPoint == holeLabel) && this.rbSinglePointNo.Checked)
						{
							PointF[] points6 = new PointF[4]
							{
								new PointF( px, (py + 6)),
								new PointF(px + 6, py),
								new PointF(px, py - 6),
								new PointF(px - 6, py)
							};
							gr.FillPolygon(Brushes.Blue, points6);
						}
						holeY += rearCapInset;
						py = (int)(holeY + 0.5f);
						gr.FillRectangle(Brushes.Black, px - 2, py - 2, 4, 4);
						gr.DrawLine(pen, px, py - 3, px, py + 3);
						gr.DrawLine(pen, px - 3, py, px + 3, py);
						float rearCrossY = rearBarBottom - 1.75f * scale / 12f;
						float rearCrossX = rearBarStart + 11.25f * scale / 12f - 1f;
						gr.DrawLine(pen, rearCrossX, rearCrossY - 2f, rearCrossX, rearCrossY + 2f);
						gr.DrawLine(pen, rearCrossX - 2f, rearCrossY, rearCrossX + 2f, rearCrossY);
						rearCrossX = rearBarStart + 1.25f * scale / 12f - 1f;
						gr.DrawLine(pen, rearCrossX, rearCrossY - 2f, rearCrossX, rearCrossY + 2f);
						gr.DrawLine(pen, rearCrossX - 2f, rearCrossY, rearCrossX + 2f, rearCrossY);
						// These crosses step rightward from 6.75/12 inside rearBarEnd, mirroring
						// the front bar.
						if (this._extBarPos < 6)
						{
							rearCrossX = rearBarEnd + 6.75f * scale / 12f - 1f;
							int rearUnusedHoles = 6 - this._extBarPos;
                            for (int i = 0; i < rearUnusedHoles; i++)
							{
								gr.DrawLine(pen, rearCrossX, rearCrossY - 2f, rearCrossX, rearCrossY + 2f);
								gr.DrawLine(pen, rearCrossX - 2f, rearCrossY, rearCrossX + 2f, rearCrossY);
								rearCrossX += 2.5f * scale / 12f;
							}
						}
					}
				}
			}
		}
	}
}
