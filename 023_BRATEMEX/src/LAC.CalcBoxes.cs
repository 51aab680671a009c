/*
 * Lays out the 2-D geometry of a row of boxes and measures the space they take up. For each box,
 * in index order, it derives the back corners 3 and 4 from the box's stored top and bottom points,
 * its pointing angle and its draft. It also places the four corners of any adapter frame hung from
 * the previous box, and the four corners of an optional double-punch bar, while it tracks the
 * extreme X and Y reached. Index order matters: an upside-down box takes its corner 3 from the
 * previous box's corner 4, and an adapter frame takes its base point from the previous box's
 * bottom point. After the loop it links the top and bottom distance fields through the last box's
 * bottom point and shows the derived pair in text boxes. It then sets ArrayHeight, YDmin, XDmin,
 * XDmax and ArrayDepth by combining the loop's extents with the form's TopFrame, BottomFrame and
 * GroundFrame extents.
 */
namespace BRATEMEX
{
    // ReSharper disable once UnusedMember.Global
    public partial class LAC : System.Windows.Forms.Form, System.IDisposable
    {
        private void   CalcBoxes()
        {
            // With no boxes it returns before touching any field, so the extents, ArrayHeight and
            // ArrayDepth keep their earlier values. Later steps index _nBoxNum - 1, which needs at
            // least one box.
            if (_nBoxNum == 0) return;

            // Set initial values for positions of top & bottom frames.
            var FlownFramesXMax = 0.0f;
            var FlownFramesYMax = 0.0f;
            _arrayMinX          = 10000.0f;
            _arrayMinY          = 10000.0f;

            // First calculate Box 3 & 4 positions (top edge), and adapter frame position
            // (bottom edge). Bottom of Box1 is the ground. Don't need to calculate rigging
            // points.
            for (int i = 0; i < _nBoxNum; i++)
            {
                // n is the previous box and is -1 when i is 0. Steps that index with n therefore
                // need i ≥ 1; the upside-down case handles i = 0 on its own.
                int  n    = i - 1;

                // These are the current box's angle terms, used for the normal-orientation corner
                // 4, the upside-down chain and the double-punch transform.
                float cos = ( float )System.Math.Cos( Boxes[i].Actual_pointing_angle );
                float sin = ( float )System.Math.Sin( Boxes[i].Actual_pointing_angle );

                // Original extreme corners of the box.
                _boxTopX[i] = Boxes[i].X_top_of_box;
                // These stored points are the base for corner 3, the double-punch transform and
                // the X/Y extents.
                _boxBottomX[i] = Boxes[i].X_bottom_of_box;
                _boxTopY[i] = Boxes[i].Y_top_of_box;
                _boxBottomY[i] = Boxes[i].Y_bottom_of_box;

                // True means the box stands normally; false falls to default, the upside-down
                // layout.
                switch (_bdat.bOrientation[i])
                {
                    // Cabinet standing normally: width, X-Y H, Depth, X-Y V
                    // Original corner X-Y of the box is []T3-X,Y] = [T4-X,Y) + height * (sin(), cos())
                    case true:
                        // Calculate the position of the 3-4 corners of the box. These are the C.G. positions
                        // of the lower 4 ropes
                        _xb3[i] = _boxTopX[i] - ( float )( BoxDepth[i] / System.Math.Cos( Draft[i] )
                                                                       * System.Math.Cos( Boxes[i].Actual_pointing_angle - Draft[i] ) );
                        // Corner 3 is reached from the top point along the draft-tilted depth
                        // edge, which has length BoxDepth / cos(Draft) and direction angle −
                        // Draft. With angle = Draft = 0, this gives _xb3 = topX − BoxDepth and
                        // _yb3 = topY.
                        _yb3[i] = _boxTopY[i] + ( float )( BoxDepth[i] / System.Math.Cos( Draft[i] )
                                                                       * System.Math.Sin( Boxes[i].Actual_pointing_angle - Draft[i] ) );
                        // Corner 4 lies below corner 3 along the height direction (−sin, −cos),
                        // shortened by the draft at both ends. For example, height 10, depth 4 and
                        // tan(Draft) 0.1 give 10 − 0.8 = 9.2.
                        _xb4[i] = _xb3[i] - ( ( float )( HeightBox[i] - 2.0f * BoxDepth[i] * System.Math.Tan( Draft[i] ) ) * sin );
                        _yb4[i] = _yb3[i] - ( ( float )( HeightBox[i] - 2.0f * BoxDepth[i] * System.Math.Tan( Draft[i] ) ) * cos );
                        break;
                    default:
                    {
                        // The first upside-down box places its corners from the origin (0,0), not
                        // from its stored top point.
                        if (i == 0)//Cabinet upside down with shift point at bottom
                        {
                            _xb3[0] = -BoxDepth[i] * cos;
                            _yb3[0] = BoxDepth[i] * sin;
                            _xb4[0] = ( -BoxDepth[0] * cos ) - ( HeightBox[0] * sin );
                            _yb4[0] = ( BoxDepth[0] * _apa1Sin ) - ( HeightBox[0] * _apa1Cos );
                        } //Cabinet upside down with non-shift point at bottom
                        else
                        {
                            // Later upside-down boxes chain onto the one before: corner 3 is the
                            // previous box's corner 4, which the ascending loop has already
                            // computed. Corner 4 then steps the full height, with no draft.
                            _xb3[i] = _xb4[n];
                            _yb3[i] = _yb4[n];
                            _xb4[i] = _xb3[i] - HeightBox[i] * sin;
                            _yb4[i] = _yb3[i] - HeightBox[i] * cos;

                            // Calculate B3 for VTX-S28 box: Actually this is not needed now
                            // as in a flown array, 2nd box 1st ray is the only point
                            // that is always used for the vertical angle. The rigging
                            // points are there for a guide.
                            if (_dataTM[i] == BoxTypes.VTX_S28) 
                            {
                                // For this box type, corner 3 is recomputed in the draft form, but
                                // with angle + Draft. Corner 4 was already taken from the chained
                                // corner 3 and is not recomputed.
                                _xb3[i] = _boxTopX[i] - (float)(BoxDepth[i] / System.Math.Cos(Draft[i])
                                                                            * System.Math.Cos(Boxes[i].Actual_pointing_angle + Draft[i]));
                                _yb3[i] = _boxTopY[i] + (float)(BoxDepth[i] / System.Math.Cos(Draft[i])
                                                                            * System.Math.Sin(Boxes[i].Actual_pointing_angle + Draft[i]));
                            }
                        }

                        break;
                    }
                }

                // Convert dim to Meters
                float m2U = 12.0f;

                // m2U is the divisor for the fixed adapter dimensions below: 12 when UnitsFeet is
                // set, and 12 × M2Ft otherwise. For example, 3.25 / 12 ≈ 0.271 in feet mode.
                if (!UnitsFeet) m2U *= M2Ft;

                // Calculate positions of Bottom three corners for each adapter frame
                if (nAdapter[i] >= AdapterFrame.VT4800_UA)
                 {
                    // Save Base point of the adapter
                    var cosa = (float)System.Math.Cos(Boxes[n].Actual_pointing_angle);
                    // An adapter frame hangs from the previous box n. The >= VT4800_UA test relies
                    // on the enum order, which places the frame types at or above VT4800_UA. This
                    // branch reads Boxes[n] and _dataTM[n], so it needs i ≥ 1.
                    var sina = (float)System.Math.Sin(Boxes[n].Actual_pointing_angle);

                    // Separation between adapter frame and box
                    var fdim = 3.25f / m2U;

                    // V20_DF uses the smaller gap; every other frame type uses 3.25 / m2U.
                    if (nAdapter[i] == AdapterFrame.V20_DF)
                        fdim = 1.31f / m2U;

                    // Directional angle of box
                    var ang = Boxes[n].Actual_pointing_angle;

                    // Now consider an adapter frame
                    if (_dataTM[n] == BoxTypes.VTX_V12 || _dataTM[n] == BoxTypes.VTX_V25_CS || _dataTM[n] == BoxTypes.VTX_S28)
                    {
                        // The base point moves from the previous box's bottom point by fdim along
                        // that box's depth direction (−cos, +sin), the same direction used for
                        // corner 3.
                        XbAdFr1[i] = Boxes[n].X_bottom_of_box - fdim * cosa;
                        YbAdFr1[i] = Boxes[n].Y_bottom_of_box + fdim * sina;
                    }
                    else if (_dataTM[n] == BoxTypes.VTX_V25_II || _dataTM[n] == BoxTypes.VTX_V25_II_CS)
                    {
                        // These types add a second offset, fdim2, along the height direction
                        // (−sin, −cos) on top of the depth offset.
                        var fdim2 = 0.36f / m2U;

                        XbAdFr1[i] = Boxes[n].X_bottom_of_box - fdim * cosa - fdim2 * sina;
                        YbAdFr1[i] = Boxes[n].Y_bottom_of_box + fdim * sina - fdim2 * cosa;
                    }
                    else
                    {
                        // For any other box type, the base point is the previous box's bottom
                        // point itself.
                        XbAdFr1[i] = Boxes[n].X_bottom_of_box;
                        YbAdFr1[i] = Boxes[n].Y_bottom_of_box;
                    }

                    //ang will be different for 3 patterns of adapter frame
                    ang = (ang + Boxes[i].Actual_pointing_angle) / 2.0f;

                    // The default angle is the mean of the previous and current box angles; for
                    // example, 10° and 4° give 7°. The branches below may override it. If no
                    // branch matches, depth and height stay 0 and all four adapter corners
                    // collapse onto the base point.
                    var depth = 0.0f;
                    var height = 0.0f;

                    if (nAdapter[i] == AdapterFrame.VT4800_UA)
                    {
                        depth = _data.VT4800_UADepth / m2U;
                        height = _data.VT4800_UAHeight / m2U;

                        if (_clusterType == ClusterType.Flown)
                        {
                            // The range covers four consecutive enum values starting at
                            // VTX_V25_II_CS. In flown clusters the current box's type decides;
                            // otherwise the previous box's type decides.
                            if ((int)_dataTM[i] >= (int)BoxTypes.VTX_V25_II_CS && (int)_dataTM[i] <= (int)BoxTypes.VTX_V25_II_CS + 3)
                                ang = Boxes[i].Actual_pointing_angle;
                        }
                        else
                        {
                            if ((int)_dataTM[n] >= (int)BoxTypes.VTX_V25_II_CS && (int)_dataTM[n] <= (int)BoxTypes.VTX_V25_II_CS + 3)
                                ang = Boxes[n].Actual_pointing_angle;
                        }
                    }
                    else if (nAdapter[i] == AdapterFrame.VT4800_DA)
                    {
                        depth = _data.VT4800_DADepth / m2U;
                        height = _data.VT4800_DAHeight / m2U;

                        if (_clusterType == ClusterType.Flown)
                        {
                            if ((int)_dataTM[n] < (int)BoxTypes.VTX_V25_II_CS)
                            {
                                // In a flown cluster where the previous box's type lies below
                                // VTX_V25_II_CS, the frame takes the previous box's angle plus 5,
                                // converted through RadDeg.
                                ang = Boxes[n].Actual_pointing_angle + 5.0f / _data.RadDeg;
                            }
                        }
                        else
                        {
                            if ((int)_dataTM[n] >= (int)BoxTypes.VTX_V25_II_CS && (int)_dataTM[n] <= (int)BoxTypes.VTX_V25_II_CS + 3)
                                ang = Boxes[n].Actual_pointing_angle;
                        }
                    }
                    else if (nAdapter[i] == AdapterFrame.VT4800_CA)
                    {
                        depth = _data.VT4800_CADepth / m2U;
                        height = _data.VT4800_CAHeight / m2U;

                         if (_clusterType == ClusterType.Flown)
                        {
                            if ((int)_dataTM[i] >= (int)BoxTypes.VTX_V25_II_CS && (int)_dataTM[i] <= (int)BoxTypes.VTX_V25_II_CS + 3)
                                ang = Boxes[i].Actual_pointing_angle;
                        }
                        else
                        {
                            if ((int)_dataTM[n] >= (int)BoxTypes.VTX_V25_II_CS && (int)_dataTM[n] <= (int)BoxTypes.VTX_V25_II_CS + 3)
                                ang = Boxes[n].Actual_pointing_angle;
                        }
                    }
                    else if (nAdapter[i] == AdapterFrame.VT4886_DF89 || nAdapter[i] == AdapterFrame.VT4886_DF88)
                    {
                        if (nAdapter[i] == AdapterFrame.VT4886_DF89)
                        {
                            depth = _data.VT4886_DF89Depth / m2U;
                            height = _data.VT4886_DF89Height / m2U;
                        }
                        else
                        {
                            depth = _data.VT4886_DF88Depth / m2U;
                            height = _data.VT4886_DF88Height / m2U;
                        }

                        if (_clusterType == ClusterType.Flown)
                        {
                            // SA is capped at 5 before conversion. In a flown cluster, SA 3 gives
                            // prev + 3 / RadDeg and SA 8 gives prev + 5 / RadDeg. Other cluster
                            // types subtract the same amount from the current box's angle instead.
                            if (Boxes[i].SA <= 5.0f)
                            {
                                ang = Boxes[n].Actual_pointing_angle + Boxes[i].SA / _data.RadDeg;
                            }
                            else
                            {
                                ang = Boxes[n].Actual_pointing_angle + 5.0f / _data.RadDeg;
                            }
                        }
                        else
                        {
                            if (Boxes[i].SA <= 5.0f)
                            {
                                ang = Boxes[i].Actual_pointing_angle - Boxes[i].SA / _data.RadDeg;
                            }
                            else
                            {
                                ang = Boxes[i].Actual_pointing_angle - 5.0f / _data.RadDeg;
                            }
                        }
                    }
                    else if (nAdapter[i] == AdapterFrame.V20_DF)
                    {
                        depth = _data.V20_DFDepth / m2U;
                        height = _data.V20_DFHeight / m2U;

                        if (_clusterType == ClusterType.Flown)
                        {
                            // In a flown cluster, V20_DF takes the previous box's angle plus 5 and
                            // also places ten plate points around the base point.
                            ang = Boxes[n].Actual_pointing_angle + 5.0f / _data.RadDeg;

                            var cosa1 = (float)System.Math.Cos(Boxes[i].Actual_pointing_angle);
                            var sina1 = (float)System.Math.Sin(Boxes[i].Actual_pointing_angle);

                            var dw = 13.8f / m2U;
                            var dw1 = 1.44f / m2U;
                            var dw2 = 11.04f / m2U;
                            var dw3 = 11.4f / m2U;
                            var dw4 = 7.44f / m2U;
                            var dw5 = 0.6f / m2U;
                            var dw6 = 7.2f / m2U;
                            var dw7 = 2.64f / m2U;
                            var dw8 = 5.64f / m2U;
                            var dw9 = 3.48f / m2U;
                            var dw10 = 6.84f / m2U;
                            var dw11 = 4.68f / m2U;

                            // XbAdFrPl is indexed by point, not by box, so each flown V20_DF box
                            // overwrites the same ten entries. Each point is the base minus an
                            // offset (a, b), turned by the current box's angle: a runs along the
                            // depth direction and b along the height direction. At angle 0, point
                            // 0 is (baseX − dw, baseY − dw1).
                            XbAdFrPl[0] = XbAdFr1[i] - (dw * cosa1 + dw1 * sina1);
                            YbAdFrPl[0] = YbAdFr1[i] + (dw * sina1 - dw1 * cosa1);
                            XbAdFrPl[1] = XbAdFr1[i] - (dw * cosa1 + dw2 * sina1);
                            YbAdFrPl[1] = YbAdFr1[i] + (dw * sina1 - dw2 * cosa1);
                            XbAdFrPl[2] = XbAdFr1[i] - (dw3 * cosa1 + dw2 * sina1);
                            YbAdFrPl[2] = YbAdFr1[i] + (dw3 * sina1 - dw2 * cosa1);
                            XbAdFrPl[3] = XbAdFr1[i] - (dw4 * cosa1 + dw6 * sina1);
                            YbAdFrPl[3] = YbAdFr1[i] + (dw4 * sina1 - dw6 * cosa1);
                            XbAdFrPl[4] = XbAdFr1[i] - (dw5 * cosa1 + dw6 * sina1);
                            YbAdFrPl[4] = YbAdFr1[i] + (dw5 * sina1 - dw6 * cosa1);
                            XbAdFrPl[5] = XbAdFr1[i] - (dw5 * cosa1 + dw7 * sina1);
                            YbAdFrPl[5] = YbAdFr1[i] + (dw5 * sina1 - dw7 * cosa1);
                            XbAdFrPl[6] = XbAdFr1[i] - (dw * cosa1 + dw8 * sina1);
                            YbAdFrPl[6] = YbAdFr1[i] + (dw * sina1 - dw8 * cosa1);
                            XbAdFrPl[7] = XbAdFr1[i] - (dw5 * cosa1 + dw9 * sina1);
                            YbAdFrPl[7] = YbAdFr1[i] + (dw5 * sina1 - dw9 * cosa1);
                            XbAdFrPl[8] = XbAdFr1[i] - (dw * cosa1 + dw10 * sina1);
                            YbAdFrPl[8] = YbAdFr1[i] + (dw * sina1 - dw10 * cosa1);
                            XbAdFrPl[9] = XbAdFr1[i] - (dw5 * cosa1 + dw11 * sina1);
                            YbAdFrPl[9] = YbAdFr1[i] + (dw5 * sina1 - dw11 * cosa1);
                        }
                        else
                        {
                            // In other cluster types, V20_DF uses the previous box's angle without
                            // the extra 5.
                            ang = Boxes[n].Actual_pointing_angle;
                        }
                    }

                    var cosp = (float)System.Math.Cos(ang);
                    var sinp = (float)System.Math.Sin(ang);

                    // Corner 2 is the base stepped by height along (−sin, −cos) of ang, and corner
                    // 3 is the base stepped by depth along (−cos, +sin). Corner 4 is corner 2
                    // stepped by depth, so 1-2-4-3 trace a rectangle tilted by ang.
                    XbAdFr2[i] = XbAdFr1[i] - height * sinp;
                    YbAdFr2[i] = YbAdFr1[i] - height * cosp;
                    XbAdFr3[i] = XbAdFr1[i] - depth * cosp;
                    YbAdFr3[i] = YbAdFr1[i] + depth * sinp;
                    XbAdFr4[i] = XbAdFr2[i] - depth * cosp;
                    YbAdFr4[i] = YbAdFr2[i] + depth * sinp;
                }

                // Double-punch bar calculation. XDPb1 - XDPb4 and YDPb1 - YDPb4 are the
                // 4 corners of the double-punch box.
                if (DPHeight[i] > 0.0f && _dpDepth[i] > 0.0f)
                {
                    // A bar exists only when both its height and depth are positive; otherwise bDP
                    // is cleared and its corners are left as they were.
                    bDP[i] = true;
                    // dpup centres the bar on the box height. For example, HeightBox 10 and
                    // DPHeight 4 give dpup −3, so the bar spans −3 down to −7.
                    var dpup = -(HeightBox[i] - DPHeight[i]) / 2.0f;
                    // In normal orientation, the bar's front edge sits at the back face,
                    // −BoxDepth; upside down, it starts at the top point's depth.
                    var dpfr = _bdat.bOrientation[i] ? 
                               -BoxDepth[i] : 0.0f;
                    // Upside down, the bar is shifted along the height axis by the draft offset
                    // BoxDepth × tan(Draft).
                    if (!_bdat.bOrientation[i])
                        dpup += (float)(BoxDepth[i] * System.Math.Tan(Draft[i]));

                    // Coordinate transform to AFGAGE-RU(Y)
                    var sina1 = sin;
                    var cosa1 = cos;
                    // This transform turns local (depth, height) offsets into array X/Y around the
                    // top point. At angle 0, it reduces to X = topX + dpfr and Y = topY + dpup.
                    XDPb1[i] = dpfr * cosa1 + dpup * sina1 + _boxTopX[i];
                    YDPb1[i] = -dpfr * sina1 + dpup * cosa1 + _boxTopY[i];

                    // Corner 3 keeps corner 1's height and moves _dpDepth along the depth axis:
                    // further negative when standing, positive when upside down.
                    dpfr = _bdat.bOrientation[i] ? dpfr - _dpDepth[i]
                                                 : dpfr + _dpDepth[i];
                    XDPb3[i] = dpfr * cosa1 + dpup * sina1 + _boxTopX[i];
                    YDPb3[i] = -dpfr * sina1 + dpup * cosa1 + _boxTopY[i];
                    // dpfr is reset to the front edge and dpup is lowered by DPHeight, so corners
                    // 2 and 4 form the bar's bottom edge.
                    dpfr = _bdat.bOrientation[i] ? -BoxDepth[i]
                                                 : 0;
                    dpup -= DPHeight[i];

                    XDPb2[i] = dpfr * cosa1 + dpup * sina1 + _boxTopX[i];
                    YDPb2[i] = -dpfr * sina1 + dpup * cosa1 + _boxTopY[i];
                    dpfr = _bdat.bOrientation[i] ? dpfr - _dpDepth[i]
                                                 : dpfr + _dpDepth[i];

                    XDPb4[i] = dpfr * cosa1 + dpup * sina1 + _boxTopX[i];
                    YDPb4[i] = -dpfr * sina1 + dpup * cosa1 + _boxTopY[i];
                }
                else
                    bDP[i] = false;

                // Get the Min- and Max- X/Y position of the Cluster
                if (FlownFramesXMax < _boxTopX[i]) FlownFramesXMax = _boxTopX[i];
                // The box's top, bottom, 3 and 4 points, plus the bar corners when present, feed
                // the extents; adapter-frame corners do not.
                if (FlownFramesXMax < _boxBottomX[i]) FlownFramesXMax = _boxBottomX[i];
                if (FlownFramesXMax < _xb3[i]) FlownFramesXMax = _xb3[i];
                if (FlownFramesXMax < _xb4[i]) FlownFramesXMax = _xb4[i];

                if (_arrayMinX > _boxTopX[i]) _arrayMinX = _boxTopX[i];
                if (_arrayMinX > _boxBottomX[i]) _arrayMinX = _boxBottomX[i];
                if (_arrayMinX > _xb3[i]) _arrayMinX = _xb3[i];
                if (_arrayMinX > _xb4[i]) _arrayMinX = _xb4[i];

                if (FlownFramesYMax < _boxTopY[i]) FlownFramesYMax = _boxTopY[i];
                if (FlownFramesYMax < _boxBottomY[i]) FlownFramesYMax = _boxBottomY[i];
                if (FlownFramesYMax < _yb3[i]) FlownFramesYMax = _yb3[i];
                if (FlownFramesYMax < _yb4[i]) FlownFramesYMax = _yb4[i];

                if (_arrayMinY > _boxTopY[i]) _arrayMinY = _boxTopY[i];
                if (_arrayMinY > _boxBottomY[i]) _arrayMinY = _boxBottomY[i];
                if (_arrayMinY > _yb3[i]) _arrayMinY = _yb3[i];
                if (_arrayMinY > _yb4[i]) _arrayMinY = _yb4[i];

                // Boxes without a double-punch bar skip the bar extents, so their stale bar
                // corners are never counted.
                if (!bDP[i]) continue;

                if (FlownFramesXMax < XDPb1[i]) FlownFramesXMax = XDPb1[i];
                if (FlownFramesXMax < XDPb2[i]) FlownFramesXMax = XDPb2[i];
                if (FlownFramesXMax < XDPb3[i]) FlownFramesXMax = XDPb3[i];
                if (FlownFramesXMax < XDPb4[i]) FlownFramesXMax = XDPb4[i];

                if (_arrayMinX > XDPb1[i]) _arrayMinX = XDPb1[i];
                if (_arrayMinX > XDPb2[i]) _arrayMinX = XDPb2[i];
                if (_arrayMinX > XDPb3[i]) _arrayMinX = XDPb3[i];
                if (_arrayMinX > XDPb4[i]) _arrayMinX = XDPb4[i];

                if (FlownFramesYMax < YDPb1[i]) FlownFramesYMax = YDPb1[i];
                if (FlownFramesYMax < YDPb2[i]) FlownFramesYMax = YDPb2[i];
                if (FlownFramesYMax < YDPb3[i]) FlownFramesYMax = YDPb3[i];
                if (FlownFramesYMax < YDPb4[i]) FlownFramesYMax = YDPb4[i];

                if (_arrayMinY > YDPb1[i]) _arrayMinY = YDPb1[i];
                if (_arrayMinY > YDPb2[i]) _arrayMinY = YDPb2[i];
                if (_arrayMinY > YDPb3[i]) _arrayMinY = YDPb3[i];
                if (_arrayMinY > YDPb4[i]) _arrayMinY = YDPb4[i];
           }

            // This is the distance between the first & the second shift points of the previous clusters
            // The C.G. of box 1 is 0,0 BUT box #2 to n aromatically hang off the rigging so their X/0
            // coordinates may be positive or negative. The TopFrameX and Y Min or Max values are Relative to the shift
            // point of box 2 in previous cluster.
            if (UnitsFeet == true)
            {
                // For Flown and GSoE clusters, the top distances are the input and the bottom
                // distances are derived by adding the last box's bottom point. Other types work
                // back from the bottom. For example, _horDist 5 and bottom X −1.2 give _horDistBot
                // 3.8.
                if (_clusterType == ClusterType.Flown || _clusterType == ClusterType.GSoE)
                {
                    _horDistBot = _horDist + _boxBottomX[_nBoxNum-1];
                    _verDistBot = _verDist + _boxBottomY[_nBoxNum-1];
                    tbHorDistBot.Text = NumberToPrec1Text(_horDistBot);
                    tbVerDistBot.Text = NumberToPrec1Text(_verDistBot);
                }
                else
                {
                    _horDist = _horDistBot - _boxBottomX[_nBoxNum - 1];
                    _verDist = _verDistBot - _boxBottomY[_nBoxNum - 1];
                    tbHorDist.Text = NumberToPrec1Text(_horDist);
                    tbVerDist.Text = NumberToPrec1Text(_verDist);
                }
            }
            else
            {
                if (_clusterType == ClusterType.Flown || _clusterType == ClusterType.GSoE)
                {
                    // The box coordinates are multiplied by M2Ft before they are added to the
                    // stored distances, and the results are divided by M2Ft again only for the
                    // text boxes.
                    _horDistBot = _horDist + _boxBottomX[_nBoxNum-1] * M2Ft;
                    _verDistBot = _verDist + _boxBottomY[_nBoxNum-1] * M2Ft;
                    float x = _horDistBot / M2Ft;
                    float y = _verDistBot / M2Ft;

                    tbHorDistBot.Text = NumberToPrec1Text(x);
                    tbVerDistBot.Text = NumberToPrec1Text(y);
                }
                else
                {
                    _horDist = _horDistBot - _boxBottomX[_nBoxNum - 1] * M2Ft;
                    _verDist = _verDistBot - _boxBottomY[_nBoxNum - 1] * M2Ft;

                    float x = _horDist / M2Ft;
                    float y = _verDist / M2Ft;

                    tbHorDist.Text = NumberToPrec1Text(x);
                    tbVerDist.Text = NumberToPrec1Text(y);
                }
            }

            // Only display the X/Y positions of the top rigging points and the half way shift between box 1 & 2 for flown RTA or
            // bottom shift points for ground stack systems. The array is ALWAYS hanging off a shift point that has X=Y=0.
            // X/Y 3/4 are used for all other calculations.
            ArrayHeight = 0.0f;

            // A Rigging value above No_Frame means a frame is present, which relies on the enum
            // order. A flown cluster with both frames measures from the top frame's highest Y to
            // the bottom frame's lowest Y.
            if (_clusterType == ClusterType.Flown && (int)RiggingTop > (int)Rigging.No_Frame && (int)RiggingBot > (int)Rigging.No_Frame)
            {
                ArrayHeight = System.Math.Abs(TopFrameYMAX - BottomFrameYMIN);
                YDmin = BottomFrameYMIN;
            }
            else if (RiggingTop == Rigging.No_Frame && !(_clusterType == ClusterType.GroundStack && (int)RiggingBot > (int)Rigging.No_Frame))
            {
                // Without a top frame, except for a ground stack with a bottom frame, the height
                // is measured from Y = 0 down to the lowest corner. For example, _arrayMinY −6.5
                // gives 6.5.
                ArrayHeight = System.Math.Abs(_arrayMinY);
                YDmin = _arrayMinY;
            }
            else if (_clusterType == ClusterType.GroundStack && (int)RiggingBot > (int)Rigging.No_Frame)
            {
                // A ground stack with a bottom frame measures from the highest box corner, which
                // is never below 0, to the ground frame's lowest Y.
                ArrayHeight = System.Math.Abs(FlownFramesYMax - GroundFrameYMIN);
                YDmin = GroundFrameYMIN;
            }
            else
            {
                // Any remaining case measures from the top frame's highest Y to the lowest box
                // corner.
                ArrayHeight = System.Math.Abs(TopFrameYMAX - _arrayMinY);
                YDmin = _arrayMinY;
            }


            //Determine which of the box's 3-4 longest points are the furthest from the origin.
            ArrayDepth = 0.0f;

            //FlownFramesXMax is calc'd above as the largest X values of all of the bottom corners.
            //However if RiggingTop is produced from a flown frame of any type, the flown frames XMax values will exceed those of
            //FlownFramesXMax in most cases. TopFrameXMax => BottomFrameXMax => FlownFramesXMax
            //TopFrame... values are all Min. Don't comment out the checks for the min values.

            if (_clusterType == ClusterType.Flown && (int)RiggingTop > (int)Rigging.No_Frame && (int)RiggingBot > (int)Rigging.No_Frame)
            {
                // With both frames present in a flown cluster, XDmax and XDmin are the widest of
                // the top frame, the bottom frame and the box extents.
                XDmax = TopFrameXMAX;

                if (XDmax < BottomFrameXMAX) XDmax = BottomFrameXMAX;
                if (XDmax < FlownFramesXMax) XDmax = FlownFramesXMax;

                XDmin = TopFrameXMIN;

                if (XDmin > BottomFrameXMIN) XDmin = BottomFrameXMIN;
                if (XDmin > _arrayMinX) XDmin = _arrayMinX;

            }//Can't have a top & bottom rigging frame with frame splays/ GroundStack frames start with 0/0 in the left bottom corner
            else if (_clusterType == ClusterType.GroundStack && (int)RiggingBot > (int)Rigging.No_Frame)
            {
                // A ground stack with a bottom frame combines the ground frame's X range with the
                // box extents.
                XDmax = GroundFrameXMAX;

                if (XDmax < FlownFramesXMax) XDmax = FlownFramesXMax;

                XDmin = GroundFrameXMIN;

                if (XDmin > _arrayMinX) XDmin = _arrayMinX;
            }
            else //arrays with top rigging but no bottom rigging or a flown array that is missing either the top
                 //or bottom rigging frame.
            {
                // Here only the top frame's X range is combined with the box extents.
                XDmax = TopFrameXMAX;

                if (XDmax < FlownFramesXMax) XDmax = FlownFramesXMax;

                XDmin = TopFrameXMIN;

                if (XDmin > _arrayMinX)
                    XDmin = _arrayMinX;
            }

            // For example, XDmax 3.0 and XDmin −1.5 give an ArrayDepth of 4.5.
            ArrayDepth = XDmax - XDmin;
        }
    }
}
