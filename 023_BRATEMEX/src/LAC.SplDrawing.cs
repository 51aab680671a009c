/*
 * Draws clipped curves and polar plots onto panelRoom. Each world point is turned into pixels by
 * subtracting _xGrmin/_yGrmin, scaling by Xint/Yint and flipping y; in metric mode values are
 * first divided by M2Ft. DrawISObar and DrawSPLline share one clipping scheme. They walk a point
 * sequence and keep an open run of visible points, adding the panel-edge crossing where the
 * sequence enters or leaves. Each run is drawn as a polyline, and a segment with both ends outside
 * is drawn as a single chord between two edge crossings. DrawSPL1 draws the dB reference lines for
 * each of four planes, sizes the field pntsSPL for that plane, then calls DrawSPLline once per
 * checked frequency, so the buffer must be allocated before DrawSPLline writes into it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BRATEMEX
{
    public partial class LAC : Form
    {
        /// <summary>
        /// Draws one curve, chosen by Ind as the column of R1sm, through boxes nGrSt up to but not
        /// including nGrEnd. Each point lies R1sm[n, Ind] away from BoxPoints[n] along the negated
        /// box angle, shifted by _horDist and _verDist. Visible runs are gathered in pntsISD and
        /// drawn as they close or at the end. The loop also stops once n reaches BoxAngles.Length.
        /// </summary>
        private void DrawISObar(Graphics gr, Pen pen, int Ind, int nGrSt, int nGrEnd)
        {
            // This sets the width on the caller's pen object itself, so the 2-pixel width stays on
            // that pen after the method returns.
            pen.Width = 2f;
            // nPnt counts the filled slots of pntsISD for the open run. It is not cleared when a
            // run closes, because each new run sets it to 1 or 2 before appending.
            var nPnt = 0;
            float x = 0f;
            float x1;
            float x2;
            float y = 0f;
            float y1;
            float y2;
            // Xbnd/Ybnd hold the previous point in pixels. It is the far end of the segment tested
            // against the panel edges whenever visibility changes between two boxes.
            var Xbnd = 0f;
            var Ybnd = 0f;
            PointF[] pnts = null;
            // bEmp is true while no run is open: before the first visible point and again after
            // the sequence has left the panel.
            var bEmp = true;
            x1 = 0f;
            y1 = 0f;
            // One slot per box is enough. An entering run stores an edge point in place of the
            // outside box before it. A closing run adds one edge point for the outside box that
            // ends it.
            var pntsISD = new PointF[nGrEnd - nGrSt];
            double u1, u2;
            // Panel corners: Z1 top-left, Z2 top-right, Z3 bottom-left, Z4 bottom-right. Z1–Z2 is
            // the top edge, Z3–Z4 the bottom, Z1–Z3 the left and Z2–Z4 the right. The code
            // multiplies u1 from LineSLineS by that edge's length to place the crossing on it.
            var Z1 = new PointF(0f, 0f);
            var Z2 = new PointF(panelRoom.Width, 0);
            var Z3 = new PointF(0f, panelRoom.Height);
            var Z4 = new PointF(panelRoom.Width, panelRoom.Height);
            for (var n = nGrSt; n < nGrEnd; n++)
            {
                if (n >= BoxAngles.Length)
                {
                    break;
                }
                // Math.Cos and Math.Sin take radians; the box angle is negated and divided by
                // _data.RadDeg before it is used.
                var fAngle = -BoxAngles[n] / _data.RadDeg;
                var R1 = R1sm[n, Ind];
                // In feet the box point and the offset-plus-radius terms add directly. Otherwise
                // only the offset-plus-radius part is divided by M2Ft, and BoxPoints[n] is added
                // unscaled.
                if (UnitsFeet)
                {
                    x1 = _horDist + BoxPoints[n].X + (float) (R1 * Math.Cos(fAngle));
                    y1 = _verDist + BoxPoints[n].Y + (float) (R1 * Math.Sin(fAngle));
                }
                else
                {
                    x1 = BoxPoints[n].X + (_horDist + (float) (R1 * Math.Cos(fAngle))) / M2Ft;
                    y1 = BoxPoints[n].Y + (_verDist + (float) (R1 * Math.Sin(fAngle))) / M2Ft;
                }
                // World to pixel: subtract the view minimum, scale, and flip y so that larger
                // world y sits higher on screen. Example: with _xGrmin and _yGrmin 0, Xint and
                // Yint 2 and a panel 300 pixels high, world (50, 30) maps to pixel (100, 240).
                x2 = (x1 - _xGrmin) * Xint;
                y2 = panelRoom.Height - (y1 - _yGrmin) * Yint;
                // The test includes the borders, so a point lying exactly on an edge counts as
                // visible and opens or extends a run.
                if (x2 >= 0 && x2 <= panelRoom.Width && y2 >= 0 && y2 <= panelRoom.Height)
                {
                    if (bEmp)
                    {
                        bEmp = false;
                        // The first box has no previous point, so a visible start needs no edge
                        // crossing and the run begins with this point alone.
                        if (n == nGrSt)
                        {
                            pntsISD[0] = new PointF(x2, y2);
                            nPnt = 1;
                        }
                        else
                        {
                            // The previous point was outside, so find where the segment from it to
                            // this point enters the panel. Only the edges on the side where the
                            // previous point lies are tried; for a corner region the horizontal
                            // edge goes before the vertical one. If no test succeeds, the current
                            // point is used. Example: previous (-20, 150) to current (20, 150)
                            // crosses the left edge, giving x 0 and y = u1 * Height.
                            var Z5 = new PointF(Xbnd, Ybnd);
                            var Z6 = new PointF(x2, y2);
                            if (Xbnd < 0)
                            {
                                if (Ybnd < 0)
                                {
                                    if (LineSLineS(Z1, Z2, Z5, Z6, out u1, out u2))
                                    {
                                        x = (float) (u1 * panelRoom.Width);
                                        y = 0;
                                    }
                                    else if (LineSLineS(Z1, Z3, Z5, Z6, out u1, out u2))
                                    {
                                        x = 0;
                                        y = (float) (u1 * panelRoom.Height);
                                    }
                                    else
                                    {
                                        x = x2;
                                        y = y2;
                                    }
                                }
                                else if (Ybnd > panelRoom.Height)
                                {
                                    if (LineSLineS(Z3, Z4, Z5, Z6, out u1, out u2))
                                    {
                                        x = (float) (u1 * panelRoom.Width);
                                        y = panelRoom.Height;
                                    }
                                    else if (LineSLineS(Z1, Z3, Z5, Z6, out u1, out u2))
                                    {
                                        x = 0;
                                        y = (float) (u1 * panelRoom.Height);
                                    }
                                    else
                                    {
                                        x = x2;
                                        y = y2;
                                    }
                                }
                                else if (LineSLineS(Z1, Z3, Z5, Z6, out u1, out u2))
                                {
                                    x = 0;
                                    y = (float) (u1 * panelRoom.Height);
                                }
                                else
                                {
                                    x = x2;
                                    y = y2;
                                }
                            }
                            else if (Xbnd > panelRoom.Width)
                            {
                                // Previous point right of the panel: same pattern as the left
                                // side, but the vertical edge tried is the right edge Z2–Z4.
                                if (Ybnd < 0)
                                {
                                    if (LineSLineS(Z1, Z2, Z5, Z6, out u1, out u2))
                                    {
                                        x = (float) (u1 * panelRoom.Width);
                                        y = 0;
                                    }
                                    else if (LineSLineS(Z2, Z4, Z5, Z6, out u1, out u2))
                                    {
                                        x = panelRoom.Width;
                                        y = (float) (u1 * panelRoom.Height);
                                    }
                                    else
                                    {
                                        x = x2;
                                        y = y2;
                                    }
                                }
                                else if (Ybnd > panelRoom.Height)
                                {
                                    if (LineSLineS(Z3, Z4, Z5, Z6, out u1, out u2))
                                    {
                                        x = (float) (u1 * panelRoom.Width);
                                        y = panelRoom.Height;
                                    }
                                    else if (LineSLineS(Z2, Z4, Z5, Z6, out u1, out u2))
                                    {
                                        x = panelRoom.Width;
                                        y = (float) (u1 * panelRoom.Height);
                                    }
                                    else
                                    {
                                        x = x2;
                                        y = y2;
                                    }
                                }
                                else if (LineSLineS(Z2, Z4, Z5, Z6, out u1, out u2))
                                {
                                    x = panelRoom.Width;
                                    y = (float) (u1 * panelRoom.Height);
                                }
                                else
                                {
                                    x = x2;
                                    y = y2;
                                }
                            }
                            else
                            {
                                // Previous x lies within the panel width, so only the top or
                                // bottom edge can be the entry.
                                if (Ybnd < 0)
                                {
                                    if (LineSLineS(Z1, Z2, Z5, Z6, out u1, out u2))
                                    {
                                        x = (float) (u1 * panelRoom.Width);
                                        y = 0;
                                    }
                                    else
                                    {
                                        x = x2;
                                        y = y2;
                                    }
                                }
                                else if (Ybnd > panelRoom.Height)
                                {
                                    if (LineSLineS(Z3, Z4, Z5, Z6, out u1, out u2))
                                    {
                                        x = (float) (u1 * panelRoom.Width);
                                        y = panelRoom.Height;
                                    }
                                    else
                                    {
                                        x = x2;
                                        y = y2;
                                    }
                                }
                            }
                            // The run restarts at slot 0 with the entry crossing followed by the
                            // current visible point.
                            pntsISD[0] = new PointF(x, y);
                            pntsISD[1] = new PointF(x2, y2);
                            nPnt = 2;
                        }
                    }
                    else
                    {
                        // A run is already open: the visible point is appended.
                        pntsISD[nPnt] = new PointF(x2, y2);
                        nPnt++;
                    }
                }
                else
                {
                    // An invisible first box only becomes the previous point. Because continue
                    // skips the update at the bottom of the loop, Xbnd/Ybnd must be set here.
                    if (n == nGrSt)
                    {
                        Xbnd = x2;
                        Ybnd = y2;
                        continue;
                    }
                    var Z5 = new PointF(Xbnd, Ybnd);
                    var Z6 = new PointF(x2, y2);
                    // The sequence is leaving the panel. The run is closed with the exit crossing,
                    // checking bottom, top, left and right in that order, and is drawn
                    // immediately.
                    if (!bEmp)
                    {
                        bEmp = true;
                        if (LineSLineS(Z3, Z4, Z5, Z6, out u1, out u2))
                        {
                            x = (float) (u1 * panelRoom.Width);
                            y = panelRoom.Height;
                        }
                        else if (LineSLineS(Z1, Z2, Z5, Z6, out u1, out u2))
                        {
                            x = (float) (u1 * panelRoom.Width);
                            y = 0;
                        }
                        else if (LineSLineS(Z1, Z3, Z5, Z6, out u1, out u2))
                        {
                            x = 0;
                            y = (float) (u1 * panelRoom.Height);
                        }
                        else if (LineSLineS(Z2, Z4, Z5, Z6, out u1, out u2))
                        {
                            x = panelRoom.Width;
                            y = (float) (u1 * panelRoom.Height);
                        }
                        else
                        {
                            x = x2;
                            y = y2;
                        }
                        // The exit crossing, or the outside point itself if no edge test succeeds,
                        // ends the run.
                        pntsISD[nPnt] = new PointF(x, y);
                        nPnt++;
                        // DrawLines needs at least two points. The run is copied into an array of
                        // exact length because pntsISD can hold stale slots past nPnt.
                        if (nPnt > 1)
                        {
                            pnts = new PointF[nPnt];
                            for (var j = 0; j < nPnt; j++)
                            {
                                pnts[j] = pntsISD[j];
                            }
                            gr.DrawLines(pen, pnts);
                            pnts = null;
                        }
                    }
                    else if (LineSLineS(Z3, Z4, Z5, Z6, out u1, out u2))
                    {
                        // Both ends are outside, but the segment may still pass through the panel.
                        // After a first crossing is found, a second is sought on another edge and
                        // the chord between them is drawn. Bottom is followed by left, right and
                        // top; top by left and right; left by right. With no second crossing
                        // nothing is drawn.
                        pnts = new PointF[2];
                        x = (float) (u1 * panelRoom.Width);
                        y = panelRoom.Height;
                        pnts[0] = new PointF(x, y);
                        if (LineSLineS(Z1, Z3, Z5, Z6, out u1, out u2))
                        {
                            x = 0;
                            y = (float) (u1 * panelRoom.Height);
                            pnts[1] = new PointF(x, y);
                            gr.DrawLine(pen, pnts[0], pnts[1]);
                        }
                        else if (LineSLineS(Z2, Z4, Z5, Z6, out u1, out u2))
                        {
                            x = panelRoom.Width;
                            y = (float) (u1 * panelRoom.Height);
                            pnts[1] = new PointF(x, y);
                            gr.DrawLine(pen, pnts[0], pnts[1]);
                        }
                        else if (LineSLineS(Z1, Z2, Z5, Z6, out u1, out u2))
                        {
                            x = (float) (u1 * panelRoom.Width);
                            y = 0;
                            pnts[1] = new PointF(x, y);
                            gr.DrawLine(pen, pnts[0], pnts[1]);
                        }
                    }
                    else if (LineSLineS(Z1, Z2, Z5, Z6, out u1, out u2))
                    {
                        pnts = new PointF[2];
                        x = (float) (u1 * panelRoom.Width);
                        y = 0;
                        pnts[0] = new PointF(x, y);
                        if (LineSLineS(Z1, Z3, Z5, Z6, out u1, out u2))
                        {
                            x = 0;
                            y = (float) (u1 * panelRoom.Height);
                            pnts[1] = new PointF(x, y);
                            gr.DrawLine(pen, pnts[0], pnts[1]);
                        }
                        else if (LineSLineS(Z2, Z4, Z5, Z6, out u1, out u2))
                        {
                            x = panelRoom.Width;
                            y = (float) (u1 * panelRoom.Height);
                            pnts[1] = new PointF(x, y);
                            gr.DrawLine(pen, pnts[0], pnts[1]);
                        }
                    }
                    else if (LineSLineS(Z1, Z3, Z5, Z6, out u1, out u2))
                    {
                        pnts = new PointF[2];
                        x = 0;
                        y = (float) (u1 * panelRoom.Height);
                        pnts[0] = new PointF(x, y);
                        if (LineSLineS(Z2, Z4, Z5, Z6, out u1, out u2))
                        {
                            x = panelRoom.Width;
                            y = (float) (u1 * panelRoom.Height);
                            pnts[1] = new PointF(x, y);
                            gr.DrawLine(pen, pnts[0], pnts[1]);
                        }
                    }
                }
                // The current point becomes the start of the next segment, whether it was visible
                // or not.
                Xbnd = x2;
                Ybnd = y2;
            }
            // Draws a run still open after the last box; runs that closed earlier were already
            // drawn at their exit.
            if (!bEmp && nPnt > 1)
            {
                pnts = new PointF[nPnt];
                for (var j = 0; j < nPnt; j++)
                {
                    pnts[j] = pntsISD[j];
                }
                gr.DrawLines(pen, pnts);
                pnts = null;
            }
            pntsISD = null;
        }

        /// <summary>
        /// Draws the polar overlay for up to four planes, indexed 0–3 in bDrawPL, nAngS/nAngE, the
        /// Pnt arrays and bCr. It returns without drawing when bgWorkerSPL has a cancellation
        /// pending or bDataSPL is false.
        /// </summary>
        private void DrawSPL1(Graphics gr)
        {
            if (bgWorkerSPL.CancellationPending)
            {
                return;
            }
            if (!bDataSPL)
            {
                return;
            }
            // Stores the horizontal and vertical distances in the form fields _x0 and _y0 before
            // drawing.
            _x0 = _horDist;
            _y0 = _verDist;
            using (var fontArial = new Font("Arial", 8f))
            {
                // The font is disposed when the block ends. Its height in this Graphics is used to
                // lift each dB label above its line.
                var fontHeight = fontArial.GetHeight(gr);
                // polar ploar lines
                for (var j = 0; j < 4; j++)
                {
                    // A plane is skipped when it is switched off or when either angle index is -1,
                    // the value the code treats as unset.
                    if (!bDrawPL[j] || nAngS[j] == -1 || nAngE[j] == -1)
                    {
                        continue;
                    }
                    // Angle indices are inclusive: nAngS 5 and nAngE 14 give 10 points. A plane
                    // with a single angle draws nothing, not even its reference lines.
                    var nP = nAngE[j] - nAngS[j] + 1;
                    if (nP <= 1)
                    {
                        continue;
                    }
                    // The green pen keeps its default width and draws three reference lines per
                    // plane (Pnt3a–Pnt3b, Pnt6a–Pnt6b, Pnt9a–Pnt9b). In the metric branch each
                    // world coordinate is divided by M2Ft before the view minimum is subtracted.
                    using (var penSPL = new Pen(Color.Green))
                    {
                        PointF s;
                        PointF e;
                        if (UnitsFeet)
                        {
                            s = new PointF((Pnt3a[j].X - _xGrmin) * Xint, panelRoom.Height - (Pnt3a[j].Y - _yGrmin) * Yint);
                            e = new PointF((Pnt3b[j].X - _xGrmin) * Xint, panelRoom.Height - (Pnt3b[j].Y - _yGrmin) * Yint);
                        }
                        else
                        {
                            s = new PointF((Pnt3a[j].X / M2Ft - _xGrmin) * Xint,
                                panelRoom.Height - (Pnt3a[j].Y / M2Ft - _yGrmin) * Yint);
                            e = new PointF((Pnt3b[j].X / M2Ft - _xGrmin) * Xint,
                                panelRoom.Height - (Pnt3b[j].Y / M2Ft - _yGrmin) * Yint);
                        }
                        gr.DrawLine(penSPL, s, e);
                        // lable end
                        if (j == nHstPl)
                        {
                            // Only the plane whose index equals nHstPl is labelled. The text sits
                            // at the line's start point, one font height higher.
                            gr.DrawString("-3dB", fontArial, Brushes.Black, s.X, s.Y - fontHeight);
                        }
                        if (UnitsFeet)
                        {
                            s = new PointF((Pnt6a[j].X - _xGrmin) * Xint, panelRoom.Height - (Pnt6a[j].Y - _yGrmin) * Yint);
                            e = new PointF((Pnt6b[j].X - _xGrmin) * Xint, panelRoom.Height - (Pnt6b[j].Y - _yGrmin) * Yint);
                        }
                        else
                        {
                            s = new PointF((Pnt6a[j].X / M2Ft - _xGrmin) * Xint,
                                panelRoom.Height - (Pnt6a[j].Y / M2Ft - _yGrmin) * Yint);
                            e = new PointF((Pnt6b[j].X / M2Ft - _xGrmin) * Xint,
                                panelRoom.Height - (Pnt6b[j].Y / M2Ft - _yGrmin) * Yint);
                        }
                        gr.DrawLine(penSPL, s, e);
                        // lable end
                        if (j == nHstPl)
                        {
                            gr.DrawString("-6dB", fontArial, Brushes.Black, s.X, s.Y - fontHeight);
                        }
                        if (UnitsFeet)
                        {
                            s = new PointF((Pnt9a[j].X - _xGrmin) * Xint, panelRoom.Height - (Pnt9a[j].Y - _yGrmin) * Yint);
                            e = new PointF((Pnt9b[j].X - _xGrmin) * Xint, panelRoom.Height - (Pnt9b[j].Y - _yGrmin) * Yint);
                        }
                        else
                        {
                            s = new PointF((Pnt9a[j].X / M2Ft - _xGrmin) * Xint,
                                panelRoom.Height - (Pnt9a[j].Y / M2Ft - _yGrmin) * Yint);
                            e = new PointF((Pnt9b[j].X / M2Ft - _xGrmin) * Xint,
                                panelRoom.Height - (Pnt9b[j].Y / M2Ft - _yGrmin) * Yint);
                        }
                        gr.DrawLine(penSPL, s, e);
                        if (j == nHstPl)
                        {
                            gr.DrawString("-9dB", fontArial, Brushes.Black, s.X, s.Y - fontHeight);
                        }
                    }
                    // end ploar lines
                    nP = nAngE[j] - nAngS[j] + 1;
                    if (nP <= 1)
                    {
                        continue;
                    }
                    // bStC makes the curve start at PntsCr[j, nFr], and bEndC makes it end at
                    // PntsCr[j - 1, nFr]. So bCr[k] joins the start of plane k to the end of plane
                    // k + 1, and each active join adds one slot to pntsSPL.
                    var bStC = false;               // start connecting line
                    var bEndC = false;              // end connecting line
                    // Plane 0 can only start at a crossing and plane 3 can only end at one, so
                    // each of them checks a single link flag.
                    if (j == 0)
                    {
                        if (bCr[0])
                        {
                            pntsSPL = new PointF[nP + 1]; // polar plot
                            bStC = true;
                        }
                        else
                        {
                            pntsSPL = new PointF[nP];     // polar plot
                        }
                    }
                    else if (j == 3)
                    {
                        if (bCr[2])
                        {
                            pntsSPL = new PointF[nP + 1]; // polar plot
                            bEndC = true;
                        }
                        else
                        {
                            pntsSPL = new PointF[nP];     // polar plot
                        }
                    }
                    else
                    {
                        // A middle plane may have both links. Example: plane 1 with nP 10 and both
                        // bCr[0] and bCr[1] set gets a buffer of 12 points.
                        var nPc = nP;
                        if (bCr[j - 1])
                        {
                            nPc++;
                            bEndC = true;
                        }
                        if (bCr[j])
                        {
                            nPc++;
                            bStC = true;
                        }
                        pntsSPL = new PointF[nPc];    // polar plot
                    }
                    // Value 1
                    if (chbFreq1.Checked)
                    {
                        // Each checked frequency is drawn in its own colour: red, black, green and
                        // blue for slots 0 to 3. Its slot is passed as nFr and its own point
                        // arrays are passed in. Bevel joins keep sharp turns in the polyline from
                        // growing long spikes. All four calls reuse pntsSPL, and each one
                        // overwrites it from slot 0.
                        using (var penSPL0 = new Pen(Color.Red) {Width = 2f, LineJoin = LineJoin.Bevel})
                        {
                            DrawSPLline(gr, penSPL0, bStC, j, nP, bEndC, cbFreq1.SelectedIndex, 0, PntsPl1);
                        }
                    }
                    // Value 2
                    if (chbFreq2.Checked)
                    {
                        using (var penSPL0 = new Pen(Color.Black) {Width = 2f, LineJoin = LineJoin.Bevel})
                        {
                            DrawSPLline(gr, penSPL0, bStC, j, nP, bEndC, cbFreq2.SelectedIndex, 1, PntsPl2);
                        }
                    }
                    // Value 3
                    if (chbFreq3.Checked)
                    {
                        using (var penSPL0 = new Pen(Color.Green) {Width = 2f, LineJoin = LineJoin.Bevel})
                        {
                            DrawSPLline(gr, penSPL0, bStC, j, nP, bEndC, cbFreq3.SelectedIndex, 2, PntsPl3);
                        }
                    }
                    // Value 4
                    if (chbFreq4.Checked)
                    {
                        using (var penSPL0 = new Pen(Color.Blue) {Width = 2f, LineJoin = LineJoin.Bevel})
                        {
                            DrawSPLline(gr, penSPL0, bStC, j, nP, bEndC, cbFreq4.SelectedIndex, 3, PntsPl4);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws one frequency's curve for plane iPl from PntsPl[iPl]. When bS is set it starts at
        /// crossing PntsCr[iPl, nFr], and when bL is set it ends at PntsCr[iPl - 1, nFr]. It clips
        /// against panelRoom with the same run-and-crossing scheme as DrawISObar and writes runs
        /// into pntsSPL, which DrawSPL1 has sized for this plane.
        /// </summary>
        private void DrawSPLline(Graphics gr, Pen pen, bool bS, int iPl, int nP, bool bL, int Ind, int nFr,
            PointF[][] PntsPl)
        {
            // Start Crossing line
            int i;
            int j;
            float x = 0f, x1;
            float y = 0f, y1;
            // Xbnd/Ybnd hold the previous point in pixels; a visible start crossing also sets
            // them, so the first plot segment runs from that crossing.
            var Xbnd = 0f;
            var Ybnd = 0f;
            PointF[] pnts = null;
            var bEmp = true;
            var nPnt = 0;
            double u1, u2;
            // Same corner layout as DrawISObar: Z1–Z2 top, Z3–Z4 bottom, Z1–Z3 left, Z2–Z4 right.
            var Z1 = new PointF(0f, 0f);
            var Z2 = new PointF(panelRoom.Width, 0);
            var Z3 = new PointF(0f, panelRoom.Height);
            var Z4 = new PointF(panelRoom.Width, panelRoom.Height);
            // A crossing stored as exactly (0, 0) is treated as absent. A crossing inside the
            // panel opens the run at slot 0; one outside is ignored, and the run then opens at the
            // first visible plot point.
            if (bS && (PntsCr[iPl, nFr].X != 0 || PntsCr[iPl, nFr].Y != 0))
            {
                if (UnitsFeet)
                {
                    x1 = (PntsCr[iPl, nFr].X - _xGrmin) * Xint;
                    y1 = panelRoom.Height - (PntsCr[iPl, nFr].Y - _yGrmin) * Yint;
                }
                else
                {
                    x1 = (PntsCr[iPl, nFr].X / M2Ft - _xGrmin) * Xint;
                    y1 = panelRoom.Height - (PntsCr[iPl, nFr].Y / M2Ft - _yGrmin) * Yint;
                }

                if (x1 >= 0 && x1 <= panelRoom.Width && y1 >= 0 && y1 <= panelRoom.Height)
                {
                    if (bEmp)
                    {
                        bEmp = false;
                        pntsSPL[0] = new PointF(x1, y1);
                        nPnt = 1;
                        Xbnd = x1;
                        Ybnd = y1;
                    }
                }
            }
            // js reserves slot 0 for the start crossing in the bounds check below, so the plot
            // points cannot write past the end of pntsSPL.
            var js = 0;
            if (bS)
            {
                js = 1;
            }
            for (i = 0; i < nP; i++)
            {
                // The loop stops at whichever ends first: the nP angles, the plane's point array,
                // or the space left in pntsSPL.
                if (i >= PntsPl[iPl].Length || i + js >= pntsSPL.Length)
                {
                    break;
                }
                if (UnitsFeet)
                {
                    x1 = (PntsPl[iPl][i].X - _xGrmin) * Xint;
                    y1 = panelRoom.Height - (PntsPl[iPl][i].Y - _yGrmin) * Yint;
                }
                else
                {
                    x1 = (PntsPl[iPl][i].X / M2Ft - _xGrmin) * Xint;
                    y1 = panelRoom.Height - (PntsPl[iPl][i].Y / M2Ft - _yGrmin) * Yint;
                }
                if (x1 >= 0 && x1 <= panelRoom.Width && y1 >= 0 && y1 <= panelRoom.Height)
                {
                    if (bEmp)
                    {
                        bEmp = false;
                        // With no open start crossing, a visible first point simply begins the run
                        // at slot 0.
                        if (i == 0)
                        {
                            pntsSPL[0] = new PointF(x1, y1);
                            nPnt = 1;
                        }
                        else
                        {
                            // Entry from outside: the same side-by-side edge search as DrawISObar.
                            // The crossing and then the current point are placed at slots 0 and 1.
                            var Z5 = new PointF(Xbnd, Ybnd);
                            var Z6 = new PointF(x1, y1);
                            if (Xbnd < 0)
                            {
                                if (Ybnd < 0)
                                {
                                    if (LineSLineS(Z1, Z2, Z5, Z6, out u1, out u2))
                                    {
                                        x = (float)(u1 * panelRoom.Width);
                                        y = 0;
                                    }
                                    else if (LineSLineS(Z1, Z3, Z5, Z6, out u1, out u2))
                                    {
                                        x = 0;
                                        y = (float)(u1 * panelRoom.Height);
                                    }
                                    else
                                    {
                                        x = x1;
                                        y = y1;
                                    }
                                }
                                else if (Ybnd > panelRoom.Height)
                                {
                                    if (LineSLineS(Z3, Z4, Z5, Z6, out u1, out u2))
                                    {
                                        x = (float)(u1 * panelRoom.Width);
                                        y = panelRoom.Height;
                                    }
                                    else if (LineSLineS(Z1, Z3, Z5, Z6, out u1, out u2))
                                    {
                                        x = 0;
                                        y = (float)(u1 * panelRoom.Height);
                                    }
                                    else
                                    {
                                        x = x1;
                                        y = y1;
                                    }
                                }
                                else if (LineSLineS(Z1, Z3, Z5, Z6, out u1, out u2))
                                {
                                    x = 0;
                                    y = (float)(u1 * panelRoom.Height);
                                }
                                else
                                {
                                    x = x1;
                                    y = y1;
                                }
                            }
                            else if (Xbnd > panelRoom.Width)
                            {
                                if (Ybnd < 0)
                                {
                                    if (LineSLineS(Z1, Z2, Z5, Z6, out u1, out u2))
                                    {
                                        x = (float)(u1 * panelRoom.Width);
                                        y = 0;
                                    }
                                    else if (LineSLineS(Z2, Z4, Z5, Z6, out u1, out u2))
                                    {
                                        x = panelRoom.Width;
                                        y = (float)(u1 * panelRoom.Height);
                                    }
                                    else
                                    {
                                        x = x1;
                                        y = y1;
                                    }
                                }
                                else if (Ybnd > panelRoom.Height)
                                {
                                    if (LineSLineS(Z3, Z4, Z5, Z6, out u1, out u2))
                                    {
                                        x = (float)(u1 * panelRoom.Width);
                                        y = panelRoom.Height;
                                    }
                                    else if (LineSLineS(Z2, Z4, Z5, Z6, out u1, out u2))
                                    {
                                        x = panelRoom.Width;
                                        y = (float)(u1 * panelRoom.Height);
                                    }
                                    else
                                    {
                                        x = x1;
                                        y = y1;
                                    }
                                }
                                else if (LineSLineS(Z2, Z4, Z5, Z6, out u1, out u2))
                                {
                                    x = panelRoom.Width;
                                    y = (float)(u1 * panelRoom.Height);
                                }
                                else
                                {
                                    x = x1;
                                    y = y1;
                                }
                            }
                            else
                            {
                                if (Ybnd < 0)
                                {
                                    if (LineSLineS(Z1, Z2, Z5, Z6, out u1, out u2))
                                    {
                                        x = (float)(u1 * panelRoom.Width);
                                        y = 0;
                                    }
                                    else
                                    {
                                        x = x1;
                                        y = y1;
                                    }
                                }
                                else if (Ybnd > panelRoom.Height)
                                {
                                    if (LineSLineS(Z3, Z4, Z5, Z6, out u1, out u2))
                                    {
                                        x = (float)(u1 * panelRoom.Width);
                                        y = panelRoom.Height;
                                    }
                                    else
                                    {
                                        x = x1;
                                        y = y1;
                                    }
                                }
                            }
                            pntsSPL[0] = new PointF(x, y);
                            pntsSPL[1] = new PointF(x1, y1);
                            nPnt = 2;
                        }
                    }
                    else
                    {
                        // A run is open (possibly started by the crossing): the visible point is
                        // appended.
                        pntsSPL[nPnt] = new PointF(x1, y1);
                        nPnt++;
                    }
                }
                else
                {
                    // Only when nothing has been stored is an invisible first point recorded and
                    // skipped. If the start crossing opened the run (nPnt 1), the segment from the
                    // crossing to this point is clipped as an exit instead.
                    if (i == 0 && nPnt == 0)
                    {
                        Xbnd = x1;
                        Ybnd = y1;
                        continue;
                    }
                    var Z5 = new PointF(Xbnd, Ybnd);
                    var Z6 = new PointF(x1, y1);
                    // The curve is leaving the panel. The run is closed at the exit crossing,
                    // checking bottom, top, left and right in that order, and drawn if it holds
                    // two or more points.
                    if (!bEmp)
                    {
                        bEmp = true;
                        if (LineSLineS(Z3, Z4, Z5, Z6, out u1, out u2))
                        {
                            x = (float)(u1 * panelRoom.Width);
                            y = panelRoom.Height;
                        }
                        else if (LineSLineS(Z1, Z2, Z5, Z6, out u1, out u2))
                        {
                            x = (float)(u1 * panelRoom.Width);
                            y = 0;
                        }
                        else if (LineSLineS(Z1, Z3, Z5, Z6, out u1, out u2))
                        {
                            x = 0;
                            y = (float)(u1 * panelRoom.Height);
                        }
                        else if (LineSLineS(Z2, Z4, Z5, Z6, out u1, out u2))
                        {
                            x = panelRoom.Width;
                            y = (float)(u1 * panelRoom.Height);
                        }
                        else
                        {
                            x = x1;
                            y = y1;
                        }
                        pntsSPL[nPnt] = new PointF(x, y);
                        nPnt++;
                        if (nPnt > 1)
                        {
                            pnts = new PointF[nPnt];
                            for (j = 0; j < nPnt; j++)
                            {
                                pnts[j] = pntsSPL[j];
                            }
                            gr.DrawLines(pen, pnts);
                        }
                    }
                    else if (LineSLineS(Z3, Z4, Z5, Z6, out u1, out u2))
                    {
                        // Both ends are outside: the chord through the panel between two edge
                        // crossings is drawn, with the same edge order as in DrawISObar.
                        pnts = new PointF[2];
                        x = (float)(u1 * panelRoom.Width);
                        y = panelRoom.Height;
                        pnts[0] = new PointF(x, y);
                        if (LineSLineS(Z1, Z3, Z5, Z6, out u1, out u2))
                        {
                            x = 0;
                            y = (float)(u1 * panelRoom.Height);
                            pnts[1] = new PointF(x, y);
                            gr.DrawLine(pen, pnts[0], pnts[1]);
                        }
                        else if (LineSLineS(Z2, Z4, Z5, Z6, out u1, out u2))
                        {
                            x = panelRoom.Width;
                            y = (float)(u1 * panelRoom.Height);
                            pnts[1] = new PointF(x, y);
                            gr.DrawLine(pen, pnts[0], pnts[1]);
                        }
                        else if (LineSLineS(Z1, Z2, Z5, Z6, out u1, out u2))
                        {
                            x = (float)(u1 * panelRoom.Width);
                            y = 0;
                            pnts[1] = new PointF(x, y);
                            gr.DrawLine(pen, pnts[0], pnts[1]);
                        }
                    }
                    else if (LineSLineS(Z1, Z2, Z5, Z6, out u1, out u2))
                    {
                        pnts = new PointF[2];
                        x = (float)(u1 * panelRoom.Width);
                        y = 0;
                        pnts[0] = new PointF(x, y);
                        if (LineSLineS(Z1, Z3, Z5, Z6, out u1, out u2))
                        {
                            x = 0;
                            y = (float)(u1 * panelRoom.Height);
                            pnts[1] = new PointF(x, y);
                            gr.DrawLine(pen, pnts[0], pnts[1]);
                        }
                        else if (LineSLineS(Z2, Z4, Z5, Z6, out u1, out u2))
                        {
                            x = panelRoom.Width;
                            y = (float)(u1 * panelRoom.Height);
                            pnts[1] = new PointF(x, y);
                            gr.DrawLine(pen, pnts[0], pnts[1]);
                        }
                    }
                    else if (LineSLineS(Z1, Z3, Z5, Z6, out u1, out u2))
                    {
                        pnts = new PointF[2];
                        x = 0;
                        y = (float)(u1 * panelRoom.Height);
                        pnts[0] = new PointF(x, y);
                        if (LineSLineS(Z2, Z4, Z5, Z6, out u1, out u2))
                        {
                            x = panelRoom.Width;
                            y = (float)(u1 * panelRoom.Height);
                            pnts[1] = new PointF(x, y);
                            gr.DrawLine(pen, pnts[0], pnts[1]);
                        }
                    }
                }
                // The current point becomes the previous point for the next segment.
                Xbnd = x1;
                Ybnd = y1;
            }
            // END plot
            if (bL && !bEmp)
            {
                // The end crossing is added only while a run is open and only if it falls inside
                // the panel. It extends the last visible run to the join with the neighbouring
                // plane.
                if (UnitsFeet)
                {
                    x1 = (PntsCr[iPl - 1, nFr].X - _xGrmin) * Xint;
                    y1 = panelRoom.Height - (PntsCr[iPl - 1, nFr].Y - _yGrmin) * Yint;
                }
                else
                {
                    x1 = (PntsCr[iPl - 1, nFr].X / M2Ft - _xGrmin) * Xint;
                    y1 = panelRoom.Height - (PntsCr[iPl - 1, nFr].Y / M2Ft - _yGrmin) * Yint;
                }
                if (x1 >= 0 && x1 <= panelRoom.Width && y1 >= 0 && y1 <= panelRoom.Height)
                {
                    pntsSPL[nPnt] = new PointF(x1, y1);
                    nPnt++;
                }
            }
            // Draws whatever run is still open, including the appended end crossing, as one
            // polyline copied to its exact length.
            if (!bEmp && nPnt > 1)
            {
                pnts = new PointF[nPnt];
                for (j = 0; j < nPnt; j++)
                {
                    pnts[j] = pntsSPL[j];
                }
                gr.DrawLines(pen, pnts);
                pnts = null;
            }
        }
    }
}
