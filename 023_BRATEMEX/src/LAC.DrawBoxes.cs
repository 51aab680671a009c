/*
 * Draws a scaled side view of the loudspeaker array into a given rectangle. It first fits world
 * coordinates to the frame and works out a pixels-per-unit scale. It then draws, in this order,
 * each box outline, the adapter frames, the top, bottom or ground frames, the rigging points, and
 * finally at most one error banner. All geometry comes from per-box coordinate arrays and frame
 * fields filled elsewhere on the form. This method only maps them with screen x = (x - _xminPl) *
 * scale + left and screen y = (_ymaxPl - y) * scale + top. While drawing, it also stores _xminPl
 * and _ymaxPl, sets bBoxError and calls DataChanged when an adapter check fails; that flag then
 * picks the banner text at the end of the same call.
 */
using System;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Windows.Forms;
using EQGraphControl;
using BRATEMEX.Properties;
namespace BRATEMEX
{
    public partial class LAC : System.Windows.Forms.Form, System.IDisposable
    {
        /// <summary>
        /// Draws a center array.
        /// </summary>
        /// <param name="gr"> Graphics context used to draw.
        /// </param>
        /// <param name="rect"> Destination rectangle for scaling the array.
        /// </param>
        private void DrawBoxes(Graphics gr, Rectangle rect)
        {
            // With no boxes the method returns before drawing anything, not even the border, and
            // leaves _xminPl and _ymaxPl as they were.
            if (_nBoxNum == 0)
            {
                return;
            }
            // A single StringFormat serves every label below, so each text block sets its own
            // Alignment just before drawing.
            var drawFormat = new StringFormat();
            // The plotting frame sits 5 px inside rect on every side: the origin moves by 5 and
            // width and height shrink by 10. For example, a 410 by 310 rect at (0, 0) gives a 400
            // by 300 frame starting at (5, 5).
            int frameLineX = 5;
            int frameLineY = 5;
            frameLineX += rect.Location.X;
            frameLineY += rect.Location.Y;
            int i;
            int frmHgt = rect.Height - 10;
            int frmWth = rect.Width - 10;
            // A thin half-pixel black border marks the plotting frame; the pen is disposed as soon
            // as the border is drawn.
            using (Pen blackPen = new Pen(Color.Black, 0.5f))
            {
                gr.DrawRectangle(blackPen, frameLineX, frameLineY, frmWth, frmHgt);
            }
            float hgt;
            float depth;
            // local variables
            float ymin, divXMax, divYMax, scale;
            float x1, y1;
            float x2, y2;
            float x3, y3;
            float x4, y4;
            // good idea - shows extra room around plot
            if (UnitsFeet)
            {
                // In feet mode the fit adds 4 units of height and 2 of depth around the array, and
                // world y = 3 maps to the top edge. In the other unit mode the margins are 1.6 and
                // 0.8, with y = 1 at the top. The padded hgt and depth only feed the fit below.
                hgt = ArrayHeight + 4f;
                depth = ArrayDepth + 2f;
                _ymaxPl = 3f;
            }
            else
            {
                hgt = ArrayHeight + 1.6f;
                depth = ArrayDepth + 0.8f;
                _ymaxPl = 1f;
            }
            // Pixels per world unit along each axis. Example: frame 400 by 300, feet, ArrayHeight
            // 20 and ArrayDepth 6 give hgt 24 and depth 8, so divYMax = 300 / 24 = 12.5 and
            // divXMax = 400 / 8 = 50.
            divYMax = frmHgt / hgt;
            divXMax = frmWth / depth;
            // The smaller ratio becomes the uniform scale, so the padded array fits both ways
            // without distortion, and the left world edge is placed to suit the limiting axis.
            if (divYMax > divXMax)
            {
                scale = divXMax;
                // When width limits the fit, the left edge sits one unit before -ArrayDepth,
                // measured from XDmax.
                _xminPl = -ArrayDepth - 1f + XDmax;
            }
            else
            {
                scale = divYMax;
                // When height limits the fit, the spare width is split evenly. Example: with scale
                // 12.5, frmWth / scale = 32, so _xminPl = -(6 + 32) / 2 + XDmax = XDmax - 19.
                _xminPl = -(ArrayDepth + frmWth / scale) / 2f + XDmax;
            }
            // First pass: the box outlines, one pen whose colour is changed per box.
            using (Pen redPen = new Pen(Color.Red))
            {
                redPen.Width = 1;
                redPen.DashCap = DashCap.Flat;
                for (i = 0; i < _nBoxNum; i++)
                {
                    // Flown: a box whose adapter is Null is drawn blue, any other box red.
                    if (_clusterType == ClusterType.Flown)
                    {
                        redPen.Color = nAdapter[i] == AdapterFrame.Null ? Color.Blue : Color.Red;
                    }
                    else if (_clusterType == ClusterType.GroundStack)
                    {
                        // GroundStack: the colour changes only when the next box's adapter is
                        // Null, blue if this box is also Null and red otherwise. Otherwise the pen
                        // keeps the colour left by the previous box, which starts as red; the last
                        // box never changes it.
                        if (i < _nBoxNum - 1)
                        {
                            if (nAdapter[i + 1] == AdapterFrame.Null)
                            {
                                redPen.Color = nAdapter[i] == AdapterFrame.Null ? Color.Blue : Color.Red;
                            }
                        }
                    }
                    else
                    {
                        redPen.Color = Color.Red;
                    }
                    // These five VTX types get a cabinet outline with a bent baffle instead of a
                    // plain quadrilateral.
                    if (_dataTM[i] == BoxTypes.VTX_A00 || _dataTM[i] == BoxTypes.VTX_V25_CS ||
                        _dataTM[i] == BoxTypes.VTX_V25_II || _dataTM[i] == BoxTypes.VTX_V25_II_CS ||
                        _dataTM[i] == BoxTypes.VTX_S28)
                    {
                        // The angle goes straight into Math.Cos and Math.Sin, so it is taken as
                        // radians.
                        float ang = Boxes[i].Actual_pointing_angle;
                        // The baffle offset is 6.5 / 24 ≈ 0.271 in the drawing units, divided by
                        // M2Ft when _nUnits is 2.
                        float hgtFront = 6.5f / 24f;
                        if (_nUnits == 2)
                        {
                            hgtFront /= M2Ft;
                        }
                        // Each world point is mapped with the shared formula; y is subtracted from
                        // _ymaxPl so larger world y appears higher on screen. Example: y = 0 with
                        // _ymaxPl 3 and scale 12.5 lands 37.5 px below the frame top.
                        x1 = (_boxTopX[i] - _xminPl) * scale + frameLineX;
                        x2 = (_boxBottomX[i] - _xminPl) * scale + frameLineX;
                        y1 = (_ymaxPl - _boxTopY[i]) * scale + frameLineY;
                        y2 = (_ymaxPl - _boxBottomY[i]) * scale + frameLineY;
                        gr.DrawLine(redPen, x1, y1, x2, y2);
                        //Draw baffle
                        if (_bdat.bOrientation[i])
                        {
                            // towards audience
                            float xBaf = (float)(_boxTopX[i] - hgtFront * Math.Cos(ang));
                            // With bOrientation set, the bend point is the top front corner moved
                            // by hgtFront along (-cos, +sin). For example, ang = 0 gives (topX -
                            // 0.271, topY). Lines run from the top corner to the bend point and on
                            // to _xb3/_yb3; the bottom repeats this with _xb4/_yb4.
                            float yBaf = (float)(_boxTopY[i] + hgtFront * Math.Sin(ang));
                            x3 = (xBaf - _xminPl) * scale + frameLineX;
                            y3 = (_ymaxPl - yBaf) * scale + frameLineY;
                            gr.DrawLine(redPen, x1, y1, x3, y3);
                            x4 = (_xb3[i] - _xminPl) * scale + frameLineX;
                            y4 = (_ymaxPl - _yb3[i]) * scale + frameLineY;
                            gr.DrawLine(redPen, x3, y3, x4, y4);
                            // Bottom
                            float xBafBot = (float)(_boxBottomX[i] - hgtFront * Math.Cos(ang));
                            // yBaf is reused for the bottom bend point, while the bottom x gets
                            // its own variable.
                            yBaf = (float)(_boxBottomY[i] + hgtFront * Math.Sin(ang));
                            float x2bot = (xBafBot - _xminPl) * scale + frameLineX;
                            float y2bot = (_ymaxPl - yBaf) * scale + frameLineY;
                            gr.DrawLine(redPen, x2, y2, x2bot, y2bot);
                            float x3bot = (_xb4[i] - _xminPl) * scale + frameLineX;
                            float y3bot = (_ymaxPl - _yb4[i]) * scale + frameLineY;
                            gr.DrawLine(redPen, x2bot, y2bot, x3bot, y3bot);
                            // Baf Rear
                            gr.DrawLine(redPen, x4, y4, x3bot, y3bot);
                        }
                        else
                        {
                            // towards stack
                            x3 = (_xb3[i] - _xminPl) * scale + frameLineX;
                            // Without bOrientation, the bend points are taken from the rear
                            // corners _xb3 and _xb4 instead, moved the opposite way along (+cos,
                            // -sin). Each front corner then joins its bend point, which joins the
                            // matching rear corner, and a rear line closes the outline.
                            y3 = (_ymaxPl - _yb3[i]) * scale + frameLineY;
                            x4 = (_xb4[i] - _xminPl) * scale + frameLineX;
                            y4 = (_ymaxPl - _yb4[i]) * scale + frameLineY;
                            // Example: ang = 0 puts the upper bend point at (_xb3 + hgtFront,
                            // _yb3), level with the rear corner and toward the front.
                            float xBaf = (float)(_xb3[i] + hgtFront * Math.Cos(ang));
                            float yBaf = (float)(_yb3[i] - hgtFront * Math.Sin(ang));
                            float xBaf0 = (xBaf - _xminPl) * scale + frameLineX;
                            float yBaf0 = (_ymaxPl - yBaf) * scale + frameLineY;
                            gr.DrawLine(redPen, x1, y1, xBaf0, yBaf0);
                            gr.DrawLine(redPen, xBaf0, yBaf0, x3, y3);
                            // Bottom
                            float xBafBot = (float)(_xb4[i] + hgtFront * Math.Cos(ang));
                            yBaf = (float)(_yb4[i] - hgtFront * Math.Sin(ang));
                            float xBaf0bot = (xBafBot - _xminPl) * scale + frameLineX;
                            float yBaf0bot = (_ymaxPl - yBaf) * scale + frameLineY;
                            gr.DrawLine(redPen, x2, y2, xBaf0bot, yBaf0bot);
                            gr.DrawLine(redPen, xBaf0bot, yBaf0bot, x4, y4);
                            //Baf Rear
                            gr.DrawLine(redPen, x3, y3, x4, y4);
                        }
                    }
                    else if (_dataTM[i] == BoxTypes.VTX_V20)
                    {
                        // VTX_V20 always draws the front-side bend shape of the bOrientation case,
                        // with a smaller offset of 0.2225 and no orientation check.
                        float ang = Boxes[i].Actual_pointing_angle;
                        float hgtFront = 0.2225f;
                        if (_nUnits == 2)
                        {
                            hgtFront /= M2Ft;
                        }
                        x1 = (_boxTopX[i] - _xminPl) * scale + frameLineX;
                        x2 = (_boxBottomX[i] - _xminPl) * scale + frameLineX;
                        y1 = (_ymaxPl - _boxTopY[i]) * scale + frameLineY;
                        y2 = (_ymaxPl - _boxBottomY[i]) * scale + frameLineY;
                        gr.DrawLine(redPen, x1, y1, x2, y2);
                        float xBaf = (float)(_boxTopX[i] - hgtFront * Math.Cos(ang));
                        float yBaf = (float)(_boxTopY[i] + hgtFront * Math.Sin(ang));
                        x3 = (xBaf - _xminPl) * scale + frameLineX;
                        y3 = (_ymaxPl - yBaf) * scale + frameLineY;
                        gr.DrawLine(redPen, x1, y1, x3, y3);
                        x4 = (_xb3[i] - _xminPl) * scale + frameLineX;
                        y4 = (_ymaxPl - _yb3[i]) * scale + frameLineY;
                        gr.DrawLine(redPen, x3, y3, x4, y4);
                        float xBafBot = (float)(_boxBottomX[i] - hgtFront * Math.Cos(ang));
                        yBaf = (float)(_boxBottomY[i] + hgtFront * Math.Sin(ang));
                        float x2bot = (xBafBot - _xminPl) * scale + frameLineX;
                        float y2bot = (_ymaxPl - yBaf) * scale + frameLineY;
                        gr.DrawLine(redPen, x2, y2, x2bot, y2bot);
                        float x3bot = (_xb4[i] - _xminPl) * scale + frameLineX;
                        float y3bot = (_ymaxPl - _yb4[i]) * scale + frameLineY;
                        gr.DrawLine(redPen, x2bot, y2bot, x3bot, y3bot);
                        gr.DrawLine(redPen, x4, y4, x3bot, y3bot);
                    }
                    else
                    {
                        // Every other box type is a plain quadrilateral: front edge top to bottom,
                        // top edge to _xb3, bottom edge to _xb4, and a rear edge between them.
                        x1 = (_boxTopX[i] - _xminPl) * scale + frameLineX;
                        y1 = (_ymaxPl - _boxTopY[i]) * scale + frameLineY;
                        x2 = (_boxBottomX[i] - _xminPl) * scale + frameLineX;
                        y2 = (_ymaxPl - _boxBottomY[i]) * scale + frameLineY;
                        gr.DrawLine(redPen, x1, y1, x2, y2);
                        x3 = (_xb3[i] - _xminPl) * scale + frameLineX;
                        y3 = (_ymaxPl - _yb3[i]) * scale + frameLineY;
                        gr.DrawLine(redPen, x1, y1, x3, y3);
                        x4 = (_xb4[i] - _xminPl) * scale + frameLineX;
                        y4 = (_ymaxPl - _yb4[i]) * scale + frameLineY;
                        gr.DrawLine(redPen, x2, y2, x4, y4);
                        gr.DrawLine(redPen, x3, y3, x4, y4);
                        // Boxes flagged in bDP get a second quadrilateral from the XDPb/YDPb
                        // corners. This overwrites x1..y4, and those values are what the error
                        // label below is positioned from.
                        if (bDP[i])
                        {
                            x1 = (XDPb1[i] - _xminPl) * scale + frameLineX;
                            x2 = (XDPb2[i] - _xminPl) * scale + frameLineX;
                            y1 = (_ymaxPl - YDPb1[i]) * scale + frameLineY;
                            y2 = (_ymaxPl - YDPb2[i]) * scale + frameLineY;
                            gr.DrawLine(redPen, x1, y1, x2, y2);
                            x3 = (XDPb3[i] - _xminPl) * scale + frameLineX;
                            y3 = (_ymaxPl - YDPb3[i]) * scale + frameLineY;
                            gr.DrawLine(redPen, x1, y1, x3, y3);
                            x4 = (XDPb4[i] - _xminPl) * scale + frameLineX;
                            y4 = (_ymaxPl - YDPb4[i]) * scale + frameLineY;
                            gr.DrawLine(redPen, x2, y2, x4, y4);
                            gr.DrawLine(redPen, x3, y3, x4, y4);
                        }
                    }
                    // Adapter Frame messages
                    if (_clusterType == ClusterType.Flown)
                    {
                        // Flown: a Null adapter on this very box is an error. The label goes 5 px
                        // right of whichever of x1 and x2 is further right, vertically halfway
                        // between y1 and y2, using the coordinates the outline branch left behind.
                        if (nAdapter[i] == AdapterFrame.Null)
                        {
                            using (var myFont = new Font("Arial", 10, FontStyle.Bold))
                            {
                                drawFormat.Alignment = StringAlignment.Near;
                                float xTop = x1;
                                if (x2 > x1)
                                {
                                    xTop = x2;
                                }
                                // Only the visible text depends on _bShowError; the error flag and
                                // DataChanged happen either way.
                                if (_bShowError)
                                {
                                    gr.DrawString("ERROR!", myFont,
                                        Brushes.Red, new PointF(xTop + 5f, y1 + (y2 - y1) / 2f), drawFormat);
                                }
                            }
                            // bBoxError feeds the banner choice at the end of this method, and
                            // DataChanged is called once per flagged box on every repaint.
                            bBoxError = true;
                            DataChanged();
                        }
                    }
                    else if (_clusterType == ClusterType.GroundStack)
                    {
                        // GroundStack: box i is flagged when the next box has a Null adapter, so
                        // the last box is never flagged here.
                        if (i < _nBoxNum - 1)
                        {
                            if (nAdapter[i + 1] == AdapterFrame.Null)
                            {
                                using (var myFont = new Font("Arial", 10, FontStyle.Bold))
                                {
                                    drawFormat.Alignment = StringAlignment.Near;
                                    float xTop = x1;
                                    if (x2 > x1)
                                    {
                                        xTop = x2;
                                    }
                                    if (_bShowError)
                                    {
                                        gr.DrawString("ERROR!", myFont,
                                            Brushes.Red, new PointF(xTop + 5f, y1 + (y2 - y1) / 2f), drawFormat);
                                    }
                                }
                                bBoxError = true;
                                DataChanged();
                            }
                        }
                    }
                }
            }
            // A second pass runs after all boxes, so the black adapter outlines are drawn over the
            // red and blue box lines.
            using (Pen blackPen = new Pen(Color.Black))
            {
                blackPen.DashCap = DashCap.Flat;
                for (i = 0; i < _nBoxNum; i++)
                {
                    // Any adapter other than None, Null included, gets an outline from its four
                    // corner arrays in the same edge order as the boxes.
                    if (nAdapter[i] != AdapterFrame.None)
                    {
                        x1 = (XbAdFr1[i] - _xminPl) * scale + frameLineX;
                        x2 = (XbAdFr2[i] - _xminPl) * scale + frameLineX;
                        y1 = (_ymaxPl - YbAdFr1[i]) * scale + frameLineY;
                        y2 = (_ymaxPl - YbAdFr2[i]) * scale + frameLineY;
                        gr.DrawLine(blackPen, x1, y1, x2, y2);
                        x3 = (XbAdFr3[i] - _xminPl) * scale + frameLineX;
                        y3 = (_ymaxPl - YbAdFr3[i]) * scale + frameLineY;
                        gr.DrawLine(blackPen, x1, y1, x3, y3);
                        x4 = (XbAdFr4[i] - _xminPl) * scale + frameLineX;
                        y4 = (_ymaxPl - YbAdFr4[i]) * scale + frameLineY;
                        gr.DrawLine(blackPen, x2, y2, x4, y4);
                        gr.DrawLine(blackPen, x3, y3, x4, y4);
                        // V20_DF adds a closed six-point outline through XbAdFrPl points 0 to 5,
                        // plus two separate segments, 6 to 7 and 8 to 9. These arrays are indexed
                        // by point, not by box, so every V20_DF box draws the same shape.
                        if (nAdapter[i] == AdapterFrame.V20_DF)
                        {
                            float xPl0 = (XbAdFrPl[0] - _xminPl) * scale + frameLineX;
                            float yPl0 = (_ymaxPl - YbAdFrPl[0]) * scale + frameLineY;
                            x2 = (XbAdFrPl[1] - _xminPl) * scale + frameLineX;
                            y2 = (_ymaxPl - YbAdFrPl[1]) * scale + frameLineY;
                            gr.DrawLine(blackPen, xPl0, yPl0, x2, y2);
                            x1 = (XbAdFrPl[2] - _xminPl) * scale + frameLineX;
                            y1 = (_ymaxPl - YbAdFrPl[2]) * scale + frameLineY;
                            gr.DrawLine(blackPen, x2, y2, x1, y1);
                            x2 = (XbAdFrPl[3] - _xminPl) * scale + frameLineX;
                            y2 = (_ymaxPl - YbAdFrPl[3]) * scale + frameLineY;
                            gr.DrawLine(blackPen, x1, y1, x2, y2);
                            x1 = (XbAdFrPl[4] - _xminPl) * scale + frameLineX;
                            y1 = (_ymaxPl - YbAdFrPl[4]) * scale + frameLineY;
                            gr.DrawLine(blackPen, x2, y2, x1, y1);
                            x2 = (XbAdFrPl[5] - _xminPl) * scale + frameLineX;
                            y2 = (_ymaxPl - YbAdFrPl[5]) * scale + frameLineY;
                            gr.DrawLine(blackPen, x1, y1, x2, y2);
                            gr.DrawLine(blackPen, xPl0, yPl0, x2, y2);
                            x1 = (XbAdFrPl[6] - _xminPl) * scale + frameLineX;
                            y1 = (_ymaxPl - YbAdFrPl[6]) * scale + frameLineY;
                            x2 = (XbAdFrPl[7] - _xminPl) * scale + frameLineX;
                            y2 = (_ymaxPl - YbAdFrPl[7]) * scale + frameLineY;
                            blackPen.Width = 1;
                            gr.DrawLine(blackPen, x1, y1, x2, y2);
                            x1 = (XbAdFrPl[8] - _xminPl) * scale + frameLineX;
                            y1 = (_ymaxPl - YbAdFrPl[8]) * scale + frameLineY;
                            x2 = (XbAdFrPl[9] - _xminPl) * scale + frameLineX;
                            y2 = (_ymaxPl - YbAdFrPl[9]) * scale + frameLineY;
                            blackPen.Width = 1;
                            gr.DrawLine(blackPen, x1, y1, x2, y2);
                        }
                        // Only the three VT4800 kinds get a text label, placed 10 px right of
                        // corner 1 of their adapter frame, with its top at that corner's height.
                        using (var myFont = new Font("Arial", 9))
                        {
                            drawFormat.Alignment = StringAlignment.Near;
                            if (nAdapter[i] == AdapterFrame.VT4800_UA)
                            {
                                gr.DrawString("VT4800-UA", myFont, Brushes.Black, new PointF(x1 + 10f, y1), drawFormat);
                            }
                            else if (nAdapter[i] == AdapterFrame.VT4800_DA)
                            {
                                gr.DrawString("VT4800-DA", myFont, Brushes.Black, new PointF(x1 + 10f, y1), drawFormat);
                            }
                            else if (nAdapter[i] == AdapterFrame.VT4800_CA)
                            {
                                gr.DrawString("VT4800-CA", myFont, Brushes.Black, new PointF(x1 + 10f, y1), drawFormat);
                            }
                        }
                    }
                }
            }
            // One four-point buffer is reused for each generic frame outline below.
            PointF[] ffpl = new PointF[4];
            // Frames and rigging marks depend on the cluster type; any other type gets neither.
            if (_clusterType == ClusterType.Flown)
            {
                // Top frame
                if (RiggingTop > Rigging.No_Frame)
                {
                    // The dispatch relies on the declaration order of Rigging: each range of enum
                    // values picks one top-frame helper, and everything else falls through to the
                    // generic outline.
                    if (RiggingTop >= Rigging.VTX_V25_AF_I && RiggingTop <= Rigging.VTX_V25_PB)
                    {
                        DrawTopAFT_V25(gr, scale, frameLineX, frameLineY);
                    }                    
                    else if (RiggingTop >= Rigging.VTX_V20_AF_I && RiggingTop <= Rigging.VTX_V20_PB_I)
                    {
                        DrawTopAFT_V20_N(gr, scale, frameLineX, frameLineY);
                    }
                    else if (RiggingTop >= Rigging.VTX_V20_AF_III && RiggingTop <= Rigging.VTX_V20_DF_EB)
                    {
                        DrawTopAFT_V20(gr, scale, frameLineX, frameLineY);
                    }
                    else
                    {
                        // The generic top frame is a closed polygon through corners 1, 2, 5 and 4,
                        // in that order.
                        using (Pen grTop = new Pen(Color.Black))
                        {
                            grTop.DashCap = DashCap.Flat;
                            // hgt and depth are reused here as plain x and y scratch values for
                            // each corner.
                            hgt = TopFrameX1;
                            depth = TopFrameY1;
                            ffpl[0] = new PointF((hgt - _xminPl) * scale + frameLineX,
                                (_ymaxPl - depth) * scale + frameLineY);
                            hgt = TopFrameX2;
                            depth = TopFrameY2;
                            ffpl[1] = new PointF((hgt - _xminPl) * scale + frameLineX,
                                (_ymaxPl - depth) * scale + frameLineY);
                            hgt = TopFrameX5;
                            depth = TopFrameY5;
                            ffpl[2] = new PointF((hgt - _xminPl) * scale + frameLineX,
                                (_ymaxPl - depth) * scale + frameLineY);
                            hgt = TopFrameX4;
                            depth = TopFrameY4;
                            ffpl[3] = new PointF((hgt - _xminPl) * scale + frameLineX,
                                (_ymaxPl - depth) * scale + frameLineY);
                            gr.DrawPolygon(grTop, ffpl);
                        }
                    }
                }
                // Bottom frame
                if (RiggingTop > Rigging.No_Frame && RiggingBot > Rigging.No_Frame)
                {
                    // A bottom frame is drawn only when the top is framed as well. The
                    // type-specific helper runs first, chosen by range; VTX_V25_PB itself is
                    // outside the first range here and reaches the DrawPB_V25 branch.
                    if (RiggingBot >= Rigging.VTX_V25_AF_I && RiggingBot < Rigging.VTX_V25_PB)
                    {
                        DrawBottomAFT_V25(gr, scale, frameLineX, frameLineY);
                    }
                    else if (RiggingBot >= Rigging.VTX_V20_AF_I && RiggingBot <= Rigging.VTX_V20_PB_I)
                    {
                        DrawBottomAFT_V20_N(gr, scale, frameLineX, frameLineY);
                    }
                    else if (RiggingBot >= Rigging.VTX_V20_AF_III && RiggingBot <= Rigging.VTX_V20_DF_EB)
                    {
                        DrawBottomAFT_V20(gr, scale, frameLineX, frameLineY);
                    }
                    else if (RiggingBot == Rigging.VTX_V20_PB || RiggingBot == Rigging.VTX_V20_PB_EB)
                    {
                        DrawPB_V20(gr, scale, frameLineX, frameLineY);
                    }
                    else if (RiggingBot == Rigging.VTX_V25_PB || RiggingBot == Rigging.VTX_V25_PB_AF || RiggingBot == Rigging.VTX_V25_PB_EB)
                    {
                        DrawPB_V25(gr, scale, frameLineX, frameLineY);
                    }
                    // The generic bottom polygon through corners 1, 2, 5 and 4 is drawn after
                    // whichever helper ran, including when none matched.
                    using (Pen grB = new Pen(Color.Black))
                    {
                        grB.DashCap = DashCap.Flat;
                        hgt = BottomFrameX1;
                        depth = BottomFrameY1;
                        ffpl[0] = new PointF((hgt - _xminPl) * scale + frameLineX,
                            (_ymaxPl - depth) * scale + frameLineY);
                        hgt = BottomFrameX2;
                        depth = BottomFrameY2;
                        ffpl[1] = new PointF((hgt - _xminPl) * scale + frameLineX,
                            (_ymaxPl - depth) * scale + frameLineY);
                        hgt = BottomFrameX5;
                        depth = BottomFrameY5;
                        ffpl[2] = new PointF((hgt - _xminPl) * scale + frameLineX,
                            (_ymaxPl - depth) * scale + frameLineY);
                        hgt = BottomFrameX4;
                        depth = BottomFrameY4;
                        ffpl[3] = new PointF((hgt - _xminPl) * scale + frameLineX,
                            (_ymaxPl - depth) * scale + frameLineY);
                        gr.DrawPolygon(grB, ffpl);
                    }
                }
                // Hole dots are drawn only for top riggings ordered before VTX_V25_AF_I.
                if (RiggingTop > Rigging.No_Frame && RiggingTop < Rigging.VTX_V25_AF_I)
                {
                    // Dot count: 11 by default, 6 for an SF top over no frame or another SF, 9
                    // when the first box is VT4886 or VT4883, and 7 for those boxes with an SF
                    // top. The box-type rule overrides the SF-only rule.
                    int ii = 11;
                    if (RiggingTop == Rigging.SF)
                    {
                        if (RiggingBot == Rigging.No_Frame || RiggingBot == Rigging.SF)
                        {
                            ii = 6;
                        }
                    }
                    if (_dataTM[0] == BoxTypes.VT4886 || _dataTM[0] == BoxTypes.VT4883)
                    {
                        ii = 9;
                        // SF
                        if (RiggingTop == Rigging.SF)
                        {
                            ii = 7;
                        }
                    }
                    if (RiggingTop == Rigging.VTX_V25_AF_I)
                    {
                        ii = 10;
                    }
                    using (Pen grB = new Pen(Color.Black))
                    {
                        for (i = 0; i < ii; i++)
                        {
                            // Each dot is a 3 by 3 px filled circle whose box starts 1 px up and
                            // left of the mapped point, so it sits roughly centred on it.
                            PointF pntTH = new PointF((THX[i] - _xminPl) * scale + frameLineX - 1f, (_ymaxPl - THY[i]) * scale + frameLineY - 1f);
                            gr.FillEllipse(Brushes.Black, new RectangleF(pntTH, new SizeF(3f, 3f)));
                        }
                    }
                }
            }
            else if (_clusterType == ClusterType.GroundStack)
            {
                // Bottom frame
                if (RiggingBot >= Rigging.VTX_V25_AF_I && RiggingBot < Rigging.VTX_V25_PB)
                {
                    // Ground stacks share the bottom-frame helpers by range; any other framed
                    // bottom uses the generic ground outline, and No_Frame draws nothing.
                    DrawBottomAFT_V25(gr, scale, frameLineX, frameLineY);
                }
                else if (RiggingBot >= Rigging.VTX_V20_AF_I && RiggingBot <= Rigging.VTX_V20_PB_I)
                {
                    DrawBottomAFT_V20_N(gr, scale, frameLineX, frameLineY);
                }
                else if (RiggingBot >= Rigging.VTX_V20_AF_III && RiggingBot <= Rigging.VTX_V20_DF_EB)
                {
                    DrawBottomAFT_V20(gr, scale, frameLineX, frameLineY);
                }
                else if (RiggingBot != Rigging.No_Frame)
                {
                    using (Pen grG = new Pen(Color.Black))
                    {
                        // The ground frame outline follows corners 1 to 4 in order.
                        hgt = GroundFrameX1;
                        depth = GroundFrameY1;
                        ffpl[0] = new PointF((hgt - _xminPl) * scale + frameLineX, (_ymaxPl - depth) * scale + frameLineY);
                        hgt = GroundFrameX2;
                        depth = GroundFrameY2;
                        ffpl[1] = new PointF((hgt - _xminPl) * scale + frameLineX, (_ymaxPl - depth) * scale + frameLineY);
                        hgt = GroundFrameX3;
                        depth = GroundFrameY3;
                        ffpl[2] = new PointF((hgt - _xminPl) * scale + frameLineX, (_ymaxPl - depth) * scale + frameLineY);
                        hgt = GroundFrameX4;
                        depth = GroundFrameY4;
                        ffpl[3] = new PointF((hgt - _xminPl) * scale + frameLineX, (_ymaxPl - depth) * scale + frameLineY);
                        gr.DrawPolygon(grG, ffpl);
                    }
                }
            }
            // Rigging Points on top frame
            if (_clusterType == ClusterType.Flown)
            {
                // rppll is the half-size in pixels of the diamond markers: each has vertices 4 px
                // below, right, above and left of its point.
                int rppll = 4;
                if (RiggingTop > Rigging.No_Frame)
                {
                    using (Pen grRP = new Pen(Color.Blue))
                    {
                        PointF P1, P2;
                        // With the single-point option, one blue axis line is drawn with a marker
                        // at each end. Otherwise there is a front axis and a rear axis, each with
                        // markers at both ends.
                        if (rbSinglePointYes.Checked == true)
                        {
                            P1 = new PointF((SinglePointaxisX1 - _xminPl) * scale + frameLineX, (_ymaxPl - SinglePointaxisY1) * scale + frameLineY);
                            P2 = new PointF((SinglePointaxisX2 - _xminPl) * scale + frameLineX, (_ymaxPl - SinglePointaxisY2) * scale + frameLineY);
                            gr.DrawLine(grRP, P1, P2);
                            PointF[] InvTriangle = new[] {
                                    new PointF(P1.X, P1.Y + rppll),
                                    new PointF(P1.X + rppll, P1.Y),
                                    new PointF(P1.X, P1.Y - rppll),
                                    new PointF(P1.X - rppll,P1.Y)
                                };
                            gr.FillPolygon(Brushes.Blue, InvTriangle);
                            PointF[] InvTriangle2 = new[] {
                                    new PointF(P2.X, P2.Y + rppll),
                                    new PointF(P2.X + rppll, P2.Y),
                                    new PointF(P2.X, P2.Y - rppll),
                                    new PointF(P2.X - rppll,P2.Y)
                                };
                            gr.FillPolygon(Brushes.Blue, InvTriangle2);
                        }
                        else
                        {
                            P1 = new PointF((FrontRigPointaxisX1 - _xminPl) * scale + frameLineX, (_ymaxPl - FrontRigPointaxisY1) * scale + frameLineY);
                            P2 = new PointF((FrontRigPointaxisX2 - _xminPl) * scale + frameLineX, (_ymaxPl - FrontRigPointaxisY2) * scale + frameLineY);
                            gr.DrawLine(grRP, P1, P2);
                            PointF[] InvTriangle = new[] {
                                    new PointF(P1.X, P1.Y + rppll),
                                    new PointF(P1.X + rppll, P1.Y),
                                    new PointF(P1.X, P1.Y - rppll),
                                    new PointF(P1.X - rppll,P1.Y)
                                };
                            gr.FillPolygon(Brushes.Blue, InvTriangle);
                            PointF[] InvTriangle2 = new[] {
                                    new PointF(P2.X, P2.Y + rppll),
                                    new PointF(P2.X + rppll, P2.Y),
                                    new PointF(P2.X, P2.Y - rppll),
                                    new PointF(P2.X - rppll,P2.Y)
                                };
                            gr.FillPolygon(Brushes.Blue, InvTriangle2);
                            P1 = new PointF((RearRigPointaxisX1 - _xminPl) * scale + frameLineX, (_ymaxPl - RearRigPointaxisY1) * scale + frameLineY);
                            P2 = new PointF((RearRigPointaxisX2 - _xminPl) * scale + frameLineX, (_ymaxPl - RearRigPointaxisY2) * scale + frameLineY);
                            PointF[] InvTriangle3 = new[] {
                                    new PointF(P1.X, P1.Y + rppll),
                                    new PointF(P1.X + rppll, P1.Y),
                                    new PointF(P1.X, P1.Y - rppll),
                                    new PointF(P1.X - rppll,P1.Y)
                                };
                            gr.FillPolygon(Brushes.Blue, InvTriangle3);
                            PointF[] InvTriangle4 = new[] {
                                    new PointF(P2.X, P2.Y + rppll),
                                    new PointF(P2.X + rppll, P2.Y),
                                    new PointF(P2.X, P2.Y - rppll),
                                    new PointF(P2.X - rppll,P2.Y)
                                };
                            gr.FillPolygon(Brushes.Blue, InvTriangle4);
                            gr.DrawLine(grRP, P1, P2);
                        }
                        // Extraction boxes
                        if (RiggingBot == Rigging.VTX_V20_PB_EB || RiggingBot == Rigging.VTX_V25_PB_EB ||
                            RiggingBot == Rigging.VTX_V20_DF_EB || RiggingBot == Rigging.VTX_V25_PB_EB)
                        {
                            // Extraction boxes draw a line from the Xpb_eb/Ypb_eb point to hole
                            // 14; the VTX_V25_PB_AF bottom instead joins hole 9 to hole 14.
                            P1 = new PointF((Xpb_eb - _xminPl) * scale + frameLineX, (_ymaxPl - Ypb_eb) * scale + frameLineY);
                            P2 = new PointF((THX[14] - _xminPl) * scale + frameLineX, (_ymaxPl - THY[14]) * scale + frameLineY);
                            gr.DrawLine(grRP, P1, P2);
                        }
                        else if (RiggingBot == Rigging.VTX_V25_PB_AF)
                        {
                            P1 = new PointF((THX[9] - _xminPl) * scale + frameLineX, (_ymaxPl - THY[9]) * scale + frameLineY);
                            P2 = new PointF((THX[14] - _xminPl) * scale + frameLineX, (_ymaxPl - THY[14]) * scale + frameLineY);
                            gr.DrawLine(grRP, P1, P2);
                        }
                        // bag of steel
                        if (RiggingBot == Rigging.VTX_V20_PB_EB || RiggingBot == Rigging.VTX_V25_PB_EB ||
                            RiggingBot == Rigging.VTX_V20_DF_EB)
                        {
                            // The bag circle is centred on its mapped point, with a diameter of
                            // 0.3 world units, divided by M2Ft when _nUnits is 2. Example: scale
                            // 12.5 gives a 3.75 px circle.
                            P1 = new PointF((Xbag - _xminPl) * scale + frameLineX, (_ymaxPl - Ybag) * scale + frameLineY);
                            float wbag = 0.3f * scale;
                            if (_nUnits == 2)
                            {
                                wbag /= M2Ft;
                            }
                            RectangleF ell = new RectangleF(P1.X - wbag / 2f, P1.Y - wbag / 2f, wbag, wbag);
                            gr.FillEllipse(Brushes.Blue, ell);
                        }
                    }
                }
            }
            // Messages
            if (bPBLoadError == true)
            {
                // Only one banner is shown, in priority order: load error, then push force, then
                // box or 86 error. Each first blanks a white band inset 6 px across the top of the
                // PrOut printout area, one eighth of its height. Its position comes from PrOut,
                // not from rect.
                using (var myFont = new Font("Arial", 8, FontStyle.Regular))
                {
                    drawFormat.Alignment = StringAlignment.Center;
                    gr.FillRectangle(Brushes.White,
                        new Rectangle(PrOut.pntPlotPrintout.X + 6, PrOut.pntPlotPrintout.Y + 6,
                            PrOut.panPlotPrintoutWidth - 12,
                            PrOut.panPlotPrintoutHeight / 8));
                    // The first box type picks the second line of the load error text.
                    if (_dataTM[0] == BoxTypes.VTX_V25_CS || _dataTM[0] == BoxTypes.VTX_V25_II_CS)
                    {
                        gr.DrawString(Resources.ErrorMessage4a + "\n" + Resources.ErrorMessage4c,
                            myFont, Brushes.Red,
                            new PointF(PrOut.pntPlotPrintout.X + PrOut.panPlotPrintoutWidth / 2,
                                PrOut.pntPlotPrintout.Y + 8), drawFormat);
                    }
                    else
                    {
                        gr.DrawString(Resources.ErrorMessage4a + "\n" + Resources.ErrorMessage4b,
                            myFont, Brushes.Red,
                            new PointF(PrOut.pntPlotPrintout.X + PrOut.panPlotPrintoutWidth / 2,
                                PrOut.pntPlotPrintout.Y + 8), drawFormat);
                    }
                }
            }
            else if (bPushForce == true)
            {
                using (var myFont = new Font("Arial", 8, FontStyle.Regular))
                {
                    drawFormat.Alignment = StringAlignment.Center;
                    gr.FillRectangle(Brushes.White,
                        new Rectangle(PrOut.pntPlotPrintout.X + 6, PrOut.pntPlotPrintout.Y + 6,
                            PrOut.panPlotPrintoutWidth - 12,
                            PrOut.panPlotPrintoutHeight / 8));
                    gr.DrawString(Resources.ErrorMessage5a + "\n" + Resources.ErrorMessage5b, myFont, Brushes.Red,
                        new PointF(PrOut.pntPlotPrintout.X + PrOut.panPlotPrintoutWidth / 2,
                            PrOut.pntPlotPrintout.Y + 8), drawFormat);
                }
            }
            else if (bBoxError == true || bErr86 == true)
            {
                using (var myFont = new Font("Arial", 9, FontStyle.Regular))
                {
                    drawFormat.Alignment = StringAlignment.Center;
                    gr.FillRectangle(Brushes.White,
                        new Rectangle(PrOut.pntPlotPrintout.X + 6, PrOut.pntPlotPrintout.Y + 6,
                            PrOut.panPlotPrintoutWidth - 12,
                            PrOut.panPlotPrintoutHeight / 8));
                    // The 86 error wins over the box error and clears bBoxError, so a box error
                    // flagged earlier in this call is dropped.
                    if (bErr86 == true)
                    {
                        gr.DrawString(Resources.ErrorMessage1a + "\n" + Resources.ErrorMessage1b, myFont,
                            Brushes.Red,
                            new PointF(PrOut.pntPlotPrintout.X + PrOut.panPlotPrintoutWidth / 2,
                                PrOut.pntPlotPrintout.Y + 8), drawFormat);
                        bBoxError = false;
                    }
                    else if (_clusterType == ClusterType.Flown)
                    {
                        // The box error's second line depends on the cluster type; any type other
                        // than Flown or GroundStack gets only the blank band.
                        gr.DrawString(Resources.ErrorMessage3a + "\n" + Resources.ErrorMessage3b, myFont,
                            Brushes.Red,
                            new PointF(PrOut.pntPlotPrintout.X + PrOut.panPlotPrintoutWidth / 2,
                                PrOut.pntPlotPrintout.Y + 8), drawFormat);
                    }
                    else if (_clusterType == ClusterType.GroundStack)
                    {
                        gr.DrawString(Resources.ErrorMessage3a + "\n" + Resources.ErrorMessage3c,
                            myFont, Brushes.Red,
                            new PointF(PrOut.pntPlotPrintout.X + PrOut.panPlotPrintoutWidth / 2,
                                PrOut.pntPlotPrintout.Y + 8), drawFormat);
                    }
                }
            }
        }
    }
}
