/*
 * Paints the side-view plot of a box array onto a Graphics surface, using box, frame and rigging
 * geometry that the form's other members have already computed in plot units. Each plot point goes
 * through the same mapping: (x - _xminPl) * Wgr across and (_ymaxPl - y) * Hgr down, so the plot
 * limits and scale factors must be set before the call. One pass over the boxes draws their
 * outlines, marks boxes that lack a needed adapter frame and sets bBoxError. Later passes draw
 * adapter frames, top and bottom rigging, CG markers and rigging lines for flown or ground-stacked
 * clusters. A final step paints at most one red banner message across the top of panelPlotA.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BRATEMEX
{
    public partial class LAC : System.Windows.Forms.Form
    {
        /// <summary>
        /// Draws in layers: box outlines first, then frames, rigging and markers, and the banner
        /// last, so later layers paint over earlier ones. It writes bBoxError, and for ground
        /// stacks also the field CGXYaxisY2. It calls DataChanged whenever a box is found without a
        /// needed adapter frame.
        /// </summary>
        private void DrawArrayBoxes(System.Drawing.Graphics gr)
        {
            // Check for invalid array
            if (_nBoxNum == 0) return;
            // Initialize
            bBoxError = false;

            // Local Vars
            int CGMarkerSize = 6; // Size of the CG Marker
                                  // Temporary storage var;
            int k;

            // Regular Box Vars
            float XB1;
            float XB2;
            float YB1;
            float YB2;
            float XB3;
            float YB3;
            float XB4;
            float YB4;

            // Double frame plate vars
            float XP1;
            float YP1;
            float XP2;
            float YP2;
            float XP3;
            float YP3;

            // One StringFormat is shared by all text below, and each text block sets its Alignment
            // right before drawing, so those assignments must stay next to their DrawString calls.
            System.Drawing.StringFormat myFormat = new System.Drawing.StringFormat();
            // The previous smoothing mode is saved so that the flown rigging lines near the end
            // can be drawn with it after the anti-aliased markers.
            System.Drawing.Drawing2D.SmoothingMode PrevSM = gr.SmoothingMode;
            gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            gr.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;

            // Draw V25 Boxes
            using (System.Drawing.Pen Pen = new System.Drawing.Pen(System.Drawing.Color.Red))
            {
                // One pen serves every box outline and diagnostic outline; only its Color changes
                // per box, while the 2 px width stays.
                Pen.Width = 2f;
                Pen.DashCap = DashCap.Flat;

                // Box k uses index k in every per-box array (_dataTM, nAdapter, Boxes, _boxTopX,
                // _xb3, bDP and the rest), so each must hold at least _nBoxNum entries.
                for (k = 0; k < _nBoxNum; k++)
                {
                    // Blue marks a box whose required adapter frame is missing and red is the
                    // normal outline. In a flown cluster the box's own entry nAdapter[k] decides.
                    if (_clusterType == ClusterType.Flown)
                    {
                        if (nAdapter[k] == AdapterFrame.Null)
                            Pen.Color = System.Drawing.Color.Blue;
                        else
                            Pen.Color = System.Drawing.Color.Red;
                    }
                    else if (_clusterType == ClusterType.GroundStack)
                    {
                        // In a ground stack the frame of the next box, index k + 1, decides, which
                        // matches the error check further down. The k < _nBoxNum - 1 test
                        // short-circuits before the array read, so the last box is always red.
                        if (k < _nBoxNum - 1 && nAdapter[k + 1] == AdapterFrame.Null)
                            Pen.Color = System.Drawing.Color.Blue;
                        else
                            Pen.Color = System.Drawing.Color.Red;
                    }
                    else
                    {
                        // Cluster types other than Flown and GroundStack always draw red, because
                        // missing adapters are not checked for them.
                        Pen.Color = System.Drawing.Color.Red;
                    }

                    // The five listed types share the hinged-grille outline. VTX_V20 has its own
                    // branch, and every other type gets the plain four-line outline.
                    if (_dataTM[k] == BoxTypes.VTX_V25 || _dataTM[k] == BoxTypes.VTX_V25_CS || _dataTM[k] == BoxTypes.VTX_V25_II || _dataTM[k] == BoxTypes.VTX_V25_II_CS || _dataTM[k] == BoxTypes.VTX_S28)
                    {
                        // V25 Drawing is more complicated because of the Hinged Grille having a high ground clearance
                        float ActAngle = Boxes[k].Actual_pointing_angle;
                        // Grille offset in plot units for the default unit setting. When _nUnits
                        // is 2 it is divided by M2Ft so that it matches the plot's other unit.
                        float GrilleDis = 0.27083333f;
                        if (_nUnits == 2) GrilleDis /= M2Ft;

                        // The front edge runs from the top point to the bottom point. Example:
                        // with _xminPl = -1 and Wgr = 100, a top X of 0.5 gives 150 px; with
                        // _ymaxPl = 3 and Hgr = 100, a top Y of 2 gives 100 px. Y is flipped
                        // because screen Y grows downward.
                        XB1 = (_boxTopX[k] - _xminPl) * Wgr;
                        XB2 = (_boxBottomX[k] - _xminPl) * Wgr;
                        YB1 = (_ymaxPl - _boxTopY[k]) * Hgr;
                        YB2 = (_ymaxPl - _boxBottomY[k]) * Hgr;
                        gr.DrawLine(Pen, XB1, YB1, XB2, YB2);
                        // The orientation flag decides where the grille corners are built. Forward
                        // offsets them from the front top and bottom points; reverse offsets them
                        // from the rear points _xb3/_yb3 and _xb4/_yb4.
                        if (this._bdat.bOrientation[k]) // Forward Orientation
                        {
                            // The grille corner lies GrilleDis along the direction (-cos, +sin) of
                            // the actual pointing angle, which Math.Cos and Math.Sin take in
                            // radians. Example: at angle 0 the corner is GrilleDis to the left of
                            // the top point, at the same height.
                            float XTxb3 = (float)(_boxTopX[k] - GrilleDis * Math.Cos(ActAngle));
                            float YTyb3 = (float)(_boxTopY[k] + GrilleDis * Math.Sin(ActAngle));
                            XB3 = (XTxb3 - _xminPl) * Wgr;
                            YB3 = (_ymaxPl - YTyb3) * Hgr;
                            // Forward outline: top front point to grille corner, grille corner to
                            // rear top, then the same two steps for the bottom, and a closing rear
                            // edge. That makes six lines together with the front edge.
                            gr.DrawLine(Pen, XB1, YB1, XB3, YB3);
                            XB4 = (_xb3[k] - _xminPl) * Wgr;
                            YB4 = (_ymaxPl - _yb3[k]) * Hgr;
                            gr.DrawLine(Pen, XB3, YB3, XB4, YB4);

                            // YTyb3 is reused for the bottom grille corner; the top corner's
                            // screen Y is already kept in YB3.
                            float XTxb4 = (float)(_boxBottomX[k] - GrilleDis * Math.Cos(ActAngle));
                            YTyb3 = (float)(_boxBottomY[k] + GrilleDis * Math.Sin(ActAngle));
                            float XB5 = (XTxb4 - _xminPl) * Wgr;
                            float YB5 = (_ymaxPl - YTyb3) * Hgr;
                            gr.DrawLine(Pen, XB2, YB2, XB5, YB5);
                            float XB6 = (_xb4[k] - _xminPl) * Wgr;
                            float YB6 = (_ymaxPl - _yb4[k]) * Hgr;
                            gr.DrawLine(Pen, XB5, YB5, XB6, YB6);

                            gr.DrawLine(Pen, XB4, YB4, XB6, YB6);
                        }
                        else // Reverse Orientation
                        {
                            // In reverse orientation the rear corners are converted first, because
                            // the grille offsets start from them rather than from the front edge.
                            XB3 = (_xb3[k] - _xminPl) * Wgr;
                            YB3 = (_ymaxPl - _yb3[k]) * Hgr;
                            XB4 = (_xb4[k] - _xminPl) * Wgr;
                            YB4 = (_ymaxPl - _yb4[k]) * Hgr;

                            // The offset sign is flipped to (+cos, -sin), so these corners lie on
                            // the opposite side of the rear points from the forward case.
                            float XTxb4 = (float)(_xb3[k] + GrilleDis * Math.Cos(ActAngle));
                            float YTyb3 = (float)(_yb3[k] - GrilleDis * Math.Sin(ActAngle));
                            float XB5 = (XTxb4 - _xminPl) * Wgr;
                            float YB5 = (_ymaxPl - YTyb3) * Hgr;
                            // The front top point joins the grille corner, and the corner joins
                            // the rear top, so the grille path replaces a direct top edge. The
                            // bottom is built the same way, and the last line joins the two rear
                            // points.
                            gr.DrawLine(Pen, XB1, YB1, XB5, YB5);
                            gr.DrawLine(Pen, XB5, YB5, XB3, YB3);

                            float XTxb5 = (float)(_xb4[k] + GrilleDis * Math.Cos(ActAngle));
                            YTyb3 = (float)(_yb4[k] - GrilleDis * Math.Sin(ActAngle));
                            float XB6 = (XTxb5 - _xminPl) * Wgr;
                            float YB6 = (_ymaxPl - YTyb3) * Hgr;
                            gr.DrawLine(Pen, XB2, YB2, XB6, YB6);
                            gr.DrawLine(Pen, XB6, YB6, XB4, YB4);

                            gr.DrawLine(Pen, XB3, YB3, XB4, YB4);
                        }
                    }
                    else if (_dataTM[k] == BoxTypes.VTX_V20)
                    {
                        float ActAngle = Boxes[k].Actual_pointing_angle;
                        float GrilleDis = 0.2225f;
                        // Same unit rule as the V25 family: the offset is divided by M2Ft when
                        // _nUnits is 2.
                        if (_nUnits == 2) GrilleDis /= M2Ft;

                        XB1 = (_boxTopX[k] - _xminPl) * Wgr;
                        XB2 = (_boxBottomX[k] - _xminPl) * Wgr;
                        YB1 = (_ymaxPl - _boxTopY[k]) * Hgr;
                        YB2 = (_ymaxPl - _boxBottomY[k]) * Hgr;
                        gr.DrawLine(Pen, XB1, YB1, XB2, YB2);

                        // Same geometry as the forward V25 case: the corners are offset along
                        // (-cos, +sin) of the pointing angle from the top and bottom front points.
                        float XTxb3 = (float)(_boxTopX[k] - GrilleDis * Math.Cos(ActAngle));
                        float YTyb3 = (float)(_boxTopY[k] + GrilleDis * Math.Sin(ActAngle));
                        XB3 = (XTxb3 - _xminPl) * Wgr;
                        YB3 = (_ymaxPl - YTyb3) * Hgr;
                        gr.DrawLine(Pen, XB1, YB1, XB3, YB3);
                        XB4 = (_xb3[k] - _xminPl) * Wgr;
                        YB4 = (_ymaxPl - _yb3[k]) * Hgr;
                        gr.DrawLine(Pen, XB3, YB3, XB4, YB4);

                        float XTxb4 = (float)(_boxBottomX[k] - GrilleDis * Math.Cos(ActAngle));
                        YTyb3 = (float)(_boxBottomY[k] + GrilleDis * Math.Sin(ActAngle));
                        float XB5 = (XTxb4 - _xminPl) * Wgr;
                        float YB5 = (_ymaxPl - YTyb3) * Hgr;
                        gr.DrawLine(Pen, XB2, YB2, XB5, YB5);
                        float XB6 = (_xb4[k] - _xminPl) * Wgr;
                        float YB6 = (_ymaxPl - _yb4[k]) * Hgr;
                        gr.DrawLine(Pen, XB5, YB5, XB6, YB6);

                        gr.DrawLine(Pen, XB4, YB4, XB6, YB6);
                    }
                    else
                    {
                        // Plain boxes are a quadrilateral: the front edge, a top edge to the rear
                        // top point, a bottom edge to the rear bottom point, and the rear edge.
                        XB1 = (_boxTopX[k] - _xminPl) * Wgr;
                        XB2 = (_boxBottomX[k] - _xminPl) * Wgr;
                        YB1 = (_ymaxPl - _boxTopY[k]) * Hgr;
                        YB2 = (_ymaxPl - _boxBottomY[k]) * Hgr;
                        gr.DrawLine(Pen, XB1, YB1, XB2, YB2);
                        XB3 = (_xb3[k] - _xminPl) * Wgr;
                        YB3 = (_ymaxPl - _yb3[k]) * Hgr;
                        gr.DrawLine(Pen, XB1, YB1, XB3, YB3);
                        XB4 = (_xb4[k] - _xminPl) * Wgr;
                        YB4 = (_ymaxPl - _yb4[k]) * Hgr;
                        gr.DrawLine(Pen, XB2, YB2, XB4, YB4);

                        gr.DrawLine(Pen, XB3, YB3, XB4, YB4);
                    }

                    // After every branch above, XB1/YB1 and XB2/YB2 still hold the front edge's
                    // screen points. The error label below relies on them before the diagnostic
                    // block overwrites them.
                    if (_clusterType == ClusterType.Flown)
                    {
                        if (nAdapter[k] == AdapterFrame.Null)
                        {
                            // A new font is created and disposed for each flagged box.
                            using (System.Drawing.Font font = new System.Drawing.Font("Arial", 10.0F, System.Drawing.FontStyle.Bold))
                            {
                                myFormat.Alignment = StringAlignment.Near;
                                // The label goes 5 px to the right of whichever front point lies
                                // further right, at the vertical midpoint of the front edge.
                                // Example: XB1 = 150, XB2 = 160, YB1 = 100 and YB2 = 200 place it
                                // at (165, 150).
                                float CmntX = XB1;
                                if (XB2 > XB1) CmntX = XB2;
                                if (this._bShowError)
                                    gr.DrawString("ERROR!", font, Brushes.Red, new PointF(CmntX + 5, YB1 + (YB2 - YB1) / 2), myFormat);
                            }
                            // The flag is set and DataChanged is called even when _bShowError
                            // hides the label, so the error state does not depend on the display
                            // option.
                            bBoxError = true;
                            DataChanged();
                        }
                    }
                    else if (_clusterType == ClusterType.GroundStack)
                    {
                        // If the box below this box has no ground stack frame then draw the word ERROR! for that box
                        if (k < _nBoxNum - 1)
                        {
                            // Only boxes with a successor reach this test, so the last box in a
                            // ground stack is never flagged.
                            if (nAdapter[k + 1] == AdapterFrame.Null)
                            {
                                using (System.Drawing.Font font = new System.Drawing.Font("Arial", 10.0F, System.Drawing.FontStyle.Bold))
                                {
                                    myFormat.Alignment = StringAlignment.Near;
                                    float CmntX = XB1;
                                    if (XB2 > XB1) CmntX = XB2;
                                    if (this._bShowError)
                                        gr.DrawString("ERROR!", font, Brushes.Red, new PointF(CmntX + 5, YB1 + (YB2 - YB1) / 2), myFormat);
                                }
                                // Same effect as in the flown case: the flag is set and
                                // DataChanged is called even when the label is hidden.
                                bBoxError = true;
                                DataChanged();
                            }
                        }
                    }

                    // Plot points where the diagnostic curves are sampled to create the data
                    if (bDP[k]) // only when this option is On
                    {
                        // The diagnostic outline uses its own sample points, XDPb1 to XDPb4, but
                        // the pen colour chosen for this box. It overwrites XB1 through YB4, so it
                        // must stay after the error label.
                        XB1 = (XDPb1[k] - _xminPl) * Wgr;
                        XB2 = (XDPb2[k] - _xminPl) * Wgr;
                        YB1 = (_ymaxPl - YDPb1[k]) * Hgr;
                        YB2 = (_ymaxPl - YDPb2[k]) * Hgr;
                        XB3 = (XDPb3[k] - _xminPl) * Wgr;
                        YB3 = (_ymaxPl - YDPb3[k]) * Hgr;
                        gr.DrawLine(Pen, XB1, YB1, XB3, YB3);
                        XB4 = (XDPb4[k] - _xminPl) * Wgr;
                        YB4 = (_ymaxPl - YDPb4[k]) * Hgr;
                        gr.DrawLine(Pen, XB2, YB2, XB4, YB4);

                        gr.DrawLine(Pen, XB3, YB3, XB4, YB4);
                    }

                }// for k
            }// Pen

            // One four-point array is reused for every polygon frame below; each use fills all
            // four entries before drawing.
            System.Drawing.PointF[] PointArray;
            PointArray = new System.Drawing.PointF[4];

            // Frames, rigging and CG markers apply only to flown or ground-stacked clusters; other
            // cluster types go straight to the banner step.
            if (_clusterType == ClusterType.Flown || _clusterType == ClusterType.GroundStack)
            {
                // Draw Rigging Frame
                /*************************************
                 * Create an analogous rigging frame *
                 *************************************/
                float TheXValue, TheYValue;
                PointF PT2Tmp, PT1Tmp, CGPoint, RearPoint;
                using (Pen AdapterFramePen = new System.Drawing.Pen(System.Drawing.Color.Black))
                {
                    // Black 2 px pen for the adapter frames; the double-frame plate narrows it to
                    // 1 px for its last two lines.
                    AdapterFramePen.Width = 2f;
                    AdapterFramePen.DashCap = DashCap.Flat;
                    for (k = 0; k < _nBoxNum; k++) // Draw the adapter frame
                    {
                        // Relies on the declaration order of AdapterFrame: each value at or after
                        // VT4800_UA gets a frame outline, while Null and any value declared before
                        // VT4800_UA draw nothing.
                        if (nAdapter[k] >= AdapterFrame.VT4800_UA)
                        {
                            // The adapter frame outline is built like a plain box, with front,
                            // top, bottom and closing edges taken from the four XbAdFr/YbAdFr
                            // points of box k.
                            XB1 = (XbAdFr1[k] - _xminPl) * Wgr;
                            XB2 = (XbAdFr2[k] - _xminPl) * Wgr;
                            YB1 = (_ymaxPl - YbAdFr1[k]) * Hgr;
                            YB2 = (_ymaxPl - YbAdFr2[k]) * Hgr;
                            gr.DrawLine(AdapterFramePen, XB1, YB1, XB2, YB2);
                            XB3 = (XbAdFr3[k] - _xminPl) * Wgr;
                            YB3 = (_ymaxPl - YbAdFr3[k]) * Hgr;
                            gr.DrawLine(AdapterFramePen, XB1, YB1, XB3, YB3);
                            XB4 = (XbAdFr4[k] - _xminPl) * Wgr;
                            YB4 = (_ymaxPl - YbAdFr4[k]) * Hgr;
                            gr.DrawLine(AdapterFramePen, XB2, YB2, XB4, YB4);

                            gr.DrawLine(AdapterFramePen, XB3, YB3, XB4, YB4);
                            if (nAdapter[k] == AdapterFrame.V20_DF) // extra lines to draw double frame V20
                            {
                                // Line 1
                                XP1 = (XbAdFrPl[0] - _xminPl) * Wgr;
                                // The plate reads indices 0 to 9 of XbAdFrPl/YbAdFrPl, which do
                                // not depend on k. Points 0 to 5 form a closed outline, and pairs
                                // 6-7 and 8-9 are separate lines.
                                YP1 = (_ymaxPl - YbAdFrPl[0]) * Hgr;
                                XP2 = (XbAdFrPl[1] - _xminPl) * Wgr;
                                YP2 = (_ymaxPl - YbAdFrPl[1]) * Hgr;
                                gr.DrawLine(AdapterFramePen, XP1, YP1, XP2, YP2);
                                // Line 2
                                XP3 = (XbAdFrPl[2] - _xminPl) * Wgr;
                                YP3 = (_ymaxPl - YbAdFrPl[2]) * Hgr;
                                gr.DrawLine(AdapterFramePen, XP2, YP2, XP3, YP3);
                                // Line 3
                                XP2 = (XbAdFrPl[3] - _xminPl) * Wgr;
                                YP2 = (_ymaxPl - YbAdFrPl[3]) * Hgr;
                                gr.DrawLine(AdapterFramePen, XP3, YP3, XP2, YP2);
                                // Line 4
                                XP3 = (XbAdFrPl[4] - _xminPl) * Wgr;
                                YP3 = (_ymaxPl - YbAdFrPl[4]) * Hgr;
                                gr.DrawLine(AdapterFramePen, XP2, YP2, XP3, YP3);
                                // Line 5
                                XP2 = (XbAdFrPl[5] - _xminPl) * Wgr;
                                YP2 = (_ymaxPl - YbAdFrPl[5]) * Hgr;
                                gr.DrawLine(AdapterFramePen, XP3, YP3, XP2, YP2);
                                // Closes the plate outline by joining point 5 back to point 0.
                                gr.DrawLine(AdapterFramePen, XP1, YP1, XP2, YP2);
                                // Line 6
                                XP3 = (XbAdFrPl[6] - _xminPl) * Wgr;
                                YP3 = (_ymaxPl - YbAdFrPl[6]) * Hgr;
                                XP2 = (XbAdFrPl[7] - _xminPl) * Wgr;
                                YP2 = (_ymaxPl - YbAdFrPl[7]) * Hgr;
                                // The last two plate lines, 6 to 7 and 8 to 9, are drawn at 1 px.
                                AdapterFramePen.Width = 1f;
                                gr.DrawLine(AdapterFramePen, XP3, YP3, XP2, YP2);
                                // Line 7
                                XP3 = (XbAdFrPl[8] - _xminPl) * Wgr;
                                YP3 = (_ymaxPl - YbAdFrPl[8]) * Hgr;
                                XP2 = (XbAdFrPl[9] - _xminPl) * Wgr;
                                YP2 = (_ymaxPl - YbAdFrPl[9]) * Hgr;
                                AdapterFramePen.Width = 1f;
                                gr.DrawLine(AdapterFramePen, XP3, YP3, XP2, YP2);
                            }
                            // The label sits 10 px right of the frame's first point. An adapter
                            // value without a case here still gets its outline but no label.
                            using (System.Drawing.Font font = new System.Drawing.Font("Arial", 7.0F))
                            {
                                myFormat.Alignment = StringAlignment.Near;
                                if (nAdapter[k] == AdapterFrame.VT4800_UA)
                                    gr.DrawString("VT4800-UA", font, Brushes.Black, new PointF(XB1 + 10, YB1), myFormat);
                                else if (nAdapter[k] == AdapterFrame.VT4800_DA)
                                    gr.DrawString("VT4800-DA", font, Brushes.Black, new PointF(XB1 + 10, YB1), myFormat);
                                else if (nAdapter[k] == AdapterFrame.VT4800_CA)
                                    gr.DrawString("VT4800-CA", font, Brushes.Black, new PointF(XB1 + 10, YB1), myFormat);
                                else if (nAdapter[k] == AdapterFrame.VT4886_DF89)
                                    gr.DrawString("VT4886-DF89", font, Brushes.Black, new PointF(XB1 + 10, YB1), myFormat);
                                else if (nAdapter[k] == AdapterFrame.VT4886_DF88)
                                    gr.DrawString("VT4886-DF88", font, Brushes.Black, new PointF(XB1 + 10, YB1), myFormat);
                                else if (nAdapter[k] == AdapterFrame.V20_DF)
                                    gr.DrawString("V20-DF", font, Brushes.Black, new PointF(XB1 + 10, YB1), myFormat);
                            }
                        } // End of IF statement for drawing the frame adapter's frame
                    }
                }//AdapterFramePen
                // Flown rigging: the top frame is drawn whenever RiggingTop is set, and the bottom
                // frame only when both top and bottom are set.
                if (_clusterType == ClusterType.Flown)
                {
                    // Draw the Top Rigging Frame
                    if (RiggingTop > Rigging.None)
                    {
                        using (System.Drawing.Pen RiggingFramePen = new System.Drawing.Pen(System.Drawing.Color.Black))
                        {
                            RiggingFramePen.Width = 2f;
                            RiggingFramePen.DashCap = DashCap.Flat;
                            // The Rigging declaration order picks the drawing. Values below
                            // VTX_V25_AF are a four-corner polygon; values below VTX_V20_AF go to
                            // DrawTopAFT_V25; values up to VTX_V20_DF_EB go to DrawTopAFT_V20_N;
                            // anything later goes to DrawTopAFT_V20.
                            if (RiggingTop < Rigging.VTX_V25_AF)
                            {
                                TheXValue = TopFrameX1;
                                TheYValue = TopFrameY1;
                                // The polygon uses corners 1, 2, 5 and 4 of the top frame in that
                                // order, and DrawPolygon closes the shape back to corner 1.
                                PointArray[0] = new System.Drawing.PointF((float)(((float)TheXValue - this._xminPl) * Wgr), (float)((this._ymaxPl - (float)TheYValue) * Hgr));
                                TheXValue = TopFrameX2;
                                TheYValue = TopFrameY2;
                                PointArray[1] = new System.Drawing.PointF((float)(((float)TheXValue - this._xminPl) * Wgr), (float)((this._ymaxPl - (float)TheYValue) * Hgr));
                                TheXValue = TopFrameX5;
                                TheYValue = TopFrameY5;
                                PointArray[2] = new System.Drawing.PointF((float)(((float)TheXValue - this._xminPl) * Wgr), (float)((this._ymaxPl - (float)TheYValue) * Hgr));
                                TheXValue = TopFrameX4;
                                TheYValue = TopFrameY4;
                                PointArray[3] = new System.Drawing.PointF((float)(((float)TheXValue - this._xminPl) * Wgr), (float)((this._ymaxPl - (float)TheYValue) * Hgr));
                                gr.DrawPolygon(RiggingFramePen, PointArray);
                            }
                            else if (RiggingTop < Rigging.VTX_V20_AF)
                            {
                                // All frame helpers in this method are called with the graphics,
                                // Wgr and two zero arguments.
                                DrawTopAFT_V25(gr, Wgr, 0, 0);
                            }
                            else if (RiggingTop <= Rigging.VTX_V20_DF_EB)
                            {
                                DrawTopAFT_V20_N(gr, Wgr, 0, 0);
                            }
                            else
                            {
                                DrawTopAFT_V20(gr, Wgr, 0, 0);
                            }
                        } //RiggingFramePen
                    }
                    // In a flown cluster a bottom frame is never drawn without a top frame.
                    if (RiggingTop > Rigging.None && RiggingBot > Rigging.None)
                    {
                        using (System.Drawing.Pen RiggingFramePen = new System.Drawing.Pen(System.Drawing.Color.Black))
                        {
                            // Draw a frame rigging system under the bottom box
                            if (RiggingBot < Rigging.VTX_V25_AF)
                            {
                                RiggingFramePen.Width = 2f;
                                RiggingFramePen.DashCap = DashCap.Flat;
                                // The bottom polygon uses corners 1, 2, 5 and 4, the same order as
                                // the top frame.
                                TheXValue = BottomFrameX1;
                                TheYValue = BottomFrameY1;
                                PointArray[0] = new System.Drawing.PointF((float)(((float)TheXValue - this._xminPl) * Wgr), (float)((this._ymaxPl - (float)TheYValue) * Hgr));
                                TheXValue = BottomFrameX2;
                                TheYValue = BottomFrameY2;
                                PointArray[1] = new System.Drawing.PointF((float)(((float)TheXValue - this._xminPl) * Wgr), (float)((this._ymaxPl - (float)TheYValue) * Hgr));
                                TheXValue = BottomFrameX5;
                                TheYValue = BottomFrameY5;
                                PointArray[2] = new System.Drawing.PointF((float)(((float)TheXValue - this._xminPl) * Wgr), (float)((this._ymaxPl - (float)TheYValue) * Hgr));
                                TheXValue = BottomFrameX4;
                                TheYValue = BottomFrameY4;
                                PointArray[3] = new System.Drawing.PointF((float)(((float)TheXValue - this._xminPl) * Wgr), (float)((this._ymaxPl - (float)TheYValue) * Hgr));
                                gr.DrawPolygon(RiggingFramePen, PointArray);
                            }
                            else
                            {
                                // Only the listed values draw anything. The four FT extension
                                // values have empty cases, and any value not listed draws no
                                // bottom frame.
                                switch (RiggingBot)
                                {
                                    case Rigging.VTX_V25_AF:
                                        DrawBottomAFT_V25(gr, Wgr, 0, 0);
                                        break;
                                    case Rigging.VTX_V20_AF:
                                        DrawBottomAFT_V20_N(gr, Wgr, 0, 0);
                                        break;
                                    case Rigging.VTX_V20_FT:
                                        DrawBottomAFT_V20(gr, Wgr, 0, 0);
                                        break;
                                    case Rigging.VTX_V20_PB:
                                    case Rigging.VTX_V20_PB_EB:
                                        DrawPB_V20(gr, Wgr, 0, 0);
                                        break;
                                    case Rigging.VTX_V25_PB_AF:
                                    case Rigging.VTX_V25_PB:
                                    case Rigging.VTX_V25_PB_EB:
                                        DrawPB_V25(gr, Wgr, 0, 0);
                                        break;
                                    case Rigging.VTX_V20_FT_EXT_FRONT:
                                        break;
                                    case Rigging.VTX_V20_FT_EXT_REAR:
                                        break;
                                    case Rigging.VTX_V20_FT_2_EXT_FRONT:
                                        break;
                                    case Rigging.VTX_V20_FT_2_EXT_REAR:
                                        break;
                                }
                            }

                        } //RiggingFramePen

                    }
                    // Draw the CG of the top frame
                    if (RiggingTop > Rigging.None)
                    {
                        // Each frame CG is marked by a small gray diamond with a 2 px half-width,
                        // centred on the converted point.
                        float TopCGX = (TopFrameCGX - _xminPl) * Wgr;
                        float TopCGY = (_ymaxPl - TopFrameCGY) * Hgr;
                        PointF[] PolTopCG = new PointF[] { new PointF(TopCGX, TopCGY + 2), new PointF(TopCGX + 2, TopCGY), new PointF(TopCGX, TopCGY - 2), new PointF(TopCGX - 2, TopCGY) };
                        gr.FillPolygon(System.Drawing.Brushes.Gray, PolTopCG);
                        PolTopCG = null;
                    }
                    // Draw the CG of the bottom frame
                    if (RiggingTop > Rigging.None && RiggingBot > Rigging.None && RiggingBot != Rigging.VTX_V20_DF && RiggingBot != Rigging.VTX_V20_DF_EB)
                    {
                        // The bottom CG marker is skipped for VTX_V20_DF and VTX_V20_DF_EB
                        // bottoms, and, like the bottom frame, it needs a top frame as well.
                        float BottomCGX = (BottomFrameCGX - _xminPl) * Wgr;
                        float BottomCGY = (_ymaxPl - BottomFrameCGY) * Hgr;
                        PointF[] PolBottomCG = new PointF[] { new PointF(BottomCGX, BottomCGY + 2), new PointF(BottomCGX + 2, BottomCGY), new PointF(BottomCGX, BottomCGY - 2), new PointF(BottomCGX - 2, BottomCGY) };
                        gr.FillPolygon(System.Drawing.Brushes.Gray, PolBottomCG);
                        PolBottomCG = null;
                    }
                }
                else if (_clusterType == ClusterType.GroundStack)
                {
                    // Ground stacks whose first box is VTX_G28 get no ground frame and no frame CG
                    // marker; the CG axis below is still drawn.
                    if (_dataTM[0] != BoxTypes.VTX_G28)
                    {
                        // Draw Rigging Frame
                        /*************************************
                         * Create an analogous rigging frame *
                         *************************************/


                        // Draw a frame under the bottom box
                        if (RiggingBot != Rigging.No_Frame)
                        {
                            // Range checks on the Rigging order. Values below VTX_V25_AF give a
                            // polygon through GroundFrame corners 1 to 4 in order, and three
                            // ranges go to the bottom helpers. A value in none of the ranges draws
                            // no frame but still gets the CG diamond.
                            if (RiggingBot < Rigging.VTX_V25_AF)
                            {
                                using (System.Drawing.Pen RiggingFramePen = new System.Drawing.Pen(System.Drawing.Color.Black))
                                {
                                    RiggingFramePen.Width = 2f;
                                    TheXValue = GroundFrameX1;
                                    TheYValue = GroundFrameY1;
                                    PointArray[0] = new PointF((float)(((float)TheXValue - this._xminPl) * Wgr), (float)((this._ymaxPl - (float)TheYValue) * Hgr));
                                    TheXValue = GroundFrameX2;
                                    TheYValue = GroundFrameY2;
                                    PointArray[1] = new PointF((float)(((float)TheXValue - this._xminPl) * Wgr), (float)((this._ymaxPl - (float)TheYValue) * Hgr));
                                    TheXValue = GroundFrameX3;
                                    TheYValue = GroundFrameY3;
                                    PointArray[2] = new PointF((float)(((float)TheXValue - this._xminPl) * Wgr), (float)((this._ymaxPl - (float)TheYValue) * Hgr));
                                    TheXValue = GroundFrameX4;
                                    TheYValue = GroundFrameY4;
                                    PointArray[3] = new PointF((float)(((float)TheXValue - this._xminPl) * Wgr), (float)((this._ymaxPl - (float)TheYValue) * Hgr));
                                    gr.DrawPolygon(RiggingFramePen, PointArray);
                                }
                            }
                            else if (RiggingBot >= Rigging.VTX_V25_AF && RiggingBot <= Rigging.VTX_V25_PB_EB)
                            {
                                DrawBottomAFT_V25(gr, Wgr, 0, 0);
                            }
                            else if (RiggingBot >= Rigging.VTX_V20_AF && RiggingBot <= Rigging.VTX_V20_DF_EB)
                            {
                                DrawBottomAFT_V20_N(gr, Wgr, 0, 0);
                            }
                            else if (RiggingBot >= Rigging.VTX_V20_FT && RiggingBot <= Rigging.VTX_V20_FT_2_EXT_REAR)
                            {
                                DrawBottomAFT_V20(gr, Wgr, 0, 0);
                            }
                            // The bottom frame CG diamond is drawn for any frame other than
                            // No_Frame, from BottomFrameCGX/Y as in the flown case.
                            TheXValue = BottomFrameCGX;
                            TheYValue = BottomFrameCGY;
                            float CGX1 = (TheXValue - _xminPl) * Wgr;
                            float CGY1 = (_ymaxPl - TheYValue) * Hgr;
                            PointF[] Pol = new PointF[] { new PointF(CGX1, CGY1 + 2), new PointF(CGX1 + 2, CGY1), new PointF(CGX1, CGY1 - 2), new PointF(CGX1 - 2, CGY1) };
                            gr.FillPolygon(System.Drawing.Brushes.Gray, Pol);
                            Pol = null;
                        }
                    }
                }

                CGMarkerSize = 6;
                using (System.Drawing.Pen LAC2CGPen = new System.Drawing.Pen(System.Drawing.Color.Gray))
                {
                    LAC2CGPen.Width = 2f;
                    // For ground stacks the lower end of the CG axis is moved to the bottom plot
                    // limit, so the line reaches the bottom of the plot. This writes the field, so
                    // the new value remains after the call.
                    if (_clusterType == ClusterType.GroundStack) CGXYaxisY2 = this._yminPl;
                    PT1Tmp = new PointF((CGXYaxisX1 - _xminPl) * Wgr, (_ymaxPl - CGXYaxisY1) * Hgr);
                    PT2Tmp = new PointF((CGXYaxisX2 - _xminPl) * Wgr, (_ymaxPl - CGXYaxisY2) * Hgr);
                    gr.DrawLine(LAC2CGPen, PT1Tmp, PT2Tmp);
                    // A gray diamond with a 6 px half-width marks the lower end PT2 of the CG
                    // axis.
                    System.Drawing.PointF[] PolyCG = new System.Drawing.PointF[] { new System.Drawing.PointF(PT2Tmp.X, PT2Tmp.Y + CGMarkerSize), new System.Drawing.PointF(PT2Tmp.X + CGMarkerSize, PT2Tmp.Y), new System.Drawing.PointF(PT2Tmp.X, PT2Tmp.Y - CGMarkerSize), new System.Drawing.PointF(PT2Tmp.X - CGMarkerSize, PT2Tmp.Y) };
                    gr.FillPolygon(System.Drawing.Brushes.Gray, PolyCG);
                    PolyCG = null;
                }
                using (System.Drawing.Pen LAC2RAMPen = new System.Drawing.Pen(System.Drawing.Color.Black))
                {
                    LAC2RAMPen.Width = 1f;
                    // At the upper end PT1, a 10 px circle is outlined and two opposite quarters
                    // are filled. GDI+ measures angles clockwise from the positive X axis, so 0 to
                    // 90 is the lower-right quarter and 180 to 270 the upper-left.
                    gr.DrawPie(LAC2RAMPen, new RectangleF(PT1Tmp.X - 5, PT1Tmp.Y - 5, 10, 10), 0, 360);
                    gr.FillPie(Brushes.Black, PT1Tmp.X - 5, PT1Tmp.Y - 5, 10f, 10f, 0f, 90f);
                    gr.FillPie(Brushes.Black, PT1Tmp.X - 5, PT1Tmp.Y - 5, 10f, 10f, 180f, 90f);
                }

                //LAC3.0 Single Point Solution
                if (_clusterType == ClusterType.Flown && RiggingTop > Rigging.None)
                {
                    // Blue rigging lines are drawn only for flown clusters with a top frame.
                    using (System.Drawing.Pen Pen = new System.Drawing.Pen(System.Drawing.Color.Blue))
                    {
                        Pen.Width = 2f;
                        // The radio button is read at paint time and chooses between a single hang
                        // point and a front and rear pair of rigging lines.
                        if (rbSinglePointYes.Checked)
                        {
                            // The upper point is raised 1 px on screen, and the diamonds below add
                            // the 1 back. The diamond therefore sits on the true point while the
                            // line starts 1 px higher.
                            PT1Tmp = new PointF((SinglePointaxisX1 - _xminPl) * Wgr, (_ymaxPl - SinglePointaxisY1) * Hgr - 1);
                            PT2Tmp = new PointF((SinglePointaxisX2 - _xminPl) * Wgr, (_ymaxPl - SinglePointaxisY2) * Hgr);
                            // The single-point line and its markers are drawn only when SA1 lies
                            // strictly between -89 and 89; at either limit or beyond, nothing is
                            // drawn for it.
                            if (SA1 > -89 && SA1 < 89)
                            {
                                // An outline diamond marks the hang point, and a filled diamond
                                // marks the lower point.
                                System.Drawing.PointF[] Poly = new System.Drawing.PointF[] { new System.Drawing.PointF(PT1Tmp.X, PT1Tmp.Y + CGMarkerSize + 1), new System.Drawing.PointF(PT1Tmp.X + CGMarkerSize, PT1Tmp.Y + 1), new System.Drawing.PointF(PT1Tmp.X, PT1Tmp.Y - CGMarkerSize + 1), new System.Drawing.PointF(PT1Tmp.X - CGMarkerSize, PT1Tmp.Y + 1) };
                                Pen.Width = 1f;
                                gr.DrawPolygon(Pen, Poly);
                                System.Drawing.PointF[] PolyCG = new System.Drawing.PointF[] { new System.Drawing.PointF(PT2Tmp.X, PT2Tmp.Y + CGMarkerSize), new System.Drawing.PointF(PT2Tmp.X + CGMarkerSize, PT2Tmp.Y), new System.Drawing.PointF(PT2Tmp.X, PT2Tmp.Y - CGMarkerSize), new System.Drawing.PointF(PT2Tmp.X - CGMarkerSize, PT2Tmp.Y) };
                                gr.FillPolygon(System.Drawing.Brushes.Blue, PolyCG);
                                // Restore Smoothing
                                gr.SmoothingMode = PrevSM;
                                // Smoothing returns to the saved mode just before the line is
                                // drawn, so the line does not use the forced anti-aliasing unless
                                // that was the previous mode.
                                Pen.Width = 2f;
                                gr.DrawLine(Pen, PT1Tmp, PT2Tmp);
                                Poly = null;
                                PolyCG = null;
                            }
                        }
                        else
                        {
                            // Two-point rigging draws a front line and a rear line, each with a
                            // filled diamond at both ends, with the same 1 px raise on the upper
                            // points.
                            PT1Tmp = new PointF((FrontRigPointaxisX1 - _xminPl) * Wgr, (_ymaxPl - FrontRigPointaxisY1) * Hgr - 1);
                            PT2Tmp = new PointF((FrontRigPointaxisX2 - _xminPl) * Wgr, (_ymaxPl - FrontRigPointaxisY2) * Hgr);
                            System.Drawing.PointF[] Poly = new System.Drawing.PointF[] { new System.Drawing.PointF(PT1Tmp.X, PT1Tmp.Y + CGMarkerSize + 1), new System.Drawing.PointF(PT1Tmp.X + CGMarkerSize, PT1Tmp.Y + 1), new System.Drawing.PointF(PT1Tmp.X, PT1Tmp.Y - CGMarkerSize + 1), new System.Drawing.PointF(PT1Tmp.X - CGMarkerSize, PT1Tmp.Y + 1) };
                            gr.FillPolygon(System.Drawing.Brushes.Blue, Poly);
                            System.Drawing.PointF[] PolyCG = new System.Drawing.PointF[] { new System.Drawing.PointF(PT2Tmp.X, PT2Tmp.Y + CGMarkerSize), new System.Drawing.PointF(PT2Tmp.X + CGMarkerSize, PT2Tmp.Y), new System.Drawing.PointF(PT2Tmp.X, PT2Tmp.Y - CGMarkerSize), new System.Drawing.PointF(PT2Tmp.X - CGMarkerSize, PT2Tmp.Y) };
                            gr.FillPolygon(System.Drawing.Brushes.Blue, PolyCG);
                            //LAC3.0 Rear Rigging Point
                            RearPoint = new PointF((RearRigPointaxisX1 - _xminPl) * Wgr, (_ymaxPl - RearRigPointaxisY1) * Hgr - 1);
                            CGPoint = new PointF((RearRigPointaxisX2 - _xminPl) * Wgr, (_ymaxPl - RearRigPointaxisY2) * Hgr);
                            System.Drawing.PointF[] PolyRear = new System.Drawing.PointF[] { new System.Drawing.PointF(RearPoint.X, RearPoint.Y + CGMarkerSize + 1), new System.Drawing.PointF(RearPoint.X + CGMarkerSize, RearPoint.Y + 1), new System.Drawing.PointF(RearPoint.X, RearPoint.Y - CGMarkerSize + 1), new System.Drawing.PointF(RearPoint.X - CGMarkerSize, RearPoint.Y + 1) };
                            gr.FillPolygon(System.Drawing.Brushes.Blue, PolyRear);
                            System.Drawing.PointF[] PolyCGR = new System.Drawing.PointF[] { new System.Drawing.PointF(CGPoint.X, CGPoint.Y + CGMarkerSize), new System.Drawing.PointF(CGPoint.X + CGMarkerSize, CGPoint.Y), new System.Drawing.PointF(CGPoint.X, CGPoint.Y - CGMarkerSize), new System.Drawing.PointF(CGPoint.X - CGMarkerSize, CGPoint.Y) };
                            gr.FillPolygon(System.Drawing.Brushes.Blue, PolyCGR);
                            // Restore Smoothing
                            gr.SmoothingMode = PrevSM;
                            // These lines use the pen's 2 px width, since this branch never
                            // narrows it.
                            gr.DrawLine(Pen, PT1Tmp, PT2Tmp);
                            gr.DrawLine(Pen, RearPoint, CGPoint);
                            Poly = null;
                            PolyRear = null;
                            PolyCG = null;
                            PolyCGR = null;
                        }
                        // Extra line for EB and PB_AF bottoms. It runs from (Xpb_eb, Ypb_eb), or
                        // from rigging point 9 for VTX_V25_PB_AF, to rigging point 14, so THX and
                        // THY must hold at least 15 entries.
                        if (RiggingBot == Rigging.VTX_V20_PB_EB || RiggingBot == Rigging.VTX_V20_DF_EB || RiggingBot == Rigging.VTX_V25_PB_EB)
                        {
                            PT1Tmp = new PointF((Xpb_eb - _xminPl) * Wgr, (_ymaxPl - Ypb_eb) * Hgr - 1);
                            CGPoint = new PointF((THX[14] - _xminPl) * Wgr, (_ymaxPl - THY[14]) * Hgr);
                            gr.DrawLine(Pen, PT1Tmp, CGPoint);
                        }
                        else if (RiggingBot == Rigging.VTX_V25_PB_AF)
                        {
                            PT1Tmp = new PointF((THX[9] - _xminPl) * Wgr, (_ymaxPl - THY[9]) * Hgr - 1);
                            CGPoint = new PointF((THX[14] - _xminPl) * Wgr, (_ymaxPl - THY[14]) * Hgr);
                            gr.DrawLine(Pen, PT1Tmp, CGPoint);
                        }
                        if (RiggingBot == Rigging.VTX_V20_PB_EB || RiggingBot == Rigging.VTX_V25_PB_EB || RiggingBot == Rigging.VTX_V20_DF_EB)
                        {
                            // EB bottoms also get a filled blue circle centred at (Xbag, Ybag).
                            PT1Tmp = new PointF((Xbag - _xminPl) * Wgr, (_ymaxPl - Ybag) * Hgr);
                            // The circle is 0.3 plot units across, scaled by Wgr and divided by
                            // M2Ft when _nUnits is 2. Example: Wgr = 100 gives a 30 px circle.
                            float Bagsize = 0.3f * Wgr;
                            if (_nUnits == 2) Bagsize /= M2Ft;
                            RectangleF oRect = new RectangleF(PT1Tmp.X - Bagsize / 2, PT1Tmp.Y - Bagsize / 2, Bagsize, Bagsize);
                            gr.FillEllipse(Brushes.Blue, oRect);

                        }
                    }
                    // Draw Rigging Points
                    if (_dataTM[0] == BoxTypes.VT4886 || _dataTM[0] == BoxTypes.VT4883)
                    {
                        // Rigging points are black diamonds with a 3 px half-width at THX/THY
                        // indices starting at 0. Their count depends on the first box and the top
                        // frame: 9 for VT4886 or VT4883, or 7 with the SF top.
                        int k60 = 9;
                        if (RiggingTop == Rigging.SF) k60 = 7;
                        // The loop reuses k, which no longer holds a box index here.
                        for (k = 0; k < k60; k++)
                        {
                            XB1 = (THX[k] - this._xminPl) * Wgr;
                            YB1 = (this._ymaxPl - THY[k]) * Hgr;
                            PointF[] Poly60 = new PointF[] {new PointF(XB1, YB1 + 3),
                        new PointF(XB1 + 3, YB1),
                        new PointF(XB1, YB1 - 3),
                        new PointF(XB1 - 3, YB1)};
                            gr.FillPolygon(System.Drawing.Brushes.Black, Poly60);
                            Poly60 = null;
                        }
                    }
                    else if (RiggingTop < Rigging.VTX_V25_AF && _dataTM[0] != BoxTypes.VTX_V20 && _dataTM[0] != BoxTypes.VTX_S25)
                    {
                        // Otherwise points are drawn only for tops declared before VTX_V25_AF when
                        // the first box is neither VTX_V20 nor VTX_S25: 11 by default, 6 for SF
                        // and 10 for VTX_V25_AF_I.
                        int k58 = 11;
                        if (RiggingTop == Rigging.SF) k58 = 6;
                        else if (RiggingTop == Rigging.VTX_V25_AF_I) k58 = 10;
                        for (k = 0; k < k58; k++)
                        {
                            XB1 = (THX[k] - this._xminPl) * Wgr;
                            YB1 = (this._ymaxPl - THY[k]) * Hgr;
                            PointF[] Poly58 = new PointF[] {new PointF(XB1, YB1 + 3),
                        new PointF(XB1 + 3, YB1),
                        new PointF(XB1, YB1 - 3),
                        new PointF(XB1 - 3, YB1)};
                            gr.FillPolygon(System.Drawing.Brushes.Black, Poly58);
                        }
                    }
                }
            } // if Flown or Stacked - not relevant if Portable

            // Error Message on the graph area
            if (bPBLoadError)
            {
                // Banner priority: a load error comes first, then a push-force warning, then box
                // errors, so only one message is painted per call.
                using (System.Drawing.Font font = new System.Drawing.Font("Arial", 8.0F ,FontStyle.Regular))
                {
                    myFormat.Alignment = StringAlignment.Center;
                    // The top twelfth of panelPlotA is cleared with the panel's back colour before
                    // the text, using integer division; a 360 px panel gives a 30 px band. The
                    // text is centred on the panel's horizontal middle.
                    gr.FillRectangle(new SolidBrush(panelPlotA.BackColor),
                        new System.Drawing.Rectangle(0, 0, panelPlotA.Width, panelPlotA.Height / 12));
                    // Only the first box picks the second line: the CS variants of V25 use
                    // ErrorMessage4c, and all other types use ErrorMessage4b.
                    if (_dataTM[0] == BoxTypes.VTX_V25_CS || _dataTM[0] == BoxTypes.VTX_V25_II_CS)
                    {
                        gr.DrawString(BRATEMEX.Properties.Resources.ErrorMessage4a + "\n" + BRATEMEX.Properties.Resources.ErrorMessage4c, font,
                                      Brushes.Red, new PointF(panelPlotA.Width / 2, 0), myFormat);
                    }
                    else
                    {
                        gr.DrawString(BRATEMEX.Properties.Resources.ErrorMessage4a + "\n" + BRATEMEX.Properties.Resources.ErrorMessage4b, font,
                                      Brushes.Red, new PointF(panelPlotA.Width / 2, 0), myFormat);
                    }
                }
            }
            else if (bPushForce)
            {
                // The push-force message appears only when there is no load error, with the same
                // band and layout.
                using (System.Drawing.Font font = new System.Drawing.Font("Arial", 8.0F, FontStyle.Regular))
                {
                    myFormat.Alignment = StringAlignment.Center;
                    gr.FillRectangle(new SolidBrush(panelPlotA.BackColor),
                        new System.Drawing.Rectangle(0, 0, panelPlotA.Width, panelPlotA.Height / 12));
                    gr.DrawString(BRATEMEX.Properties.Resources.ErrorMessage5a + "\n" + BRATEMEX.Properties.Resources.ErrorMessage5b, font,
                                  Brushes.Red, new PointF(panelPlotA.Width / 2, 0), myFormat);
                }
            }
            else if (bBoxError || bErr86 || bErr83)
            {
                // Box errors are shown only when _bShowError is set; when it is not, nothing is
                // painted here and the flags are left as they are.
                if (this._bShowError)
                {
                    using (System.Drawing.Font font = new System.Drawing.Font("Arial", 12.0F, FontStyle.Regular))
                    {
                        myFormat.Alignment = StringAlignment.Center;
                        gr.FillRectangle(new SolidBrush(panelPlotA.BackColor),
                            new System.Drawing.Rectangle(0, 0, panelPlotA.Width, panelPlotA.Height / 12));
                        // bErr86 takes precedence over bErr83, and both take precedence over the
                        // generic message chosen by cluster type.
                        if (bErr86)
                        {
                            gr.DrawString(BRATEMEX.Properties.Resources.ErrorMessage1a + "\n" + BRATEMEX.Properties.Resources.ErrorMessage1b, font,
                                Brushes.Red, new PointF(panelPlotA.Width / 2, 0), myFormat);
                            bBoxError = false; // Hide the boxError message, becaxuse this one is more accurate
                        }
                        else if (bErr83)
                        {
                            gr.DrawString(BRATEMEX.Properties.Resources.ErrorMessage2a + "\n" + BRATEMEX.Properties.Resources.ErrorMessage2b, font,
                                Brushes.Red, new PointF(panelPlotA.Width / 2, 0), myFormat);
                            bBoxError = false; // Hide the boxError message, becaxuse this one is more accurate
                        }
                        else if (_clusterType == ClusterType.Flown)
                        {
                            // Generic box error: flown clusters get ErrorMessage3a with 3b and
                            // ground stacks get 3a with 3c. Other cluster types get no text,
                            // although the band is still cleared.
                            gr.DrawString(BRATEMEX.Properties.Resources.ErrorMessage3a + "\n" + BRATEMEX.Properties.Resources.ErrorMessage3b, font, Brushes.Red,
                                new PointF(panelPlotA.Width / 2, 0), myFormat);
                        }//Flown
                        else if (_clusterType == ClusterType.GroundStack)
                        {
                            gr.DrawString(BRATEMEX.Properties.Resources.ErrorMessage3a + "\n" + BRATEMEX.Properties.Resources.ErrorMessage3c, font, Brushes.Red,
                                new PointF(panelPlotA.Width / 2, 0), myFormat);
                        }//Stack
                    }
                }
            }// bBoxError
        }
    }
}
