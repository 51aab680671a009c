/*
 * Draws the LAC form's display: the error banner over the OpenGL room view, the OpenGL overlays
 * for the room, and the GDI+ frequency-response chart with its logarithmic grid and marker. The
 * room overlays are the grid, rings, iso-level lines, box rays and a frequency label built from
 * text pixels. The methods share form state instead of passing data: DrawRaysGL fills _pRst and
 * _pRend, DrawErrorMessage flips bIsArrayConfigValid and raises ArrayErrorReset, and the GL
 * methods read _rw, _rh, _xGrmin and _yGrmin for room size and origin. Each GL method opens and
 * closes its own glBegin/glEnd pairs, so it must be called outside any open primitive and with a
 * GL context current. DrawFR smooths each 27-point curve either with csplin or with an Akima
 * spline, which Spline1Dbuildakima builds on top of Spline1Dbuildhermite and Spline1Dcalc samples.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Drawing.Drawing2D;

namespace BRATEMEX
{
    public partial class LAC : Form, IDisposable
    {
        #region  method
        /// <summary>
        /// Recomputes the error state, reports changes of array validity, then shows, sizes and
        /// fills tbError or hides it. Precedence: a tour-group error replaces a tour error in
        /// ErrMessage; load and push errors outrank box, 86 and 83 errors for the banner text;
        /// among those, 86 beats 83, which beats box.
        /// </summary>
        void DrawErrorMessage()
        {
            // For GSoE clusters the box, 86 and 83 flags and any earlier message are cleared
            // before the tour manager checks, so for them only tour manager errors can reach the
            // banner.
            if (_clusterType == ClusterType.GSoE)
            {
                ErrMessage = "";
                bBoxError = false;
                bErr86 = false;
                bErr83 = false;
            }

            if (_bTourMgrError)
            {
                ErrMessage = strTourMgrError;
            }

            // Checked after the tour error, so when both flags are set the group error text is
            // what ErrMessage keeps.
            if (_bTourMgrGroupError)
            {
                ErrMessage = strTourMgrGroupError;
            }

            #region событие при ошибке конфигурации
            // Any flag or a non-empty message marks the array configuration invalid.
            // ArrayErrorReset is raised only when bIsArrayConfigValid actually changes, in either
            // direction, so repeated calls with the same state raise nothing.
            if (bBoxError | bErr86 | bErr83 |
                (ErrMessage.Length > 0))
            {
                if (bIsArrayConfigValid)
                {
                    bIsArrayConfigValid = false;
                    if (ArrayErrorReset != null)
                    {
                        ArrayErrorReset(this, new EventArgs());
                    }
                }
            }
            else
            {
                if (!bIsArrayConfigValid)
                {
                    bIsArrayConfigValid = true;
                    if (ArrayErrorReset != null)
                    {
                        ArrayErrorReset(this, new EventArgs());
                    }
                }
            }
            #endregion

            // The validity bookkeeping above runs even when bShowErr is off; this flag only
            // controls whether the banner is displayed.
            if (bShowErr)
            {
                bool bShow = false;

                // Load and push messages get the smaller 10-point font, every other banner
                // 12-point; the height measured next depends on this choice.
                if (bPBLoadError || bPushForce)
                {
                    tbError.Font = new Font("Ariel", 10);
                }
                else
                {
                    tbError.Font = new Font("Ariel", 12);
                }

                // The height of one sample line sets the banner size in line units plus a few
                // pixels of padding: with a measured height of 16, three lines give 16*3+6 = 54
                // pixels and two lines give 38.
                var sz = tbError.CreateGraphics().MeasureString("Textp", tbError.Font);
                // Load and push errors take this branch whatever the box, 86 and 83 flags hold, so
                // those hint lines are not shown while either is set.
                if (bPBLoadError || bPushForce)
                {
                    bShow = true;
                    if (!tbError.Visible)
                    {
                        // The banner is attached to GLwin at its top-left corner only when it is
                        // hidden, so a banner already on screen keeps its parent and location.
                        tbError.Parent = GLwin;
                        tbError.Location = new Point(0, 0);
                        tbError.Visible = true;
                    }

                    // With a message the box is three lines high. This is the text the Lines
                    // assignment below replaces.
                    if (ErrMessage.Length > 0)
                    {
                        tbError.Size = new Size(panelRoom.Width, (int) (sz.Height*3) + 6);
                        tbError.Text = ErrMessage;
                    }
                    else
                    {
                        tbError.Size = new Size(panelRoom.Width, (int) (sz.Height*2) + 6);
                    }

                    #region Сообщения об ошибках
                    // bPBLoadError wins over bPushForce. Its last hint line depends on the type of
                    // the first box: the two CS types get ErrorMessage4c and any other type gets
                    // ErrorMessage4b, so _dataTM must hold at least one entry here.
                    if (bPBLoadError)
                    {
                        if (ErrMessage.Length > 0)
                        {
                            if (_dataTM[0] == BoxTypes.VTX_V25_CS || _dataTM[0] == BoxTypes.VTX_V25_II_CS)
                                tbError.Lines = new[] {ErrMessage, Properties.Resources.ErrorMessage4a, Properties.Resources.ErrorMessage4c};
                            else
                                tbError.Lines = new[] {ErrMessage, Properties.Resources.ErrorMessage4a, Properties.Resources.ErrorMessage4b};
                        }
                        else
                        {
                            if (_dataTM[0] == BoxTypes.VTX_V25_CS || _dataTM[0] == BoxTypes.VTX_V25_II_CS)
                                tbError.Lines = new[] { Properties.Resources.ErrorMessage4a, Properties.Resources.ErrorMessage4c };
                            else
                                tbError.Lines = new[] { Properties.Resources.ErrorMessage4a, Properties.Resources.ErrorMessage4b };
                        }
                    }
                    else
                    {
                        if (bPushForce)
                        {
                            if (ErrMessage.Length > 0)
                            {
                                tbError.Lines = new[] {ErrMessage, Properties.Resources.ErrorMessage5a, Properties.Resources.ErrorMessage5b}; 
                            }
                            else
                            {
                                tbError.Lines = new[] { Properties.Resources.ErrorMessage5a, Properties.Resources.ErrorMessage5b };
                            }
                        }
                    }

                    #endregion
                }
                else
                {
                    // Same condition that marked the configuration invalid above; it is reached
                    // only when no load or push error took the banner.
                    if (bBoxError | bErr86 | bErr83 | (ErrMessage.Length > 0))
                    {
                        bShow = true;
                        if (!tbError.Visible)
                        {
                            tbError.Parent = GLwin;
                            tbError.Location = new Point(0, 0);
                            tbError.Visible = true;
                        }

                        // A box, 86 or 83 error with a message needs three lines. Otherwise the
                        // message alone takes one line.
                        if (ErrMessage.Length > 0)
                        {
                            if (bBoxError || bErr86 || bErr83)
                            {
                                tbError.Size = new Size(panelRoom.Width, (int) (sz.Height*3) + 6);
                            }
                            else
                            {
                                // Only the message itself is shown, so the box is one line plus 4
                                // pixels of padding.
                                tbError.Size = new Size(panelRoom.Width, (int) sz.Height + 4);
                                tbError.Text = ErrMessage;
                            }
                        }
                        else
                        {
                            // With no message, the two resource hint lines of whichever flag is
                            // set fill a two-line box.
                            tbError.Size = new Size(panelRoom.Width, (int) (sz.Height*2) + 6);
                        }

                        #region Сообщения об ошибках
                        // Each flag gets its own pair of resource hint lines. When a message
                        // exists it is put first as an extra line, matching the three-line height
                        // chosen above.
                        if (bErr86)
                        {
                            if (ErrMessage.Length > 0)
                            {
                                tbError.Lines = new []{ErrMessage, Properties.Resources.ErrorMessage1a, Properties.Resources.ErrorMessage1b};
                            }
                            else
                            {
                                tbError.Lines = new[] { Properties.Resources.ErrorMessage1a, Properties.Resources.ErrorMessage1b };
                            }
                        }
                        else
                        {
                            if (bErr83)
                            {
                                if (ErrMessage.Length > 0)
                                {
                                    tbError.Lines = new []{ErrMessage, Properties.Resources.ErrorMessage2a, Properties.Resources.ErrorMessage2b};
                                }
                                else
                                {
                                    tbError.Lines = new[] { Properties.Resources.ErrorMessage2a, Properties.Resources.ErrorMessage2b };
                                }
                            }
                            else
                            {
                                if (bBoxError)
                                {
                                    // Box errors use a different last hint line for Flown clusters
                                    // (3b) than for all other cluster types (3c).
                                    if (_clusterType == ClusterType.Flown)
                                    {
                                        if (ErrMessage.Length > 0)
                                        {
                                            tbError.Lines = new []{ErrMessage, Properties.Resources.ErrorMessage3a, Properties.Resources.ErrorMessage3b};
                                        }
                                        else
                                        {
                                            tbError.Lines = new[] { Properties.Resources.ErrorMessage3a, Properties.Resources.ErrorMessage3b };
                                        }
                                    }
                                    else
                                    {
                                        if (ErrMessage.Length > 0)
                                        {
                                            tbError.Lines = new []{ErrMessage, Properties.Resources.ErrorMessage3a, Properties.Resources.ErrorMessage3c};
                                        }
                                        else
                                        {
                                            tbError.Lines = new[] { Properties.Resources.ErrorMessage3a, Properties.Resources.ErrorMessage3c };
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                    }
                }

                // bShow stays false only when no flag and no message is set, so a banner left from
                // an earlier call is hidden once the errors clear.
                if (!bShow)
                    tbError.Visible = false;
            }
            else
                tbError.Visible = false;
        }

        /// <summary>
        /// Puts the frequency label, the _frequency entry at iFr0 followed by " Hz", into the room
        /// view as GL points. The text is rasterised into a bitmap, and every pure black pixel
        /// becomes one point near the top-right corner of the room.
        /// </summary>
        private void DrawFreq(int nFr)
        {
            // определяем размеры рамки
            Bitmap BitmapFr;
            // The text is drawn over a Bitmap constructed from the resource image; the using block
            // disposes the image returned by the resource property once the Bitmap exists.
            using (var res = Properties.Resources.F10000Hz)
                BitmapFr = new Bitmap(res);
            int nWid;
            int nHgt;
            const string Str0 = " Hz";
            var Str = _frequency[iFr0] + Str0;

            var g = Graphics.FromImage(BitmapFr);
            g.SmoothingMode = SmoothingMode.None;
            // Without smoothing, glyph pixels come out solid black, so the exact-black test below
            // catches every glyph pixel and no grey edge pixels.
            g.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
            using (Font f = new Font("Ariel", 10))
            {
                g.DrawString(Str, f, Brushes.Black, 0, 0);
                var sz = g.MeasureString(Str, f);
                // The measured size is rounded up by one pixel and clamped to the bitmap, so
                // GetPixel below never reads outside it, even for a long label.
                nWid = (int) sz.Width +1;
                nHgt = (int) sz.Height +1;
                if (nWid > BitmapFr.Width) nWid = BitmapFr.Width;
                if (nHgt > BitmapFr.Height) nHgt = BitmapFr.Height;
            }
            g.Dispose();

            Color pxl = new Color();

            // This is world units per window pixel, so one bitmap pixel becomes one pixel-sized
            // step in the room view and the label keeps its on-screen size whatever the room
            // dimensions.
            float scale = _rw / GLwin.Width;

            // The label starts 5 pixels below _rh and ends 10 pixels short of _rw. Each bitmap row
            // lowers ZScale by one pixel step, so bitmap row 0 lands at the highest Z.
            float ZScale = _rh - 5*scale;
            float XScale = _rw - (nWid + 10) * scale;

            GL.glLineWidth(2f);
            GL.glBegin(GL.GL_POINTS);

            for (int i = 0; i < nHgt; i++)
            {
                float x = XScale;
                for (int j = 0; j < nWid; j++)
                {
                    // Get the pixel using the x,y position
                    pxl = BitmapFr.GetPixel(j, i);
                    if (pxl.R == 0 & pxl.G == 0 & pxl.B == 0)
                    {
                        GL.glVertex3f(x, -0.1f, ZScale);
                    }
                    x += scale;
                }
                ZScale -= scale;
            }
            GL.glEnd();
            BitmapFr.Dispose();
            BitmapFr = null;
        }  // DrawFreq



        /// <summary>
        /// Draws a marker as two 16-sided rings in the plane y = 0 around (Xc, Yc): the outer ring
        /// in the caller's current colour, the inner ring at 80 percent of the radius in grey. With
        /// _rh 13, Rm is 0.2, or 0.25 when nT is 2, and the inner ring is then 0.2. The GL colour
        /// is left grey afterwards, so the caller must set it again before drawing in another
        /// colour.
        /// </summary>
        private void DrawCircle(float Xc, float Yc, int nT)
        {
            const int ArcSteps = 16;

            GL.glLineWidth(2f);
            double Step = 2 * Math.PI / ArcSteps;

            double an;

            float Rm = _rh/65;
            if(nT==2) Rm *= 1.25f;

            float Xd;
            float Yd;

            // With UnitsFeet the centre is used as given; otherwise both coordinates are divided
            // by M2Ft before drawing, while the radius is not converted.
            if (UnitsFeet)
            {
                Xd = Xc;
                Yd = Yc;
            }
            else
            {
                Xd = Xc/M2Ft;
                Yd = Yc/M2Ft;
            }

            // GL_LINE_LOOP joins the last vertex back to the first, so 16 vertices at 22.5-degree
            // steps close into a 16-sided ring.
            GL.glBegin(GL.GL_LINE_LOOP);
            for (int i = 0; i < ArcSteps; i++)
            {
                an = Step*i;
                float x = (float) (Xd + Rm*Math.Cos(an));
                float y = (float) (Yd + Rm*Math.Sin(an));
                GL.glVertex3f(x, 0, y);
            }
            GL.glEnd();


            GL.glColor3f(.75f, .75f, .75f);
            Rm = Rm * 0.8f;
            GL.glBegin(GL.GL_LINE_LOOP);
            for (int i = 0; i < ArcSteps; i++)
            {
                an = Step*i;
                float x = (float) (Xd + Rm*Math.Cos(an));
                float y = (float) (Yd + Rm*Math.Sin(an));
                GL.glVertex3f(x, 0, y);
            }
            GL.glEnd();
        }  //  DrawCircle

        /// <summary>
        /// Single-ring variant of DrawCircle: a thicker line, radius _rh/75 (times 1.25 when nT is
        /// 2), drawn at y = -0.5 in the current colour. The colour is not changed, but the 3-pixel
        /// line width stays in effect after the call.
        /// </summary>
        private void DrawCircleFR(float Xc, float Yc, int nT)
        {
            const int ArcSteps = 16;

            GL.glLineWidth(3f);
            double Step = 2 * Math.PI / ArcSteps;

            double an;

            float Rm = _rh/75;
            if(nT==2) Rm *= 1.25f;

            float Xd;
            float Yd;

            if (UnitsFeet)
            {
                Xd = Xc;
                Yd = Yc;
            }
            else
            {
                Xd = Xc/M2Ft;
                Yd = Yc/M2Ft;
            }
            GL.glBegin(GL.GL_LINE_LOOP);
            for (int i = 0; i < ArcSteps; i++)
            {
                an = Step*i;
                float x = (float) (Xd + Rm*Math.Cos(an));
                float y = (float) (Yd + Rm*Math.Sin(an));
                GL.glVertex3f(x, -.5f, y);
            }
            GL.glEnd();
        }  //  DrawCircleFR

        /// <summary>
        /// Draws up to three level contours, one for each j with bCalcIsoGL[j] set, each in its own
        /// nIsoR/G/B colour. Each contour is a line strip with one vertex per box i from nGrSt up
        /// to nGrEnd, placed R2sm[i, j] away from that box's point along the box angle. Nothing is
        /// drawn while _nAng is 0 or negative.
        /// </summary>
        private void DrawIsoGL()
        {
            PointF[] pt = new PointF[nGrEnd - nGrSt];

            for (int j = 0; j < 3; j++)
            {
                if (bCalcIsoGL[j])
                {
                    // The casts apply before the division, so 0..255 colour components become 0..1
                    // floats rather than integer-divided zeros.
                    GL.glColor3f((float) nIsoR[j]/255, (float) nIsoG[j]/255, (float) nIsoB[j]/255);

                    if (_nAng > 0)
                    {
                        GL.glBegin(GL.GL_LINE_STRIP);
                        for (int i = nGrSt; i < nGrEnd; i++)
                        {
                            // Stops the strip at the end of BoxAngles, so an nGrEnd larger than
                            // the angle table only shortens the contour. BoxPoints and R2sm are
                            // indexed with the same i and must be at least as long.
                            if (i >= BoxAngles.Length) break;
                            // Converts the angle with _data.RadDeg into the radian value that
                            // Math.Cos and Math.Sin expect; the minus sign flips the direction of
                            // rotation.
                            float light = -BoxAngles[i]/_data.RadDeg;
                            float Rtemp = R2sm[i, j];
                            float x;
                            float z;
                            // In feet the offsets and the box point are added directly. Otherwise
                            // the box point is kept as it is, and only _horDist, _verDist and the
                            // radial offset are divided by M2Ft.
                            if (UnitsFeet)
                            {
                                x = _horDist + BoxPoints[i].X + (float) (Rtemp*Math.Cos(light));
                                z = _verDist + BoxPoints[i].Y + (float) (Rtemp*Math.Sin(light));
                            }
                            else
                            {
                                x = BoxPoints[i].X + (_horDist + (float) (Rtemp*Math.Cos(light)))/M2Ft;
                                z = BoxPoints[i].Y + (_verDist + (float) (Rtemp*Math.Sin(light)))/M2Ft;
                            }


                            // Subtracting _xGrmin and _yGrmin moves the point to the grid's
                            // origin, as DrawRaysGL does for its vertices.
                            GL.glVertex3f(x - _xGrmin, 0, z - _yGrmin);
                        }
                        GL.glEnd();
                    }
                }
            }
        } // DrawIsoGL 

        /// <summary>
        /// Draws the room grid as GL_LINES: horizontal lines every nYst while not above _rh, each
        /// RW long, then vertical lines every nXst while not above _rw, each RH long. With _rh 10
        /// and nYst 2, lines go at 0, 2, 4, 6, 8 and 10, since a line exactly at _rh is still
        /// drawn. nXst and nYst must be positive; otherwise the position never passes the limit and
        /// the loop does not end.
        /// </summary>
        private void DrawGridGL(float RW, float RH)
        {
            GL.glLineWidth(1f);
            GL.glColor3f(.5f, .5f, .5f);

            GL.glBegin(GL.GL_LINES);
            float w = RW, h;
            int i = 0;

            do
            {
                h = nYst*i;
                if (h > _rh) break;
                GL.glVertex3f(0, 0, h);
                GL.glVertex3f(w, 0, h);
                i++;
            } while (true);

            h = RH;
            i = 0;

            do
            {
                w = nXst*i;
                if (w > _rw) break;
                GL.glVertex3f(w, 0, 0);
                GL.glVertex3f(w, 0, h);
                i++;
            } while (true);

            GL.glEnd();
        }

        /// <summary>
        /// Draws one dashed ray per box and records its start and end in _pRst[i] and _pRend[i].
        /// Each ray runs from the midpoint of the box's top and bottom points outward along the
        /// box's accumulated angle. With bRaysSh set it ends at the nearest enabled plane it
        /// crosses; otherwise it ends at an edge of the room rectangle. The ray of box _nRayNum is
        /// solid and thicker, and top boxes get shorter dashes than the rest.
        /// </summary>
        private void DrawRaysGL()
        {
            float X1 = 0, Y1 = 0;
            float X2 = 0, Y2 = 0;

            // Точки пересечения
            var pXA = new PointF();

            // Координаты угла
            var pA = new PointF();

            //  Две точки, образующие угол
            var pXB = new PointF();
            var pXB1 = new PointF();    

            // Точка пересечения луча со стеной
            var pXC = new PointF();

            // Абсолютный угол корпуса
            float X = 0;
            // Угол корпуса
            float Y = 0;

            double l;
            int n = _nBoxNum;
            int i, j;

            PointF pCross = new PointF();

            var PtCross = new PointF[4];
            var bCross = new bool[4];
            var dDist = new float[4];

            bool bTouch = false;

            GL.glColor3f(.2f, .2f, .2f);
                    GL.glEnable(GL.GL_LINE_STIPPLE);
                    // Each box gets its own glBegin/glEnd batch because glLineWidth and
                    // glLineStipple cannot be called between glBegin and glEnd.
                    for (i = 0; i < n; i++)
                    {
                        if (i == _nRayNum)
                        {
                            GL.glLineWidth(1.5f);
                            // Pattern 0xffff has every bit set, so the selected ray is solid.
                            // 0xAAAA alternates on and off bits, and the repeat factor 3 or 6 sets
                            // how many pixels each bit covers.
                            GL.glLineStipple(3, 0xffff);
                        }
                        else
                        {
                            GL.glLineWidth(1.0f);
                            if (IsTopBox(_dataTM[i]))
                            {
                                GL.glLineStipple(3, 0xAAAA);
                            }
                            else
                            {
                                GL.glLineStipple(6, 0xAAAA);
                            }
                        }

                        GL.glBegin(GL.GL_LINES);

                        if (UnitsFeet)
                        {
                            X1 = _boxTopX[i];
                            Y1 = _boxTopY[i];

                            X2 = _boxBottomX[i];
                            Y2 = _boxBottomY[i];
                        }
                        else
                        {
                            // In the non-feet case the box coordinates are multiplied by M2Ft for
                            // the intersection work below, and the stored results are divided
                            // back.
                            X1 = _boxTopX[i]*M2Ft;
                            Y1 = _boxTopY[i]*M2Ft;

                            X2 = _boxBottomX[i]*M2Ft;
                            Y2 = _boxBottomY[i]*M2Ft;
                        }

                        // Угол корпуса
                        if (i == 0)
                            X -= SA1;
                        else
                        {
                            // X accumulates in degrees from box to box: the first box starts at
                            // -SA1, and each later box adds or subtracts its own SA_deg[i]
                            // according to bOrientation[i]. For example, SA1 2 and SA_deg[1] 3
                            // with bOrientation[1] false give -2 and then -5.
                            if (_bdat.bOrientation[i])
                                X += SA_deg[i];
                            else
                                X -= SA_deg[i];
                        }

                        // угол коробки абсолютный
                        Y = X/_data.RadDeg;


                        // When either boxes flag is set, the ray starts at the box midpoint
                        // shifted by _mXb, _mYb. Otherwise the shift is _horDist, _verDist, which
                        // is not scaled by M2Ft.
                        if (_bBoxes | (bBoxesBot))
                        {
                            if (UnitsFeet)
                            {
                                pA.X = _mXb + (X1 + X2)/2;
                                pA.Y = _mYb + (Y1 + Y2)/2;
                            }
                            else
                            {
                                pA.X = _mXb*M2Ft + (X1 + X2)/2;
                                pA.Y = _mYb*M2Ft + (Y1 + Y2)/2;
                            }
                        }
                        else
                        {
                            pA.X = _horDist + (X1 + X2)/2;
                            pA.Y = _verDist + (Y1 + Y2)/2;
                        }

                        // A second point 10 units along the angle fixes the ray's direction for
                        // LineSLineS. The sine is subtracted, so a positive angle points toward
                        // smaller Y.
                        pXB.X = pA.X + (float) (10*Math.Cos(Y));
                        pXB.Y = pA.Y - (float) (10*Math.Sin(Y));

                        bTouch = false;

                        // Each enabled plane j is the segment from (PlaneCoords[j,0],
                        // PlaneCoords[j,2]) to (PlaneCoords[j,1], PlaneCoords[j,3]). LineSLineS
                        // gives the crossing as a fraction l along that segment, and the crossing
                        // point is rebuilt from it.
                        if (bRaysSh)
                        {
                            for (j = 0; j < 4; j++)
                            {
                                if (bDrawPL[j])
                                {
                                    pXB1.X = PlaneCoords[j, 0];
                                    pXB1.Y = PlaneCoords[j, 2];
                                    pXC.X = PlaneCoords[j, 1];
                                    pXC.Y = PlaneCoords[j, 3];


                                    l = 0;

                                    if (LineSLineS(pXB1, pXC, pA, pXB, out l))
                                    {
                                        pCross.X = (float) (pXB1.X + l*(pXC.X - pXB1.X));
                                        pCross.Y = (float) (pXB1.Y + l*(pXC.Y - pXB1.Y));

                                        dDist[j] = Distance(pA.X, pA.Y, pCross.X, pCross.Y);
                                        PtCross[j] = pCross;
                                        bCross[j] = true;
                                        bTouch = true;
                                    }
                                    else
                                        bCross[j] = false;
                                }
                            }
                        }
                        else
                            bTouch = false;
                        // The nearest crossing wins. The search starts at 1000 with index 0, so
                        // only crossings nearer than 1000 can be chosen.
                        double dMin = 1000;

                        int nInd = 0;

                        if (bTouch)
                        {
                            for (j = 0; j < 4; j++)
                            {
                                if (bDrawPL[j])
                                {
                                    if (bCross[j])
                                    {
                                        if (dMin > dDist[j])
                                        {
                                            dMin = dDist[j];
                                            nInd = j;
                                        }
                                    }
                                }
                            }

                            // The stored points are in the same units as the unconverted box
                            // coordinates; the GL vertices are then shifted by the grid origin.
                            if (UnitsFeet)
                            {
                                _pRst[i] = pA;
                                _pRend[i] = PtCross[nInd];
                            }
                            else
                            {
                                _pRst[i] = new PointF(pA.X/M2Ft, pA.Y/M2Ft);
                                _pRend[i] = new PointF(PtCross[nInd].X/M2Ft, PtCross[nInd].Y/M2Ft);
                            }

                            GL.glVertex3f(_pRst[i].X - _xGrmin, 0, _pRst[i].Y - _yGrmin);
                            GL.glVertex3f(_pRend[i].X - _xGrmin, 0, _pRend[i].Y - _yGrmin);
                        }
                        else
                        {
                            // Without a plane hit the ray runs to the room rectangle. Here the
                            // conversion back is keyed on _nUnits being 2, not on UnitsFeet.
                            if (_nUnits == 2)
                            {
                                pA.X /= M2Ft;
                                pA.Y /= M2Ft;
                                pXB.X /= M2Ft;
                                pXB.Y /= M2Ft;
                            }
                            // Angles from -90 to 90 degrees point toward larger X, so the right
                            // edge is tried first. If the ray misses it, the edge at _yGrmin is
                            // used for angles 0 to 90 and the edge at _yGrmin + _rh for negative
                            // ones.
                            if (X >= -90 & X <= 90)
                            {
                                pXA.X = _xGrmin + _rw;
                                pXA.Y = _yGrmin;

                                pXB1.X = pXA.X;
                                pXB1.Y = _yGrmin + _rh;

                                if (LineSLineS(pXA, pXB1, pA, pXB, out l))
                                {
                                    pCross.X = (float) (pXA.X + l*(pXB1.X - pXA.X));
                                    pCross.Y = (float) (pXA.Y + l*(pXB1.Y - pXA.Y));

                                    GL.glVertex3f(pA.X - _xGrmin, 0, pA.Y - _yGrmin);
                                    GL.glVertex3f(pCross.X - _xGrmin, 0, pCross.Y - _yGrmin);
                                    _pRst[i] = pA;
                                    _pRend[i] = pCross;
                                }
                                else
                                {
                                    pXA.X = _xGrmin;

                                    if (X >= 0 & X <= 90)
                                        pXA.Y = _yGrmin;
                                    else
                                        pXA.Y = _yGrmin + _rh;

                                    pXB1.X = _xGrmin + _rw;
                                    pXB1.Y = pXA.Y;

                                    if (LineSLineS(pXA, pXB1, pA, pXB, out l))
                                    {
                                        pCross.X = (float) (pXA.X + l*(pXB1.X - pXA.X));
                                        pCross.Y = (float) (pXA.Y + l*(pXB1.Y - pXA.Y));

                                        GL.glVertex3f(pA.X - _xGrmin, 0, pA.Y - _yGrmin);
                                        GL.glVertex3f(pCross.X - _xGrmin, 0, pCross.Y - _yGrmin);
                                        _pRst[i] = pA;
                                        _pRend[i] = pCross;
                                    }
                                }
                            }
                            else
                            {
                                // Above 90 degrees the edge at _yGrmin is tried first, then the
                                // left edge at _xGrmin. A ray that crosses neither keeps its
                                // previous _pRst and _pRend.
                                if (X > 90)
                                {
                                    pXA.X = _xGrmin;
                                    pXA.Y = _yGrmin;

                                    pXB1.X = _xGrmin + _rw;
                                    pXB1.Y = pXA.Y;

                                    if (LineSLineS(pXA, pXB1, pA, pXB, out l))
                                    {
                                        pCross.X = (float) (pXA.X + l*(pXB1.X - pXA.X));
                                        pCross.Y = (float) (pXA.Y + l*(pXB1.Y - pXA.Y));

                                        GL.glVertex3f(pA.X - _xGrmin, 0, pA.Y - _yGrmin);
                                        GL.glVertex3f(pCross.X - _xGrmin, 0, pCross.Y - _yGrmin);
                                        _pRst[i] = pA;
                                        _pRend[i] = pCross;
                                    }
                                    else
                                    {
                                        pXA.X = _xGrmin;
                                        pXA.Y = _yGrmin;

                                        pXB1.X = pXA.X;
                                        pXB1.Y = _yGrmin + _rh;

                                        if (LineSLineS(pXA, pXB1, pA, pXB, out l))
                                        {
                                            pCross.X = (float) (pXA.X + l*(pXB1.X - pXA.X));
                                            pCross.Y = (float) (pXA.Y + l*(pXB1.Y - pXA.Y));

                                            GL.glVertex3f(pA.X - _xGrmin, 0, pA.Y - _yGrmin);
                                            GL.glVertex3f(pCross.X - _xGrmin, 0, pCross.Y - _yGrmin);
                                            _pRst[i] = pA;
                                            _pRend[i] = pCross;
                                        }
                                    }
                                }
                            }
                        }

                        GL.glEnd();
                    }
                    GL.glDisable(GL.GL_LINE_STIPPLE);
        }



        /// <summary>
        /// Draws the chart grid with GDI+: three horizontal lines at quarters of Yh, and vertical
        /// lines at frequencies placed by CoefX*log10(f/Fmin). The first pass covers 30 to 100
        /// (index 0, which is 20, is skipped), and the next two passes cover 200 to 1000 and 2000
        /// to 10000. A frequency ten times Fmin lands exactly at CoefX.
        /// </summary>
        private void DrawGridFR(Graphics gr)
        {
            int[] nGrid = { 20, 30, 40, 50, 60, 70, 80, 90, 100 };

            float dX;

            float Base = 1;
            int i, j;
            float xPos;
            float x0;
            float yp = Yh/4;

            using (Pen pen=new Pen(Color.LightGray))
            {
                for (i = 1; i < 4; i++)
                {
                    x0 = yp*i;
                    gr.DrawLine(pen, 0, x0, Xw, x0);
                }

                for (i = 1; i < 9; i++)
                {
                    dX = nGrid[i]*Base;
                    xPos = (float) (CoefX*Math.Log10((dX)/Fmin));
                    gr.DrawLine(pen, xPos, 0, xPos, Yh);
                }

                Base *= 10;
                for (j = 1; j < 3; j++)
                {
                    for (i = 0; i < 9; i++)
                    {
                        dX = nGrid[i]*Base;
                        xPos = (float) (CoefX*Math.Log10((dX)/Fmin));
                        gr.DrawLine(pen, xPos, 0, xPos, Yh);
                    }
                    Base *= 10;
                }
            }
        }


        /// <summary>
        /// Draws the frequency-response chart: a hint text when no curve is enabled, a smoothed
        /// line for each of up to 6 curves with _bFR set, and, when bShowMarker is set, crosshair
        /// lines and a readout for curve NumCurve at index Nmark.
        /// </summary>
        private void DrawFR(Graphics gr)
        {
            var stF = new StringFormat();
            var pt = new PointF[27];
            // The plot height spans 40 dB, and a level equal to PmaxFR sits at the top edge. With
            // PmaxFR 100, a level of 90 is drawn a quarter of Yh down.
            float ScaleY = Yh/40;
            int i, j;

            // The caller's smoothing mode is saved and restored after the curves, so only the
            // curves are anti-aliased.
            var smtmode = gr.SmoothingMode;
            gr.SmoothingMode = SmoothingMode.AntiAlias;

            var bShow = false;
            for (i = 0; i < 6; i++)
                if (_bFR[i])
                {
                    bShow = true;
                    break;
                }

            if (!bShow)
            {
                using (var fntMess = new Font("Arial", _nMessFr, FontStyle.Italic))
                {
                    stF.Alignment = StringAlignment.Center;
                    gr.DrawString("Right-click on plane to add", fntMess, Brushes.LightBlue, panFR.Width/2,
                        (panFR.Height/4 + 5),
                        stF);
                    gr.DrawString("frequency response probes", fntMess, Brushes.LightBlue, panFR.Width/2,
                        (panFR.Height/2 + 5),
                        stF);
                }
            }


            for (i = 0; i < 6; i++)
            {
                if (_bFR[i])
                {
                    // расчитываем координаты точек
                    for (j = 0; j < 27; j++)
                    {
                        // Uses the same log mapping as DrawGridFR, so curve points line up with
                        // the grid lines. The 27 levels in row i of _levFR pair with the first 27
                        // _frequency entries.
                        pt[j].X = (float) (CoefX*Math.Log10((double) (_frequency[j]/Fmin)));
                        pt[j].Y = (PmaxFR - _levFR[i, j])*ScaleY;
                    }

                    // находим интерполирующие точки



                    var pX = new PointF[105];

                    // pX holds 105 points: the 27 measured ones at every fourth index and three
                    // interpolated points in each of the 26 gaps, 26*4+1 = 105.
                    for (j = 0; j < 27; j++)
                        pX[j*4] = pt[j];

                    var X1 = new float[27];
                    var Y1 = new float[27];

                    var X2 = new double[27];
                    var Y2 = new double[27];

                    var B = new float[27];
                    var C = new float[27];
                    var D = new float[27];

                    float X, D1;

                    // bUseParamEQ chooses the csplin coefficients; otherwise an Akima spline is
                    // used. Both fill the same pX slots at quarter steps of each gap.
                    if (bUseParamEQ)
                    {
                        for (j = 0; j < 27; j++)
                        {
                            X1[j] = pt[j].X;
                            Y1[j] = pt[j].Y;
                        }

                        var A = new float[27];
                        csplin(27, X1, Y1, A, B, C, D);
                        for (j = 0; j < 26; j++)
                        {
                            X = pt[j].X;
                            D1 = (pt[j + 1].X - X)/4;
                            pX[j*4 + 1].X = X + D1;
                            float dx = pX[j*4 + 1].X - X;
                            // Evaluates the csplin piece of gap j at offset dx as A + B·dx +
                            // C·dx²/2 + D·dx³/6, written in nested form.
                            pX[j*4 + 1].Y = A[j] + dx*(B[j] + dx*(C[j]/2 + dx*D[j]/6));

                            pX[j*4 + 2].X = X + 2*D1;
                            dx = pX[j*4 + 2].X - X;
                            pX[j*4 + 2].Y = A[j] + dx*(B[j] + dx*(C[j]/2 + dx*D[j]/6));
                            pX[j*4 + 3].X = X + 3*D1;
                            dx = pX[j*4 + 3].X - X;
                            pX[j*4 + 3].Y = A[j] + dx*(B[j] + dx*(C[j]/2 + dx*D[j]/6));
                        }
                    }
                    else
                    {
                        for (j = 0; j < 27; j++)
                        {
                            X2[j] = pt[j].X;
                            Y2[j] = pt[j].Y;
                        }
                        var inter = new Spline1Dinterpolant();

                        // The Akima spline passes through every measured point, and Spline1Dcalc
                        // finds the gap for each sample on its own.
                        Spline1Dbuildakima(X2, Y2, 27, ref inter);
                        for (j = 0; j < 26; j++)
                        {
                            float Xd;
                            Xd = pt[j].X;
                            D1 = (pt[j + 1].X - Xd)/4;
                            pX[j*4 + 1].X = Xd + D1;
                            pX[j*4 + 1].Y = (float)Spline1Dcalc(ref inter, pX[j*4 + 1].X);

                            pX[j*4 + 2].X = Xd + 2*D1;
                            pX[j*4 + 2].Y = (float)Spline1Dcalc(ref inter, pX[j*4 + 2].X);

                            pX[j*4 + 3].X = Xd + 3*D1;
                            pX[j*4 + 3].Y = (float)Spline1Dcalc(ref inter, pX[j*4 + 3].X);
                        }
                    }

                    using (Pen pen = new Pen(clrFR[i]))
                    {
                        pen.Width = 2.0f;
                        // DrawLines joins all 105 points, in order, into one connected polyline.
                        gr.DrawLines(pen, pX);
                    }
                }
            }

            gr.SmoothingMode = smtmode;

            pt = null;

            // The marker uses the colour of curve NumCurve. Its vertical line goes at _fmark on
            // the log scale, and its horizontal line at that curve's level at index Nmark.
            if (bShowMarker)
            {
                float xx = (float) (CoefX*Math.Log10((double) (_fmark/Fmin)));
                using (Pen pen = new Pen(clrFR[NumCurve]))
                {
                    gr.DrawLine(pen, new PointF(xx, 0), new PointF(xx, panFR.Height));
                    var yy = (PmaxFR - _levFR[NumCurve, Nmark])*ScaleY;
                    gr.DrawLine(pen, new PointF(0, yy), new PointF(panFR.Width, yy));
                }


                using (Font font = new Font("Arial", _nFRsize))
                {
                    stF.Alignment = StringAlignment.Near;
                    string str;
                    // Frequencies from 1000 up are shown in kHz, so 2500 becomes 2.5 kHz, while
                    // 800 stays in Hz.
                    if (_fmark >= 1000)
                    {
                        float kG = _fmark/1000f;
                        str = "F = " + kG + " kHz,";
                    }
                    else
                    {
                        str = "F = " + _fmark + " Hz,";
                    }

                    int Y0 = 0;

                    // The readout sits at the top edge when bLegendTop is set, otherwise 20 pixels
                    // above the bottom.
                    if (!bLegendTop)
                        Y0 = panFR.Height - 20;

                    gr.DrawString(str, font, Brushes.Black, panFR.Width - 140,
                        Y0, stF);
                    gr.DrawString("P = " + _levFR[NumCurve, Nmark].ToString(Form01) + " dB", font,
                        Brushes.Black, panFR.Width - 70, Y0, stF);
                }
            }
        }  //  DrawFR
        #endregion

        #region Spline calls
        /// <summary>
        /// Evaluates a spline built by Spline1Dbuildhermite at x. A binary search narrows [i1, i2]
        /// until the two are neighbours. For c.X = {0, 1, 2, 3} and x = 1.5, j 1 moves i1 to 1 and
        /// j 2 moves i2 to 2, so the piece starting at 1 is evaluated at offset 0.5. Values below
        /// c.X[1] use the first piece and values above the last knot use the last piece, extending
        /// its cubic. c.X must be ascending and N at least 2.
        /// </summary>
        public static double Spline1Dcalc(ref LAC.Spline1Dinterpolant c, double x)
        {
            int j;

            // ищем интервал, в котором находится X, используя бинарный поиск
            int i1 = 0;
            int i2 = c.N - 2 + 1;
            while (i1 != i2 - 1)
            {
                j = (i1 + i2)/2;
                if (c.X[j] >= x)
                    i2 = j;
                else
                    i1 = j;
            }
            // вычисляем
            x -= c.X[i1];
            j = 4*i1;
            // Coefficients sit four per piece in c.C, lowest power first, and are applied in
            // nested form to the offset from the piece's start.
            return c.C[j + 0] + x*(c.C[j + 1] + x*(c.C[j + 2] + x*c.C[j + 3]));
        }

        /// <summary>
        /// Builds an Akima spline through n points with strictly increasing x. The slope of each
        /// gap goes into m and the absolute change between neighbouring slopes into d. Each
        /// interior node's derivative is the mean of its two neighbouring slopes, each weighted by
        /// the change on the far side, which limits overshoot near sudden jumps. The inputs are
        /// cloned, so the caller's arrays stay unchanged.
        /// </summary>
        public static void Spline1Dbuildakima(double[] x, double[] y, int n, ref LAC.Spline1Dinterpolant c)
        {
            x = (double[])x.Clone();
            y = (double[])y.Clone();
            int i;
            double[] m;
            double[] d;
            double[] mx;

            // Строим акимовский сплайн : вычисляем производные
            d = new double[n - 1];
            m = new double[n - 1];
            for (i = 0; i <= n - 2; i++)
            {
                m[i] = (y[i + 1] - y[i]) / (x[i + 1] - x[i]);
            }
            for (i = 1; i <= n - 2; i++)
            {
                d[i] = Math.Abs(m[i] - m[i - 1]);
            }
            mx = new double[n];
            for (i = 2; i <= n - 3; i++)
            {
                // When both weights are zero, as on a straight run, the two slopes are averaged by
                // gap length instead, which avoids dividing by zero.
                if (Math.Abs(d[i - 1]) + Math.Abs(d[i + 1]) != 0)
                {
                    mx[i] = (d[i + 1] * m[i - 1] + d[i - 1] * m[i]) / (d[i + 1] + d[i - 1]);
                }
                else
                {
                    mx[i] = ((x[i + 1] - x[i]) * m[i - 1] + (x[i] - x[i - 1]) * m[i]) / (x[i + 1] - x[i - 1]);
                }
            }
            // The loop covers nodes 2 to n-3, so nodes 0, 1, n-2 and n-1 (0, 1, 25 and 26 for n =
            // 27) take their derivatives from the parabola through the three end points.
            mx[0] = Diffthreepoint(x[0], x[0], y[0], x[1], y[1], x[2], y[2]);
            mx[1] = Diffthreepoint(x[1], x[0], y[0], x[1], y[1], x[2], y[2]);
            mx[n - 2] = Diffthreepoint(x[n - 2], x[n - 3], y[n - 3], x[n - 2], y[n - 2], x[n - 1], y[n - 1]);
            mx[n - 1] = Diffthreepoint(x[n - 1], x[n - 3], y[n - 3], x[n - 2], y[n - 2], x[n - 1], y[n - 1]);

            // Строим сплайн Эрмита
            Spline1Dbuildhermite(x, y, mx, n, ref c);
        }

        /// <summary>
        /// Builds a cubic Hermite spline: on each gap a cubic matches y and the given derivative d
        /// at both ends. Knots go into c.X and four coefficients per gap into c.C, the layout
        /// Spline1Dcalc reads. For example, y going from 0 to 1 over h = 1 with both derivatives 0
        /// gives coefficients 0, 0, 3, -2, so 3t²-2t³ rises from 0 to 1.
        /// </summary>
        public static void Spline1Dbuildhermite(double[] x, double[] y, double[] d, int n, ref LAC.Spline1Dinterpolant c)
        {
            x = (double[])x.Clone();
            y = (double[])y.Clone();
            d = (double[])d.Clone();

            c.X = new double[n];
            c.C = new double[4 * (n - 1)];
            c.Periodic = false;
            c.K = 3;
            c.N = n;
            int i;


            // Создаём сплайн
            for (i = 0; i <= n - 1; i++)
            {
                c.X[i] = x[i];
            }
            for (i = 0; i <= n - 2; i++)
            {
                double h = x[i + 1] - x[i];
                double deltaxx = h * h;
                double deltaxxx = h * deltaxx;

                c.C[4 * i + 0] = y[i];
                c.C[4 * i + 1] = d[i];
                // These two terms make the cubic reach y[i+1] with slope d[i+1] at the gap's end.
                // x must be strictly increasing, or h² and h³ are zero.
                c.C[4 * i + 2] = (3 * (y[i + 1] - y[i]) - 2 * d[i] * h - d[i + 1] * h) / deltaxx;
                c.C[4 * i + 3] = (2 * (y[i] - y[i + 1]) + d[i] * h + d[i + 1] * h) / deltaxxx;
            }
        }

        /// <summary>
        /// Returns the derivative at t of the parabola f0 + b·t + a·t² through (x0, f0), (x1, f1),
        /// (x2, f2), with coordinates shifted so that x0 is 0. For the points (0,0), (1,1), (2,4)
        /// it gives a = 1 and b = 0, and a derivative of 4 at t = 2. The three x values must be
        /// distinct.
        /// </summary>
        private static double Diffthreepoint(double t, double x0, double f0, double x1, double f1, double x2, double f2)
        {
            // Вычисляем формулы, используя интерполирующий многочлен, проходящий через выбранные точки
            t -= x0;
            x1 -= x0;
            x2 -= x0;
            double a = (f2 - f0 - x2 / x1 * (f1 - f0)) / (x2 * x2 - x1 * x2);
            double b = (f1 - f0 - a * x1 * x1) / x1;
            return 2 * a * t + b;
        }

        #endregion
    }  // class LAC

}
