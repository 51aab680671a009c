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
			bool flag = false;
			bool flag2 = false;
			// Both error flags are reset on every call, so a stack that has since become valid
			// clears the red warning.
			this.bErr86 = false;
			this.bErr83 = false;
			for (int i = 0; i < this._nBoxNum; i++)
			{
				if (this._dataTM[i] == BoxTypes.VT4886)
				{
					flag = true;
					break;
				}
			}
			for (int i = 0; i < this._nBoxNum; i++)
			{
				if (this._dataTM[i] == BoxTypes.VT4883)
				{
					flag2 = true;
					break;
				}
			}
			if (!flag && !flag2)
			{
				return;
			}
            if (_clusterType == ClusterType.Flown || _clusterType == ClusterType.GSoE)
            {
                // A VT4883 anywhere takes priority: this branch returns, so the VT4886 rules are
                // not applied and bErr86 stays false.
                if (flag2)
                {
                    for (int i = 0; i < _nBoxNum; i++)
                    {
                        // The loop starts at 0 but skips index 0, so the top box of a flown stack
                        // is never checked; only a VT4883 further down must sit under a box of
                        // size 5.
                        if (i > 0 && _dataTM[i] == BoxTypes.VT4883 && nBoxSize[i - 1] != 5)
                        {
                            nAdapter[i] = AdapterFrame.Null;
                            bErr83 = true;
                            // Repainting only when bRecalc is set lets callers run the check
                            // without triggering a redraw.
                            if (bRecalc)
                            {
                                panelPlotA.Refresh();
                            }
                            break;
                        }
                    }
                    return;
                }
                // Flown VT4886 may hang under a box of size 2 or less, or exactly 5. Only the
                // first offending box is flagged, and its adapter is cleared.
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
            // Ground-stacked (any other cluster type): once a VT4883 is present, every box in the
            // stack must be size 5. The first box that is not size 5 loses its adapter, and the
            // scan stops there.
            if (flag2)
            {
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
            // Ground-stacked VT4886: the scan walks down only while boxes are VT4886. The box
            // after each one must be size 1–2 or 5, and the first box that breaks this loses its
            // adapter.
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

        private int GetBoxModelNum(BoxTypes bt)
		{
			switch (bt)
			{
			case BoxTypes.VTX_V25:
				return 0;
			// Variants of the same cabinet share one model number, so callers see no difference
			// between them.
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
			// Unknown types fall back to 0, the same number as VTX_V25, so they cannot be told
			// apart from it.
			default:
				return 0;
			}
		}

		private void DrawV25_AF_T(Graphics gr, Rectangle rect, StringFormat strForm, bool bPrint)
		{
			strForm.Alignment = StringAlignment.Center;
			float num = 0.45f * panelTopFrame.Height;
			if (bPrint)
			{
				num = 0.4f * panelTopFrame.Height;
			}
			// num2 is the drawing scale per frame unit, with the frame depth taken as 0.5575
			// units. Example: a panel 200 px high gives num = 90, num2 ≈ 161.4 and frame width
			// num3 ≈ 403.6 px.
			float num2 = num / 0.5575f;
			float num3 = 2.5f * num2;
			float x = (rect.Width - num3) / 2f + rect.X;
			float num4 = rect.Height / 2 - 1 + rect.Y;
			float num5 = rect.Height / 4 + 2 + rect.Y;
			using ( Pen pen = new Pen(Color.Black))
			{
				pen.Width = 2f;
				// Offsets written as k * num2 / 12 are k twelfths of one frame unit; num6 is 2.5
				// of them.
				float num6 = 2.5f * num2 / 12f;
				gr.DrawRectangle(pen, x, num4 + num6, num3, num - num6);
				PointF[] array = new PointF[6];
				float num7 = 0.5f * num2 / 12f;
				float num8 = x + num7;
				array[0] = new PointF(num8, num4 + num6);
				array[1] = new PointF(num8, num4 + num7);
				array[2] = new PointF(num8 + num7, num4);
				array[3] = new PointF(num8 + num3 - 3f * num7 - 1f, num4);
				array[4] = new PointF(num8 + num3 - 2f * num7 - 1f, num4 + num7);
				array[5] = new PointF(num8 + num3 - 2f * num7 - 1f, num4 + num6);
				gr.DrawLines(pen, array);
				int num9;
				int num10;
                // Rig point numbers are 1-based hole labels. With a front extension bar, holes 1
                // and 2 sit on the bar and frame hole i is labelled i + 3, so the index offset
                // becomes 3.
                if (RiggingTop == Rigging.VTX_V25_AF || RiggingTop == Rigging.VTX_V25_AF_EXT_REAR || RiggingTop == Rigging.VTX_V25_AF_2_EXT_REAR)
				{
					num9 = FrontRigPoint - 1;
					num10 = RearRigPoint - 1;
				}
				else
				{
					num9 = FrontRigPoint - 3;
					num10 = RearRigPoint - 3;
				}
				using ( Font font = new Font("Arial", 8f, FontStyle.Bold) )
				{
					float num11 = num4 + _data.FrameChartTopHolesY[0] * num2;
					float num12;
					int num13;
					int num14;
                    for (int i=0; i< 9; i++)
					{
						// rect.Width + 2 * rect.X - x is the right edge of the frame, so hole X
						// offsets are measured from that edge.
						num12 = (float)rect.Width - x + _data.FrameChartTopHolesX[i] * num2 + 2 * rect.X;
						num13 = (int)num12;
						num14 = (int)num11;
						gr.FillRectangle(Brushes.Black, num13 - 2, num14 - 2, 4, 4);
						gr.DrawLine(pen, num13, num14 - 3, num13, num14 + 3);
						gr.DrawLine(pen, num13 - 3, num14, num13 + 3, num14);
						if (RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT || RiggingTop == Rigging.VTX_V25_AF_2_EXT_FRONT || RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT_REAR)
						{
							if (i > 2)
							{
								if (i == this.nErrHole1 || i == this.nErrHole2)
								{
									gr.DrawString((i + 3).ToString(CultureInfo.InvariantCulture), font, Brushes.Red, num12, num5, strForm);
								}
								else
								{
									gr.DrawString((i + 3).ToString(CultureInfo.InvariantCulture), font, Brushes.Black, num12, num5, strForm);
								}
							}
							else
							{
								gr.DrawString((i + 3).ToString(), font, Brushes.Black, num12, num5, strForm);
							}
						}
						else if (i == this.nErrHole1 || i == this.nErrHole2)
						{
							gr.DrawString((i + 1).ToString(CultureInfo.InvariantCulture), font, Brushes.Red, num12, num5, strForm);
						}
						else
						{
							gr.DrawString((i + 1).ToString(), font, Brushes.Black, num12, num5, strForm);
						}
						if (this.rbSinglePointYes.Checked)
						{
							float num15 = 0.0f;
							if (UnitsFeet)
							{
								num15 = _cgXaxis1;
							}
							else
							{
								// _cgXaxis1 is converted to feet when the display is metric (1 m ≈
								// 3.281 ft), because the scale num2 is applied in feet.
								num15 = _cgXaxis1 * 3.281f;
							}
							float num16 = 0.1875f;
							// Box types whose enum values lie in 1–5 or 18–22 shift the reference
							// point by a further 0.2708 units.
							if ((int)this._dataTM[0] >= 1 && (int)this._dataTM[0] <= 5)
							{
								num16 += 0.270833343f;
							}
							if ((int)this._dataTM[0] >= 18 && (int)this._dataTM[0] <= 22)
							{
								num16 += 0.270833343f;
							}
							// Near ±90° the cosine approaches zero and the position blows up, so
							// no single-point marker is drawn in that range.
							if (SA1 > -89f && SA1 < 89f)
							{
								// The centre of gravity is projected along the frame tilted by
								// SA1, minus the reference offset, plus a tilt term 0.5058 ·
								// tan(SA1).
								float num17 = (float)((double)num15 / Math.Cos((double)(SA1 / _data.RadDeg)) - (double)num16 + 0.505833328f * Math.Tan((double)(SA1 / _data.RadDeg)));
								num13 = (int)((float)rect.Width - x + num17 * num2 + 2 * rect.X);
								num14 = (int)num11;
								PointF[] points = new PointF[4]
								{
									new PointF( num13, (num14 + 6)),
									new PointF(num13 + 6, num14),
									new PointF(num13, num14 - 6),
									new PointF(num13 - 6, num14)
								};
								gr.FillPolygon(Brushes.Blue, points);
							}
						}
						else if (i == num9 || i == num10)
						{
							PointF[] points2 = new PointF[4]
							{
								new PointF( num13, (num14 + 6)),
								new PointF(num13 + 6, num14),
								new PointF(num13, num14 - 6),
								new PointF(num13 - 6, num14)
							};
							gr.FillPolygon(Brushes.Blue, points2);
						}
					}
                    if (RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT || RiggingTop == Rigging.VTX_V25_AF_2_EXT_FRONT || RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT_REAR)
					{
						PointF[] array2 = new PointF[4];
						// Bar length in twelfths shrinks by 2.5 per position step: _extBarPos 1
						// gives 18, and 6 gives 5.5.
						float num18 = (18f - (float)(this._extBarPos - 1) * 2.5f) * num2 / 12f;
						float num19 = x + num3;
						float num20 = num19 + num18;
						float num21 = num4 + num6 + 2f;
						float num22 = num21 + num - num6 - 4f;
						array2[0] = new PointF(num19, num21);
						array2[1] = new PointF(num20, num21);
						array2[2] = new PointF(num20, num22);
						array2[3] = new PointF(num19, num22);
						gr.DrawLines(pen, array2);
						PointF[] array3 = new PointF[8];
						float num23 = 0.208333328f * num2;
						float num24 = 0.291666657f * num2;
						array3[0] = new PointF(num20 - num23, num21);
						array3[1] = new PointF(num20 - num23, num4 + num7);
						array3[2] = new PointF(num20 - num23 + num7, num4);
						array3[3] = new PointF(num20 + num24 - num7, num4);
						array3[4] = new PointF(num20 + num24, num4 + num7);
						array3[5] = new PointF(num20 + num24, num22 - num7);
						array3[6] = new PointF(num20 + num24 - num7, num22);
						array3[7] = new PointF(num20, num22);
						gr.DrawLines(pen, array3);
						float num25 = 0.0416666679f * num2;
						num12 = num20 - num25;
						num11 = num4 + _data.FrameChartTopHolesY[1] * num2;
						// Adding 0.5 before the int cast rounds to the nearest pixel instead of
						// truncating.
						num13 = (int)(num12 + 0.5f);
						num14 = (int)(num11 + 0.5f);
						gr.FillRectangle(Brushes.Black, num13 - 2, num14 - 2, 4, 4);
						gr.DrawLine(pen, num13, num14 - 3, num13, num14 + 3);
						gr.DrawLine(pen, num13 - 3, num14, num13 + 3, num14);
						// On the front bar, nErrHole1 values 0 and 1 refer to bar holes "1" and
						// "2", not to frame holes.
						gr.DrawString("2", font, (this.nErrHole1 == 1) ? Brushes.Red : Brushes.Black, num12, num5, strForm);
						if (this.FrontRigPoint == 2 && this.rbSinglePointNo.Checked)
						{
							PointF[] points3 = new PointF[4]
							{
								new PointF( num13, (num14 + 6)),
								new PointF(num13 + 6, num14),
								new PointF(num13, num14 - 6),
								new PointF(num13 - 6, num14)
							};
							gr.FillPolygon(Brushes.Blue, points3);
						}
						num12 += num23;
						num13 = (int)(num12 + 0.5f);
						gr.FillRectangle(Brushes.Black, num13 - 2, num14 - 2, 4, 4);
						gr.DrawLine(pen, num13, num14 - 3, num13, num14 + 3);
						gr.DrawLine(pen, num13 - 3, num14, num13 + 3, num14);
						gr.DrawString("1", font, (this.nErrHole1 == 0) ? Brushes.Red : Brushes.Black, num12, num5, strForm);
						if (this.FrontRigPoint == 1 && this.rbSinglePointNo.Checked)
						{
							PointF[] points4 = new PointF[4]
							{
								new PointF( num13, (num14 + 6)),
								new PointF(num13 + 6, num14),
								new PointF(num13, num14 - 6),
								new PointF(num13 - 6, num14)
							};
							gr.FillPolygon(Brushes.Blue, points4);
						}
						num11 += num23;
						num14 = (int)(num11 + 0.5f);
						gr.FillRectangle(Brushes.Black, num13 - 2, num14 - 2, 4, 4);
						gr.DrawLine(pen, num13, num14 - 3, num13, num14 + 3);
						gr.DrawLine(pen, num13 - 3, num14, num13 + 3, num14);
						// The two fixed crosses mark the bar's mounting holes on the frame side.
						float num26 = num22 - 1.75f * num2 / 12f;
						float num27 = num19 - 11.25f * num2 / 12f - 1f;
						gr.DrawLine(pen, num27, num26 - 2f, num27, num26 + 2f);
						gr.DrawLine(pen, num27 - 2f, num26, num27 + 2f, num26);
						num27 = num19 - 1.25f * num2 / 12f - 1f;
						gr.DrawLine(pen, num27, num26 - 2f, num27, num26 + 2f);
						gr.DrawLine(pen, num27 - 2f, num26, num27 + 2f, num26);
						// Unused bar holes are shown as crosses, 6 - _extBarPos of them. At
						// position 6 none are drawn; at position 1 five are drawn, 2.5 twelfths
						// apart.
						if (this._extBarPos < 6)
						{
							num27 = num20 - 6.75f * num2 / 12f - 1f;
							int num28 = 6 - this._extBarPos;
                            for (int i = 0; i < num28; i++)
							{
								gr.DrawLine(pen, num27, num26 - 2f, num27, num26 + 2f);
								gr.DrawLine(pen, num27 - 2f, num26, num27 + 2f, num26);
								num27 -= 2.5f * num2 / 12f;
							}
						}
					}
					if (RiggingTop == Rigging.VTX_V25_AF_EXT_REAR || RiggingTop == Rigging.VTX_V25_AF_2_EXT_REAR || RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT_REAR)
					{
						PointF[] array4 = new PointF[4];
						float num29 = (18f - (float)(this._extBarPos - 1) * 2.5f) * num2 / 12f;
						float num30 = x;
						float num31 = num30 - num29;
						float num32 = num4 + num6 + 2f;
						float num33 = num32 + num - num6 - 4f;
						array4[0] = new PointF(num30, num32);
						array4[1] = new PointF(num31, num32);
						array4[2] = new PointF(num31, num33);
						array4[3] = new PointF(num30, num33);
						gr.DrawLines(pen, array4);
						PointF[] array5 = new PointF[8];
						float num34 = 0.208333328f * num2;
						float num35 = 0.291666657f * num2;
						array5[0] = new PointF(num31 + num34, num32);
						array5[1] = new PointF(num31 + num34, num4 + num7);
						array5[2] = new PointF(num31 + num34 - num7, num4);
						array5[3] = new PointF(num31 - num35 + num7, num4);
						array5[4] = new PointF(num31 - num35, num4 + num7);
						array5[5] = new PointF(num31 - num35, num33 - num7);
						array5[6] = new PointF(num31 - num35 + num7, num33);
						array5[7] = new PointF(num31, num33);
						gr.DrawLines(pen, array5);
						float num36 = 0.041666668f * num2;
						num12 = num31 + num36;
						num11 = num4 + _data.FrameChartTopHolesY[1] * num2;
						// The extra pixel on the rear side offsets the hole toward the frame.
						num13 = (int)(num12 + 0.5f) + 1;
						num14 = (int)(num11 + 0.5f);
						gr.FillRectangle(Brushes.Black, num13 - 2, num14 - 2, 4, 4);
						gr.DrawLine(pen, num13, num14 - 3, num13, num14 + 3);
						gr.DrawLine(pen, num13 - 3, num14, num13 + 3, num14);
						int num37;
						// When a front bar is also fitted, the frame labels already run to 11, so
						// the rear bar holes become 12 and 13 instead of 10 and 11. nErrHole2
						// values 9 and 10 still select them.
						if (RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT_REAR)
						{
							gr.DrawString("12", font, (this.nErrHole2 == 9) ? Brushes.Red : Brushes.Black, num12, num5, strForm);
							num37 = 12;
						}
						else
						{
							gr.DrawString("10", font, (this.nErrHole2 == 9) ? Brushes.Red : Brushes.Black, num12, num5, strForm);
							num37 = 10;
						}
						// A rear bar hole can be chosen as either the front or the rear pick, so
						// both are compared.
						if ((this.FrontRigPoint == num37 || this.RearRigPoint == num37) && this.rbSinglePointNo.Checked)
						{
							PointF[] points5 = new PointF[4]
							{
								new PointF( num13, (num14 + 6)),
								new PointF(num13 + 6, num14),
								new PointF(num13, num14 - 6),
								new PointF(num13 - 6, num14)
							};
							gr.FillPolygon(Brushes.Blue, points5);
						}
						num12 -= num34;
						num13 = (int)(num12 + 0.5f) + 1;
						gr.FillRectangle(Brushes.Black, num13 - 2, num14 - 2, 4, 4);
						gr.DrawLine(pen, num13, num14 - 3, num13, num14 + 3);
						gr.DrawLine(pen, num13 - 3, num14, num13 + 3, num14);
						if (RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT_REAR)
						{
							gr.DrawString("13", font, (this.nErrHole2 == 10) ? Brushes.Red : Brushes.Black, num12 - 2f, num5, strForm);
							num37 = 13;
						}
						else
						{
							gr.DrawString("11", font, (this.nErrHole2 == 10) ? Brushes.Red : Brushes.Black, num12 - 2f, num5, strForm);
							num37 = 11;
						}
						if ((this.FrontRigPoint == num37 || this.RearRigPoint == num37) && this.rbSinglePointNo.Checked)
						{
							PointF[] points6 = new PointF[4]
							{
								new PointF( num13, (num14 + 6)),
								new PointF(num13 + 6, num14),
								new PointF(num13, num14 - 6),
								new PointF(num13 - 6, num14)
							};
							gr.FillPolygon(Brushes.Blue, points6);
						}
						num11 += num34;
						num14 = (int)(num11 + 0.5f);
						gr.FillRectangle(Brushes.Black, num13 - 2, num14 - 2, 4, 4);
						gr.DrawLine(pen, num13, num14 - 3, num13, num14 + 3);
						gr.DrawLine(pen, num13 - 3, num14, num13 + 3, num14);
						float num38 = num33 - 1.75f * num2 / 12f;
						float num39 = num30 + 11.25f * num2 / 12f - 1f;
						gr.DrawLine(pen, num39, num38 - 2f, num39, num38 + 2f);
						gr.DrawLine(pen, num39 - 2f, num38, num39 + 2f, num38);
						num39 = num30 + 1.25f * num2 / 12f - 1f;
						gr.DrawLine(pen, num39, num38 - 2f, num39, num38 + 2f);
						gr.DrawLine(pen, num39 - 2f, num38, num39 + 2f, num38);
						// This mirrors the front bar: crosses start near the outer end and step
						// back toward the frame.
						if (this._extBarPos < 6)
						{
							num39 = num31 + 6.75f * num2 / 12f - 1f;
							int num40 = 6 - this._extBarPos;
                            for (int i = 0; i < num40; i++)
							{
								gr.DrawLine(pen, num39, num38 - 2f, num39, num38 + 2f);
								gr.DrawLine(pen, num39 - 2f, num38, num39 + 2f, num38);
								num39 += 2.5f * num2 / 12f;
							}
						}
					}
				}
			}
		}
	}
}
