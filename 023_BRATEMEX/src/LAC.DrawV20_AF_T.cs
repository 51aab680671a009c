/*
 * Draws a scaled top view of a V20 frame onto a caller-supplied Graphics, centred in a given
 * rectangle, for screen or print. One scale taken from the height of panelTopFrame sets every
 * length, so the frame, its six holes and any extension bar keep their proportions. Form state
 * read while drawing decides which holes are labelled red, which get blue diamonds and which
 * extension bar is drawn. That state is RiggingTop, FrontRigPoint, RearRigPoint, nErrHole1,
 * nErrHole2, _extBarPos, the single-point radio buttons, _cgXaxis1 and SA1. Hole positions come
 * from _data's frame chart tables and are measured from the frame's right edge.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BRATEMEX
{
    public partial class LAC : Form
    {
        /// <summary>
        /// bPrint only shrinks the scale. rect sets the centring, and strForm has its alignment
        /// changed on the caller's own object.
        /// </summary>
        private void DrawV20_AF_T(Graphics gr, Rectangle rect, StringFormat strForm, bool bPrint)
        {
            // Labels are centred on the x passed to DrawString, and this setting stays on the
            // caller's StringFormat after return.
            strForm.Alignment = StringAlignment.Center;
            // The frame's lower half spans 45% of the panel height on screen and 40% when
            // printing. Example: a panel 200 px high gives 90 px on screen.
            float frameHalfWidth = 0.45F * panelTopFrame.Height;
            if (bPrint)
            {
                frameHalfWidth = 0.40F * panelTopFrame.Height;
            }
            // Pixels per unit, chosen so that 0.5208333 units equal frameHalfWidth. Example: 90 px
            // gives toInchScale ≈ 172.8 and toFootScale = 14.4.
            float toInchScale = frameHalfWidth / 0.5208333F;  // 0.5208333F = height of V20 frame in feet
            float toFootScale = toInchScale / 12.0F;
            // With the example scale, frameWidth = 1.6666666 × 172.8 ≈ 288 px.
            float frameWidth = 1.6666666F * toInchScale;
            // Centres the frame horizontally in rect. Example: rect.X 0 and width 400 give XLeft =
            // 56.
            float XLeft = (rect.Width - frameWidth) / 2F + rect.X;
            // rect.Height / 2 is integer division, so odd heights round down before the 1 px
            // shift.
            float ctrY = rect.Height / 2 - 1 + rect.Y;
            // The label row sits a quarter of the way down rect, above the centre line, and is
            // shared by every hole label.
            float yTopHoleLabel = rect.Height / 4 + 2 + rect.Y;
            using (Pen pen = new Pen(Color.Black))
            {
                pen.Width = 2.0F;
                // The rectangle runs from ctrY + X1 down to ctrY + frameHalfWidth. Example: X1 =
                // 2.25 × 14.4 = 32.4 px.
                float X1 = 2.25F * toFootScale;
                gr.DrawRectangle(pen, XLeft, ctrY + X1, frameWidth, frameHalfWidth - X1);
                // Raised outline from the rectangle top up to ctrY, with chamfers of X2 (7.2 px in
                // the example) at both upper corners. It spans apLen (252 px) starting X1 in from
                // the left edge.
                PointF[] Pts = new PointF[6];
                float X2 = 0.5F * toFootScale;
                float ptX0 = XLeft + X1;
                float apLen = 17.5F * toFootScale;
                Pts[0] = new PointF(ptX0, ctrY + X1);
                Pts[1] = new PointF(ptX0, ctrY + X2);
                Pts[2] = new PointF(ptX0 + X2, ctrY);
                Pts[3] = new PointF(ptX0 + apLen - X2 - 1, ctrY);
                Pts[4] = new PointF(ptX0 + apLen - 1, ctrY + X2);
                Pts[5] = new PointF(ptX0 + apLen - 1, ctrY + X1);
                gr.DrawLines(pen, Pts);
                // -1 matches no loop index, so it means "no diamond on the six frame holes". Rig
                // points that lie on an extension bar are drawn with that bar instead.
                int frontRigIndex = -1;
                int rearRigIndex = -1;
                if (RiggingTop == Rigging.VTX_V20_FT || RiggingTop == Rigging.VTX_V20_FT_EXT_REAR ||
                    RiggingTop == Rigging.VTX_V20_FT_2_EXT_REAR)
                {
                    frontRigIndex = FrontRigPoint - 1;  // 1 or 2, index is 0 or 1
                }
                // With a front extension the frame holes are labelled 3–8, so only the rear point
                // maps into the loop; with a rear extension only the front point does.
                if (RiggingTop == Rigging.VTX_V20_FT)
                {
                    rearRigIndex = RearRigPoint - 1;
                }
                else if (RiggingTop == Rigging.VTX_V20_FT_EXT_FRONT || RiggingTop == Rigging.VTX_V20_FT_2_EXT_FRONT)
                {
                    rearRigIndex = RearRigPoint - 3;     // 7 or 8, index 4 or 5
                }
                using (Font font = new Font("Arial", 8.0F, FontStyle.Bold))
                {
                    // All six frame holes share one y taken from FrameChartTopHolesY[0].
                    float y1 = ctrY + _data.FrameChartTopHolesY[0] * toInchScale;
                    float x1;
                    int x;
                    int y;
                    for (int i = 0; i < 6; i++)
                    {
                        // rect.Width - XLeft + 2 * rect.X simplifies to XLeft + frameWidth, the
                        // frame's right edge, so each table x is an offset from that edge.
                        // Example: 400 - 56 + 0 = 344 = 56 + 288.
                        x1 = rect.Width - XLeft + _data.FrameChartTopHolesX[i] * toInchScale + 2 * rect.X;
                        // Adding 0.5 before the cast rounds non-negative coordinates to the
                        // nearest pixel.
                        x = (int)(x1 + 0.5);
                        y = (int)(y1 + 0.5);
                        // Each hole is a 4×4 filled square crossed by two 7 px lines.
                        gr.FillRectangle(Brushes.Black, x - 2, y - 2, 4, 4);
                        gr.DrawLine(pen, x, y - 3, x, y + 3);
                        gr.DrawLine(pen, x - 3, y, x + 3, y);
                        // Labels here are i + 3, giving 3–8, and only indices 3–5 (labels 6–8) can
                        // turn red. Other riggings label i + 1 and compare the index itself with
                        // nErrHole1 and nErrHole2.
                        if (RiggingTop == Rigging.VTX_V20_FT_EXT_FRONT || RiggingTop == Rigging.VTX_V20_FT_2_EXT_FRONT)
                        {
                            if (i > 2 && (i == nErrHole1 || i == nErrHole2))
                                gr.DrawString((i + 3).ToString(), font, Brushes.Red, x, yTopHoleLabel, strForm);
                            else
                                gr.DrawString((i + 3).ToString(), font, Brushes.Black, x, yTopHoleLabel, strForm);
                        }
                        else if (i == nErrHole1 || i == nErrHole2)
                        {
                            gr.DrawString((i + 1).ToString(), font, Brushes.Red, x, yTopHoleLabel, strForm);
                        }
                        else
                        {
                            gr.DrawString((i + 1).ToString(), font, Brushes.Black, x, yTopHoleLabel, strForm);
                        }
                        // In single-point mode the diamond is placed by the CG offset, not by rig
                        // holes. Its position depends only on _cgXaxis1 and SA1, not on i.
                        if (rbSinglePointYes.Checked)
                        {
                            float xxa;
                            // When UnitsFeet is false the offset is scaled by M2Ft (3.281), so
                            // dist below is computed from the same unit in both branches.
                            if (UnitsFeet)
                            {
                                xxa = _cgXaxis1;
                            }
                            else
                            {
                                xxa = _cgXaxis1 * M2Ft;
                            }
                            // The ±89° bound keeps the cosine away from zero and the tangent
                            // finite.
                            if (SA1 > -89 && SA1 < 89)    // Shaft #1 angle
                            {
                                // SA1 divided by _data.RadDeg is passed to Cos and Tan as radians.
                                // Example: SA1 = 0 and xxa = 1 give dist = 1 - 0.0325 = 0.9675,
                                // placed that far right of the frame edge in toInchScale units.
                                float dist = (float)(xxa / Math.Cos(SA1 / _data.RadDeg) - 0.0325F + 0.4592 * Math.Tan(SA1 / _data.RadDeg));
                                x = (int)(rect.Width - XLeft + dist * toInchScale + 2 * rect.X);
                                // Here y is truncated, while the hole markers round, so the
                                // diamond can sit one pixel higher.
                                y = (int)y1;
                                // The diamond is 12 px across, centred on (x, y).
                                PointF[] pt = new[]{new PointF(x, y + 6),
                                                                new PointF(x + 6, y),
                                                                new PointF(x, y - 6),
                                                                new PointF(x - 6, y)};
                                gr.FillPolygon(Brushes.Blue, pt);
                            }
                        }
                        else
                        {
                            // x and y are still the rounded hole centre, so the diamond covers the
                            // hole marker.
                            if (i == frontRigIndex || i == rearRigIndex)
                            {
                                PointF[] pt = new[]{ new PointF(x, y + 6),
                                         new PointF(x + 6, y),
                                         new PointF(x, y - 6),
                                         new PointF(x - 6, y)};
                                gr.FillPolygon(Brushes.Blue, pt);
                            }
                        }
                    }

                    // Extension bar
                    if (RiggingTop == Rigging.VTX_V20_FT_EXT_FRONT || RiggingTop == Rigging.VTX_V20_FT_2_EXT_FRONT)
                    {
                        PointF[] pts1 = new PointF[4];
                        // Bar length in feet by position: 1 → 15.88, 2 → 12.88, 3 → 9.88, 4 →
                        // 6.88, 5 → 3.88.
                        float extBarLen = (15.88F - (_extBarPos - 1) * 3) * toFootScale;
                        // The bar starts at the frame's right edge and grows rightwards. ye2 works
                        // out to ctrY + frameHalfWidth - 2, so the bar sits 2 px inside the
                        // rectangle's top and bottom.
                        float xe1 = XLeft + frameWidth;
                        float xe2 = xe1 + extBarLen;
                        float ye1 = ctrY + X1 + 2;
                        float ye2 = ye1 + frameHalfWidth - X1 - 4;
                        pts1[0] = new PointF(xe1, ye1);
                        pts1[1] = new PointF(xe2, ye1);
                        pts1[2] = new PointF(xe2, ye2);
                        pts1[3] = new PointF(xe1, ye2);
                        // Only three sides are drawn; the frame's right edge closes the shape.
                        gr.DrawLines(pen, pts1);

                        // Small front adapter bar
                        if (_extBarPos == 5)
                        {
                            // At position 5 a 3 ft adapter is drawn off the frame's left edge,
                            // with a crosshair 1 ft in from its outer end at mid-height.
                            float xSmall = XLeft - 3 * toFootScale;
                            pts1[0] = new PointF(XLeft, ye1);
                            pts1[1] = new PointF(xSmall, ye1);
                            pts1[2] = new PointF(xSmall, ye2);
                            pts1[3] = new PointF(XLeft, ye2);
                            gr.DrawLines(pen, pts1);
                            var adaptorToBarSpacing = 1.0f * toFootScale;
                            var xdis = xSmall + adaptorToBarSpacing;
                            var adapterBarCenter = (ye1 + ye2) / 2;
                            gr.DrawLine(pen, xdis, adapterBarCenter - 2, xdis, adapterBarCenter + 2);
                            gr.DrawLine(pen, xdis - 2, adapterBarCenter, xdis + 2, adapterBarCenter);
                        }

                        // Head outline around the bar end. It starts 2.75 ft inside the end, rises
                        // to ctrY with X2 chamfers, reaches 3.25 ft past the end, then returns
                        // along ye2 to the end.
                        PointF[] pTb = new PointF[8];
                        float xtb = 2.75F * toFootScale;
                        float wid = 3.25F * toFootScale;
                        pTb[0] = new PointF(xe2 - xtb, ye1);
                        pTb[1] = new PointF(xe2 - xtb, ctrY + X2);
                        pTb[2] = new PointF(xe2 - xtb + X2, ctrY);
                        pTb[3] = new PointF(xe2 + wid - X2, ctrY);
                        pTb[4] = new PointF(xe2 + wid, ctrY + X2);
                        pTb[5] = new PointF(xe2 + wid, ye2 - X2);
                        pTb[6] = new PointF(xe2 + wid - X2, ye2);
                        pTb[7] = new PointF(xe2, ye2);
                        gr.DrawLines(pen, pTb);

                        // Hole "2" is 0.56 ft inside the bar end at FrameChartTopHolesY[1], and
                        // hole "1" is 2.5 ft further out. Their red checks use nErrHole1 values 1
                        // and 0.
                        float xRear = 0.56F * toFootScale;
                        x1 = xe2 - xRear;
                        y1 = ctrY + _data.FrameChartTopHolesY[1] * toInchScale;
                        x = (int)(x1 + 0.5F);
                        y = (int)(y1 + 0.5F);
                        gr.FillRectangle(Brushes.Black, x - 2, y - 2, 4, 4);
                        gr.DrawLine(pen, x, y - 3, x, y + 3);
                        gr.DrawLine(pen, x - 3, y, x + 3, y);
                        // The label is centred on unrounded x1, while the marker uses rounded x.
                        gr.DrawString("2", font, nErrHole1 == 1 ? Brushes.Red : Brushes.Black, x1,
                                                                                yTopHoleLabel, strForm);
                        // Rig diamonds on the bar appear only when single-point mode is off.
                        if (FrontRigPoint == 2 && rbSinglePointNo.Checked)
                        {
                            PointF[] pt = new[]{new PointF(x, y + 6),
                                                            new PointF(x + 6, y),
                                                            new PointF(x, y - 6),
                                                            new PointF(x - 6, y)};
                            gr.FillPolygon(Brushes.Blue, pt);
                        }
                        x1 = x1 + 2.50F * toFootScale;
                        x = (int)(x1 + 0.5F);
                        gr.FillRectangle(Brushes.Black, x - 2, y - 2, 4, 4);
                        gr.DrawLine(pen, x, y - 3, x, y + 3);

                        gr.DrawLine(pen, x - 3, y, x + 3, y);
                        gr.DrawString("1", font, nErrHole1 == 0 ? Brushes.Red : Brushes.Black, x1,
                                                                                yTopHoleLabel, strForm);
                        if (FrontRigPoint == 1 && rbSinglePointNo.Checked)
                        {
                            PointF[] pt = new[]{new PointF(x, y + 6),
                                                            new PointF(x + 6, y),
                                                            new PointF(x, y - 6),
                                                            new PointF(x - 6, y)};
                            gr.FillPolygon(Brushes.Blue, pt);
                        }
                        // An unlabelled marker 2.5 ft below hole "1", at the same x.
                        y1 = y1 + 2.50F * toFootScale;
                        y = (int)(y1 + 0.5F);
                        gr.FillRectangle(Brushes.Black, x - 2, y - 2, 4, 4);
                        gr.DrawLine(pen, x, y - 3, x, y + 3);
                        gr.DrawLine(pen, x - 3, y, x + 3, y);
                        // Crosshairs 1.5 ft above ye2, at 10, 1 and 19 ft back from the frame's
                        // right edge, so they fall over the frame itself.
                        x1 = xe1 - 10 * toFootScale;
                        y1 = ye2 - 1.5F * toFootScale;
                        gr.DrawLine(pen, x1, y1 - 2, x1, y1 + 2);
                        gr.DrawLine(pen, x1 - 2, y1, x1 + 2, y1);
                        x1 = xe1 - 1 * toFootScale;
                        gr.DrawLine(pen, x1, y1 - 2, x1, y1 + 2);
                        gr.DrawLine(pen, x1 - 2, y1, x1 + 2, y1);
                        x1 = xe1 - 19 * toFootScale;
                        gr.DrawLine(pen, x1, y1 - 2, x1, y1 + 2);
                        gr.DrawLine(pen, x1 - 2, y1, x1 + 2, y1);
                        // One mark per position below 5, every 3 ft, starting 4.88 ft in from the
                        // bar end. The last always lands 2 ft outside the frame. Example: position
                        // 2 has a 12.88 ft bar and marks at 4.88, 7.88 and 10.88 ft in. Position 5
                        // or higher draws none.
                        if (_extBarPos < 5)
                        {
                            x1 = xe2 - 4.88F * toFootScale;
                            int nc = 5 - _extBarPos;
                            for (int i = 0; i < nc; i++)
                            {
                                gr.DrawLine(pen, x1, y1 - 2, x1, y1 + 2);
                                gr.DrawLine(pen, x1 - 2, y1, x1 + 2, y1);
                                x1 -= 3 * toFootScale;
                            }
                        }
                    }
                    else if (RiggingTop == Rigging.VTX_V20_FT_EXT_REAR || RiggingTop == Rigging.VTX_V20_FT_2_EXT_REAR)
                    {
                        // Mirror of the front case: the bar grows leftwards from the frame's left
                        // edge, using the same length table.
                        PointF[] pts1 = new PointF[4];
                        float extBarLen = (15.88F - (_extBarPos - 1) * 3) * toFootScale;
                        float xe1 = XLeft;
                        float xe2 = xe1 - extBarLen;
                        float ye1 = ctrY + X1 + 2;
                        float ye2 = ye1 + frameHalfWidth - X1 - 4;
                        pts1[0] = new PointF(xe1, ye1);
                        pts1[1] = new PointF(xe2, ye1);
                        pts1[2] = new PointF(xe2, ye2);
                        pts1[3] = new PointF(xe1, ye2);
                        gr.DrawLines(pen, pts1);

                        // Small front adapter bar
                        if (_extBarPos == 5)
                        {
                            // The position-5 adapter goes off the frame's right edge instead, with
                            // its crosshair 1 ft in from its outer end.
                            float xSmall = XLeft + frameWidth;
                            float edge_x = xSmall + 3 * toFootScale;
                            pts1[0] = new PointF(xSmall, ye1);
                            pts1[1] = new PointF(edge_x, ye1);
                            pts1[2] = new PointF(edge_x, ye2);
                            pts1[3] = new PointF(xSmall, ye2);
                            gr.DrawLines(pen, pts1);
                            var adaptorToBarSpacing = 1.0f * toFootScale;
                            var xdis = edge_x - adaptorToBarSpacing;
                            var adapterBarCenter = (ye1 + ye2) / 2;
                            gr.DrawLine(pen, xdis, adapterBarCenter - 2, xdis, adapterBarCenter + 2);
                            gr.DrawLine(pen, xdis - 2, adapterBarCenter, xdis + 2, adapterBarCenter);
                        }
                        PointF[] pTb = new PointF[8];
                        float xtb = 2.75F * toFootScale;
                        float wid = 3.25F * toFootScale;
                        // Head outline mirrored: 2.75 ft inside the bar end and reaching 3.25 ft
                        // beyond it to the left.
                        pTb[0] = new PointF(xe2 + xtb, ye1);
                        pTb[1] = new PointF(xe2 + xtb, ctrY + X2);
                        pTb[2] = new PointF(xe2 + xtb - X2, ctrY);
                        pTb[3] = new PointF(xe2 - wid + X2, ctrY);
                        pTb[4] = new PointF(xe2 - wid, ctrY + X2);
                        pTb[5] = new PointF(xe2 - wid, ye2 - X2);
                        pTb[6] = new PointF(xe2 - wid + X2, ye2);
                        pTb[7] = new PointF(xe2, ye2);
                        gr.DrawLines(pen, pTb);

                        float xRear = 0.56F * toFootScale;
                        x1 = xe2 + xRear;
                        y1 = ctrY + _data.FrameChartTopHolesY[1] * toInchScale;
                        // The rear bar markers are shifted one extra pixel right of the rounded
                        // position.
                        x = (int)(x1 + 0.5F) + 1;
                        y = (int)(y1 + 0.5F);
                        gr.FillRectangle(Brushes.Black, x - 2, y - 2, 4, 4);
                        gr.DrawLine(pen, x, y - 3, x, y + 3);
                        gr.DrawLine(pen, x - 3, y, x + 3, y);
                        // Rear labels are "7" and "8". They turn red when nErrHole2 is 9 or 10
                        // respectively.
                        gr.DrawString("7", font, nErrHole2 == 9 ? Brushes.Red : Brushes.Black, x1,
                                                                                yTopHoleLabel, strForm);
                        if (RearRigPoint == 7 && rbSinglePointNo.Checked)
                        {
                            PointF[] pt = new[]{new PointF(x, y + 6),
                                                            new PointF(x + 6, y),
                                                            new PointF(x, y - 6),
                                                            new PointF(x - 6, y)};
                            gr.FillPolygon(Brushes.Blue, pt);
                        }
                        // Hole "8" lies 2.5 ft further out than "7", to the left.
                        x1 = x1 - 2.50F * toFootScale;
                        x = (int)(x1 + 0.5F) + 1;
                        gr.FillRectangle(Brushes.Black, x - 2, y - 2, 4, 4);
                        gr.DrawLine(pen, x, y - 3, x, y + 3);
                        gr.DrawLine(pen, x - 3, y, x + 3, y);
                        gr.DrawString("8", font, nErrHole2 == 10 ? Brushes.Red : Brushes.Black, x1,
                                                                                  yTopHoleLabel, strForm);
                        if (RearRigPoint == 8 && rbSinglePointNo.Checked)
                        {
                            PointF[] pt = new[]{new PointF(x, y + 6),
                                                            new PointF(x + 6, y),
                                                            new PointF(x, y - 6),
                                                            new PointF(x - 6, y)};
                            gr.FillPolygon(Brushes.Blue, pt);
                        }
                        // An unlabelled marker 2.5 ft below hole "8".
                        y1 = y1 + 2.50F * toFootScale;
                        y = (int)(y1 + 0.5F);
                        gr.FillRectangle(Brushes.Black, x - 2, y - 2, 4, 4);
                        gr.DrawLine(pen, x, y - 3, x, y + 3);
                        gr.DrawLine(pen, x - 3, y, x + 3, y);
                        // Mirrored crosshairs at 10, 1 and 19 ft in from the frame's left edge.
                        x1 = xe1 + 10 * toFootScale;
                        y1 = ye2 - 1.5F * toFootScale;
                        gr.DrawLine(pen, x1, y1 - 2, x1, y1 + 2);
                        gr.DrawLine(pen, x1 - 2, y1, x1 + 2, y1);
                        x1 = xe1 + 1 * toFootScale;
                        gr.DrawLine(pen, x1, y1 - 2, x1, y1 + 2);
                        gr.DrawLine(pen, x1 - 2, y1, x1 + 2, y1);
                        x1 = xe1 + 19 * toFootScale;
                        gr.DrawLine(pen, x1, y1 - 2, x1, y1 + 2);
                        gr.DrawLine(pen, x1 - 2, y1, x1 + 2, y1);
                        // Mirrors the front loop, stepping right, so the last mark lands 2 ft left
                        // of the frame.
                        if (_extBarPos < 5)
                        {
                            x1 = xe2 + 4.88F * toFootScale;
                            int nc = 5 - _extBarPos;
                            for (int i = 0; i < nc; i++)
                            {
                                gr.DrawLine(pen, x1, y1 - 2, x1, y1 + 2);
                                gr.DrawLine(pen, x1 - 2, y1, x1 + 2, y1);
                                x1 += 3 * toFootScale;
                            }
                        }
                    }
                }
            }
        }
    }
}
