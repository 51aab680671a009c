/*
 * Paints the room view onto a Graphics surface: each box outline and optional hanger box, up to
 * four planes, optional iso, SPL and ray overlays, point markers, a frequency legend and red error
 * banners. Each world point becomes a pixel by subtracting _xGrmin/_yGrmin, scaling by Xint/Yint
 * and flipping y against panelRoom.Height, so those fields must be set before RoomGraph runs. Box
 * points are offset either by _mXb/_mYb or by _horDist/_verDist, the latter divided by M2Ft when
 * UnitsFeet is false. While drawing, RoomGraph also writes shared state: _xmax, _ymax, bBoxError,
 * bDrawPL, lblPos.Text and ErrMessage. DrawIso passes each enabled frequency with valid iso data
 * to DrawISObar with its own colored pen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BRATEMEX
{
    public partial class LAC : Form
    {
        /// <summary>
        /// Draws in fixed layers: box geometry first, then planes, then the overlays, then markers
        /// on top of them, then the legend, and last the error banners, which fill a strip at the
        /// top of the panel before writing so their text stays legible over anything beneath. The
        /// plane loop fills bDrawPL, which the marker loop reads, so the two loops must stay in
        /// this order.
        /// </summary>
        private void RoomGraph(Graphics gr)
        {
            // With no boxes nothing is drawn at all, not even planes or the legend, and _xmax,
            // _ymax and bBoxError keep whatever values the previous call left.
            if (_nBoxNum == 0) { return; }

            // Used only by the error banners, where Center alignment makes the given PointF the
            // horizontal middle of each text line.
            var drawFormat  = new StringFormat();

            // Start values for the extent search: the minimums start high and the maximums start
            // at 0, so _xmax and _ymax never end below 0 even when every counted point is
            // negative.
            var xMinCanvas  = 10000f;
            _xmax           = 0;
            var yMinCanvas  = 10000f;
            _ymax           = 0;
            // Cleared on every draw so the adapter checks in the box loop decide it afresh; the
            // GSoE branch and the bErr86/bErr83 banners further down may clear it again.
            bBoxError       = false;

            // Corner points of one box in world units: T and B are the two ends of the first edge
            // drawn, Side is the corner joined to T and Top the corner joined to B; Side and Top
            // are reused for the hanger box.
            float xBoxT, xBoxB, yBoxT, yBoxB, xSide, ySide, xTop, yTop;

            // Pixel mapping used throughout: px = (x - _xGrmin) * Xint and py = panelRoom.Height -
            // (y - _yGrmin) * Yint, so larger y goes up the screen. Example: _xGrmin 0, Xint 10
            // and x 5 give px 50; _yGrmin 0, Yint 10, a 400-px panel and y 5 give py 350.
            using (var pen = new Pen(Color.Black))
            {
                // Each box is drawn as a closed four-sided outline, T–B, T–Side, B–Top and
                // Side–Top, with all four corners taken relative to one origin chosen below.
                for (var nBox = 0; nBox < _nBoxNum; nBox++)
                {
                    // With _bBoxes or bBoxesBot set, the box arrays are offset by (_mXb, _mYb) as
                    // stored; otherwise by (_horDist, _verDist). This same three-way choice
                    // repeats for every point in the loop, so a change to one copy must be made to
                    // all of them to keep the corners together.
                    if (_bBoxes || bBoxesBot)
                    {
                        xBoxT = _mXb + _boxTopX[nBox];
                        xBoxB = _mXb + _boxBottomX[nBox];
                        yBoxT = _mYb + _boxTopY[nBox];
                        yBoxB = _mYb + _boxBottomY[nBox];
                    }
                    else
                    {
                        // _horDist and _verDist are used as they are when UnitsFeet holds and
                        // divided by M2Ft otherwise, while the box array values are added
                        // unchanged in both cases.
                        if (UnitsFeet)
                        {
                            xBoxT = _horDist + _boxTopX[nBox];
                            xBoxB = _horDist + _boxBottomX[nBox];
                            yBoxT = _verDist + _boxTopY[nBox];
                            yBoxB = _verDist + _boxBottomY[nBox];
                        }
                        else
                        {
                            xBoxT = _horDist / M2Ft + _boxTopX[nBox];
                            xBoxB = _horDist / M2Ft + _boxBottomX[nBox];
                            yBoxT = _verDist / M2Ft + _boxTopY[nBox];
                            yBoxB = _verDist / M2Ft + _boxBottomY[nBox];
                        }
                    }

                    // draw line on top face
                    gr.DrawLine(pen, (xBoxT - _xGrmin) * Xint, panelRoom.Height - (yBoxT - _yGrmin) * Yint, (xBoxB - _xGrmin) * Xint, panelRoom.Height - (yBoxB - _yGrmin) * Yint);

                    // The Side corner follows the same origin rule as T and B, so the whole
                    // outline moves as one when the origin changes.
                    if (_bBoxes || bBoxesBot)
                    {
                        xSide = _mXb + _xb3[nBox];
                        ySide = _mYb + _yb3[nBox];
                    }
                    else
                    {
                        if (UnitsFeet)
                        {
                            xSide = _horDist + _xb3[nBox];
                            ySide = _verDist + _yb3[nBox];
                        }
                        else
                        {
                            xSide = _horDist / M2Ft + _xb3[nBox];
                            ySide = _verDist / M2Ft + _yb3[nBox];
                        }
                    }

                    // draw line on side face
                    gr.DrawLine(pen, (xBoxT - _xGrmin) * Xint, panelRoom.Height - (yBoxT - _yGrmin) * Yint, (xSide - _xGrmin) * Xint, panelRoom.Height - (ySide - _yGrmin) * Yint);

                    // The Top corner is joined to B for the third edge and to Side for the closing
                    // edge.
                    if (_bBoxes || bBoxesBot)
                    {
                        xTop = _mXb + _xb4[nBox];
                        yTop = _mYb + _yb4[nBox];
                    }
                    else
                    {
                        if (UnitsFeet)
                        {
                            xTop = _horDist + _xb4[nBox];
                            yTop = _verDist + _yb4[nBox];
                        }
                        else
                        {
                            xTop = _horDist / M2Ft + _xb4[nBox];
                            yTop = _verDist / M2Ft + _yb4[nBox];
                        }
                    }

                    // draw line on top face
                    gr.DrawLine(pen, (xBoxB - _xGrmin) * Xint, panelRoom.Height - (yBoxB - _yGrmin) * Yint, (xTop - _xGrmin) * Xint, panelRoom.Height - (yTop - _yGrmin) * Yint);

                    // draw lines between points using coordinates
                    gr.DrawLine(pen, (xSide - _xGrmin) * Xint, panelRoom.Height - (ySide - _yGrmin) * Yint, (xTop - _xGrmin) * Xint, panelRoom.Height - (yTop - _yGrmin) * Yint);

                    // Only the T and B points of each box widen the extents; the Side and Top
                    // corners are drawn but not counted.
                    if (xMinCanvas > xBoxT)
                    {
                        xMinCanvas = xBoxT;
                    }

                    if (xMinCanvas > xBoxB)
                    {
                        xMinCanvas = xBoxB;
                    }

                    if (yMinCanvas > yBoxT)
                    {
                        yMinCanvas = yBoxT;
                    }

                    if (yMinCanvas > yBoxB)
                    {
                        yMinCanvas = yBoxB;
                    }

                    // _xmax and _ymax are fields that outlive the call, ending as the largest T/B
                    // coordinate over all boxes and drawn hanger boxes, in the same world units as
                    // the points.
                    if (_xmax < xBoxT)
                    {
                        _xmax = xBoxT;
                    }

                    if (_xmax < xBoxB)
                    {
                        _xmax = xBoxB;
                    }

                    if (_ymax < yBoxT)
                    {
                        _ymax = yBoxT;
                    }

                    if (_ymax < yBoxB)
                    {
                        _ymax = yBoxB;
                    }

                    // draw hanger point box if exist
                    if (bDP[nBox])
                    {
                        float xDPt, xDPb, yDPt, yDPb;

                        if (_bBoxes || bBoxesBot)
                        {
                            xDPt = _mXb + XDPb1[nBox];
                            xDPb = _mXb + XDPb2[nBox];
                            yDPt = _mYb + YDPb1[nBox];
                            yDPb = _mYb + YDPb2[nBox];
                        }
                        else
                        {
                            if (UnitsFeet)
                            {
                                xDPt = _horDist + XDPb1[nBox];
                                xDPb = _horDist + XDPb2[nBox];
                                yDPt = _verDist + YDPb1[nBox];
                                yDPb = _verDist + YDPb2[nBox];
                            }
                            else
                            {
                                xDPt = _horDist / M2Ft + XDPb1[nBox];
                                xDPb = _horDist / M2Ft + XDPb2[nBox];
                                yDPt = _verDist / M2Ft + YDPb1[nBox];
                                yDPb = _verDist / M2Ft + YDPb2[nBox];
                            }
                        }

                        if (_bBoxes || bBoxesBot)
                        {
                            xSide = _mXb + XDPb3[nBox];
                            ySide = _mYb + YDPb3[nBox];
                        }
                        else
                        {
                            if (UnitsFeet)
                            {
                                xSide = _horDist + XDPb3[nBox];
                                ySide = _verDist + YDPb3[nBox];
                            }
                            else
                            {
                                xSide = _horDist / M2Ft + XDPb3[nBox];
                                ySide = _verDist / M2Ft + YDPb3[nBox];
                            }
                        }

                        // draw line on side face
                        gr.DrawLine(pen, (xDPt - _xGrmin) * Xint, panelRoom.Height - (yDPt - _yGrmin) * Yint, (xSide - _xGrmin) * Xint, panelRoom.Height - (ySide - _yGrmin) * Yint);

                        if (_bBoxes || bBoxesBot)
                        {
                            xTop = _mXb + XDPb4[nBox];
                            yTop = _mYb + YDPb4[nBox];
                        }
                        else
                        {
                            if (UnitsFeet)
                            {
                                xTop = _horDist + XDPb4[nBox];
                                yTop = _verDist + YDPb4[nBox];
                            }
                            else
                            {
                                xTop = _horDist / M2Ft + XDPb4[nBox];
                                yTop = _verDist / M2Ft + YDPb4[nBox];
                            }
                        }

                        // draw line on top face
                        gr.DrawLine(pen, (xDPb - _xGrmin) * Xint, panelRoom.Height - (yDPb - _yGrmin) * Yint, (xTop - _xGrmin) * Xint, panelRoom.Height - (yTop - _yGrmin) * Yint);

                        // draw line on between side face and top faces
                        gr.DrawLine(pen, (xSide - _xGrmin) * Xint, panelRoom.Height - (ySide - _yGrmin) * Yint, (xTop - _xGrmin) * Xint, panelRoom.Height - (yTop - _yGrmin) * Yint);

                        // The hanger box t and b points widen the same extents as the main box
                        // points do.
                        if (xMinCanvas > xDPt)
                        {
                            xMinCanvas = xDPt;
                        }

                        if (xMinCanvas > xDPb)
                        {
                            xMinCanvas = xDPb;
                        }

                        if (yMinCanvas > yDPt)
                        {
                            yMinCanvas = yDPt;
                        }

                        if (yMinCanvas > yDPb)
                        {
                            yMinCanvas = yDPb;
                        }

                        if (_xmax < xDPt)
                        {
                            _xmax = xDPt;
                        }

                        if (_xmax < xDPb)
                        {
                            _xmax = xDPb;
                        }

                        if (_ymax < yDPt)
                        {
                            _ymax = yDPt;
                        }

                        if (_ymax < yDPb)
                        {
                            _ymax = yDPb;
                        }
                    }

                    // check for fly and stack options - and put up error if selected and AC is not right AC
                    // if ground stack option check opts of all the boxes
                    if (_clusterType == ClusterType.Flown)
                    {
                        // Flown: every box must have a known adapter; each unknown one sets
                        // bBoxError and calls DataChanged, so DataChanged can run several times in
                        // one draw.
                        if (nAdapter[nBox] == AdapterFrame.Unknown)
                        {
                            bBoxError = true;
                            DataChanged();
                        }
                    }
                    else if (_clusterType == ClusterType.GroundStack)
                    {
                        // GroundStack: box nBox checks the adapter of box nBox + 1, and this guard
                        // keeps the last box from reading past the end, so box 0's adapter is
                        // never checked. Example with 3 boxes: nBox 0 checks nAdapter[1], nBox 1
                        // checks nAdapter[2], nBox 2 checks nothing. Other cluster types skip the
                        // check.
                        if (nBox < _nBoxNum - 1)
                        {
                            if (nAdapter[nBox + 1] == AdapterFrame.Unknown)
                            {
                                bBoxError = true;
                                DataChanged();
                            }
                        }
                    }
                }
            }

            // Planes use the list color built from ListPlaneR/G/B unless flagged, in which case
            // they turn red; one pen is reused and recolored for each plane.
            var clrStart = Color.FromArgb(ListPlaneR, ListPlaneG, ListPlaneB);

            using (var pn1 = new Pen(clrStart))
            {
                pn1.Width = 3f;

                // PlaneCoords[n, 0..3] hold x1, x2, y1, y2 of plane n's line. A plane counts as
                // present when any of the four is nonzero; an all-zero row is treated as empty and
                // bDrawPL[n] is cleared, so the marker loop skips it as well.
                for (var n = 0; n < 4; n++)
                {
                    if (PlaneCoords[n, 0] != 0 || PlaneCoords[n, 1] != 0 || PlaneCoords[n, 2] != 0 || PlaneCoords[n, 3] != 0)
                    {
                        bDrawPL[n] = true;

                        // Any one of the centre, front, rear or select flags is enough to draw the
                        // plane in red.
                        if (bCntrPl[n] || bFrPl[n] || bRrPl[n] || bSel[n])
                        {
                            pn1.Color = Color.Red;
                        }
                        else
                        {
                            pn1.Color = clrStart;
                        }

                        var xWBP1 = PlaneCoords[n, 0]; // x-cord
                        var xWBP2 = PlaneCoords[n, 1];
                        var yWBP1 = PlaneCoords[n, 2];
                        var yWBP2 = PlaneCoords[n, 3];

                        // Plane coordinates are divided by M2Ft only when _nUnits is 2; the stored
                        // PlaneCoords are left unchanged because only the local copies are scaled.
                        if (_nUnits == 2)
                        {
                            xWBP1 /= M2Ft;
                            xWBP2 /= M2Ft;
                            yWBP1 /= M2Ft;
                            yWBP2 /= M2Ft;
                        }

                        gr.DrawLine(pn1, (xWBP1 - _xGrmin) * Xint, panelRoom.Height - (yWBP1 - _yGrmin) * Yint, (xWBP2 - _xGrmin) * Xint, panelRoom.Height - (yWBP2 - _yGrmin) * Yint);
                    }
                    else
                    {
                        bDrawPL[n] = false;
                    }
                }
            }

            // Marker sizes in pixels as half-size and full size pairs: Del1/Del2 = 5/10 for plane
            // markers, Del3/Del4 = 4/8 for small circles, Del5/Del6 = 5/10 for the selected point
            // and the locked reference. A circle is centered by offsetting its rectangle by the
            // half-size and using the full size as width and height, so a center at px 50 gives a
            // rectangle from 45 to 55.
            var Del1 = 5f;
            var Del2 = 2f * Del1;
            var Del3 = 4f;
            var Del4 = 2f * Del3;
            var Del5 = Del3 * 1.25f;
            var Del6 = 2f * Del5;

            // The overlays are drawn after boxes and planes and before the markers, so the markers
            // stay visible on top of iso lines, SPL and rays.
            if (rbISO.Checked)
            {
                DrawIso(gr);
            }

            if (rbSPL1.Checked)
            {
                DrawSPL1(gr);
            }

            if (cbRays.Checked)
            {
                DrawRays(gr);
            }

            using (var pn1 = new Pen(Color.Black))
            {
                pn1.Width = 3f;

                // The 8-px circle marks (_mXb, _mYb) directly, with no box array offset added.
                if (_bBoxes)
                {
                    // draw small circle at MS location
                    gr.DrawEllipse(pn1, new RectangleF((_mXb - _xGrmin) * Xint - Del3, panelRoom.Height - (_mYb - _yGrmin) * Yint - Del3, Del4, Del4));
                }

                // bBoxesBot marks the bottom point of the last box; indexing _boxBottomX/Y at
                // _nBoxNum - 1 stays in range because the early return at the top rules out zero
                // boxes.
                if (bBoxesBot)
                {
                    // Flown places this marker at the last box bottom plus _horDist/_verDist,
                    // divided by M2Ft unless UnitsFeet; any other cluster type offsets it by
                    // _mXb/_mYb instead.
                    if (_clusterType == ClusterType.Flown)
                    {
                        float xLastB, yLastB;

                        if (UnitsFeet)
                        {
                            xLastB = _boxBottomX[_nBoxNum - 1] + _horDist;
                            yLastB = _boxBottomY[_nBoxNum - 1] + _verDist;
                        }
                        else
                        {
                            xLastB = _boxBottomX[_nBoxNum - 1] + _horDist / M2Ft;
                            yLastB = _boxBottomY[_nBoxNum - 1] + _verDist / M2Ft;
                        }

                        // draw small circle at MS location
                            gr.DrawEllipse(pn1, new RectangleF((xLastB - _xGrmin) * Xint - Del3, panelRoom.Height - (yLastB - _yGrmin) * Yint - Del3, Del4, Del4));
                    }
                    else
                    {
                        // draw small circle at MS location
                            gr.DrawEllipse(pn1, new RectangleF((_mXb + _boxBottomX[_nBoxNum - 1] - _xGrmin) * Xint - Del3, panelRoom.Height - (_mYb + _boxBottomY[_nBoxNum - 1] - _yGrmin) * Yint - Del3, Del4, Del4));
                    }
                }

                // draw circle and FrCntr, RrCntr, and Center if requested
                for (var n = 0; n < 4; n++)
                {
                    // Only planes found present in the plane loop get markers: front marks (x1,
                    // y1), rear marks (x2, y2) and centre marks the midpoint, each as a 10-px
                    // circle.
                    if (bDrawPL[n])
                    {
                        if (bFrPl[n])
                        {
                            if (UnitsFeet)
                            {
                                gr.DrawEllipse(pn1, new RectangleF((PlaneCoords[n, 0] - _xGrmin) * Xint - Del1, panelRoom.Height - (PlaneCoords[n, 2] - _yGrmin) * Yint - Del1, Del2, Del2));
                            }
                            else
                            {
                                gr.DrawEllipse(pn1, new RectangleF((PlaneCoords[n, 0] / M2Ft - _xGrmin) * Xint - Del1, panelRoom.Height - (PlaneCoords[n, 2] / M2Ft - _yGrmin) * Yint - Del1, Del2, Del2));
                            }
                        }

                        if (bRrPl[n])
                        {
                            if (UnitsFeet)
                            {
                                gr.DrawEllipse(pn1, new RectangleF((PlaneCoords[n, 1] - _xGrmin) * Xint - Del1, panelRoom.Height - (PlaneCoords[n, 3] - _yGrmin) * Yint - Del1, Del2, Del2));
                            }
                            else
                            {
                                gr.DrawEllipse(pn1, new RectangleF((PlaneCoords[n, 1] / M2Ft - _xGrmin) * Xint - Del1, panelRoom.Height - (PlaneCoords[n, 3] / M2Ft - _yGrmin) * Yint - Del1, Del2, Del2));
                            }
                        }

                        if (bCntrPl[n])
                        {
                            // Midpoint as half the span plus the start: x1 2 and x2 10 give (10 -
                            // 2) / 2 + 2 = 6. It is computed in stored units and divided by M2Ft
                            // only when drawn.
                            var xMP = (PlaneCoords[n, 1] - PlaneCoords[n, 0]) / 2 + PlaneCoords[n, 0];
                            var yMP = (PlaneCoords[n, 3] - PlaneCoords[n, 2]) / 2 + PlaneCoords[n, 2];

                            if (UnitsFeet)
                            {
                                gr.DrawEllipse(pn1, new RectangleF((xMP - _xGrmin) * Xint - Del1, panelRoom.Height - (yMP - _yGrmin) * Yint - Del1, Del2, Del2));
                            }
                            else
                            {
                                gr.DrawEllipse(pn1, new RectangleF((xMP / M2Ft - _xGrmin) * Xint - Del1, panelRoom.Height - (yMP / M2Ft - _yGrmin) * Yint - Del1, Del2, Del2));
                            }
                        }

                        // draw selected points
                        for (var n1 = 0; n1 < 6; n1++)
                        {
                            // The six-point loop sits inside the plane loop, so it runs once for
                            // each present plane. Point n1 is placed at offset (_mXw[n1],
                            // _mYw[n1]) from the first end of plane nNumPlane[n1], takes its pen
                            // color from clrFR[n1], and is drawn only when _bFR[n1] is set; the
                            // color carries over until the pen is reset after the loop.
                            if (_bFR[n1])
                            {
                                pn1.Color = clrFR[n1];

                                var xDrawP = _mXw[n1] + PlaneCoords[nNumPlane[n1], 0];
                                var yDrawP = _mYw[n1] + PlaneCoords[nNumPlane[n1], 2];

                                // The point at _nSelFr gets a 10-px circle instead of 8 and writes
                                // its position to lblPos: X and Y in coordinate mode, or distance
                                // R and angle θ from (SLockX, SLockY) otherwise. lblPos changes
                                // only while that point is drawn, so it keeps its old text when
                                // the point is hidden.
                                if (n1 == _nSelFr)
                                {
                                    if (UnitsFeet)
                                    {
                                        gr.DrawEllipse(pn1, new RectangleF((xDrawP - _xGrmin) * Xint - Del5, panelRoom.Height - (yDrawP - _yGrmin) * Yint - Del5, Del6, Del6));

                                        if (rbCoords.Checked)
                                        {
                                            lblPos.Text = @"X: " + xDrawP.ToString(Form01) + Sep + @" Y: " + yDrawP.ToString(Form01);
                                        }
                                        else
                                        {
                                            var dist = Distance(SLockX, SLockY, xDrawP, yDrawP);
                                            // Atan2 takes dy then dx, so the angle keeps its
                                            // quadrant: a point left of and below the reference
                                            // gives a negative angle near the bottom of the range;
                                            // the result is multiplied by _data.RadDeg for the °
                                            // display.
                                            var a1 = (float)Math.Atan2((double)(yDrawP - SLockY), xDrawP - SLockX) * _data.RadDeg;
                                            lblPos.Text = @"R: " + dist.ToString(Form01) + Sep + @" θ: " + a1.ToString(Form01) + @"°";
                                        }
                                    }
                                    else
                                    {
                                        // In this branch the circle and both label forms divide by
                                        // M2Ft; the angle is left undivided because scaling dy and
                                        // dx by the same positive factor does not change Atan2.
                                        gr.DrawEllipse(pn1, new RectangleF((xDrawP / M2Ft - _xGrmin) * Xint - Del5, panelRoom.Height - (yDrawP / M2Ft - _yGrmin) * Yint - Del5, Del6, Del6));

                                        if (rbCoords.Checked)
                                        {
                                            lblPos.Text = @"X: " + (xDrawP / M2Ft).ToString(Form01) + Sep + @" Y: " + (yDrawP / M2Ft).ToString(Form01);
                                        }
                                        else
                                        {
                                            var dist = Distance(SLockX, SLockY, xDrawP, yDrawP) / M2Ft;
                                            var a1 = (float)Math.Atan2((double)(yDrawP - SLockY), xDrawP - SLockX) * _data.RadDeg;
                                            lblPos.Text = @"R: " + dist.ToString(Form01) + Sep + @" θ: " + a1.ToString(Form01) + @"°";
                                        }
                                    }
                                }
                                else
                                {
                                    if (UnitsFeet)
                                    {
                                        gr.DrawEllipse(pn1, new RectangleF((xDrawP - _xGrmin) * Xint - Del3, panelRoom.Height - (yDrawP - _yGrmin) * Yint - Del3, Del4, Del4));
                                    }
                                    else
                                    {
                                        gr.DrawEllipse(pn1, new RectangleF((xDrawP / M2Ft - _xGrmin) * Xint - Del3, panelRoom.Height - (yDrawP / M2Ft - _yGrmin) * Yint - Del3, Del4, Del4));
                                    }
                                }
                            }
                        }

                        // back to black after the red
                        pn1.Color = Color.Black;
                    }
                }

                // In polar mode the reference point (SLockX, SLockY) is shown as a gray circle
                // with a crosshair: with bSLock set the circle is 10 px with 10-px arms, otherwise
                // 8 px with 8-px arms. The pen width drops from 2 to 1 after the circle so the
                // crosshair is drawn thinner.
                if (rbCoords.Checked == false)
                {
                    using (var pn2 = new Pen(Color.DarkGray))
                    {
                        pn2.Width = 2f;

                        if (bSLock)
                        {
                            if (UnitsFeet)
                            {
                                gr.DrawEllipse(pn2, new RectangleF((SLockX - _xGrmin) * Xint - Del5, panelRoom.Height - (SLockY - _yGrmin) * Yint - Del5, Del6, Del6));

                                pn2.Width = 1f;

                                gr.DrawLine(pn2, (SLockX - _xGrmin) * Xint, panelRoom.Height - (SLockY - _yGrmin) * Yint + 10f, (SLockX - _xGrmin) * Xint, panelRoom.Height - (SLockY - _yGrmin) * Yint - 10f);
                                gr.DrawLine(pn2, (SLockX - _xGrmin) * Xint - 10f, panelRoom.Height - (SLockY - _yGrmin) * Yint, (SLockX - _xGrmin) * Xint + 10f, panelRoom.Height - (SLockY - _yGrmin) * Yint);
                            }
                            else
                            {
                                gr.DrawEllipse(pn2, new RectangleF((SLockX / M2Ft - _xGrmin) * Xint - Del5, panelRoom.Height - (SLockY / M2Ft - _yGrmin) * Yint - Del5, Del6, Del6));

                                pn2.Width = 1f;

                                gr.DrawLine(pn2, (SLockX / M2Ft - _xGrmin) * Xint, panelRoom.Height - (SLockY / M2Ft - _yGrmin) * Yint + 10, (SLockX / M2Ft - _xGrmin) * Xint, panelRoom.Height - (SLockY / M2Ft - _yGrmin) * Yint - 10);
                                gr.DrawLine(pn2, (SLockX / M2Ft - _xGrmin) * Xint - 10, panelRoom.Height - (SLockY / M2Ft - _yGrmin) * Yint, (SLockX / M2Ft - _xGrmin) * Xint + 10, panelRoom.Height - (SLockY / M2Ft - _yGrmin) * Yint);
                            }
                        }
                        else
                        {
                            if (UnitsFeet)
                            {
                                gr.DrawEllipse(pn2, new RectangleF((SLockX - _xGrmin) * Xint - Del3, panelRoom.Height - (SLockY - _yGrmin) * Yint - Del3, Del4, Del4));

                                pn2.Width = 1f;

                                gr.DrawLine(pn2, (SLockX - _xGrmin) * Xint, panelRoom.Height - (SLockY - _yGrmin) * Yint + 8f, (SLockX - _xGrmin) * Xint, panelRoom.Height - (SLockY - _yGrmin) * Yint - 8f);
                                gr.DrawLine(pn2, (SLockX - _xGrmin) * Xint - 8f, panelRoom.Height - (SLockY - _yGrmin) * Yint, (SLockX - _xGrmin) * Xint + 8f, panelRoom.Height - (SLockY - _yGrmin) * Yint);
                            }
                            else
                            {
                                gr.DrawEllipse(pn2, new RectangleF((SLockX / M2Ft - _xGrmin) * Xint - Del3, panelRoom.Height - (SLockY / M2Ft- _yGrmin) * Yint - Del3, Del4, Del4));

                                pn2.Width = 1f;

                                gr.DrawLine(pn2, (SLockX / M2Ft- _xGrmin) * Xint, panelRoom.Height - (SLockY / M2Ft- _yGrmin) * Yint + 8, (SLockX / M2Ft - _xGrmin) * Xint, panelRoom.Height - (SLockY / M2Ft- _yGrmin) * Yint - 8);
                                gr.DrawLine(pn2, (SLockX / M2Ft- _xGrmin) * Xint - 8, panelRoom.Height - (SLockY / M2Ft- _yGrmin) * Yint, (SLockX / M2Ft - _xGrmin) * Xint + 8, panelRoom.Height - (SLockY / M2Ft- _yGrmin) * Yint);
                            }
                        }
                    }
                }
            }

            // nOffSet is the x where the legend color bars start; it stays 0 when no frequency is
            // shown.
            var nOffSet = 0f;

            using (var fontDrw = new Font("Arial", 10))
            {
                using (var pn = new Pen(Color.Black))
                {
                    pn.Width = 3;

                    var xLoc = 0f;
                    var yLoc = 0f;

                    var stFrq1 = "";
                    var stFrq2 = "";
                    var stFrq3 = "";
                    var stFrq4 = "";

                    SizeF strSize;

                    // Each checked frequency writes its label right-aligned to the panel edge, one
                    // row per 17 px from the top, reading _frequency at the index held in
                    // _nFreqInd1to4. nOffSet is reassigned to xLoc - Fmin for every shown label,
                    // so the bars line up with the last checked label.
                    if (chbFreq1.Checked)
                    {
                        stFrq1 = _frequency[_nFreqInd1to4[0]] + @" Hz";

                        strSize = gr.MeasureString(stFrq1, fontDrw);
                        // Right-aligning by measured width: a 600-px panel and a 50-px label put
                        // the label at x 550; with Fmin 20 the bars then start at 530 and end 15
                        // px later at 545.
                        xLoc = panelRoom.Width - strSize.Width;
                        gr.DrawString(stFrq1, fontDrw, Brushes.Black, new PointF(xLoc, yLoc));

                        nOffSet = xLoc - Fmin;
                        yLoc += 17;
                    }

                    if (chbFreq2.Checked)
                    {
                        stFrq2 = _frequency[_nFreqInd1to4[1]] + @" Hz";

                        strSize = gr.MeasureString(stFrq2, fontDrw);
                        xLoc = panelRoom.Width - strSize.Width;
                        gr.DrawString(stFrq2, fontDrw, Brushes.Black, new PointF(xLoc, yLoc));

                        nOffSet = xLoc - Fmin;

                        if (nOffSet > xLoc - Fmin)
                        {
                            nOffSet = xLoc - Fmin;
                        }

                        yLoc += 17;
                    }

                    if (chbFreq3.Checked)
                    {
                        stFrq3 = _frequency[_nFreqInd1to4[2]] + @" Hz";

                        strSize = gr.MeasureString(stFrq3, fontDrw);
                        xLoc = panelRoom.Width - strSize.Width;
                        gr.DrawString(stFrq3, fontDrw, Brushes.Black, new PointF(xLoc, yLoc));

                        nOffSet = xLoc - Fmin;

                        if (nOffSet > xLoc - Fmin)
                        {
                            nOffSet = xLoc - Fmin;
                        }

                        yLoc += 17;
                    }

                    if (chbFreq4.Checked)
                    {
                        stFrq4 = _frequency[_nFreqInd1to4[3]] + @" Hz";

                        strSize = gr.MeasureString(stFrq4, fontDrw);
                        xLoc = panelRoom.Width - strSize.Width;
                        gr.DrawString(stFrq4, fontDrw, Brushes.Black, new PointF(xLoc, yLoc));

                        nOffSet = xLoc - Fmin;

                        if (nOffSet > xLoc - Fmin)
                        {
                            nOffSet = xLoc - Fmin;
                        }
                    }

                    // Bars restart from the top: each checked frequency adds 7, draws a 15-px line
                    // in its panelFrq back color, then adds 10, so with all four shown the bars
                    // fall at y 7, 24, 41 and 58, in step with the 17-px label rows.
                    yLoc = 0f;

                    if (chbFreq1.Checked)
                    {
                        yLoc += 7;
                        pn.Color = panelFrq1.BackColor;
                        gr.DrawLine(pn, nOffSet, yLoc, nOffSet + 15f, yLoc);
                        yLoc += 10;
                    }

                    if (chbFreq2.Checked)
                    {
                        yLoc += 7;
                        pn.Color = panelFrq2.BackColor;
                        gr.DrawLine(pn, nOffSet, yLoc, nOffSet + 15f, yLoc);
                        yLoc += 10;
                    }

                    if (chbFreq3.Checked)
                    {
                        yLoc += 7;
                        pn.Color = panelFrq3.BackColor;
                        gr.DrawLine(pn, nOffSet, yLoc, nOffSet + 15f, yLoc);
                        yLoc += 10;
                    }

                    if (chbFreq4.Checked)
                    {
                        yLoc = yLoc + 7;
                        pn.Color = panelFrq4.BackColor;
                        gr.DrawLine(pn, nOffSet, yLoc, nOffSet + 15, yLoc);
                    }
                }
            }

            // erase error when gsoe is checked
            if (_clusterType == ClusterType.GSoE)
            {
                // GSoE clears the message and every box error flag, so none of the box checks
                // above produce a banner for that cluster type.
                ErrMessage = "";
                bBoxError = false;
                bErr86 = false;
                bErr83 = false;
            }

            // Performance manager errors - override box errors
            if (_bTourMgrError)
            {
                // Tour manager messages replace ErrMessage after the GSoE clear, so they still
                // show for GSoE; when both flags are set the group message wins because it is
                // assigned last.
                ErrMessage = strTourMgrError;
            }

            if (_bTourMgrGroupError)
            {
                ErrMessage = strTourMgrGroupError;
            }


            // display message if good fit or pick box error on top of SPL1
            if (bShowErr)
            {
                // Banner priority: the load error, then the push-force error, then box and message
                // errors; only one branch runs. Each branch first fills a strip at the top with
                // the panel back color, sized in multiples of the measured height of the word
                // Text, then draws red lines centered on panelRoom.Width / 2.
                if (bPBLoadError)
                {
                    using (var font1 = new Font("Arial", 10, FontStyle.Regular))
                    {
                        drawFormat.Alignment = StringAlignment.Center;

                        var strSizeHdr1   = gr.MeasureString("Text", font1);
                        gr.FillRectangle(new SolidBrush(panelRoom.BackColor), new Rectangle(0, 0, panelRoom.Width, (int)(strSizeHdr1.Height * 3) + 1));

                        // The first entry of _dataTM picks the second line: two specific box types
                        // get ErrorMessage4c and every other type gets ErrorMessage4b.
                        if (_dataTM[0] == BoxTypes.VTX_V25_CS || _dataTM[0] == BoxTypes.VTX_V25_II_CS)
                        {
                            gr.DrawString((Properties.Resources.ErrorMessage4a + "\n" + Properties.Resources.ErrorMessage4c), font1, Brushes.Red, new PointF(panelRoom.Width / 2, 0), drawFormat);
                        }
                        else
                        {
                            gr.DrawString((Properties.Resources.ErrorMessage4a + "\n" + Properties.Resources.ErrorMessage4b), font1, Brushes.Red, new PointF(panelRoom.Width / 2, 0), drawFormat);
                        }
                    }
                }
                else if (bPushForce)
                {
                    using (var font1 = new Font("Arial", 10, FontStyle.Regular))
                    {
                        drawFormat.Alignment = StringAlignment.Center;

                        var strSizeHdr1 = gr.MeasureString("Text", font1);

                        gr.FillRectangle(new SolidBrush(panelRoom.BackColor), new Rectangle(0, 0, panelRoom.Width, (int)(strSizeHdr1.Height * 3) + 1));

                        gr.DrawString((Properties.Resources.ErrorMessage5a + "\n" + Properties.Resources.ErrorMessage5b), font1, Brushes.Red, new PointF(panelRoom.Width / 2, 0), drawFormat);
                    }
                }
                else if (bBoxError || bErr86 || bErr83 || ErrMessage.Length > 0)
                {
                    using (var font1 = new Font("Arial", 12, FontStyle.Regular))
                    {
                        drawFormat.Alignment = StringAlignment.Center;

                        var sizeStr1 = gr.MeasureString(@"Text", font1);

                        // offsetY1 moves the box error text one line down when ErrMessage is
                        // printed above it, and stays 0 otherwise.
                        int offsetY1 = 0;

                        // With a message, the strip is three lines tall when bBoxError or bErr86
                        // is set and one line otherwise; without a message it is two lines, enough
                        // for the two-line error text.
                        if (ErrMessage.Length > 0)
                        {
                            if (bBoxError || bErr86)
                            {
                                gr.FillRectangle(new SolidBrush(panelRoom.BackColor), new Rectangle(0, 0, panelRoom.Width, (int)(sizeStr1.Height * 3) + 1));
                            }
                            else
                            {
                                gr.FillRectangle(new SolidBrush(panelRoom.BackColor), new Rectangle(0, 0, panelRoom.Width, (int)sizeStr1.Height + 1));
                            }

                            gr.DrawString(ErrMessage, font1, Brushes.Red, new PointF(panelRoom.Width / 2, 0), drawFormat);
                            offsetY1 = (int)sizeStr1.Height + 1;
                        }
                        else
                        {
                            gr.FillRectangle(new SolidBrush(panelRoom.BackColor), new Rectangle(0, 0, panelRoom.Width, (int)(sizeStr1.Height * 2) + 1));
                        }

                        // bErr86 outranks bErr83, and both clear bBoxError after drawing, so
                        // bBoxError leaves this method false in those cases; for a plain box error
                        // the Flown/other split only chooses the second line.
                        if (bErr86)
                        {
                            gr.DrawString((Properties.Resources.ErrorMessage1a + "\n" + Properties.Resources.ErrorMessage1b), font1, Brushes.Red, new PointF(panelRoom.Width / 2, offsetY1), drawFormat);
                            bBoxError = false;
                        }
                        else if (bErr83)
                        {
                            gr.DrawString((Properties.Resources.ErrorMessage2a + "\n" + Properties.Resources.ErrorMessage2b), font1, Brushes.Red, new PointF(panelRoom.Width / 2, offsetY1), drawFormat);
                            bBoxError = false;
                        }
                        else if (bBoxError)
                        {
                            if (_clusterType == ClusterType.Flown)
                            {
                                gr.DrawString((Properties.Resources.ErrorMessage3a + "\n" + Properties.Resources.ErrorMessage3b), font1, Brushes.Red, new PointF(panelRoom.Width / 2, offsetY1), drawFormat);
                            }
                            else
                            {
                                gr.DrawString((Properties.Resources.ErrorMessage3a + "\n" + Properties.Resources.ErrorMessage3c), font1, Brushes.Red, new PointF(panelRoom.Width / 2, offsetY1), drawFormat);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws iso lines for up to four frequencies, each only when its checkbox is on and
        /// bIsoDataGood holds for it, passing the index 0 to 3 and the nGrSt..nGrEnd range on to
        /// DrawISObar. Nothing is drawn while bgWorkerIso has a pending cancellation or when
        /// bDataISO is false, and each pen is disposed right after its call.
        /// </summary>
        private void DrawIso(Graphics gr)
        {
            if (bgWorkerIso.CancellationPending)
            {
                return;
            }

            if (!bDataISO)
            {
                return;
            }

            // draw glines with iso value assigned
            if (chbFreq1.Checked && bIsoDataGood[0])
            {
                // draw with red colors
                using (var pn = new Pen(Color.Red))
                {
                    pn.Width = 2;
                    // Bevel joins cut off the corners where segments meet, so sharp turns in a
                    // 2-px line do not produce the long pointed spikes that the default miter join
                    // can.
                    pn.LineJoin = System.Drawing.Drawing2D.LineJoin.Bevel;
                    DrawISObar(gr, pn, 0, nGrSt, nGrEnd);
                }
            }

            if (chbFreq2.Checked && bIsoDataGood[1])
            {
                // draw with black colors
                using (var pn = new Pen(Color.Black))
                {
                    pn.Width = 2;
                    pn.LineJoin = System.Drawing.Drawing2D.LineJoin.Bevel;
                    DrawISObar(gr, pn, 1, nGrSt, nGrEnd);
                }
            }

            if (chbFreq3.Checked && bIsoDataGood[2])
            {
                // draw with green colors
                using (var pn = new Pen(Color.Green))
                {
                    pn.Width = 2;
                    pn.LineJoin = System.Drawing.Drawing2D.LineJoin.Bevel;
                    DrawISObar(gr, pn, 2, nGrSt, nGrEnd);
                }
            }

            if (chbFreq4.Checked && bIsoDataGood[3])
            {
                // draw with blue colors
                using (var pn = new Pen(Color.Blue))
                {
                    pn.Width = 2;
                    pn.LineJoin = System.Drawing.Drawing2D.LineJoin.Bevel;
                    DrawISObar(gr, pn, 3, nGrSt, nGrEnd);
                }
            }
        }
    }
}
