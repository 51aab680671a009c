/*
 * Computes cubic-spline node derivatives and draws several of the form's views: a level legend
 * with GDI+, box outlines and a colour-shaded floor plane with OpenGL immediate-mode calls, and
 * the paint handlers that label panelRoom and panelPlotA and draw the top rigging frame. The paint
 * handlers work on shared form fields rather than parameters. panelText_Paint re-runs CalcAutoSize
 * and redraws panelRoom when its extent moved. panelTopFrame_Paint initialises the hole charts
 * through _data and may set its frame size fields before drawing from them. panelTextA_Paint sets
 * the plot range fields before repainting panelPlotA, and folds the bBoxError flag that
 * DrawDllBoxes sets into an array-valid state, raising ArrayErrorReset when that state flips.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace BRATEMEX
{
    public partial class LAC : System.Windows.Forms.Form, IDisposable
    {
        // functions for spline computation
        void csplin(int n, float[] x, float[] y, float[] yd0, float[] yd1, float[] yd2, float[] yd3)
        {
            // Builds a clamped cubic spline through n nodes and returns at each node the value
            // (yd0), first derivative (yd1), second derivative (yd2) and third derivative (yd3);
            // for node i < n-1 these describe the cubic on [x[i], x[i+1]]. All arrays need at
            // least n entries and the x values must be distinct, since equal neighbours divide by
            // zero, which in float yields infinity or NaN rather than an exception. yd0, yd2 and
            // yd3 double as scratch storage for the tridiagonal system before they receive their
            // final values.
            int i;
            float dq, w, u, del1, del2, del, dd;
            // A single node gives a constant: value y[0] and zero derivatives.
            if (n == 1)
            {
                yd0[0] = y[0];
                yd1[0] = 0;
                yd2[0] = 0;
                yd3[0] = 0;
                return;
            }

            // Two nodes give the straight line through them; e.g. x={0,2}, y={1,5} yields slope 2
            // at both nodes and zero higher derivatives.
            if (n == 2)
            {
                yd0[0] = y[0];
                yd0[1] = y[1];

                yd1[0] = yd1[1] = (y[1] - y[0]) / (x[1] - x[0]);
                yd2[0] = yd2[1] = 0;
                yd3[0] = yd3[1] = 0;
                return;
            }

            // slop at the left end and right end

            // Left
            del1 = x[1] - x[0];
            // del1/del2 first hold the widths h1, h2 of the first two intervals and are then
            // overwritten with their secant slopes d1, d2; dq and dd are taken before that
            // overwrite because they need the widths.
            del2 = x[2] - x[1];
            del = del1 + del2;
            dq = (del1 + del) / del;
            dd = -del1 / del;
            del1 = (y[1] - y[0]) / del1;
            del2 = (y[2] - y[1]) / del2;

            // End slope w = ((2h1+h2)d1 - h1 d2)/(h1+h2); e.g. x={0,1,2}, y={0,1,1.5}: d1=1,
            // d2=0.5, w = 1.5*1 - 0.5*0.5 = 1.25, which passes both limits below.
            w = dq * del1 + dd * del2;
            // Shape-preserving limits: a slope that is zero or disagrees in sign with d1 becomes
            // 0, and when the data turns (d1, d2 of opposite sign) it is capped at 3*d1. With
            // y={0,1,4}, w = 1.5 - 1.5 = 0 and stays 0.
            if (del1 * w <= 0)
                w = 0;
            else if (del1 * del2 < 0)
            {
                dd = 3 * del1;
                if (Math.Abs(w) > Math.Abs(dd))
                    w = dd;
            }

            // Right
            del1 = x[n - 2] - x[n - 3];
            // The right end mirrors this on the last two intervals: u = ((2h2+h1)d2 - h2
            // d1)/(h1+h2), limited against d2.
            del2 = x[n - 1] - x[n - 2];

            del = del1 + del2;
            dd = -del2 / del;
            dq = (del2 + del) / del;

            del1 = (y[n - 2] - y[n - 3]) / del1;
            del2 = (y[n - 1] - y[n - 2]) / del2;

            // Example x={0,1,2}, y={0,1,4}: u = -0.5*1 + 1.5*3 = 4; it matches d2 in sign and the
            // data does not turn, so u stays 4.
            u = dd * del1 + dq * del2;
            if (u * del2 <= 0)
                u = 0;
            else if (del1 * del2 < 0)
            {
                dd = 3 * del2;
                if (Math.Abs(u) > Math.Abs(dd))
                    u = dd;
            }


            // spline calculation
            yd0[0] = 1;
            // Row layout of the system: yd0[i] is the lower coefficient, 1 - yd0[i] the upper one,
            // 2 the diagonal and yd2[i] the right side. Row 0 has upper coefficient 0 and right
            // side 2w, which pins the first slope to w.
            yd2[0] = 2 * w;

            // Interior rows give C2 continuity: lam*s[i-1] + 2*s[i] + (1-lam)*s[i+1] =
            // 3*(lam*d_left + (1-lam)*d_right), with lam = h_right/(h_left+h_right); equal widths
            // give lam = 0.5.
            for (i = 1; i < n - 1; i++)
            {
                del1 = x[i] - x[i - 1];
                del2 = x[i + 1] - x[i];
                dq = del2 / (del1 + del2);
                del1 = (y[i] - y[i - 1]) / del1;
                del2 = (y[i + 1] - y[i]) / del2;
                yd0[i] = dq;
                yd2[i] = 3 * (dq * del1 + (1 - dq) * del2);
            }
            // The last row has lower coefficient 0 and right side 2u, pinning the last slope to u.
            yd0[n - 1] = 0;
            yd2[n - 1] = 2 * u;

            // Forward elimination: dq is the current pivot, yd3[i] the previous row's upper
            // coefficient divided by its pivot, and yd1 the reduced right side.
            dq = 2;
            yd1[0] = yd2[0] / dq;
            for (i = 1; i < n; i++)
            {
                yd3[i] = (1 - yd0[i - 1]) / dq;
                dq = 2 - yd0[i] * yd3[i];
                yd1[i] = (yd2[i] - yd0[i] * yd1[i - 1]) / dq;
            }
            // Back substitution leaves the node slopes in yd1.
            for (i = n - 2; i >= 0; i--)
                yd1[i] -= yd3[i + 1] * yd1[i + 1];
            // yd0 is no longer needed as scratch and receives the node values.
            for (i = 0; i < n; i++)
                yd0[i] = y[i];
            // From the Hermite cubic on each interval with secant del and width h: dd = s[i] +
            // s[i+1] - 2*del, second derivative at x[i] = 2*(3*del - 2*s[i] - s[i+1])/h, third
            // derivative = 6*dd/h^2. With h=1, y going 0→1 and both slopes 1, dd=0 and both are 0,
            // a straight segment.
            for (i = 0; i < n - 1; i++)
            {
                del2 = x[i + 1] - x[i];
                del = (y[i + 1] - y[i]) / del2;
                dd = yd1[i] + yd1[i + 1] - 2 * del;
                yd2[i] = (2 * (del - yd1[i] - dd)) / del2;
                yd3[i] = dd / del2 * (6 / del2);
            }
            // The last node has no interval of its own; its second derivative is extrapolated
            // along the last interval's cubic and its third derivative copied.
            yd2[n - 1] = yd2[n - 2] + (x[n - 1] - x[n - 2]) * yd3[n - 2];
            yd3[n - 1] = yd3[n - 2];
        }

        /// <summary>
        /// Draws a vertical level scale: tick lines from Xl to X every 5 units with labels
        /// right-aligned at Xl over height H for the range Pmin..Pmax (Pmax at Y), then a pointer
        /// marking MaxSPL[iFr0] to the right of a bar of width W starting at X. The caller's
        /// smoothing mode is restored before returning.
        /// </summary>
        void DrawLegendText(System.Drawing.Graphics gr, float X, float Y, float Xl, float W, float H)
        {
            int i;
            float hStep, ylevel, delY, yMax;
            System.Drawing.StringFormat stf = new System.Drawing.StringFormat() { Alignment = System.Drawing.StringAlignment.Far };
            System.Drawing.Drawing2D.SmoothingMode oldMode = gr.SmoothingMode;

            // Pixels per level unit; a level L maps to Y + (Pmax - L) * hStep, the same rule that
            // places yMax. Pmax and Pmin must differ.
            hStep = H / (Pmax - Pmin);
            // position of the maximum level
            yMax = Y + (Pmax - MaxSPL[iFr0]) * hStep;

            using (System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black))
            using (System.Drawing.Font fnt = new System.Drawing.Font("Arial", _nFRsize))
            {
                float h = fnt.GetHeight(gr);

                // In relative mode labels count down from the maximum (0 at MaxSPL[iFr0]);
                // otherwise they show absolute levels.
                if (chbRel.Checked)
                {
                    // round the max and calculation of voltage level
                    i = (int)((Pmax - MaxSPL[iFr0]) / 5) * 5;
                    // The top label is Pmax - max truncated to a multiple of 5; e.g. Pmax=120,
                    // MaxSPL=103.5 gives 16.5 → 15, drawn at Y + 1.5*hStep, where the absolute
                    // level is 118.5.
                    ylevel = Y + (Pmax - MaxSPL[iFr0] - i) * hStep;
                    delY = 5 * hStep;
                    // The do-while draws at least one tick and steps down by 5 while the label
                    // stays at or above the range bottom; with Pmin=60 the example's limit is
                    // -43.5, so the last label is -40.
                    do
                    {
                        // Shifting by half the font height centres the label on its tick.
                        gr.DrawString(i.ToString(System.Globalization.CultureInfo.InvariantCulture), fnt, System.Drawing.Brushes.Black, Xl, ylevel - h / 2, stf);
                        gr.DrawLine(pen, Xl, ylevel, X, ylevel);
                        i -= 5;
                        ylevel += delY;
                    }
                    while (i >= Pmin - MaxSPL[iFr0]);
                }
                else
                {
                    // round the max and calculation of voltage level
                    i = (int)(Pmax / 5) * 5;
                    // Absolute mode starts at Pmax truncated to a multiple of 5: Pmax=120, Pmin=60
                    // gives labels 120, 115, …, 60.
                    ylevel = Y + (Pmax - i) * hStep;
                    delY = 5 * hStep;
                    do
                    {
                        gr.DrawString(i.ToString(System.Globalization.CultureInfo.InvariantCulture), fnt, System.Drawing.Brushes.Black, Xl, ylevel - h / 2, stf);
                        gr.DrawLine(pen, Xl, ylevel, X, ylevel);
                        i -= 5;
                        ylevel += delY;
                    }
                    while (i >= Pmin);
                }

                // Max pointer
                gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                // X moves to the bar's right edge; a 2-pixel line runs from 2 to 15 pixels beyond
                // it at the maximum level.
                X += W;
                Xl = X + 15;
                pen.Width = 2;
                gr.DrawLine(pen, X + 2, yMax, Xl, yMax);
            }
            // Filled triangle with its tip at X - 1 and its base 1.6*W/4 to the right, spanning
            // W/4 above and below; W=20 gives a base 8 pixels right and 10 pixels tall, drawn
            // while anti-aliasing is still on.
            float w = W / 4;
            System.Drawing.PointF[] arr = new System.Drawing.PointF[3];
            arr[1] = new System.Drawing.PointF(X + w * 1.6f, yMax - w);
            arr[0] = new System.Drawing.PointF(X - 1f, yMax);

            arr[2] = new System.Drawing.PointF(X + w * 1.6f, yMax + w);
            gr.FillPolygon(System.Drawing.Brushes.Black, arr);
            arr = null;

            gr.SmoothingMode = oldMode;
        }     // DrawLegendText

        // Draw DLL Boxes
        void DrawDllBoxes(bool bHL)
        {
            // Draws each box outline, plus its pin outline when bDP[i] is set, as GL line segments
            // in the y=0 plane (stored Y coordinates go to GL z); blue when bHL, black otherwise.
            // With no boxes nothing is drawn and bBoxError keeps its previous value.
            if (_nBoxNum == 0)
                return;
            GL.glColor3f(0, 0, (bHL) ? 1 : 0);

            GL.glBegin(GL.GL_LINES);
            // Reset before the scan so bBoxError reflects only the current adapters.
            bBoxError = false;
            for (int i = 0; i < _nBoxNum; i++)
            {
                // Flown clusters need a frame on every box; other types check the adapter after
                // each box, so nAdapter[0] is not examined for them.
                if (_clusterType == ClusterType.Flown)
                {
                    if (nAdapter[i] == AdapterFrame.No_Frame)       // if Not valid
                    {
                        bBoxError = true;
                        // DataChanged runs once per invalid box, possibly several times in one
                        // pass.
                        DataChanged();
                    }
                }
                else if (i < _nBoxNum - 1)
                {
                    if (nAdapter[i + 1] == AdapterFrame.No_Frame)       // if Not valid
                    {
                        bBoxError = true;
                        DataChanged();
                    }
                }

                // GL_LINES takes independent vertex pairs, so each shared corner is sent twice:
                // top → bottom → corner 4 → corner 3 → top.
                GL.glVertex3f(_boxTopX[i], 0, _boxTopY[i]);           // Top
                GL.glVertex3f(_boxBottomX[i], 0, _boxBottomY[i]);
                GL.glVertex3f(_boxBottomX[i], 0, _boxBottomY[i]);     // Bottom 
                GL.glVertex3f(_xb4[i], 0, _yb4[i]);
                GL.glVertex3f(_xb4[i], 0, _yb4[i]);
                GL.glVertex3f(_xb3[i], 0, _yb3[i]);
                GL.glVertex3f(_xb3[i], 0, _yb3[i]);
                GL.glVertex3f(_boxTopX[i], 0, _boxTopY[i]);
                if (bDP[i])     // draw pins
                {
                    // The pin outline follows corners 1 → 2 → 4 → 3 → 1.
                    GL.glVertex3f(XDPb1[i], 0, YDPb1[i]);
                    GL.glVertex3f(XDPb2[i], 0, YDPb2[i]);

                    GL.glVertex3f(XDPb2[i], 0, YDPb2[i]);
                    GL.glVertex3f(XDPb4[i], 0, YDPb4[i]);

                    GL.glVertex3f(XDPb4[i], 0, YDPb4[i]);
                    GL.glVertex3f(XDPb3[i], 0, YDPb3[i]);

                    GL.glVertex3f(XDPb3[i], 0, YDPb3[i]);
                    GL.glVertex3f(XDPb1[i], 0, YDPb1[i]);
                }
            }
            GL.glEnd();
            // glLineWidth may not be called between glBegin and glEnd; after glEnd the width is
            // set to 1 for whatever is drawn next.
            GL.glLineWidth(1);
        }

        // Draw plane with smooth colours
        void DrawPlaneSmooth()
        {
            // Draws the floor plane at y=0, either as one dark-blue rectangle or as a grid of
            // quads coloured per corner from Rp, Gp, Bp. Xp is a 3-element vertex buffer reused
            // for every vertex, so only its x [0] and z [2] entries change.
            int ix, iz;
            // Y value is always zero
            Xp[1] = 0;

            // for PM mode
            if (LAC_OpensBy == StrPM && _nBoxNum == 0)
            {
                // PM mode with no boxes: one quad spanning -_rw.._rw in x and -_rh.._rh in z,
                // corners (-w,-h), (w,-h), (w,h), (-w,h).
                GL.glColor3f(0, 0, 0.5f);
                GL.glBegin(GL.GL_QUADS);

                Xp[0] = -_rw;
                Xp[2] = -_rh;
                GL.glVertex3fv(Xp);

                Xp[0] = _rw;
                // Xp[2] remained
                GL.glVertex3fv(Xp);

                Xp[2] = _rh;
                // Xp[0] remained
                GL.glVertex3fv(Xp);

                Xp[0] = -_rw;
                // Xp[2] remained
                GL.glVertex3fv(Xp);

                GL.glEnd();
                return;
            }
            else
            {
                // Without colour or mesh arrays nothing is drawn.
                if (Rp == null || Gp == null || Bp == null || Mesh == null)
                    return;
                // Plot plane face cells
                for (ix = nXb1dr; ix < nXb2dr; ix++)
                {
                    // One GL_QUADS block per mesh column, covering rows nZb1dr to nZb2dr-1; each
                    // cell reads its +1 neighbours, so the arrays must reach index nXb2dr and
                    // nZb2dr.
                    GL.glBegin(GL.GL_QUADS);
                    for (iz = nZb1dr; iz < nZb2dr; iz++)
                    {
                        // Corners go (ix,iz), (ix+1,iz), (ix+1,iz+1), (ix,iz+1), each with its own
                        // colour, so a smooth shade model can blend across the cell.
                        Xp[0] = Mesh[ix, iz, 0];
                        int j = ix;
                        int k = iz;
                        GL.glColor3f(Rp[j, k], Gp[j, k], Bp[j, k]);
                        Xp[2] = Mesh[ix, iz, 1];
                        GL.glVertex3fv(Xp);

                        j++;
                        GL.glColor3f(Rp[j, k], Gp[j, k], Bp[j, k]);
                        // Each coordinate carries over between corners: x comes from Mesh[ix,iz,0]
                        // and Mesh[ix+1,iz,0], z from Mesh[ix,iz,1] and Mesh[ix+1,iz+1,1], so
                        // every cell is drawn as an axis-aligned rectangle.
                        Xp[0] = Mesh[j, iz, 0];
                        GL.glVertex3fv(Xp);

                        k++;
                        GL.glColor3f(Rp[j, k], Gp[j, k], Bp[j, k]);
                        Xp[2] = Mesh[j, k, 1];
                        GL.glVertex3fv(Xp);

                        j = ix;
                        GL.glColor3f(Rp[j, k], Gp[j, k], Bp[j, k]);
                        Xp[0] = Mesh[ix, iz, 0];
                        GL.glVertex3fv(Xp);
                    }
                    GL.glEnd();
                }
            }
        }

        // Process panelText_Paint event
        private void panelText_Paint(object sender, PaintEventArgs e)
        {
            // Writes grid values around panelRoom onto panelText: Y values up the left side and X
            // values along the bottom, starting at _yGrmin/_xGrmin and stepping by nYst/nXst.
            System.Drawing.StringFormat stf;
            System.Drawing.Graphics gr;
            int i;
            float y, xr;
            float dx, dy;
            float rw0, rh0, xGrmin0, yGrmin0;
            // Any exception in this handler is swallowed and the remaining labels are skipped for
            // this paint.
            try
            {
                gr = e.Graphics;
                // Size and origin are captured before CalcAutoSize so a change can be detected and
                // the room redrawn to match the new labels.
                rw0 = _rw;
                rh0 = _rh;
                xGrmin0 = _xGrmin;
                yGrmin0 = _yGrmin;
                // if data has changed need to adjust it
                CalcAutoSize();
                if (rw0 != _rw || rh0 != _rh || xGrmin0 != _xGrmin || yGrmin0 != _yGrmin)
                {
                    // With the left mouse button held, the UI thread pauses 200 ms before the
                    // redraw.
                    if (Control.MouseButtons == MouseButtons.Left)
                        Thread.Sleep(200);
                    // Colour-map mode recomputes through ColMapCalc(true); otherwise panelRoom is
                    // repainted.
                    if (rbColMap.Checked)
                        ColMapCalc(true);
                    else
                        panelRoom.Refresh();
                }

                stf = new System.Drawing.StringFormat();
                // Treating panelRoom's Location as coordinates inside panelText, panelText.Height
                // - dy (after the half-font shift below) puts each Y label's centre 2 pixels above
                // the room's bottom edge before moving it up by its offset.
                dy = panelText.Height - panelRoom.Height - panelRoom.Location.Y + 2;
                dx = panelRoom.Location.X;
                using (System.Drawing.Font fnt = new System.Drawing.Font("Arial", _nFRsize))
                {
                    y = fnt.GetHeight(gr);

                    dy += y / 2;
                    // Y labels end a quarter font height left of panelRoom and are right-aligned
                    // there.
                    dx -= y / 4;

                    stf.Alignment = System.Drawing.StringAlignment.Far;

                    // write Y value
                    i = 0;
                    do
                    {
                        // Label i sits nYst*i*Yint pixels up; e.g. nYst=5, Yint=4 gives a label
                        // every 20 pixels reading _yGrmin, _yGrmin+5, …; the loop ends at the
                        // first position above panelRoom's height.
                        y = nYst * i * Yint;
                        if (y > panelRoom.Height)
                            break;
                        gr.DrawString((nYst * i + _yGrmin).ToString(), fnt, System.Drawing.Brushes.Black, dx, panelText.Height - y - dy, stf);
                        i += 1;
                    }
                    while (true);

                    // write X value
                    y = panelRoom.Height + panelRoom.Location.Y;
                    // X labels are centred on their positions with their top at the room's bottom
                    // edge.
                    stf.Alignment = System.Drawing.StringAlignment.Center;
                    dx = panelRoom.Location.X;
                    i = 0;
                    do
                    {
                        // Same stepping across the room's width: label i at nXst*i*Xint pixels
                        // right of its left edge.
                        xr = nXst * i * Xint;
                        if (xr > panelRoom.Width)
                            break;
                        gr.DrawString((nXst * i + _xGrmin).ToString(), fnt, System.Drawing.Brushes.Black, xr + dx, y, stf);
                        i += 1;
                    }
                    while (true);
                }
            }
            catch (Exception)
            {
            }
        }      // panelText_Paint

        // Process panelTopFrame_Paint event
        private void panelTopFrame_Paint(object sender, PaintEventArgs e)
        {
            // Draws the top rigging frame as a rectangle with numbered holes, marking problem
            // holes in red and the centre of gravity or chosen pick points as blue diamonds. Only
            // flown clusters with a top frame are drawn.
            System.Drawing.Rectangle rect;
            System.Drawing.StringFormat stf = new System.Drawing.StringFormat();
            System.Drawing.Graphics gr;
            int i, ifc, fw, fh, xLeft, yLeft, yTop, holNum;
            int margin, part6;
            float xScale, yB;
            bool RevF86;
            int holNum2, nVertHoles;

            if (_nBoxNum == 0)
                return;
            gr = e.Graphics;
            // Ground stacks and missing top frames have nothing to draw; the next check also
            // excludes every type other than Flown.
            if (RiggingTop == Rigging.No_Frame || _clusterType == ClusterType.GroundStack)
                return;
            if (_clusterType != ClusterType.Flown)
                return;
            // determine the model number
            holNum = GetBoxModelNum(_dataTM[0]);
            // initialize the Top frame holes
            _data.FrameChartTopHolesInit(false, RiggingTop, grbRevTopFr.Text == StrRevTopFr && rbRevTopFrYes.Checked, holNum);

            // SET FONT ORIENTATION
            stf.Alignment = System.Drawing.StringAlignment.Center;

            // Dimensions for V25_AF_SA_*
            if ((int)RiggingTop >= (int)Rigging.V25_AF_SA_0 && (int)RiggingTop <= (int)Rigging.V25_AF_SA_10)
            {
                // These three checks compare enum ordinals, so they depend on the declaration
                // order of Rigging; each range hands the whole panel to its own drawer and
                // returns.
                rect = new System.Drawing.Rectangle(0, 0, panelTopFrame.Width, panelTopFrame.Height);
                DrawV25_AF_T(gr, rect, stf, false);
                return;
            }
            // Dimensions for V20_AFT_TOP_AF_N_*
            if ((int)RiggingTop >= (int)Rigging.V20_AFT_TOP_AF_N_7 && (int)RiggingTop <= (int)Rigging.V20_AFT_TOP_AF_N_12)
            {
                rect = new System.Drawing.Rectangle(0, 0, panelTopFrame.Width, panelTopFrame.Height);
                DrawV20_AF_T_N(gr, rect, stf, false);
                return;
            }
            // Dimensions for V20_AFX_TOP_AF_*
            if ((int)RiggingTop >= (int)Rigging.V20_AFX_TOP_AF_5 && (int)RiggingTop <= (int)Rigging.V20_AFX_TOP_AF_9)
            {
                rect = new System.Drawing.Rectangle(0, 0, panelTopFrame.Width, panelTopFrame.Height);
                DrawV20_AF_T(gr, rect, stf, false);
                return;
            }
            // Bottom of module dimensions
            RevF86 = false;
            // Box types VT4886/VT4883 select the alternate hole tables (the …86 arrays) and set
            // the shared _data frame size from entry 9 of the SF or AF tables.
            if (_dataTM[0] == BoxTypes.VT4886 || _dataTM[0] == BoxTypes.VT4883)
            {
                RevF86 = true;
                ifc = 9;
                if (RiggingTop == Rigging.SF)
                {
                    _data.TopFrameHeight = _data.SFFrameHeight[ifc];
                    _data.TopFrameDepth = _data.SFFrameDepth[ifc];
                }
                else
                {
                    _data.TopFrameHeight = _data.AFFrameHeight[ifc];
                    _data.TopFrameDepth = _data.AFFrameDepth[ifc];
                }
            }

            // VTX_V25_AF_I overrides the frame size whatever the box type.
            if (RiggingTop == Rigging.VTX_V25_AF_I)
            {
                _data.TopFrameHeight = _data.AF_I_FrameHeight;
                _data.TopFrameDepth = _data.AF_I_FrameDepth;
            }

            // Calculate the frame bottom draw coordinates
            part6 = panelTopFrame.Height * 3 / 7;
            // The rectangle is 3/7 of the panel high (integer division); xScale is pixels per
            // frame unit on both axes, fh centres the rectangle horizontally and yB puts its top a
            // third down. E.g. 200×140 panel, frame 1.2 high and 0.8 deep: part6=60, xScale=50,
            // fw=40, fh=80, yB=46, labels at y=108.
            xScale = part6 / _data.TopFrameHeight;
            fw = (int)(_data.TopFrameDepth * xScale);
            fh = (panelTopFrame.Width - fw) / 2;
            yB = panelTopFrame.Height / 3;

            // label vertical holes
            yTop = (int)yB + part6 + 2;

            // draw number of vertical holes
            nVertHoles = 11;
            if (RevF86)
                nVertHoles = 9;
            if (RiggingTop == Rigging.SF)
            {
                nVertHoles = 6;
                if (RevF86)
                    nVertHoles = 7;
            }
            if (RiggingTop == Rigging.VTX_V25_AF_I)
                nVertHoles = 10;
            // Distance in pixels from a diamond marker's centre to each of its points.
            margin = 8;



            // draw CG
            if (!rbSinglePointNo.Checked)
            {
                // When the "No" single-point option is not checked, a diamond marks the centre of
                // gravity at the height of hole 1.
                float cg = 0;
                float cgX;
                if (UnitsFeet)
                    cgX = _cgXaxis1;
                else
                    cgX = _cgXaxis1 * M2Ft;     // convert to m
                // The marker is skipped near ±90 degrees, where the cosine below approaches zero;
                // dividing SA1 by _data.RadDeg gives the radians Math.Cos/Tan expect.
                if (SA1 > -89 && SA1 < 89)
                {
                    holNum = GetBoxModelNum(_dataTM[0]);
                    // Determine X shift at top hole #1
                    if (RiggingTop == Rigging.SF)       // SF
                    {
                        // Horizontal offset from hole 1: cgX divided by the cosine of the angle,
                        // minus the frame's offset depth for this model and orientation, plus a
                        // hole height times the tangent; at 0 degrees it reduces to cgX minus the
                        // offset. The SF, 86-table, not-reversed case uses AFFrameOffset[0] and
                        // half of Hole1Height86.
                        if (RevF86)
                        {
                            if (rbRevTopFrNo.Checked)
                                cg = (float)(cgX / Math.Cos(SA1 / _data.RadDeg)
                                    - AFFrameOffset[0]
                                    + _data.Hole1Height86 / 2f * Math.Tan(SA1 / _data.RadDeg));
                            else
                                cg = (float)(cgX / Math.Cos(SA1 / _data.RadDeg)
                                    - _data.RevSFOffsetDepth[holNum]
                                    + _data.Hole1Height86 * Math.Tan(SA1 / _data.RadDeg));
                        }
                        else
                        {
                            if (rbRevTopFrNo.Checked)
                                cg = (float)(cgX / Math.Cos(SA1 / _data.RadDeg)
                                    - _data.AFOffsetDepth[holNum]
                                    + _data.Hole1Height * Math.Tan(SA1 / _data.RadDeg));
                            else
                                cg = (float)(cgX / Math.Cos(SA1 / _data.RadDeg)
                                    - _data.RevSFOffsetDepth[holNum]
                                    + _data.Hole1Height * Math.Tan(SA1 / _data.RadDeg));
                        }
                    }
                    else
                    {
                        if (RevF86)
                        {
                            if (rbRevTopFrNo.Checked)
                                cg = (float)(cgX / Math.Cos(SA1 / _data.RadDeg)
                                    - _data.AFOffsetDepth[holNum]
                                    + _data.Hole1Height86 * Math.Tan(SA1 / _data.RadDeg));
                            else
                                cg = (float)(cgX / Math.Cos(SA1 / _data.RadDeg)
                                    - _data.RevAFOffsetDepth[holNum]
                                    + _data.Hole1Height86 * Math.Tan(SA1 / _data.RadDeg));
                        }
                        else
                        {
                            if (rbRevTopFrNo.Checked)
                                cg = (float)(cgX / Math.Cos(SA1 / _data.RadDeg)
                                    - _data.AFOffsetDepth[holNum]
                                    + _data.Hole1Height * Math.Tan(SA1 / _data.RadDeg));
                            else
                                cg = (float)(cgX / Math.Cos(SA1 / _data.RadDeg)
                                    - _data.RevAFOffsetDepth[holNum]
                                    + _data.Hole1Height * Math.Tan(SA1 / _data.RadDeg));
                        }
                    }

                    // Converted to pixels from Width - fh, the origin every hole position uses.
                    xLeft = (int)(panelTopFrame.Width - fh + cg * xScale);
                    if (RevF86)
                        yLeft = (int)(yB + _data.FrameChartTopHolesY86[0] * xScale);
                    else
                        yLeft = (int)(yB + _data.FrameChartTopHolesY[0] * xScale);
                    // mark blue diamond
                    System.Drawing.PointF[] arr =
                    {
                        new System.Drawing.PointF(xLeft, yLeft + margin),
                        new System.Drawing.PointF(xLeft + margin, (float)yLeft),
                        new System.Drawing.PointF(xLeft, yLeft - margin),
                        new System.Drawing.PointF(xLeft - margin, (float)yLeft)
                    };
                    gr.FillPolygon(System.Drawing.Brushes.Blue, arr);
                }
            }

            // draw top frame
            using (System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black))
            {
                pen.Width = 2;
                // The rectangle's left edge is Width - fh - fw, so hole X coordinates are offsets
                // from its right edge at Width - fh.
                gr.DrawRectangle(pen, panelTopFrame.Width - fh - fw, (int)yB, fw, part6);

                using (System.Drawing.Font fnt = new System.Drawing.Font("Arial", 9, System.Drawing.FontStyle.Bold))
                {
                    // Each hole: a 6×6 black square with a 2-pixel cross, and its 1-based number
                    // centred below the frame at yTop.
                    for (i = 0; i < nVertHoles; i++)
                    {

                        if (RevF86)
                        {
                            xLeft = (int)(panelTopFrame.Width - fh + _data.FrameChartTopHolesX86[i] * xScale);
                            yLeft = (int)(yB + _data.FrameChartTopHolesY86[i] * xScale);
                        }
                        else
                        {
                            xLeft = (int)(panelTopFrame.Width - fh + _data.FrameChartTopHolesX[i] * xScale);
                            yLeft = (int)(yB + _data.FrameChartTopHolesY[i] * xScale);
                        }
                        gr.FillRectangle(System.Drawing.Brushes.Black, xLeft - 3, yLeft - 3, 6, 6);
                        gr.DrawLine(pen, xLeft, yLeft - 4, xLeft, yLeft + 4);
                        gr.DrawLine(pen, xLeft - 4, yLeft, xLeft + 4, yLeft);

                        // nErrHole1/2 are zero-based for the normal orientation and mirrored for
                        // the reversed frame; with 11 holes, index 2 colours label 9 red.
                        if (rbRevTopFrNo.Checked)
                        {
                            if (i == nErrHole1 || i == nErrHole2)
                                gr.DrawString((i + 1).ToString(), fnt, System.Drawing.Brushes.Red, xLeft, yTop, stf);
                            else
                                gr.DrawString((i + 1).ToString(), fnt, System.Drawing.Brushes.Black, xLeft, yTop, stf);
                        }
                        else
                        {
                            if (i == nVertHoles - nErrHole1 - 1 || i == nVertHoles - nErrHole2 - 1)
                                gr.DrawString((i + 1).ToString(), fnt, System.Drawing.Brushes.Red, xLeft, yTop, stf);
                            else
                                gr.DrawString((i + 1).ToString(), fnt, System.Drawing.Brushes.Black, xLeft, yTop, stf);
                        }

                    }       // for (i = 0; i < num_vertholes; i++)
                }
            }

            // draw single weight point for single point mode
            if (rbSinglePointNo.Checked)
            {
                // With "No" checked, diamonds mark the front hole at cbFrontPoint's index and the
                // rear hole at cbRearPoint's index + 1.
                ifc = cbFrontPoint.SelectedIndex;
                holNum2 = cbRearPoint.SelectedIndex + 1;
                if (RevF86)
                {
                    // With the 86 tables the front index is limited to the table's last entry, or
                    // the one before it for rigging types up to VTX_AF3 in enum order; the other
                    // tables are indexed as selected.
                    if ((int)RiggingTop <= (int)Rigging.VTX_AF3)
                    {
                        if (ifc > _data.FrameChartTopHolesX86.Length - 2)
                            ifc = _data.FrameChartTopHolesX86.Length - 2;
                    }
                    else
                    {
                        if (ifc > _data.FrameChartTopHolesX86.Length - 1)
                            ifc = _data.FrameChartTopHolesX86.Length - 1;
                    }

                    xLeft = (int)(panelTopFrame.Width - fh + _data.FrameChartTopHolesX86[ifc] * xScale);
                    yLeft = (int)(yB + _data.FrameChartTopHolesY86[ifc] * xScale);
                }
                else
                {
                    xLeft = (int)(panelTopFrame.Width - fh + _data.FrameChartTopHolesX[ifc] * xScale);
                    yLeft = (int)(yB + _data.FrameChartTopHolesY[ifc] * xScale);
                }
                System.Drawing.PointF[] arr =
                {
                    new System.Drawing.PointF(xLeft, yLeft + margin),
                    new System.Drawing.PointF(xLeft + margin, yLeft),
                    new System.Drawing.PointF(xLeft, yLeft - margin),
                    new System.Drawing.PointF(xLeft - margin, yLeft)
                };
                gr.FillPolygon(System.Drawing.Brushes.Blue, arr);


                // Single point mode and there aren't any rear rigged cabinets, show point
                if ((int)RiggingTop <= (int)Rigging.V25_AF_OUTTRIG2 &&
                    (RiggingBot == Rigging.No_Frame || RiggingBot == Rigging.VTX_V25_PB_AF) &&
                    holNum2 < 11)
                {
                    // The rear diamond appears only for rigging types up to V25_AF_OUTTRIG2, with
                    // no bottom frame or a VTX_V25_PB_AF one, and a rear index below 11.
                    if (RevF86)
                    {
                        if (holNum2 > _data.FrameChartTopHolesX86.Length - 1)
                        {
                            // A rear index past the table is clamped to its last entry and written
                            // back to cbRearPoint, changing the selection during painting, which
                            // can raise the combo's selection-changed event.
                            holNum2 = _data.FrameChartTopHolesX86.Length - 1;
                            cbRearPoint.SelectedIndex = holNum2 - 1;
                        }
                        xLeft = (int)(panelTopFrame.Width - fh + _data.FrameChartTopHolesX86[holNum2] * xScale);
                        yLeft = (int)(yB + _data.FrameChartTopHolesY86[holNum2] * xScale);
                    }
                    else
                    {
                        if (holNum2 > _data.FrameChartTopHolesX.Length - 1)
                        {
                            holNum2 = _data.FrameChartTopHolesX.Length - 1;
                            cbRearPoint.SelectedIndex = holNum2 - 1;
                        }
                        xLeft = (int)(panelTopFrame.Width - fh + _data.FrameChartTopHolesX[holNum2] * xScale);
                        yLeft = (int)(yB + _data.FrameChartTopHolesY[holNum2] * xScale);
                    }
                    System.Drawing.PointF[] arr2 =
                    {
                        new System.Drawing.PointF(xLeft, yLeft + margin),
                        new System.Drawing.PointF(xLeft + margin, yLeft ),
                        new System.Drawing.PointF(xLeft, yLeft - margin),
                        new System.Drawing.PointF(xLeft - margin, yLeft)
                    };
                    gr.FillPolygon(System.Drawing.Brushes.Blue, arr2);
                }
            }       // if (rbSinglePointNo.Checked)
        }      // panelTopFrame_Paint

        // Process panelTextA_Paint event
        private void panelTextA_Paint(object sender, PaintEventArgs e)
        {
            // Labels the axes around panelPlotA, autoscales its range to the data when bAutoZoom
            // is set, updates the array-valid state from the error flags, shows the error text and
            // repaints panelPlotA.
            int xleft, yTop, yBottom, wd, ht;
            float yScale, xScale, yw, yy, xc, yC, xw;
            int i;
            string strFnt;
            System.Drawing.StringFormat stf;
            System.Drawing.Graphics gr;
            float hg, off;
            float yPt;

            // With no boxes nothing is labelled and the error state is left as it was.
            if (_nBoxNum == 0)
                return;

            xleft = panelPlotA.Location.X;
            yTop = panelPlotA.Location.Y;
            yBottom = yTop + panelPlotA.Height;

            // Starting range: x span _xsc (feet) or _xsc2 (metres) centred on CGXYaxisX1, y span
            // ending at the current _ymaxPl.
            if (UnitsFeet)
            {
                _xmaxPl = CGXYaxisX1 + _xsc / 2;
                _xminPl = _xmaxPl - _xsc;
                _yminPl = _ymaxPl - _ysc;
            }
            else
            {
                _xmaxPl = CGXYaxisX1 + _xsc2 / 2;
                _xminPl = _xmaxPl - _xsc2;
                _yminPl = _ymaxPl - _ysc2;
            }

            // autoscaling
            if (bAutoZoom)
            {
                // While XDmax, XDmin or YDmin fall outside the range, the scroll bar drops by 2
                // (not past its minimum), widening _ysc = 72 - Value and _xsc = 0.875 * _ysc; the
                // loop ends when the data fits or the bar reaches its minimum.
                if (XDmax > _xmaxPl || XDmin < _xminPl || YDmin < _yminPl)
                {
                    // increase image scale
                    do
                    {
                        if (vsbScaleA.Value > vsbScaleA.Minimum)
                        {
                            if (vsbScaleA.Value <= vsbScaleA.Minimum + 2)
                                vsbScaleA.Value = vsbScaleA.Minimum;
                            else
                                vsbScaleA.Value -= 2;
                            _ysc = 72 - vsbScaleA.Value;
                            _xsc = 0.875f * _ysc;
                            _xsc0 = _xsc;
                            _ysc0 = _ysc;
                            // The x range is re-centred on CGXYaxisX1 only when bCoG is set;
                            // otherwise _xmaxPl keeps its value.
                            if (bCoG)
                                _xmaxPl = CGXYaxisX1 + _xsc / 2;
                            _xminPl = _xmaxPl - _xsc;
                            _yminPl = _ymaxPl - _ysc;
                            // _step becomes the first of 1–6 or 8 that gives fewer than 10 ticks
                            // over _ysc; e.g. Value 60 gives _ysc 12, _xsc 10.5 and step 2, since
                            // 12/1 is not under 10 but 12/2 = 6 is.
                            for (i = 1; i < 8; i++)
                            {
                                if (i == 7)
                                    _step = 8;
                                else
                                    _step = i;
                                if (_ysc / _step < 10)
                                    break;
                            }
                        }
                        else if (vsbScaleA.Value == vsbScaleA.Minimum)
                            break;
                    }
                    while (XDmax > _xmaxPl || XDmin <= _xminPl || YDmin <= _yminPl);
                }

            }

            // axis range in feet
            if (UnitsFeet)
            {
                // Feet: tick step equals _step, y top fixed at 3, x top fixed at 3 unless centred
                // on the CG, spans from _xsc0/_ysc0, default number format.
                _stepGr = _step;
                if (!bCoG)
                    _xmaxPl = 3;
                else
                    _xmaxPl = CGXYaxisX1 + _xsc / 2;
                _ymaxPl = 3;
                _xsc = _xsc0;
                _ysc = _ysc0;
                _xminPl = _xmaxPl - _xsc;
                _yminPl = _ymaxPl - _ysc;
                strFnt = "";
            }
            else        // meters
            {
                // Metres: each feet step maps to a rounded metric step (1→0.3 … 8→2.6); a _step
                // outside the list leaves _stepGr unchanged. Spans are _ysc0 divided by M2Ft with
                // the same 0.875 aspect, tops fixed at 1.
                switch ((int)_step)
                {
                    case 1: _stepGr = 0.3f; break;
                    case 2: _stepGr = 0.6f; break;
                    case 3: _stepGr = 1f; break;
                    case 4: _stepGr = 1.3f; break;
                    case 5: _stepGr = 1.6f; break;
                    case 6: _stepGr = 2f; break;
                    case 8: _stepGr = 2.6f; break;
                }

                _ysc2 = _ysc0 / M2Ft;       // in meters
                _xsc2 = 0.875f * _ysc2;
                if (!bCoG)
                    _xmaxPl = 1;
                else
                    _xmaxPl = CGXYaxisX1 + _xsc2 / 2;
                _ymaxPl = 1;

                _xminPl = _xmaxPl - _xsc2;
                _yminPl = _ymaxPl - _ysc2;

                // Whole-number steps 1 and 2 use default formatting; the others use the Form01
                // format string.
                if (_stepGr == 1 || _stepGr == 2)
                {
                    strFnt = "";
                }
                else
                    strFnt = Form01;
            }

            // scale of the plot area
            ht = panelPlotA.Height;
            wd = panelPlotA.Width;
            // Pixels per axis unit in the active units.
            if (UnitsFeet)
            {
                yScale = ht / _ysc;
                xScale = wd / _xsc;
            }
            else
            {
                yScale = ht / _ysc2;
                xScale = wd / _xsc2;
            }

            // instantiate graph object
            stf = new System.Drawing.StringFormat();
            gr = e.Graphics;
            using (System.Drawing.Font fnt = new System.Drawing.Font("Arial", (float)_nFRsize))
            {
                hg = fnt.GetHeight(gr);
                off = hg / 2;

                // write y-axis values
                stf.Alignment = System.Drawing.StringAlignment.Far;
                // Y labels are right-aligned a quarter font height left of the plot and centred on
                // their value.
                xc = xleft - hg / 4;

                // Positive Y labels run from one step up to below _ymaxPl; each value is step*i
                // rather than the summed yPt, and a label equal to _ymaxPl is not drawn. E.g.
                // _ymaxPl=3, step 1 gives labels 1 and 2.
                if (_ymaxPl >= _stepGr)
                {
                    yPt = _stepGr;
                    i = 1;
                    do
                    {
                        yy = (_ymaxPl - yPt) * yScale + yTop;
                        gr.DrawString((_stepGr * i).ToString(strFnt), fnt, System.Drawing.Brushes.Black, xc, yy - off, stf);
                        yPt += _stepGr;
                        if (yPt >= _ymaxPl)
                            break;
                        i += 1;
                    }
                    while (true);
                }

                // Zero and negative labels continue down to the last one at or above _yminPl; with
                // _ymaxPl=3, _ysc=12 and step 2, _yminPl=-9 and labels are 0, -2, -4, -6, -8.
                yPt = 0f;
                i = 0;
                do
                {
                    yy = (_ymaxPl - yPt) * yScale + yTop;
                    gr.DrawString((-_stepGr * i).ToString(strFnt), fnt, System.Drawing.Brushes.Black, xc, yy - off, stf);
                    yPt -= _stepGr;
                    if (yPt < _yminPl)
                        break;
                    i += 1;
                }
                while (true);

                // write x-axis values
                stf.Alignment = System.Drawing.StringAlignment.Center;
                // X labels work the same way, centred at (value - _xminPl) * xScale from the
                // plot's left edge, a quarter font height below its bottom.
                yC = yBottom + hg / 4;
                if (_xmaxPl >= _stepGr)
                {
                    xw = _stepGr;
                    i = 1;
                    do
                    {
                        yw = (xw - _xminPl) * xScale + xleft;
                        gr.DrawString((_stepGr * i).ToString(strFnt), fnt, System.Drawing.Brushes.Black, yw, yC, stf);
                        xw += _stepGr;
                        if (xw >= _xmaxPl)
                            break;
                        i += 1;
                    }
                    while (true);
                }
                xw = 0;
                i = 0;
                do
                {
                    yw = (xw - _xminPl) * xScale + xleft;
                    gr.DrawString((-(_stepGr * i)).ToString(strFnt), fnt, System.Drawing.Brushes.Black, yw, yC, stf);
                    xw -= _stepGr;
                    if (xw < _xminPl)
                        break;
                    i += 1;
                }
                while (true);
            }

            // SHOW ERRORS
            if (_clusterType == ClusterType.GSoE)
            {
                // GSoE clusters clear every error flag and the message, so only the tour-manager
                // errors below can mark them invalid.
                ErrMessage = "";
                bBoxError = false;
                bErr86 = false;
                bErr83 = false;

            }
            // Tour-manager messages replace any other; the group error wins when both are set
            // because it is assigned last.
            if (_bTourMgrError)
                ErrMessage = strTourMgrError;
            if (_bTourMgrGroupError)
                ErrMessage = strTourMgrGroupError;

            // ArrayErrorReset fires only when validity flips, not on every paint.
            if (bBoxError || bErr86 || bErr83 || ErrMessage.Length > 0)
            {
                if (bIsArrayConfigValid)
                {
                    bIsArrayConfigValid = false;
                    if (ArrayErrorReset != null)
                        ArrayErrorReset(this, new System.EventArgs());
                }
            }
            else if (!bIsArrayConfigValid)
            {
                bIsArrayConfigValid = true;
                if (ArrayErrorReset != null)
                    ArrayErrorReset(this, new System.EventArgs());
            }

            // The message is centred over the plot, 2 pixels from the top of this panel, in bold
            // red.
            if (ErrMessage.Length > 0 && _bShowError)
            {
                using (System.Drawing.Font fnt = new System.Drawing.Font("Arial", _nErrMessFntSize, System.Drawing.FontStyle.Bold))
                {
                    stf.Alignment = System.Drawing.StringAlignment.Center;
                    gr.DrawString(ErrMessage, fnt, System.Drawing.Brushes.Red, new System.Drawing.PointF((float)(panelPlotA.Location.X + panelPlotA.Width / 2), 2), stf);
                }
            }
            // Refresh repaints panelPlotA immediately, after the range and scale fields above have
            // been set.
            panelPlotA.Refresh();
        }     // panelTextA_Paint
    }       // partial public class LAC : System.Windows.Forms.Form
}
