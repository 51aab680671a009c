/*
 * Recomputes, for a column of boxes that is hung from frames or stands on them, the weighted
 * centre of gravity, the outlines of the top, bottom and ground frames, the rigging-hole
 * positions, the rig-point loads and the warnings shown on the form. Recalculate reads box
 * positions and pointing angles already held in Boxes, the per-box geometry arrays, the rigging
 * choices and the _data tables, and writes its results back to form fields and labels. The work
 * runs in a fixed order: box CGs and weights, frame outlines and frame CGs, hole coordinates,
 * adapter and bag contributions, the final CG, rig-point validity, load labels, push force, and
 * then the check routines and CalcBoxes. Most later blocks read fields that earlier blocks wrote
 * in the same pass, so moving a block changes the results. The running sums _cgXaxis1 and
 * _cgYaxis1 carry moments from the first loop until the single division near the middle of the
 * method.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BRATEMEX
{
    public partial class LAC : System.Windows.Forms.Form
    {
        /// <summary>
        /// Takes no arguments and returns nothing. Everything is read from and written to form
        /// state, so the caller must set Boxes, _nBoxNum, _dataTM, nAdapter and the rigging
        /// selections before calling. Each early return below leaves every result from the previous
        /// pass in place.
        /// </summary>
        private void Recalculate()
        {
            // While PM_IMPORT_HACK is set, the method returns before touching any field or label.
            if (PM_IMPORT_HACK)
            {
                return;
            }

            // With bRecalc false, the whole pass is skipped the same way.
            if (!bRecalc)
            {
                return;
            }

            // With no boxes nothing is computed. This guard also keeps the many _nBoxNum - 1
            // indexes and the division by TotalBoxWeight from being reached with an empty array.
            if (_nBoxNum == 0)
            {
                return;
            }

            // TotalBoxWeight is rebuilt from zero on each pass, summing BoxWeight over the boxes
            // in use only.
            TotalBoxWeight = 0;
            // n is declared outside the loops because the second loop continues from where the
            // first stops. Later blocks reuse it as a plain index.
            int n = 0;
            // The first pass places each box's CG in the array plane from the box's top reference
            // point and its Actual_pointing_angle. The loop exits with n equal to _nBoxNum, and
            // the clearing loop below starts from there.
            for (; n < _nBoxNum; n++)
            {
                // When bOrientation is true, the CG lies at distance CGDepth / cos(CGAngleRad)
                // from the top point, at the angle (pointing angle − CGAngleRad). With CGAngleRad
                // = 0 and a pointing angle of 0, this gives X = X_top_of_box − CGDepth and Y =
                // Y_top_of_box.
                if (_bdat.bOrientation[n])
                {
                    XgravityX[n] = Boxes[n].X_top_of_box - (float)(CGDepth[n] / Math.Cos(CGAngleRad[n]) * Math.Cos(Boxes[n].Actual_pointing_angle - CGAngleRad[n]));
                    XgravityY[n] = Boxes[n].Y_top_of_box + (float)(CGDepth[n] / Math.Cos(CGAngleRad[n]) * Math.Sin(Boxes[n].Actual_pointing_angle - CGAngleRad[n]));
                }
                else
                {
                    // In the other orientation, the reference point first moves along the box by
                    // cBz = BoxDepth·tan(Draft). The CG is then taken at depth d = BoxDepth −
                    // CGDepth and half the box height, and dstar is the angle to that point. For
                    // BoxDepth 2, CGDepth 1.5 and HeightBox 1: d = 0.5, dstar = atan(1 / 1) = 45°,
                    // and the distance used is 0.5 / cos 45° ≈ 0.707.
                    float cBz = (float)(BoxDepth[n] * Math.Tan(Draft[n]));
                    float d = BoxDepth[n] - CGDepth[n];
                    double dstar = Math.Atan(HeightBox[n] / (2 * d));
                    float e = Boxes[n].X_top_of_box + (float)(cBz * Math.Sin(Boxes[n].Actual_pointing_angle));
                    float f = Boxes[n].Y_top_of_box + (float)(cBz * Math.Cos(Boxes[n].Actual_pointing_angle));
                    XgravityX[n] = e - (float)(d / Math.Cos(dstar) * Math.Cos(Boxes[n].Actual_pointing_angle - dstar));
                    XgravityY[n] = f + (float)(d / Math.Cos(dstar) * Math.Sin(Boxes[n].Actual_pointing_angle - dstar));
                }
                TotalBoxWeight += BoxWeight[n];
            }
            // Slots from _nBoxNum up to 23 are zeroed, so a shorter column leaves no stale CG
            // positions from an earlier pass. The loop requires XgravityX and XgravityY to hold at
            // least 24 entries.
            for (; n < 24; n++)
            {
                XgravityX[n] = 0;
                XgravityY[n] = 0;
            }

            // _cgXaxis1 and _cgYaxis1 accumulate weight × position. They are divided once here for
            // the boxes-only CG. Their undivided sums then keep growing with frame, adapter and
            // bag moments until the final division by TotalClusterWeight.
            _cgXaxis1 = 0;
            _cgYaxis1 = 0;
            n = 0;
            for (; n < _nBoxNum; n++)
            {
                _cgXaxis1 += XgravityX[n] * BoxWeight[n];
                _cgYaxis1 += XgravityY[n] * BoxWeight[n];
            }
            // Boxes-only CG example: boxes of weight 100 and 50 at X = 0 and X = 3 give
            // CGXaxisBoxes = (0·100 + 3·50) / 150 = 1. The sums are not reset afterwards, so later
            // moments add onto the box moments.
            CGXaxisBoxes = _cgXaxis1 / TotalBoxWeight;
            CGYaxisBoxes = _cgYaxis1 / TotalBoxWeight;

            FrameWeight = 0;
            // j and k are the model numbers of the top box (_dataTM[0]) and the bottom box
            // (_dataTM[_nBoxNum - 1]). They pick the top and bottom frame weights.
            int j = GetBoxModelNum(_dataTM[0]);
            int k = GetBoxModelNum(_dataTM[_nBoxNum - 1]);
            FrameWeight = GetFrameWeight(RiggingTop, j);
            FrameWeight += GetFrameWeight(RiggingBot, k);
            // A ground stack counts only the bottom frame and no cable, and FrameWeight itself is
            // overwritten to match. Any other cluster counts both frames plus CableWeight.
            // ArrayWeight later reads FrameWeight, so this choice carries into TotalWeight.
            if (_clusterType == ClusterType.GroundStack)
            {
                FrameWeight = GetFrameWeight(RiggingBot, k);
                TotalFrameWeight = FrameWeight;
            }
            else
            {
                TotalFrameWeight = FrameWeight + CableWeight;
            }

            // When the top box is VTX_G28, the cluster weight is the boxes alone. The same test
            // guards the frame-moment addition further down, so the weight and the moment sums
            // stay in step.
            if (_dataTM[0] == BoxTypes.VTX_G28)
            {
                TotalClusterWeight = TotalBoxWeight;
            }
            else
            {
                TotalClusterWeight = TotalBoxWeight + TotalFrameWeight;
            }

            // The top frame starts one frame offset from the origin, rotated with _apa1Cos and
            // _apa1Sin. A reversed top frame (the Yes button checked while the group box shows
            // StrRevTopFr) uses the reversed offset for AF and SF. With any other top frame in
            // that state, or with No_Frame, the start keeps its previous value.
            if (RiggingTop > Rigging.No_Frame)
            {
                if (grbRevTopFr.Text == StrRevTopFr && rbRevTopFrYes.Checked)
                {
                    if (RiggingTop == Rigging.AF)
                    {
                        // The start is (offset·cos, −offset·sin). With _apa1Cos = 1 and _apa1Sin =
                        // 0 this is (RevAFFrameOffset, 0).
                        TopFrameXstart = RevAFFrameOffset * _apa1Cos;
                        TopFrameYstart = -RevAFFrameOffset * _apa1Sin;
                    }
                    else if (RiggingTop == Rigging.SF)
                    {
                        TopFrameXstart = RevSFFrameOffset * _apa1Cos;
                        TopFrameYstart = -RevSFFrameOffset * _apa1Sin;
                    }
                }
                else
                {
                    // A frame that is not reversed takes the first entry of the AF offset table,
                    // whatever its frame type.
                    TopFrameXstart = AFFrameOffset[0] * _apa1Cos;
                    TopFrameYstart = -AFFrameOffset[0] * _apa1Sin;
                }
            }
            // Height and depth come from the first entry of the per-box frame tables, or from the
            // AF_I constants. Frames not listed get zero size, so their outline collapses onto the
            // start point.
            if (RiggingTop == Rigging.AF)
            {
                TopFrameHeight = AFFrameHeight[0];
                TopFrameDepth = AFFrameDepth[0];
            }
            else if (RiggingTop == Rigging.SF)
            {
                TopFrameHeight = SFFrameHeight[0];
                TopFrameDepth = SFFrameDepth[0];
            }
            else if (RiggingTop == Rigging.VTX_V25_AF_I)
            {
                TopFrameHeight = AF_I_FrameHeight;
                TopFrameDepth = AF_I_FrameDepth;
            }
            else
            {
                TopFrameHeight = 0;
                TopFrameDepth = 0;
            }

            // The top outline has six points. Points 1 and 3 are the start, point 2 lies one
            // height along the face, point 4 lies one depth back, point 5 is the far corner above
            // 4, and point 6 repeats point 2. X always follows the rotated frame.
            TopFrameX1 = TopFrameXstart;
            TopFrameY1 = TopFrameYstart;
            TopFrameX2 = TopFrameX1 + TopFrameHeight * _apa1Sin;
            TopFrameX3 = TopFrameX1;
            TopFrameY3 = TopFrameY1;
            TopFrameX4 = TopFrameX1 - TopFrameDepth * _apa1Cos;
            TopFrameX5 = TopFrameX4 + TopFrameHeight * _apa1Sin;
            // In a ground stack, points 2, 4 and 5 are pinned at Fmin. In all other clusters they
            // are rotated the same way as X.
            if (_clusterType == ClusterType.GroundStack)
            {
                TopFrameY2 = Fmin;
                TopFrameY4 = Fmin;
                TopFrameY5 = Fmin;
            }
            else
            {
                TopFrameY2 = TopFrameY1 + TopFrameHeight * _apa1Cos;
                TopFrameY4 = TopFrameY1 + TopFrameDepth * _apa1Sin;
                TopFrameY5 = TopFrameY4 + TopFrameHeight * _apa1Cos;
            }
            TopFrameX6 = TopFrameX2;
            TopFrameY6 = TopFrameY2;

            // THXstart/THYstart is the first top hole: the frame start moved up the frame face by
            // Hole1Height. For VT4886 and VT4883 top boxes, Hole1Height86 is used instead and
            // halved on an SF frame. Example in feet with _apa1Cos = 1, _apa1Sin = 0 and
            // Hole1Height 0.5: THXstart = TopFrameX1 and THYstart = TopFrameY1 + 0.5.
            float g;
            if (UnitsFeet)
            {
                if (_dataTM[0] == BoxTypes.VT4886 || _dataTM[0] == BoxTypes.VT4883)
                {
                    g = _data.Hole1Height86;
                    if (RiggingTop == Rigging.SF)
                    {
                        g /= 2;
                    }
                    THXstart = TopFrameX1 + g * _apa1Sin;
                    THYstart = TopFrameY1 + g * _apa1Cos;
                }
                else
                {
                    THXstart = TopFrameX1 + _data.Hole1Height * _apa1Sin;
                    THYstart = TopFrameY1 + _data.Hole1Height * _apa1Cos;
                }
            }
            else
            {
                // This is the same placement in the other unit mode, where the table height is
                // divided by M2Ft.
                if (_dataTM[0] == BoxTypes.VT4886 || _dataTM[0] == BoxTypes.VT4883)
                {
                    g = _data.Hole1Height86;
                    if (RiggingTop == Rigging.SF)
                    {
                        g /= 2;
                    }
                    THXstart = TopFrameX1 + g * _apa1Sin / M2Ft;
                    THYstart = TopFrameY1 + g * _apa1Cos / M2Ft;
                }
                else
                {
                    THXstart = TopFrameX1 + _data.Hole1Height * _apa1Sin / M2Ft;
                    THYstart = TopFrameY1 + _data.Hole1Height * _apa1Cos / M2Ft;
                }
            }

            // The top frame's extents are found by four compare chains over the start and the six
            // points: max X, max Y, min X and min Y.
            TopFrameXMAX = TopFrameXstart;
            if (TopFrameXMAX < TopFrameX1)
            {
                TopFrameXMAX = TopFrameX1;
            }
            if (TopFrameXMAX < TopFrameX2)
            {
                TopFrameXMAX = TopFrameX2;
            }
            if (TopFrameXMAX < TopFrameX3)
            {
                TopFrameXMAX = TopFrameX3;
            }
            if (TopFrameXMAX < TopFrameX4)
            {
                TopFrameXMAX = TopFrameX4;
            }
            if (TopFrameXMAX < TopFrameX5)
            {
                TopFrameXMAX = TopFrameX5;
            }
            if (TopFrameXMAX < TopFrameX6)
            {
                TopFrameXMAX = TopFrameX6;
            }

            // Front extension-bar frames replace the max X just computed with a fixed 1.5, divided
            // by M2Ft when _nUnits is 2. Because this runs after the chain, the chain's result is
            // discarded for those frames, while min X and the Y extents still come from the
            // outline.
            if (RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT || RiggingTop == Rigging.VTX_V25_AF_2_EXT_FRONT)
            {
                TopFrameXMAX = 1.5f;
                if (_nUnits == 2)
                {
                    TopFrameXMAX /= M2Ft;
                }
            }

            // This Y chain includes the ground-stack Fmin values of points 2, 4 and 5, so in a
            // ground stack Fmin can set the maximum.
            TopFrameYMAX = TopFrameYstart;
            if (TopFrameYMAX < TopFrameY1)
            {
                TopFrameYMAX = TopFrameY1;
            }
            if (TopFrameYMAX < TopFrameY2)
            {
                TopFrameYMAX = TopFrameY2;
            }
            if (TopFrameYMAX < TopFrameY3)
            {
                TopFrameYMAX = TopFrameY3;
            }
            if (TopFrameYMAX < TopFrameY4)
            {
                TopFrameYMAX = TopFrameY4;
            }
            if (TopFrameYMAX < TopFrameY5)
            {
                TopFrameYMAX = TopFrameY5;
            }
            if (TopFrameYMAX < TopFrameY6)
            {
                TopFrameYMAX = TopFrameY6;
            }

            // The minimum X and Y chains mirror the maximum chains and use the same seven values.
            TopFrameXMIN = TopFrameXstart;
            if (TopFrameXMIN > TopFrameX1)
            {
                TopFrameXMIN = TopFrameX1;
            }
            if (TopFrameXMIN > TopFrameX2)
            {
                TopFrameXMIN = TopFrameX2;
            }
            if (TopFrameXMIN > TopFrameX3)
            {
                TopFrameXMIN = TopFrameX3;
            }
            if (TopFrameXMIN > TopFrameX4)
            {
                TopFrameXMIN = TopFrameX4;
            }
            if (TopFrameXMIN > TopFrameX5)
            {
                TopFrameXMIN = TopFrameX5;
            }
            if (TopFrameXMIN > TopFrameX6)
            {
                TopFrameXMIN = TopFrameX6;
            }

            TopFrameYMIN = TopFrameYstart;
            if (TopFrameYMIN > TopFrameY1)
            {
                TopFrameYMIN = TopFrameY1;
            }
            if (TopFrameYMIN > TopFrameY2)
            {
                TopFrameYMIN = TopFrameY2;
            }
            if (TopFrameYMIN > TopFrameY3)
            {
                TopFrameYMIN = TopFrameY3;
            }
            if (TopFrameYMIN > TopFrameY4)
            {
                TopFrameYMIN = TopFrameY4;
            }
            if (TopFrameYMIN > TopFrameY5)
            {
                TopFrameYMIN = TopFrameY5;
            }
            if (TopFrameYMIN > TopFrameY6)
            {
                TopFrameYMIN = TopFrameY6;
            }

            // h and p hold the tubular top frame's CG depth and height, extension bars included,
            // in the units of the _data tables. They stay zero for other frames and are read only
            // by the tubular branch of the top-frame CG below.
            float h = 0;
            float p = 0;
            // SFCGx and AFCGx blend the frame's CG depth with the cable, which is placed at the
            // frame's full depth. For CG 1, frame weight 90, cable 10 and depth 3: 1·90/100 +
            // 3·10/100 = 1.2. SFCGx is computed on both branches for any top frame; AFCGx only for
            // AF and VTX_V25_AF_I.
            if (RiggingTop <= Rigging.VTX_V25_AF && rbRevTopFrNo.Checked)
            {
                SFCGx = SFFrameCG[0] * SmallFrameWeight[0] / (SmallFrameWeight[0] + CableWeight) + SFFrameDepth[0] * CableWeight / (SmallFrameWeight[0] + CableWeight);
                if (RiggingTop == Rigging.AF)
                {
                    AFCGx = AFFrameCG[0] * ArrayFrameWeight[0] / (ArrayFrameWeight[0] + CableWeight) + AFFrameDepth[0] * CableWeight / (ArrayFrameWeight[0] + CableWeight);
                }
                else if (RiggingTop == Rigging.VTX_V25_AF_I)
                {
                    AFCGx = (AF_I_FrameCG * AF_I_FrameWeight / (AF_I_FrameWeight + CableWeight)) + (AFFrameDepth[0] * CableWeight / (AF_I_FrameWeight + CableWeight));
                }
            }
            else
            {
                // With a reversed frame, or a top frame past VTX_V25_AF, the frame CG is mirrored
                // as depth − CG before blending. The example above then gives (3 − 1)·0.9 + 3·0.1
                // = 2.1.
                SFCGx = (SFFrameDepth[0] - SFFrameCG[0]) * SmallFrameWeight[0] / (SmallFrameWeight[0] + CableWeight) + SFFrameDepth[0] * CableWeight / (SmallFrameWeight[0] + CableWeight);
                if (RiggingTop == Rigging.AF)
                {
                    AFCGx = ((AFFrameDepth[0] - AFFrameCG[0]) * ArrayFrameWeight[0] / (ArrayFrameWeight[0] + CableWeight)) + (AFFrameDepth[0] * CableWeight / (ArrayFrameWeight[0] + CableWeight));
                }
                else if (RiggingTop == Rigging.VTX_V25_AF_I)
                {
                    AFCGx = (((AF_I_FrameDepth - AF_I_FrameCG) * AF_I_FrameWeight) / (AF_I_FrameWeight + CableWeight)) + (AF_I_FrameDepth * CableWeight / (AF_I_FrameWeight + CableWeight));
                }
            }

            // Tubular V25 top frames take their CG depth from _data, reduced by a fixed 6.5/24
            // unless the top box is one of the listed types. Each extension-bar variant folds the
            // bar weight into a weighted average. _extBarPos is used one-based as the index into
            // the bar CG tables, so position 1 reads entry 0.
            if (RiggingTop >= Rigging.VTX_V25_AF && RiggingTop <= Rigging.VTX_V25_AF_EXT_FRONT_REAR)
            {
                if (_dataTM[0] == BoxTypes.VTX_V25 || _dataTM[0] == BoxTypes.VTX_V25_II || _dataTM[0] == BoxTypes.VTX_V25_CS || _dataTM[0] == BoxTypes.VTX_V25_II_CS || _dataTM[0] == BoxTypes.VTX_S28)
                {
                    AF_T_FrameCG = _data.V25_AF_T_CGDepth;
                }
                else
                {
                    AF_T_FrameCG = _data.V25_AF_T_CGDepth - 6.5f / 24;
                }
                // The bare frame uses the table weight and CG height unchanged, and h takes the
                // possibly shifted depth.
                if (RiggingTop == Rigging.VTX_V25_AF)
                {
                    AF_T_FrameWeight = _data.V25_AF_T_FrameWeight;
                    h = AF_T_FrameCG;
                    p = _data.V25_AF_T_CGHeight;
                }
                else if (RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT)
                {
                    // Example for one front bar: a frame of weight 100 at depth 1 and a bar of
                    // weight 20 at depth 4 give AF_T_FrameWeight = 120 and h = (1·100 + 4·20) /
                    // 120 = 1.5. p is averaged the same way from the two CG heights.
                    AF_T_FrameWeight = _data.V25_AF_T_FrameWeight + _data.V25_AF_T_ExtBarWeight;
                    h = (AF_T_FrameCG * _data.V25_AF_T_FrameWeight + _data.V25_EXT_FR_CGDepth[_extBarPos - 1] * _data.V25_AF_T_ExtBarWeight) / AF_T_FrameWeight;
                    p = (_data.V25_AF_T_CGHeight * _data.V25_AF_T_FrameWeight + _data.V25_EXT_CGHeight * _data.V25_AF_T_ExtBarWeight) / AF_T_FrameWeight;
                    AF_T_FrameCG = h;
                }
                else if (RiggingTop == Rigging.VTX_V25_AF_EXT_REAR)
                {
                    AF_T_FrameWeight = _data.V25_AF_T_FrameWeight + _data.V25_AF_T_ExtBarWeight;
                    h = (_data.V25_AF_T_CGDepth * _data.V25_AF_T_FrameWeight + _data.V25_EXT_RR_CGDepth[_extBarPos - 1] * _data.V25_AF_T_ExtBarWeight) / AF_T_FrameWeight;
                    p = (_data.V25_AF_T_CGHeight * _data.V25_AF_T_FrameWeight + _data.V25_EXT_CGHeight * _data.V25_AF_T_ExtBarWeight) / AF_T_FrameWeight;
                    AF_T_FrameCG = h;
                }
                else if (RiggingTop == Rigging.VTX_V25_AF_2_EXT_FRONT)
                {
                    // With two bars, the bar weight is doubled both in the total and in each
                    // weighted sum, so both bars act at the same table CG.
                    AF_T_FrameWeight = _data.V25_AF_T_FrameWeight + 2 * _data.V25_AF_T_ExtBarWeight;
                    h = (AF_T_FrameCG * _data.V25_AF_T_FrameWeight + _data.V25_EXT_FR_CGDepth[_extBarPos - 1] * 2f * _data.V25_AF_T_ExtBarWeight) / AF_T_FrameWeight;
                    p = (_data.V25_AF_T_CGHeight * _data.V25_AF_T_FrameWeight + _data.V25_EXT_CGHeight * 2f * _data.V25_AF_T_ExtBarWeight) / AF_T_FrameWeight;
                    AF_T_FrameCG = h;
                }
                else if (RiggingTop == Rigging.VTX_V25_AF_2_EXT_REAR)
                {
                    AF_T_FrameWeight = _data.V25_AF_T_FrameWeight + 2 * _data.V25_AF_T_ExtBarWeight;
                    h = (AF_T_FrameCG * _data.V25_AF_T_FrameWeight + _data.V25_EXT_RR_CGDepth[_extBarPos - 1] * 2f * _data.V25_AF_T_ExtBarWeight) / AF_T_FrameWeight;
                    p = (_data.V25_AF_T_CGHeight * _data.V25_AF_T_FrameWeight + _data.V25_EXT_CGHeight * 2f * _data.V25_AF_T_ExtBarWeight) / AF_T_FrameWeight;
                    AF_T_FrameCG = h;
                }
                else if (RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT_REAR)
                {
                    // EXT_FRONT_REAR counts the weight of two bars but keeps the bare frame's CG
                    // depth and height for h and p.
                    AF_T_FrameWeight = _data.V25_AF_T_FrameWeight + 2 * _data.V25_AF_T_ExtBarWeight;
                    h = AF_T_FrameCG;
                    p = _data.V25_AF_T_CGHeight;
                }
                // AF_T_FrameCG is divided by M2Ft only after h has taken its value. h and p
                // therefore stay in table units and are converted separately where they are used
                // below. The units test here is _nUnits == 2, not UnitsFeet.
                if (_nUnits == 2)
                {
                    AF_T_FrameCG /= M2Ft;
                }
                // AFCGx blends the tubular frame CG with the cable at AFFrameDepth[0], using the
                // same weighting as for AF above.
                AFCGx = (AF_T_FrameCG * AF_T_FrameWeight / (AF_T_FrameWeight + CableWeight)) + (AFFrameDepth[0] * CableWeight / (AF_T_FrameWeight + CableWeight));
            }
            else if (RiggingTop >= Rigging.VTX_V20_AF && RiggingTop <= Rigging.VTX_V20_AF_2_EXT_REAR)
            {
                // V20 AF frames follow the V25 pattern with the V20 tables and without the
                // box-type shift.
                AF_T_FrameCG = _data.V20_AF_T_CGDepth;
                if (RiggingTop == Rigging.VTX_V20_AF)
                {
                    AF_T_FrameWeight = _data.V20_AF_T_FrameWeight;
                    h = AF_T_FrameCG;
                    p = _data.V20_AF_T_CGHeight;
                }
                else if (RiggingTop == Rigging.VTX_V20_AF_EXT_FRONT)
                {
                    AF_T_FrameWeight = _data.V20_AF_T_FrameWeight + _data.V20_AF_T_ExtBarWeight;
                    h = (AF_T_FrameCG * _data.V20_AF_T_FrameWeight + _data.V20_AF_T_EXT_FR_CGDepth[_extBarPos - 1] * _data.V20_AF_T_ExtBarWeight) / AF_T_FrameWeight;
                    p = (_data.V20_AF_T_CGHeight * _data.V20_AF_T_FrameWeight + _data.V20_AF_T_EXT_CGHeight * _data.V20_AF_T_ExtBarWeight) / AF_T_FrameWeight;
                    AF_T_FrameCG = h;
                }
                else if (RiggingTop == Rigging.VTX_V20_AF_EXT_REAR)
                {
                    AF_T_FrameWeight = _data.V20_AF_T_FrameWeight + _data.V20_AF_T_ExtBarWeight;
                    h = (_data.V20_AF_T_CGDepth * _data.V20_AF_T_FrameWeight + _data.V20_AF_T_EXT_RR_CGDepth[_extBarPos - 1] * _data.V20_AF_T_ExtBarWeight) / AF_T_FrameWeight;
                    p = (_data.V20_AF_T_CGHeight * _data.V20_AF_T_FrameWeight + _data.V20_AF_T_EXT_CGHeight * _data.V20_AF_T_ExtBarWeight) / AF_T_FrameWeight;
                    AF_T_FrameCG = h;
                }
                else if (RiggingTop == Rigging.VTX_V20_AF_2_EXT_FRONT)
                {
                    AF_T_FrameWeight = _data.V20_AF_T_FrameWeight + 2 * _data.V20_AF_T_ExtBarWeight;
                    h = (AF_T_FrameCG * _data.V20_AF_T_FrameWeight + _data.V20_AF_T_EXT_FR_CGDepth[_extBarPos - 1] * 2f * _data.V20_AF_T_ExtBarWeight) / AF_T_FrameWeight;
                    p = (_data.V20_AF_T_CGHeight * _data.V20_AF_T_FrameWeight + _data.V20_AF_T_EXT_CGHeight * 2f * _data.V20_AF_T_ExtBarWeight) / AF_T_FrameWeight;
                    AF_T_FrameCG = h;
                }
                else if (RiggingTop == Rigging.VTX_V20_AF_2_EXT_REAR)
                {
                    AF_T_FrameWeight = _data.V20_AF_T_FrameWeight + 2 * _data.V20_AF_T_ExtBarWeight;
                    h = (AF_T_FrameCG * _data.V20_AF_T_FrameWeight + _data.V20_AF_T_EXT_RR_CGDepth[_extBarPos - 1] * 2f * _data.V20_AF_T_ExtBarWeight) / AF_T_FrameWeight;
                    p = (_data.V20_AF_T_CGHeight * _data.V20_AF_T_FrameWeight + _data.V20_AF_T_EXT_CGHeight * 2f * _data.V20_AF_T_ExtBarWeight) / AF_T_FrameWeight;
                    AF_T_FrameCG = h;
                }

                if (_nUnits == 2)
                {
                    AF_T_FrameCG /= M2Ft;
                }
                AFCGx = (AF_T_FrameCG * AF_T_FrameWeight / (AF_T_FrameWeight + CableWeight)) + (AFFrameDepth[0] * CableWeight / (AF_T_FrameWeight + CableWeight));
            }
            else if (RiggingTop >= Rigging.VTX_V20_FT && RiggingTop <= Rigging.VTX_V20_FT_2_EXT_REAR)
            {
                // V20 FT frames repeat the pattern with the FT frame and bar weights. Each
                // extension variant again sets AF_T_FrameCG to h before the unit division.
                AF_T_FrameCG = _data.V20_FT_CGDepth;
                if (RiggingTop == Rigging.VTX_V20_FT)
                {
                    AF_T_FrameWeight = _data.V20_FT_FrameWeight;
                    h = AF_T_FrameCG;
                    p = _data.V20_FT_CGHeight;
                }
                else if (RiggingTop == Rigging.VTX_V20_FT_EXT_FRONT)
                {
                    AF_T_FrameWeight = _data.V20_FT_FrameWeight + _data.V20_FT_ExtBarWeight;
                    h = (AF_T_FrameCG * _data.V20_FT_FrameWeight + _data.V20_AF_T_EXT_FR_CGDepth[_extBarPos - 1] * _data.V20_FT_ExtBarWeight) / AF_T_FrameWeight;
                    p = (_data.V20_FT_CGHeight * _data.V20_FT_FrameWeight + _data.V20_AF_T_EXT_CGHeight * _data.V20_FT_ExtBarWeight) / AF_T_FrameWeight;
                    AF_T_FrameCG = h;
                }
                else if (RiggingTop == Rigging.VTX_V20_FT_EXT_REAR)
                {
                    AF_T_FrameWeight = _data.V20_FT_FrameWeight + _data.V20_FT_ExtBarWeight;
                    h = (_data.V20_FT_CGDepth * _data.V20_FT_FrameWeight + _data.V20_AF_T_EXT_RR_CGDepth[_extBarPos - 1] * _data.V20_FT_ExtBarWeight) / AF_T_FrameWeight;
                    p = (_data.V20_FT_CGHeight * _data.V20_FT_FrameWeight + _data.V20_AF_T_EXT_CGHeight * _data.V20_FT_ExtBarWeight) / AF_T_FrameWeight;
                    AF_T_FrameCG = h;
                }
                else if (RiggingTop == Rigging.VTX_V20_FT_2_EXT_FRONT)
                {
                    AF_T_FrameWeight = _data.V20_FT_FrameWeight + 2 * _data.V20_FT_ExtBarWeight;
                    h = (AF_T_FrameCG * _data.V20_FT_FrameWeight + _data.V20_AF_T_EXT_FR_CGDepth[_extBarPos - 1] * 2f * _data.V20_FT_ExtBarWeight) / AF_T_FrameWeight;
                    p = (_data.V20_FT_CGHeight * _data.V20_FT_FrameWeight + _data.V20_AF_T_EXT_CGHeight * 2f * _data.V20_FT_ExtBarWeight) / AF_T_FrameWeight;
                    AF_T_FrameCG = h;
                }
                else if (RiggingTop == Rigging.VTX_V20_FT_2_EXT_REAR)
                {
                    AF_T_FrameWeight = _data.V20_FT_FrameWeight + 2 * _data.V20_FT_ExtBarWeight;
                    h = (AF_T_FrameCG * _data.V20_FT_FrameWeight + _data.V20_AF_T_EXT_RR_CGDepth[_extBarPos - 1] * 2f * _data.V20_FT_ExtBarWeight) / AF_T_FrameWeight;
                    p = (_data.V20_FT_CGHeight * _data.V20_FT_FrameWeight + _data.V20_AF_T_EXT_CGHeight * 2f * _data.V20_FT_ExtBarWeight) / AF_T_FrameWeight;
                    AF_T_FrameCG = h;
                }
                if (_nUnits == 2)
                {
                    AF_T_FrameCG /= M2Ft;
                }
                AFCGx = AF_T_FrameCG * AF_T_FrameWeight / (AF_T_FrameWeight + CableWeight) + AFFrameDepth[0] * CableWeight / (AF_T_FrameWeight + CableWeight);
            }

            float q;
            float r;
            // TopFrameCGX/Y is where the top-frame weight m acts in the moment sum. Ground stacks
            // and No_Frame put it at the origin. SF and AF step the blended CG depth back from the
            // first top hole along the frame.
            if (_clusterType == ClusterType.GroundStack)
            {
                TopFrameCGX = 0;
                TopFrameCGY = 0;
            }
            else if (RiggingTop == Rigging.No_Frame)
            {
                TopFrameCGX = 0;
                TopFrameCGY = 0;
            }
            else if (RiggingTop == Rigging.SF)
            {
                TopFrameCGX = THXstart - SFCGx * _apa1Cos;
                TopFrameCGY = THYstart + SFCGx * _apa1Sin;
            }
            else if (RiggingTop == Rigging.AF || RiggingTop == Rigging.VTX_V25_AF_I)
            {
                TopFrameCGX = THXstart - AFCGx * _apa1Cos;
                TopFrameCGY = THYstart + AFCGx * _apa1Sin;
            }
            else if (RiggingTop >= Rigging.VTX_V25_AF)
            {
                q = -h;
                r = p;
                if (!UnitsFeet)
                {
                    q /= M2Ft;
                    r /= M2Ft;
                }
                // With _apa1Cos = 1 and _apa1Sin = 0 this gives TopFrameCGX = −h and TopFrameCGY =
                // p, after the unit division.
                TopFrameCGX = q * _apa1Cos + r * _apa1Sin;
                TopFrameCGY = -q * _apa1Sin + r * _apa1Cos;
            }
            else
            {
                TopFrameCGX = 0;
                TopFrameCGY = 0;
            }

            // m is the weight paired with TopFrameCGX/Y: frame plus cable for a known top frame,
            // and zero in a ground stack, so there the top frame adds no moment.
            float m;
            if (_clusterType == ClusterType.GroundStack)
            {
                m = 0f;
            }
            else if (RiggingTop == Rigging.SF)
            {
                m = SmallFrameWeight[0] + CableWeight;
            }
            else if (RiggingTop == Rigging.AF)
            {
                m = ArrayFrameWeight[0] + CableWeight;
            }
            else if (RiggingTop == Rigging.VTX_V25_AF_I)
            {
                m = AF_I_FrameWeight + CableWeight;
            }
            else if (RiggingTop >= Rigging.VTX_V25_AF)
            {
                m = AF_T_FrameWeight + CableWeight;
            }
            else
            {
                m = 0;
            }

            // ApaCos and ApaSin come from the last box's pointing angle. The bottom-frame outline,
            // the bottom-frame CG and the THX[14] placements all rotate with them.
            ApaCos = (float)Math.Cos(Boxes[_nBoxNum - 1].Actual_pointing_angle);
            ApaSin = (float)Math.Sin(Boxes[_nBoxNum - 1].Actual_pointing_angle);

            // The bottom frame starts at the last box's bottom point, offset by that box's
            // AFFrameOffset. Two pairs of fields receive the same values: BottomFrameStartX/Y is
            // later copied into BottomStartX/Y and shifted, while BottomFrameXstart/Ystart seeds
            // the outline. With No_Frame, all of them keep their earlier values.
            if (RiggingBot > Rigging.No_Frame)
            {
                BottomFrameStartX = Boxes[_nBoxNum - 1].X_bottom_of_box + AFFrameOffset[_nBoxNum - 1] * ApaCos;
                BottomFrameStartY = Boxes[_nBoxNum - 1].Y_bottom_of_box - AFFrameOffset[_nBoxNum - 1] * ApaSin;
                BottomFrameXstart = Boxes[_nBoxNum - 1].X_bottom_of_box + AFFrameOffset[_nBoxNum - 1] * ApaCos;
                BottomFrameYstart = Boxes[_nBoxNum - 1].Y_bottom_of_box - AFFrameOffset[_nBoxNum - 1] * ApaSin;
            }

            // AF_T_FrameWeight now takes the bottom frame's weight. The extension-bar cases of the
            // bottom-frame CG switch divide by this value, so this line must stay before that
            // switch. The top-frame value was already consumed into m.
            AF_T_FrameWeight = GetFrameWeight(RiggingBot, 0);
            // Only SF and AF bottom frames take a size from the tables, indexed by the last box.
            // Other frames collapse onto the start point.
            if (RiggingBot == Rigging.SF)
            {
                BottomFrameHeight = SFFrameHeight[_nBoxNum - 1];
                BottomFrameDepth = SFFrameDepth[_nBoxNum - 1];
            }
            else if (RiggingBot == Rigging.AF)
            {
                BottomFrameHeight = AFFrameHeight[_nBoxNum - 1];
                BottomFrameDepth = AFFrameDepth[_nBoxNum - 1];
            }
            else
            {
                BottomFrameHeight = 0;
                BottomFrameDepth = 0;
            }

            // The bottom outline mirrors the top one. Point 2 lies one frame height below the
            // start along the last box's face, point 4 one depth back, and point 5 below point 4.
            // Points 3 and 6 repeat the start.
            BottomFrameX1 = BottomFrameXstart;
            BottomFrameY1 = BottomFrameYstart;
            BottomFrameX2 = BottomFrameX1 - BottomFrameHeight * ApaSin;
            BottomFrameY2 = BottomFrameY1 - BottomFrameHeight * ApaCos;
            BottomFrameX3 = BottomFrameX1;
            BottomFrameY3 = BottomFrameY1;
            BottomFrameX4 = BottomFrameX1 - BottomFrameDepth * ApaCos;
            BottomFrameY4 = BottomFrameY1 + BottomFrameDepth * ApaSin;
            BottomFrameX5 = BottomFrameX4 - BottomFrameHeight * ApaSin;
            BottomFrameY5 = BottomFrameY4 - BottomFrameHeight * ApaCos;
            BottomFrameX6 = BottomFrameX1;
            BottomFrameY6 = BottomFrameY1;
            // The bottom outline's extents are found with the same four compare chains used for
            // the top frame.
            BottomFrameXMAX = BottomFrameXstart;
            if (BottomFrameXMAX < BottomFrameX1)
            {
                BottomFrameXMAX = BottomFrameX1;
            }
            if (BottomFrameXMAX < BottomFrameX2)
            {
                BottomFrameXMAX = BottomFrameX2;
            }
            if (BottomFrameXMAX < BottomFrameX3)
            {
                BottomFrameXMAX = BottomFrameX3;
            }
            if (BottomFrameXMAX < BottomFrameX4)
            {
                BottomFrameXMAX = BottomFrameX4;
            }
            if (BottomFrameXMAX < BottomFrameX5)
            {
                BottomFrameXMAX = BottomFrameX5;
            }
            if (BottomFrameXMAX < BottomFrameX6)
            {
                BottomFrameXMAX = BottomFrameX6;
            }

            BottomFrameYMAX = BottomFrameYstart;
            if (BottomFrameYMAX < BottomFrameY1)
            {
                BottomFrameYMAX = BottomFrameY1;
            }
            if (BottomFrameYMAX < BottomFrameY2)
            {
                BottomFrameYMAX = BottomFrameY2;
            }
            if (BottomFrameYMAX < BottomFrameY3)
            {
                BottomFrameYMAX = BottomFrameY3;
            }
            if (BottomFrameYMAX < BottomFrameY4)
            {
                BottomFrameYMAX = BottomFrameY4;
            }
            if (BottomFrameYMAX < BottomFrameY5)
            {
                BottomFrameYMAX = BottomFrameY5;
            }
            if (BottomFrameYMAX < BottomFrameY6)
            {
                BottomFrameYMAX = BottomFrameY6;
            }

            BottomFrameXMIN = BottomFrameXstart;
            if (BottomFrameXMIN > BottomFrameX1)
            {
                BottomFrameXMIN = BottomFrameX1;
            }
            if (BottomFrameXMIN > BottomFrameX2)
            {
                BottomFrameXMIN = BottomFrameX2;
            }
            if (BottomFrameXMIN > BottomFrameX3)
            {
                BottomFrameXMIN = BottomFrameX3;
            }
            if (BottomFrameXMIN > BottomFrameX4)
            {
                BottomFrameXMIN = BottomFrameX4;
            }
            if (BottomFrameXMIN > BottomFrameX5)
            {
                BottomFrameXMIN = BottomFrameX5;
            }
            if (BottomFrameXMIN > BottomFrameX6)
            {
                BottomFrameXMIN = BottomFrameX6;
            }

            BottomFrameYMIN = BottomFrameYstart;
            if (BottomFrameYMIN > BottomFrameY1)
            {
                BottomFrameYMIN = BottomFrameY1;
            }
            if (BottomFrameYMIN > BottomFrameY2)
            {
                BottomFrameYMIN = BottomFrameY2;
            }
            if (BottomFrameYMIN > BottomFrameY3)
            {
                BottomFrameYMIN = BottomFrameY3;
            }
            if (BottomFrameYMIN > BottomFrameY4)
            {
                BottomFrameYMIN = BottomFrameY4;
            }
            if (BottomFrameYMIN > BottomFrameY5)
            {
                BottomFrameYMIN = BottomFrameY5;
            }
            if (BottomFrameYMIN > BottomFrameY6)
            {
                BottomFrameYMIN = BottomFrameY6;
            }

            // The bottom-frame CG starts at zero and is set per frame type in the block further
            // down.
            BottomFrameCGX = 0;
            BottomFrameCGY = 0;

            // The ground frame start is not rotated. X adds the last box's AFFrameOffset directly,
            // and Y drops below the last box's bottom by a fixed amount chosen by bottom box type
            // and unit mode.
            GroundFrameXstart = Boxes[_nBoxNum - 1].X_bottom_of_box + AFFrameOffset[_nBoxNum - 1];
            if (UnitsFeet)
            {
                if (_dataTM[_nBoxNum - 1] == BoxTypes.VT4886)
                {
                    GroundFrameYstart = Boxes[_nBoxNum - 1].Y_bottom_of_box - 0.19f / 12;
                }
                else if (_dataTM[_nBoxNum - 1] == BoxTypes.VT4883)
                {
                    GroundFrameYstart = Boxes[_nBoxNum - 1].Y_bottom_of_box - 0.26f / 12;
                }
                else
                {
                    GroundFrameYstart = Boxes[_nBoxNum - 1].Y_bottom_of_box - 1.2f / 12;
                    // In feet only, a bottom box of another type in the orientation where
                    // bOrientation is false drops by an extra fixed amount.
                    if (!_bdat.bOrientation[_nBoxNum - 1])
                    {
                        GroundFrameYstart -= 3.6f / 12;
                    }
                }
            }
            else
            {
                if (_dataTM[_nBoxNum - 1] == BoxTypes.VT4886)
                {
                    GroundFrameYstart = Boxes[_nBoxNum - 1].Y_bottom_of_box - 0.004825765f;
                }
                else if (_dataTM[_nBoxNum - 1] == BoxTypes.VT4883)
                {
                    GroundFrameYstart = Boxes[_nBoxNum - 1].Y_bottom_of_box - 0.0066036778f;
                }
                else
                {
                    GroundFrameYstart = Boxes[_nBoxNum - 1].Y_bottom_of_box - 0.030478515f;
                }
            }

            // Ground-frame points are laid out axis-aligned only for bottom frames ordered before
            // VTX_V25_AF. For later frames these points are not written here and keep earlier
            // values, until the ground-stack push-force block rewrites points 1 to 4.
            if (RiggingBot < Rigging.VTX_V25_AF)
            {
                GroundFrameX1 = GroundFrameXstart;
                GroundFrameY1 = GroundFrameYstart;
                GroundFrameX2 = GroundFrameX1;
            }
            // Point 2 lies one frame height below the start and point 3 one depth behind it, using
            // the AF, SF or AF_I sizes. Any other legacy frame leaves both as they were.
            if (RiggingBot == Rigging.AF)
            {
                GroundFrameY2 = GroundFrameY1 - AFFrameHeight[_nBoxNum - 1];
                GroundFrameX3 = GroundFrameX2 - AFFrameDepth[_nBoxNum - 1];
            }
            else if (RiggingBot == Rigging.SF)
            {
                GroundFrameY2 = GroundFrameY1 - SFFrameHeight[_nBoxNum - 1];
                GroundFrameX3 = GroundFrameX2 - SFFrameDepth[_nBoxNum - 1];
            }
            else if (RiggingBot == Rigging.VTX_V25_AF_I)
            {
                GroundFrameY2 = GroundFrameY1 - AF_I_FrameHeight;
                GroundFrameX3 = GroundFrameX2 - AF_I_FrameDepth;
            }
            // The remaining points close the rectangle: 3 shares point 2's Y, 4 rises back to the
            // start height, and 5 and 6 return to the start.
            if (RiggingBot < Rigging.VTX_V25_AF)
            {
                GroundFrameY3 = GroundFrameY2;
                GroundFrameX4 = GroundFrameX3;
                GroundFrameY4 = GroundFrameY1;
                GroundFrameX5 = GroundFrameX1;
                GroundFrameY5 = GroundFrameY1;
                GroundFrameX6 = GroundFrameX1;
                GroundFrameY6 = GroundFrameY1;
            }

            // The ground outline's extents use the same compare chains over the start and the six
            // points.
            GroundFrameXMAX = GroundFrameXstart;
            if (GroundFrameXMAX < GroundFrameX1)
            {
                GroundFrameXMAX = GroundFrameX1;
            }
            if (GroundFrameXMAX < GroundFrameX2)
            {
                GroundFrameXMAX = GroundFrameX2;
            }
            if (GroundFrameXMAX < GroundFrameX3)
            {
                GroundFrameXMAX = GroundFrameX3;
            }
            if (GroundFrameXMAX < GroundFrameX4)
            {
                GroundFrameXMAX = GroundFrameX4;
            }
            if (GroundFrameXMAX < GroundFrameX5)
            {
                GroundFrameXMAX = GroundFrameX5;
            }
            if (GroundFrameXMAX < GroundFrameX6)
            {
                GroundFrameXMAX = GroundFrameX6;
            }

            float i = GroundFrameYstart;
            if (i < GroundFrameY1)
            {
                i = GroundFrameY1;
            }
            if (i < GroundFrameY2)
            {
                i = GroundFrameY2;
            }
            if (i < GroundFrameY3)
            {
                i = GroundFrameY3;
            }
            if (i < GroundFrameY4)
            {
                i = GroundFrameY4;
            }
            if (i < GroundFrameY5)
            {
                i = GroundFrameY5;
            }
            if (i < GroundFrameY6)
            {
                i = GroundFrameY6;
            }

            GroundFrameXMIN = GroundFrameXstart;
            if (GroundFrameXMIN > GroundFrameX1)
            {
                GroundFrameXMIN = GroundFrameX1;
            }
            if (GroundFrameXMIN > GroundFrameX2)
            {
                GroundFrameXMIN = GroundFrameX2;
            }
            if (GroundFrameXMIN > GroundFrameX3)
            {
                GroundFrameXMIN = GroundFrameX3;
            }
            if (GroundFrameXMIN > GroundFrameX4)
            {
                GroundFrameXMIN = GroundFrameX4;
            }
            if (GroundFrameXMIN > GroundFrameX5)
            {
                GroundFrameXMIN = GroundFrameX5;
            }
            if (GroundFrameXMIN > GroundFrameX6)
            {
                GroundFrameXMAX = GroundFrameX6;
            }

            GroundFrameYMIN = GroundFrameYstart;
            if (GroundFrameYMIN > GroundFrameY1)
            {
                GroundFrameYMIN = GroundFrameY1;
            }
            if (GroundFrameYMIN > GroundFrameY2)
            {
                GroundFrameYMIN = GroundFrameY2;
            }
            if (GroundFrameYMIN > GroundFrameY3)
            {
                GroundFrameYMIN = GroundFrameY3;
            }
            if (GroundFrameYMIN > GroundFrameY4)
            {
                GroundFrameYMIN = GroundFrameY4;
            }
            if (GroundFrameYMIN > GroundFrameY5)
            {
                GroundFrameYMIN = GroundFrameY5;
            }
            if (GroundFrameYMIN > GroundFrameY6)
            {
                i = GroundFrameY6;
            }

            // Tubular bottom frames replace the ground extents with fixed sizes, divided by M2Ft
            // when _nUnits is 2. The minimum Y is then shifted by GroundFrameYstart, so it is
            // measured from the ground start rather than from zero.
            if (RiggingBot >= Rigging.VTX_V25_AF)
            {
                GroundFrameXMIN = -30f / 12;
                GroundFrameXMAX = 0;
                GroundFrameYMIN = -6.5f / 12;
                i = 0;
                if (_nUnits == 2)
                {
                    GroundFrameXMIN /= M2Ft;
                    GroundFrameYMIN /= M2Ft;
                }
                GroundFrameYMIN += GroundFrameYstart;
            }

            // BottomStartX/Y is a copy, so the shift below leaves BottomFrameStartX/Y and the
            // bottom outline unchanged.
            BottomStartX = BottomFrameStartX;
            BottomStartY = BottomFrameStartY;
            // On a flown array the bottom rigging reference moves down the last box face by the
            // first-hole height, halved on an SF frame.
            if (_clusterType == ClusterType.Flown && RiggingBot != Rigging.No_Frame)
            {
                // The hole height is chosen by the top box type _dataTM[0], even though the shift
                // is applied at the last box. In the non-feet mode the height is divided by M2Ft
                // before it is applied.
                if (_dataTM[0] == BoxTypes.VT4886 || _dataTM[0] == BoxTypes.VT4883)
                {
                    if (UnitsFeet)
                    {
                        if (RiggingBot == Rigging.SF)
                        {
                            BottomStartX -= _data.Hole1Height86 * ApaSin / 2;
                            BottomStartY -= _data.Hole1Height86 * ApaCos / 2;
                        }
                        else
                        {
                            BottomStartX -= _data.Hole1Height86 * ApaSin;
                            BottomStartY -= _data.Hole1Height86 * ApaCos;
                        }
                    }
                    else
                    {
                        if (RiggingBot == Rigging.SF)
                        {
                            BottomStartX -= _data.Hole1Height86 * ApaSin / M2Ft / 2;
                            BottomStartY -= _data.Hole1Height86 * ApaCos / M2Ft / 2;
                        }
                        else
                        {
                            BottomStartX -= _data.Hole1Height86 * ApaSin / M2Ft;
                            BottomStartY -= _data.Hole1Height86 * ApaCos / M2Ft;
                        }
                    }
                }
                else
                {
                    if (UnitsFeet)
                    {
                        BottomStartX -= _data.Hole1Height * ApaSin;
                        BottomStartY -= _data.Hole1Height * ApaCos;
                    }
                    else
                    {
                        BottomStartX -= _data.Hole1Height * ApaSin / M2Ft;
                        BottomStartY -= _data.Hole1Height * ApaCos / M2Ft;
                    }
                }
            }

            // revTopFrameSelected repeats the reversed-frame test used for the top frame start, so
            // the hole chart and the frame start use the same choice. FrameChartTopHolesInit runs
            // before the chart-hole tables are read further down.
            int boxmodelnum = GetBoxModelNum(_dataTM[0]);
            bool revTopFrameSelected = grbRevTopFr.Text == StrRevTopFr && rbRevTopFrYes.Checked;
            _data.FrameChartTopHolesInit(_clusterType == ClusterType.GroundStack, RiggingTop, revTopFrameSelected, boxmodelnum);

            // Legacy AF and SF top frames place holes back from the first hole, one HoleSpacing
            // apart along the frame. With e = 1, THXstart 0, Hole1Inset 0.25 and HoleSpacing 0.5,
            // THX[0..4] are −0.25, −0.75, −1.25, −1.75 and −2.25. In the non-feet mode, e already
            // includes the division by M2Ft.
            if ((RiggingTop > Rigging.No_Frame) && (RiggingTop < Rigging.VTX_V25_AF))
            {
                float e = (UnitsFeet ? _apa1Cos : _apa1Cos / M2Ft);
                THX[0] = THXstart - _data.Hole1Inset * e;
                r = _data.HoleSpacing * e;
                THX[1] = THX[0] - r;
                THX[2] = THX[1] - r;
                THX[3] = THX[2] - r;
                THX[4] = THX[3] - r;
                // On AF frames the wider AFHole6_7Spacing falls between indexes 5 and 6 on a
                // normal frame, and between indexes 4 and 5 on a reversed one.
                if (RiggingTop == Rigging.AF)
                {
                    if (rbRevTopFrNo.Checked)
                    {
                        THX[5] = THX[4] - r;
                        THX[6] = THX[5] - _data.AFHole6_7Spacing * e;
                    }
                    else
                    {
                        THX[5] = THX[4] - _data.AFHole6_7Spacing * e;
                        THX[6] = THX[5] - r;
                    }
                }
                // SF frames use six holes. Slots 6 to 10 repeat hole 0, so later lookups by hole
                // number still read a set X. Other frames continue at the regular spacing up to
                // index 10.
                if (RiggingTop == Rigging.SF)
                {
                    THX[5] = THX[4] - r;
                    THX[6] = THX[0];
                    THX[7] = THX[0];
                    THX[8] = THX[0];
                    THX[9] = THX[0];
                    THX[10] = THX[0];
                }
                else
                {
                    THX[7] = THX[6] - r;
                    THX[8] = THX[7] - r;
                    THX[9] = THX[8] - r;
                    THX[10] = THX[9] - r;
                }

                // THX[14] is the rear hole on the bottom frame. With an SF top and no bottom frame
                // it falls back to hole 0. For VT4886/VT4883 it steps back from BottomStartX by
                // the SF or AF rear-hole distance. Other types set it here only for an SF bottom
                // and otherwise keep the earlier value.
                if (RiggingTop == Rigging.SF && RiggingBot == Rigging.No_Frame)
                {
                    THX[14] = THX[0];
                }
                else if (_dataTM[0] == BoxTypes.VT4886 || _dataTM[0] == BoxTypes.VT4883)
                {
                    if (RiggingBot == Rigging.SF)
                    {
                        THX[14] = BottomStartX - _sFframeRearHole86 * ApaCos;
                    }
                    else
                    {
                        THX[14] = BottomStartX - _aFframeRearHole86 * ApaCos;
                    }
                }
                else
                {
                    if (RiggingBot == Rigging.SF)
                    {
                        THX[14] = BottomStartX - SFframeRearHole[_nBoxNum - 1] * ApaCos;
                    }
                }
            }

            // In a ground stack the first eleven hole heights are pinned to Fmin. X keeps the
            // layout above, so the holes sit along one horizontal line.
            if (_clusterType == ClusterType.GroundStack)
            {
                n = 0;
                for (; n <= 10; n++)
                {
                    THY[n] = Fmin;
                }
            }
            else
            {
                // s plays the role of e for Y: the sine term, divided by M2Ft in the non-feet
                // mode. Each hole's Y grows by r while its X shrinks, following the first box's
                // angle.
                float s = UnitsFeet ? _apa1Sin : _apa1Sin / M2Ft;

                if (RiggingTop > Rigging.No_Frame && RiggingTop < Rigging.VTX_V25_AF)
                {
                    r = _data.HoleSpacing * s;
                    THY[0] = THYstart + r;
                    THY[1] = THY[0] + r;
                    THY[2] = THY[1] + r;
                    THY[3] = THY[2] + r;
                    THY[4] = THY[3] + r;
                    // The gap test here requires both a normal frame and AF. Every other case
                    // places AFHole6_7Spacing between indexes 4 and 5 before the SF override
                    // below.
                    if (rbRevTopFrNo.Checked && RiggingTop == Rigging.AF)
                    {
                        THY[5] = THY[4] + r;
                        THY[6] = THY[5] + _data.AFHole6_7Spacing * s;
                    }
                    else
                    {
                        THY[5] = THY[4] + _data.AFHole6_7Spacing * s;
                        THY[6] = THY[5] + r;
                    }
                    if (RiggingTop == Rigging.SF)
                    {
                        THY[6] = THY[0];
                        THY[7] = THY[0];
                        THY[8] = THY[0];
                        THY[9] = THY[0];
                        THY[10] = THY[0];
                    }
                    else
                    {
                        THY[7] = THY[6] + r;
                        THY[8] = THY[7] + r;
                        THY[9] = THY[8] + r;
                        THY[10] = THY[9] + r;
                    }
                }

                // THY[14] pairs with THX[14]. It is hole 0 with an AF or SF top and no bottom
                // frame, the VT4886/VT4883 rear-hole distance for SF or AF bottoms, and otherwise
                // SFframeRearHole[0] measured up from BottomStartY.
                if ((RiggingTop == Rigging.AF || RiggingTop == Rigging.SF) && RiggingBot == Rigging.No_Frame)
                {
                    THY[14] = THY[0];
                }
                else if (_dataTM[0] == BoxTypes.VT4886 || _dataTM[0] == BoxTypes.VT4883)
                {
                    if (RiggingBot == Rigging.SF)
                    {
                        THY[14] = BottomStartY + _sFframeRearHole86 * ApaSin;
                    }
                    else if (RiggingBot == Rigging.AF)
                    {
                        THY[14] = BottomStartY + _aFframeRearHole86 * ApaSin;
                    }
                }
                else
                {
                    THY[14] = BottomStartY + SFframeRearHole[0] * ApaSin;
                }

                // o and l are unit factors chosen by UnitsFeet. o scales the chart tables for
                // VT4886/VT4883 and AF_I, and l divides every fixed dimension in the tubular-frame
                // layouts below.
                float o = UnitsFeet ? 1f : 3.0478513E-01f;
                float l = UnitsFeet ? 12f : 39.371998f;

                // For VT4886/VT4883 top boxes, holes 0 to 8 are replaced by chart offsets from the
                // first hole, rotated by the first box's angle. These override the AF/SF positions
                // set above in non-ground clusters.
                if (_dataTM[0] == BoxTypes.VT4886 || _dataTM[0] == BoxTypes.VT4883)
                {
                    n = 0;
                    for (; n < 9; n++)
                    {
                        THX[n] = THXstart + _data.FrameChartTopHolesX86[n] * _apa1Cos * o;
                        THY[n] = THYstart - _data.FrameChartTopHolesX86[n] * _apa1Sin * o;
                    }
                }

                // AF_I reads ten chart entries the same way and overwrites holes 0 to 9.
                if (RiggingTop == Rigging.VTX_V25_AF_I)
                {
                    n = 0;
                    for (; n < 10; n++)
                    {
                        THX[n] = THXstart + _data.FrameChartTopHolesX[n] * _apa1Cos * o;
                        THY[n] = THYstart - _data.FrameChartTopHolesX[n] * _apa1Sin * o;
                    }
                }
                else if (RiggingTop >= Rigging.VTX_V25_AF && RiggingTop <= Rigging.VTX_V25_AF_EXT_FRONT_REAR)
                {
                    // Tubular V25 top frames build holes in frame-local coordinates, c along the
                    // depth and d up the height, then rotate them with THX = c·cos + d·sin and THY
                    // = −c·sin + d·cos, measured from the origin rather than from THXstart. The
                    // local start moves by a further 3.25/l for top boxes in the V25 or V20
                    // ranges.
                    float s0_1 = 2.25f / l;
                    float c0_1 = 0.78f / l;
                    if ((_dataTM[0] >= BoxTypes.V25_L && _dataTM[0] <= BoxTypes.V25_H) || (_dataTM[0] >= BoxTypes.V20_L && _dataTM[0] <= BoxTypes.V20_H))
                    {
                        s0_1 += 3.25f / l;
                    }
                    // s1_0 lies 30/l behind s0_1 and is the reference the rear extension bars
                    // measure from. c0_0 starts 2/l behind the front, and d0_0 is the common hole
                    // height.
                    float s1_0 = s0_1 - 30f / l;
                    float c1_0 = c0_1 + 4.19f / l;
                    float s0_0 = s0_1;
                    float c0_0 = s0_0 - 2f / l;
                    float d0_0 = c1_0 + 1.12f / l;
                    float par = 3.25f / l;
                    // Nine frame holes are spaced par apart. Front-bar variants write them at
                    // indexes 2 to 10, leaving 0 and 1 for bar holes, while other variants use 0
                    // to 8. At a zero angle (cos 1, sin 0), THX[n] = initial c0_0 − n·par.
                    n = 0;
                    for (; n < 9; n++)
                    {
                        if (RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT || RiggingTop == Rigging.VTX_V25_AF_2_EXT_FRONT || RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT_REAR)
                        {
                            THX[n + 2] = c0_0 * _apa1Cos + d0_0 * _apa1Sin;
                            THY[n + 2] = -c0_0 * _apa1Sin + d0_0 * _apa1Cos;
                        }
                        else
                        {
                            THX[n] = c0_0 * _apa1Cos + d0_0 * _apa1Sin;
                            THY[n] = -c0_0 * _apa1Sin + d0_0 * _apa1Cos;
                        }
                        c0_0 -= par;
                    }
                    // offset moves the bar holes by bar position: (18 − (_extBarPos − 1)·2.5)/l,
                    // so position 1 gives 18/l and position 3 gives 13/l. The bar holes share
                    // their own height d0_0, set just below.
                    float offset = (18 - (_extBarPos - 1) * 2.5f) / l;
                    d0_0 = c0_1 + 0.44f / l + 5f / l;
                    // Front bars put two holes ahead of the frame at indexes 0 and 1. Rear bars
                    // put two behind at 10 and 9, after the last frame hole at index 8.
                    // EXT_FRONT_REAR also adds rear-bar holes at 12 and 11, on top of the front
                    // ones.
                    if (RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT || RiggingTop == Rigging.VTX_V25_AF_2_EXT_FRONT || RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT_REAR)
                    {
                        float s0_2 = s0_1 + offset;
                        c0_0 = s0_2 + 2f / l;
                        THX[0] = c0_0 * _apa1Cos + d0_0 * _apa1Sin;
                        THY[0] = -c0_0 * _apa1Sin + d0_0 * _apa1Cos;
                        c0_0 = s0_2 - 0.5f / l;
                        THX[1] = c0_0 * _apa1Cos + d0_0 * _apa1Sin;
                        THY[1] = -c0_0 * _apa1Sin + d0_0 * _apa1Cos;
                    }
                    else if (RiggingTop == Rigging.VTX_V25_AF_EXT_REAR || RiggingTop == Rigging.VTX_V25_AF_2_EXT_REAR)
                    {
                        float s0_2 = s1_0 - offset;
                        c0_0 = s0_2 - 2f / l;
                        THX[10] = c0_0 * _apa1Cos + d0_0 * _apa1Sin;
                        THY[10] = -c0_0 * _apa1Sin + d0_0 * _apa1Cos;
                        c0_0 = s0_2 + .5f / l;
                        THX[9] = c0_0 * _apa1Cos + d0_0 * _apa1Sin;
                        THY[9] = -c0_0 * _apa1Sin + d0_0 * _apa1Cos;
                    }

                    if (RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT_REAR)
                    {
                        float s0_2 = s1_0 - offset;
                        c0_0 = s0_2 - 2f / l;
                        THX[12] = c0_0 * _apa1Cos + d0_0 * _apa1Sin;
                        THY[12] = -c0_0 * _apa1Sin + d0_0 * _apa1Cos;
                        c0_0 = s0_2 + 0.5f / l;
                        THX[11] = c0_0 * _apa1Cos + d0_0 * _apa1Sin;
                        THY[11] = -c0_0 * _apa1Sin + d0_0 * _apa1Cos;
                    }
                    // With an SF bottom frame, THX[14] is recomputed here from BottomStartX and
                    // the last box's rear-hole distance.
                    if (RiggingBot == Rigging.SF)
                    {
                        THX[14] = BottomStartX - SFframeRearHole[_nBoxNum - 1] * ApaCos;
                    }
                }
                else if (RiggingTop >= Rigging.VTX_V20_AF && RiggingTop <= Rigging.VTX_V20_AF_2_EXT_REAR)
                {
                    // Tubular V20 AF frames have eleven holes spaced 1.688/l. They sit at indexes
                    // 3 to 13 when front bars take 0 to 2, and at 0 to 10 otherwise, with rear
                    // bars taking 11 to 13. s1_0 uses Fmin/l as its length term.
                    int rng = 11;
                    float s0_1 = 0.39f / l;
                    float c0_1 = 0.2f / l;
                    float s1_0 = s0_1 - Fmin / l;
                    float c1_0 = c0_1 + 4.19f / l;
                    float s0_0 = s0_1;
                    float c0_0 = s0_0 - 1.56f / l;
                    float d0_0 = c1_0 + 1.125f / l;
                    float par = 1.688f / l;
                    n = 0;
                    for (; n < rng; n++)
                    {
                        if (RiggingTop == Rigging.VTX_V20_AF_EXT_FRONT || RiggingTop == Rigging.VTX_V20_AF_2_EXT_FRONT)
                        {
                            THX[n + 3] = c0_0 * _apa1Cos + d0_0 * _apa1Sin;
                            THY[n + 3] = -c0_0 * _apa1Sin + d0_0 * _apa1Cos;
                        }
                        else
                        {
                            THX[n] = c0_0 * _apa1Cos + d0_0 * _apa1Sin;
                            THY[n] = -c0_0 * _apa1Sin + d0_0 * _apa1Cos;
                        }
                        c0_0 -= par;
                    }
                    // The bar offset here steps by 3/l per position: (15.88 − (_extBarPos −
                    // 1)·3)/l, so position 1 gives 15.88/l and position 2 gives 12.88/l. Each bar
                    // hole lies 2/l from the next.
                    float s0_2 = (15.88f - (_extBarPos - 1) * 3f) / l;
                    d0_0 = c0_1 + 0.44f / l + 5f / l;
                    if (RiggingTop == Rigging.VTX_V20_AF_EXT_FRONT || RiggingTop == Rigging.VTX_V20_AF_2_EXT_FRONT)
                    {
                        c0_0 = s0_1 + s0_2 + 1.94f / l;
                        THX[0] = c0_0 * _apa1Cos + d0_0 * _apa1Sin;
                        THY[0] = -c0_0 * _apa1Sin + d0_0 * _apa1Cos;
                        c0_0 -= 2f / l;
                        THX[1] = c0_0 * _apa1Cos + d0_0 * _apa1Sin;
                        THY[1] = -c0_0 * _apa1Sin + d0_0 * _apa1Cos;
                        c0_0 -= 2f / l;
                        THX[2] = c0_0 * _apa1Cos + d0_0 * _apa1Sin;
                        THY[2] = -c0_0 * _apa1Sin + d0_0 * _apa1Cos;
                    }
                    else if (RiggingTop == Rigging.VTX_V20_AF_EXT_REAR || RiggingTop == Rigging.VTX_V20_AF_2_EXT_REAR)
                    {
                        c0_0 = s1_0 - s0_2 + 2.13f / l;
                        THX[11] = c0_0 * _apa1Cos + d0_0 * _apa1Sin;
                        THY[11] = -c0_0 * _apa1Sin + d0_0 * _apa1Cos;
                        c0_0 -= 2f / l;
                        THX[12] = c0_0 * _apa1Cos + d0_0 * _apa1Sin;
                        THY[12] = -c0_0 * _apa1Sin + d0_0 * _apa1Cos;
                        c0_0 -= 2f / l;
                        THX[13] = c0_0 * _apa1Cos + d0_0 * _apa1Sin;
                        THY[13] = -c0_0 * _apa1Sin + d0_0 * _apa1Cos;
                    }
                }
                else if (RiggingTop >= Rigging.VTX_V20_FT && RiggingTop <= Rigging.VTX_V20_FT_2_EXT_REAR)
                {
                    // V20 FT frames have six holes spaced 2.876/l, at indexes 0 to 5 or at 2 to 7
                    // with front bars, which take 0 and 1. Rear bars take 6 and 7, 2.5/l apart.
                    int rng = 6;
                    float s0_1 = 0.39f / l;
                    float c0_1 = 0.2f / l;
                    float s1_0 = s0_1 - Fmin / l;
                    float c1_0 = c0_1 + 4.19f / l;
                    float s0_0 = s0_1;
                    float c0_0 = s0_0 - 1.81f / l;
                    float d0_0 = c1_0 + 1.125f / l;
                    float par = 2.876f / l;
                    n = 0;
                    for (; n < rng; n++)
                    {
                        if (RiggingTop == Rigging.VTX_V20_FT_EXT_FRONT || RiggingTop == Rigging.VTX_V20_FT_2_EXT_FRONT)
                        {
                            THX[n + 2] = c0_0 * _apa1Cos + d0_0 * _apa1Sin;
                            THY[n + 2] = -c0_0 * _apa1Sin + d0_0 * _apa1Cos;
                        }
                        else
                        {
                            THX[n] = c0_0 * _apa1Cos + d0_0 * _apa1Sin;
                            THY[n] = -c0_0 * _apa1Sin + d0_0 * _apa1Cos;
                        }
                        c0_0 -= par;
                    }
                    float s0_2 = (15.88f - (_extBarPos - 1) * 3f) / l;
                    d0_0 = c0_1 + 0.44f / l + 5f / l;
                    if (RiggingTop == Rigging.VTX_V20_FT_EXT_FRONT || RiggingTop == Rigging.VTX_V20_FT_2_EXT_FRONT)
                    {
                        c0_0 = s0_1 + s0_2 + 1.94f / l;
                        THX[0] = c0_0 * _apa1Cos + d0_0 * _apa1Sin;
                        THY[0] = -c0_0 * _apa1Sin + d0_0 * _apa1Cos;
                        c0_0 -= 2.5f / l;
                        THX[1] = c0_0 * _apa1Cos + d0_0 * _apa1Sin;
                        THY[1] = -c0_0 * _apa1Sin + d0_0 * _apa1Cos;
                    }
                    else if (RiggingTop == Rigging.VTX_V20_FT_EXT_REAR || RiggingTop == Rigging.VTX_V20_FT_2_EXT_REAR)
                    {
                        c0_0 = s1_0 - s0_2 + 0.56f / l;
                        THX[6] = c0_0 * _apa1Cos + d0_0 * _apa1Sin;
                        THY[6] = -c0_0 * _apa1Sin + d0_0 * _apa1Cos;
                        c0_0 -= 2.5f / l;
                        THX[7] = c0_0 * _apa1Cos + d0_0 * _apa1Sin;
                        THY[7] = -c0_0 * _apa1Sin + d0_0 * _apa1Cos;
                    }
                }
            }

            // Bottom-frame CG: flown SF and AF frames step back from BottomStartX/Y along the last
            // box's angle by the table CG depth. Ground frames use the unrotated ground start,
            // with Y half the frame height below it.
            if (RiggingBot == Rigging.No_Frame)
            {
                BottomFrameCGX = 0;
                BottomFrameCGY = 0;
            }
            else if (RiggingBot == Rigging.SF)
            {
                if (_clusterType == ClusterType.Flown)
                {
                    BottomFrameCGX = BottomStartX - SFFrameCG[_nBoxNum - 1] * ApaCos;
                    BottomFrameCGY = BottomStartY + SFFrameCG[_nBoxNum - 1] * ApaSin;
                }
                else
                {
                    BottomFrameCGX = GroundFrameXstart - SFFrameCG[_nBoxNum - 1];
                    BottomFrameCGY = GroundFrameYstart - (SFFrameHeight[_nBoxNum - 1]) / 2;
                }
            }
            else if (RiggingBot == Rigging.AF)
            {
                if (_clusterType == ClusterType.Flown)
                {
                    BottomFrameCGX = BottomStartX - AFFrameCG[_nBoxNum - 1] * ApaCos;
                    BottomFrameCGY = BottomStartY + AFFrameCG[_nBoxNum - 1] * ApaSin;
                }
                else
                {
                    BottomFrameCGX = GroundFrameXstart - AFFrameCG[_nBoxNum - 1];
                    BottomFrameCGY = GroundFrameYstart - (AFFrameHeight[_nBoxNum - 1]) / 2;
                }
            }
            else if (RiggingBot == Rigging.VTX_V25_AF_I)
            {
                // AF_I always measures from the ground start. In the non-feet mode its CG depth
                // and height are divided by M2Ft.
                if (UnitsFeet)
                {
                    BottomFrameCGX = GroundFrameXstart - _data.AF_I_CGDepth;
                    BottomFrameCGY = GroundFrameYstart - _data.AF_I_FrameHeight / 2;
                }
                else
                {
                    BottomFrameCGX = GroundFrameXstart - _data.AF_I_CGDepth / M2Ft;
                    BottomFrameCGY = GroundFrameYstart - (_data.AF_I_FrameHeight / M2Ft) / 2;
                }
            }
            else if (RiggingBot >= Rigging.VTX_V25_AF)
            {
                // Other bottom frames set q1 and r1 to the CG depth and height in table units,
                // defaulting to the bare V25, V20 AF or V20 FT values. Extension-bar cases replace
                // them with weighted averages divided by AF_T_FrameWeight, which now holds the
                // bottom frame's weight. boxposmultiplier is read only by the single V25 front-bar
                // case, where r1 is measured from it.
                float q1 = 0f;
                float r1 = 0f;
                float boxposmultiplier = 13.38f / 24;
                if (RiggingBot <= Rigging.VTX_V25_AF_2_EXT_REAR)
                {
                    AF_T_FrameCG = _data.V25_AF_T_CGDepth;
                    q1 = _data.V25_AF_T_CGDepth;
                    r1 = _data.V25_AF_T_CGHeight;
                }
                else if (RiggingBot >= Rigging.VTX_V20_AF && RiggingBot <= Rigging.VTX_V20_AF_2_EXT_REAR)
                {
                    AF_T_FrameCG = _data.V20_AF_T_CGDepth;
                    q1 = _data.V20_AF_T_CGDepth;
                    r1 = _data.V20_AF_T_CGHeight;
                    boxposmultiplier = 12.5f / 24;
                }
                else
                {
                    AF_T_FrameCG = _data.V20_FT_CGDepth;
                    q1 = _data.V20_FT_CGDepth;
                    r1 = _data.V20_FT_CGHeight;
                    boxposmultiplier = 12.5f / 24;
                }
                // xstart/ystart is the reference corner: the last box's bottom point, unless a V20
                // DF case moves it to another box.
                float xstart = Boxes[_nBoxNum - 1].X_bottom_of_box;
                float ystart = Boxes[_nBoxNum - 1].Y_bottom_of_box;
                float parx = 0f;
                float pary = 0f;
                switch (RiggingBot)
                {
                    case Rigging.VTX_V25_AF_EXT_FRONT:
                        q1 = (AF_T_FrameCG * _data.V25_AF_T_FrameWeight + _data.V25_EXT_FR_CGDepth[_extBarPos - 1] * _data.V25_AF_T_ExtBarWeight) / AF_T_FrameWeight;
                        r1 = boxposmultiplier - (_data.V25_AF_T_CGHeight * _data.V25_AF_T_FrameWeight + _data.V25_EXT_CGHeight * _data.V25_AF_T_ExtBarWeight) / AF_T_FrameWeight;
                        break;
                    case Rigging.VTX_V25_AF_EXT_REAR:
                        q1 = (_data.V25_AF_T_CGDepth * _data.V25_AF_T_FrameWeight + _data.V25_EXT_RR_CGDepth[_extBarPos - 1] * _data.V25_AF_T_ExtBarWeight) / AF_T_FrameWeight;
                        r1 = (_data.V25_AF_T_CGHeight * _data.V25_AF_T_FrameWeight + _data.V25_EXT_CGHeight * _data.V25_AF_T_ExtBarWeight) / AF_T_FrameWeight;
                        break;
                    case Rigging.VTX_V25_AF_2_EXT_FRONT:
                        q1 = (AF_T_FrameCG * _data.V25_AF_T_FrameWeight + _data.V25_EXT_FR_CGDepth[_extBarPos - 1] * 2f * _data.V25_AF_T_ExtBarWeight) / AF_T_FrameWeight;
                        r1 = (_data.V25_AF_T_CGHeight * _data.V25_AF_T_FrameWeight + _data.V25_EXT_CGHeight * 2f * _data.V25_AF_T_ExtBarWeight) / AF_T_FrameWeight;
                        break;
                    case Rigging.VTX_V25_AF_2_EXT_REAR:
                        q1 = (AF_T_FrameCG * _data.V25_AF_T_FrameWeight + _data.V25_EXT_RR_CGDepth[_extBarPos - 1] * 2f * _data.V25_AF_T_ExtBarWeight) / AF_T_FrameWeight;
                        r1 = (_data.V25_AF_T_CGHeight * _data.V25_AF_T_FrameWeight + _data.V25_EXT_CGHeight * 2f * _data.V25_AF_T_ExtBarWeight) / AF_T_FrameWeight;
                        break;
                    case Rigging.VTX_V20_AF_EXT_FRONT:
                        q1 = (AF_T_FrameCG * _data.V20_AF_T_FrameWeight + _data.V20_AF_T_EXT_FR_CGDepth[_extBarPos - 1] * _data.V20_AF_T_ExtBarWeight) / AF_T_FrameWeight;
                        r1 = (_data.V20_AF_T_CGHeight * _data.V20_AF_T_FrameWeight + _data.V20_AF_T_EXT_CGHeight * _data.V20_AF_T_ExtBarWeight) / AF_T_FrameWeight;
                        break;
                    case Rigging.VTX_V20_AF_EXT_REAR:
                        q1 = (_data.V20_AF_T_CGDepth * _data.V20_AF_T_FrameWeight + _data.V20_AF_T_EXT_RR_CGDepth[_extBarPos - 1] * _data.V20_AF_T_ExtBarWeight) / AF_T_FrameWeight;
                        r1 = (_data.V20_AF_T_CGHeight * _data.V20_AF_T_FrameWeight + _data.V20_AF_T_EXT_CGHeight * _data.V20_AF_T_ExtBarWeight) / AF_T_FrameWeight;
                        break;
                    case Rigging.VTX_V20_AF_2_EXT_FRONT:
                        q1 = (AF_T_FrameCG * _data.V20_AF_T_FrameWeight + _data.V20_AF_T_EXT_FR_CGDepth[_extBarPos - 1] * 2f * _data.V20_AF_T_ExtBarWeight) / AF_T_FrameWeight;
                        r1 = (_data.V20_AF_T_CGHeight * _data.V20_AF_T_FrameWeight + _data.V20_AF_T_EXT_CGHeight * 2f * _data.V20_AF_T_ExtBarWeight) / AF_T_FrameWeight;
                        break;
                    case Rigging.VTX_V20_AF_2_EXT_REAR:
                        q1 = (AF_T_FrameCG * _data.V20_AF_T_FrameWeight + _data.V20_AF_T_EXT_RR_CGDepth[_extBarPos - 1] * 2f * _data.V20_AF_T_ExtBarWeight) / AF_T_FrameWeight;
                        r1 = (_data.V20_AF_T_CGHeight * _data.V20_AF_T_FrameWeight + _data.V20_AF_T_EXT_CGHeight * 2f * _data.V20_AF_T_ExtBarWeight) / AF_T_FrameWeight;
                        break;
                    case Rigging.VTX_V20_FT_EXT_FRONT:
                        q1 = (AF_T_FrameCG * _data.V20_FT_FrameWeight + _data.V20_FT_EXT_FR_CGDepth[_extBarPos - 1] * _data.V20_FT_ExtBarWeight) / AF_T_FrameWeight;
                        r1 = (_data.V20_FT_CGHeight * _data.V20_FT_FrameWeight + _data.V20_FT_EXT_CGHeight * _data.V20_FT_ExtBarWeight) / AF_T_FrameWeight;
                        break;
                    case Rigging.VTX_V20_FT_EXT_REAR:
                        q1 = (_data.V20_FT_CGDepth * _data.V20_FT_FrameWeight + _data.V20_FT_EXT_RR_CGDepth[_extBarPos - 1] * _data.V20_FT_ExtBarWeight) / AF_T_FrameWeight;
                        r1 = (_data.V20_FT_CGHeight * _data.V20_FT_FrameWeight + _data.V20_FT_EXT_CGHeight * _data.V20_FT_ExtBarWeight) / AF_T_FrameWeight;
                        break;
                    case Rigging.VTX_V20_FT_2_EXT_FRONT:
                        q1 = (AF_T_FrameCG * _data.V20_FT_FrameWeight + _data.V20_FT_EXT_FR_CGDepth[_extBarPos - 1] * 2f * _data.V20_FT_ExtBarWeight) / AF_T_FrameWeight;
                        r1 = (_data.V20_FT_CGHeight * _data.V20_FT_FrameWeight + _data.V20_FT_EXT_CGHeight * 2f * _data.V20_FT_ExtBarWeight) / AF_T_FrameWeight;
                        break;
                    case Rigging.VTX_V20_FT_2_EXT_REAR:
                        q1 = (AF_T_FrameCG * _data.V20_FT_FrameWeight + _data.V20_FT_EXT_RR_CGDepth[_extBarPos - 1] * 2f * _data.V20_FT_ExtBarWeight) / AF_T_FrameWeight;
                        r1 = (_data.V20_FT_CGHeight * _data.V20_FT_FrameWeight + _data.V20_FT_EXT_CGHeight * 2f * _data.V20_FT_ExtBarWeight) / AF_T_FrameWeight;
                        break;
                    // Plate-type frames take a fixed CG depth and height from _data, with no bar
                    // averaging.
                    case Rigging.VTX_V20_PB:
                    case Rigging.VTX_V20_PB_EB:
                        q1 = _data.V20_PB_CGDepth;
                        r1 = _data.V20_PB_CGHeight;
                        break;
                    case Rigging.VTX_V25_PB:
                    case Rigging.VTX_V25_PB_AF:
                    case Rigging.VTX_V25_PB_EB:
                        q1 = _data.V25_PB_CGDepth;
                        r1 = _data.V25_PB_CGHeight;
                        break;
                    case Rigging.VTX_V20_DF:
                    case Rigging.VTX_V20_DF_EB:
                        // The DF cases search boxes 1 onward for the first V20_DF adapter and use
                        // the preceding box (index n − 1) as the reference, with its angle in
                        // parx/pary. If no box has that adapter, xstart/ystart stay at the last
                        // box and parx = pary = 0, so THX[14] and THY[14] below land exactly on
                        // xstart and ystart.
                        int box = -1;
                        for (n = 1; n < _nBoxNum; n++)
                        {
                            if (nAdapter[n] == AdapterFrame.V20_DF)
                            {
                                box = n - 1;
                                break;
                            }
                        }
                        if (box >= 0)
                        {
                            xstart = Boxes[box].X_bottom_of_box;
                            ystart = Boxes[box].Y_bottom_of_box;
                            parx = (float)Math.Cos(Boxes[box].Actual_pointing_angle);
                            pary = (float)Math.Sin(Boxes[box].Actual_pointing_angle);
                        }
                        break;
                }

                // q1 and r1 are converted once here, after every case, so each case may mix table
                // values freely.
                if (!UnitsFeet)
                {
                    q1 /= M2Ft;
                    r1 /= M2Ft;
                }
                // The CG lies q1 back and r1 down from the reference along the last box's angle.
                // With ApaCos 1 and ApaSin 0 it is (xstart − q1, ystart − r1).
                BottomFrameCGX = xstart - q1 * ApaCos - r1 * ApaSin;
                BottomFrameCGY = ystart + q1 * ApaSin - r1 * ApaCos;

                // param_q and param_r place the bottom rig point THX[14] relative to the
                // reference. Each frame family has its own fixed pair, converted by M2Ft in the
                // non-feet mode.
                float param_q, param_r;
                if (RiggingBot == Rigging.VTX_V20_PB || RiggingBot == Rigging.VTX_V20_PB_EB)
                {
                    param_q = -17.84f / 12;
                    param_r = 0.89f / 12;
                }
                else if (RiggingBot < Rigging.VTX_V20_AF)
                {
                    param_q = -25.75f / 12;
                    param_r = -6.09f / 12;
                }
                else if (RiggingBot == Rigging.VTX_V25_PB || RiggingBot == Rigging.VTX_V25_PB_AF || RiggingBot == Rigging.VTX_V25_PB_EB)
                {
                    param_q = -26.46f / 12;
                    param_r = 1.09f / 12;
                }
                else if (RiggingBot == Rigging.VTX_V20_DF || RiggingBot == Rigging.VTX_V20_DF_EB)
                {
                    param_q = -27f / 12;
                    param_r = 6f / 144;
                }
                else
                {
                    param_q = -15.8f / 12;
                    param_r = -5.52f / 12;
                }
                if (!UnitsFeet)
                {
                    param_q /= M2Ft;
                    param_r /= M2Ft;
                }

                // DF frames place THX[14] with the DF box's own angle and set the bottom-frame CG
                // to zero. Other frames use the last box's angle.
                if (RiggingBot == Rigging.VTX_V20_DF || RiggingBot == Rigging.VTX_V20_DF_EB)
                {
                    THX[14] = xstart + param_q * parx + param_r * pary;
                    THY[14] = ystart - param_q * pary + param_r * parx;
                    BottomFrameCGX = 0;
                    BottomFrameCGY = 0;
                }
                else
                {
                    THX[14] = xstart + param_q * ApaCos + param_r * ApaSin;
                    THY[14] = ystart - param_q * ApaSin + param_r * ApaCos;
                }
            }
            else
            {
                BottomFrameCGX = 0;
                BottomFrameCGY = 0;
            }

            // BottomFrameWeight pairs with BottomFrameCGX/Y in the moment sum below. k is the
            // bottom box's model number from the top of the method.
            BottomFrameWeight = GetFrameWeight(RiggingBot, k);

            // Frame moments are added only when the top box is not VTX_G28, matching the
            // boxes-only TotalClusterWeight chosen for that case.
            if (_dataTM[0] != BoxTypes.VTX_G28)
            {
                _cgXaxis1 += TopFrameCGX * m + BottomFrameCGX * BottomFrameWeight;
                _cgYaxis1 += TopFrameCGY * m + BottomFrameCGY * BottomFrameWeight;
            }

            // The adapter pass covers slots 1 to 23 regardless of _nBoxNum and reads nAdapter[n].
            // Each adapter's CG sits below the bottom of Boxes[n − 1], d back at angle alpha and e
            // down, and its weight joins the moment sums and TotalClusterWeight. alpha defaults to
            // the mean of the two neighbouring angles: 0.1 and 0.2 rad give 0.15.
            n = 1;
            for (; n < 24; n++)
            {
                float alpha = (Boxes[n - 1].Actual_pointing_angle + Boxes[n].Actual_pointing_angle) / 2f;
                AdgravityX[n] = 0;
                AdgravityY[n] = 0;
                float d = 0, e = 0;
                // UA adapters tilt alpha by 2.5/RadDeg when the neighbour is in the WT2 range. In
                // a flown cluster this checks box n and adds the tilt; in other clusters it checks
                // box n − 1 and subtracts.
                if (nAdapter[n] == AdapterFrame.VT4800_UA)
                {
                    if (_clusterType == ClusterType.Flown)
                    {
                        if (_dataTM[n] >= BoxTypes.WT2_L && _dataTM[n] <= BoxTypes.WT2_H)
                        {
                            alpha += 2.5f / _data.RadDeg;
                        }
                    }
                    else
                    {
                        if (_dataTM[n - 1] >= BoxTypes.WT2_L && _dataTM[n - 1] <= BoxTypes.WT2_H)
                        {
                            alpha -= 2.5f / _data.RadDeg;
                        }
                    }
                    // d and e are the adapter's CG depth and height from _data, divided by the
                    // fixed constants shown. DA adapters below use the same placement without any
                    // tilt.
                    d = _data.VT4800_UACGDepth / 12;
                    e = _data.VT4800_UAHeight / 24;
                    AdgravityX[n] = Boxes[n - 1].X_bottom_of_box - (float)(d * Math.Cos(alpha));
                    AdgravityY[n] = Boxes[n - 1].Y_bottom_of_box - e + (float)(d * Math.Sin(alpha));
                    _cgXaxis1 += AdgravityX[n] * _data.VT4800_UAWeight;
                    _cgYaxis1 += AdgravityY[n] * _data.VT4800_UAWeight;
                    TotalClusterWeight += _data.VT4800_UAWeight;
                }
                else if (nAdapter[n] == AdapterFrame.VT4800_DA)
                {
                    d = _data.VT4800_DACGDepth / 12;
                    e = _data.VT4800_DAHeight / 24;
                    AdgravityX[n] = Boxes[n - 1].X_bottom_of_box - (float)(d * Math.Cos(alpha));
                    AdgravityY[n] = Boxes[n - 1].Y_bottom_of_box - e + (float)(d * Math.Sin(alpha));
                    _cgXaxis1 += AdgravityX[n] * _data.VT4800_DAWeight;
                    _cgYaxis1 += AdgravityY[n] * _data.VT4800_DAWeight;
                    TotalClusterWeight += _data.VT4800_DAWeight;
                }
                else if (nAdapter[n] == AdapterFrame.VT4800_CA)
                {
                    // CA adapters apply the same WT2 tilt rule as UA adapters.
                    if (_clusterType == ClusterType.Flown)
                    {
                        if (_dataTM[n] >= BoxTypes.WT2_L && _dataTM[n] <= BoxTypes.WT2_H)
                        {
                            alpha += 2.5f / _data.RadDeg;
                        }
                    }
                    else
                    {
                        if (_dataTM[n - 1] >= BoxTypes.WT2_L && _dataTM[n - 1] <= BoxTypes.WT2_H)
                        {
                            alpha -= 2.5f / _data.RadDeg;
                        }
                    }
                    d = _data.VT4800_CACGDepth / 12;
                    e = _data.VT4800_CAHeight / 24;
                    AdgravityX[n] = Boxes[n - 1].X_bottom_of_box - (float)(d * Math.Cos(alpha));
                    AdgravityY[n] = Boxes[n - 1].Y_bottom_of_box - e + (float)(d * Math.Sin(alpha));
                    _cgXaxis1 += AdgravityX[n] * _data.VT4800_CAWeight;
                    _cgYaxis1 += AdgravityY[n] * _data.VT4800_CAWeight;
                    TotalClusterWeight += _data.VT4800_CAWeight;
                }
                else if (nAdapter[n] == AdapterFrame.VT4886_DF89)
                {
                    // DF89 bases alpha on a single box's angle plus Boxes[n].SA converted by
                    // RadDeg, capped at 5. Flown clusters use box n − 1 and add; other clusters
                    // use box n + 1 and subtract.
                    if (_clusterType == ClusterType.Flown)
                    {
                        if (Boxes[n].SA <= 5)
                        {
                            alpha = Boxes[n - 1].Actual_pointing_angle + Boxes[n].SA / _data.RadDeg;
                        }
                        else
                        {
                            alpha = Boxes[n - 1].Actual_pointing_angle + 5 / _data.RadDeg;
                        }
                    }
                    else
                    {
                        if (Boxes[n].SA <= 5)
                        {
                            alpha = Boxes[n + 1].Actual_pointing_angle - Boxes[n].SA / _data.RadDeg;
                        }
                        else
                        {
                            alpha = Boxes[n + 1].Actual_pointing_angle - 5 / _data.RadDeg;
                        }
                    }

                    d = _data.VT4886_DF89CGDepth / 12;
                    e = _data.VT4886_DF89Height / 24;
                    AdgravityX[n] = Boxes[n - 1].X_bottom_of_box - (float)(d * Math.Cos(alpha));
                    AdgravityY[n] = Boxes[n - 1].Y_bottom_of_box - e + (float)(d * Math.Sin(alpha));
                    _cgXaxis1 += AdgravityX[n] * _data.VT4886_DF89Weight;
                    _cgYaxis1 += AdgravityY[n] * _data.VT4886_DF89Weight;
                    TotalClusterWeight += _data.VT4886_DF89Weight;
                }
                else if (nAdapter[n] == AdapterFrame.VT4886_DF88)
                {
                    // DF88 uses box n − 1 plus the capped term for both cluster types.
                    if (_clusterType == ClusterType.Flown)
                    {
                        if (Boxes[n].SA <= 5)
                        {
                            alpha = Boxes[n - 1].Actual_pointing_angle + Boxes[n].SA / _data.RadDeg;
                        }
                        else
                        {
                            alpha = Boxes[n - 1].Actual_pointing_angle + 5 / _data.RadDeg;
                        }
                    }
                    else
                    {
                        if (Boxes[n].SA <= 5)
                        {
                            alpha = Boxes[n - 1].Actual_pointing_angle + Boxes[n].SA / _data.RadDeg;
                        }
                        else
                        {
                            alpha = Boxes[n - 1].Actual_pointing_angle + 5 / _data.RadDeg;
                        }
                    }
                    d = _data.VT4886_DF88CGDepth / 12;
                    e = _data.VT4886_DF88Height / 24;
                    AdgravityX[n] = Boxes[n - 1].X_bottom_of_box - (float)(d * Math.Cos(alpha));
                    AdgravityY[n] = Boxes[n - 1].Y_bottom_of_box - e + (float)(d * Math.Sin(alpha));
                    _cgXaxis1 += AdgravityX[n] * _data.VT4886_DF88Weight;
                    _cgYaxis1 += AdgravityY[n] * _data.VT4886_DF88Weight;
                    TotalClusterWeight += _data.VT4886_DF88Weight;
                }
                else if (nAdapter[n] == AdapterFrame.V20_DF)
                {
                    // V20_DF fixes the tilt at 5/RadDeg: added to box n − 1's angle when flown,
                    // and subtracted from box n's angle otherwise. Its e divides by 12, where the
                    // other adapters divide by 24.
                    if (_clusterType == ClusterType.Flown)
                    {
                        alpha = Boxes[n - 1].Actual_pointing_angle + 5 / _data.RadDeg;
                    }
                    else
                    {
                        alpha = Boxes[n].Actual_pointing_angle - 5 / _data.RadDeg;
                    }
                    d = _data.V20_DFCGDepth / 12;
                    e = _data.V20_DFCGHeight / 12;
                    AdgravityX[n] = Boxes[n - 1].X_bottom_of_box - (float)(d * Math.Cos(alpha));
                    AdgravityY[n] = Boxes[n - 1].Y_bottom_of_box - e + (float)(d * Math.Sin(alpha));
                    _cgXaxis1 += AdgravityX[n] * _data.V20_DFWeight;
                    _cgYaxis1 += AdgravityY[n] * _data.V20_DFWeight;
                    TotalClusterWeight += _data.V20_DFWeight;
                }
            }

            // ee carries a non-blocking warning from the bag section. It reaches ErrMessage only
            // when there is no CG error.
            string ee = "";

            // Extension-bar bottom rigging hangs several weights along the line from a path-bar
            // end point to THX[14]. Each weight adds its moment to the sums and its weight to
            // TotalClusterWeight, so the final division still gives a weighted mean.
            if (RiggingBot == Rigging.VTX_V20_PB_EB || RiggingBot == Rigging.VTX_V25_PB_EB || RiggingBot == Rigging.VTX_V20_DF_EB)
            {
                // l1 is multiplied by M2Ft when _nUnits is 2, where other blocks divide lengths.
                // The end points below are rotated by the first box's angle, like the top holes.
                float l1 = 12;
                if (_nUnits == 2)
                {
                    l1 *= M2Ft;
                }
                float pathBarEndX1;
                float pathBarEndY1;
                float pathBarLength;
                if (RiggingBot == Rigging.VTX_V20_PB_EB)
                {
                    float s0_1 = -((15.88f - (_extBarPos - 1) * 3f) / l1) - 21.48f / l1;
                    float c0_1 = 3.14f / l1;
                    pathBarEndX1 = s0_1 * _apa1Cos + c0_1 * _apa1Sin;
                    pathBarEndY1 = -s0_1 * _apa1Sin + c0_1 * _apa1Cos;
                }
                else
                    if (RiggingBot == Rigging.VTX_V25_PB_EB || RiggingBot == Rigging.VTX_V20_DF_EB)
                {
                    float s0_1 = -((18f - (_extBarPos - 1) * 2.5f) / l1) - 29.75f / l1;
                    float c0_1 = 3.72f / l1;
                    pathBarEndX1 = s0_1 * _apa1Cos + c0_1 * _apa1Sin;
                    pathBarEndY1 = -s0_1 * _apa1Sin + c0_1 * _apa1Cos;
                }
                else
                {
                    pathBarEndX1 = THX[9];
                    pathBarEndY1 = THY[9];
                }
                // bagCone runs from the path-bar end to THX[14]. Each part is placed at THX[14]
                // minus a fraction measureU of that vector, so measureU = 0 is THX[14] and 1 is
                // the path-bar end.
                float bagConeX = THX[14] - pathBarEndX1;
                float bagConeY = THY[14] - pathBarEndY1;
                pathBarLength = (float)Math.Sqrt(bagConeX * bagConeX + bagConeY * bagConeY);
                // These defaults apply to the V25 and DF cases. V20_PB_EB replaces every value
                // just below.
                float fl = 1;
                float distPath = 2.75f;
                float lbs_per_inch_GHR = 1.06f;
                float lbs_GHR = 40f;
                float weightOffset = 4.3f;
                float weightBag = 12.7f;
                float dist = 2.75f;
                float pathBarEndOffset = 1.08f;
                if (RiggingBot == Rigging.VTX_V20_PB_EB)
                {
                    distPath = 1.04f;
                    lbs_per_inch_GHR = 0.47f;
                    lbs_GHR = 16f;
                    weightOffset = 3.4f;
                    weightBag = 10.6f;
                    dist = 1.04f;
                    pathBarEndOffset = 0.83f;
                }
                // In the non-feet mode the three lengths are divided by M2Ft, but the weights are
                // not changed.
                if (!UnitsFeet)
                {
                    fl /= M2Ft;
                    distPath /= M2Ft;
                    dist /= M2Ft;
                    pathBarEndOffset /= M2Ft;
                }
                // The stretch of line beyond fl and distPath gives a length-dependent GHRWeight
                // placed at its midpoint. The remainder lbs_st of lbs_GHR sits at dist. With
                // pathBarLength 10, fl 1 and distPath 2.75: stringDeviation = 6.25, position =
                // 3.125 + 3.75 = 6.875 (measureU 0.6875), GHRWeight = 1.06·6.25 = 6.625, and
                // lbs_st = 40 − 6.625 = 33.375.
                float stringDeviation = pathBarLength - fl - distPath;
                float stringDeviationPosition = stringDeviation / 2 + fl + distPath;
                float GHRWeight = lbs_per_inch_GHR * stringDeviation;
                // In the non-feet mode the length is multiplied back by M2Ft before the per-length
                // rate is applied, undoing the division applied to fl and distPath above.
                if (!UnitsFeet)
                {
                    GHRWeight = lbs_per_inch_GHR * (stringDeviation * M2Ft);
                }
                float lbs_st = lbs_GHR - GHRWeight;
                float measureU = stringDeviationPosition / pathBarLength;
                float bagConeGHRX = THX[14] - measureU * bagConeX;
                float bagConeGHRY = THY[14] - measureU * bagConeY;
                _cgXaxis1 += bagConeGHRX * GHRWeight;
                _cgYaxis1 += bagConeGHRY * GHRWeight;
                measureU = dist / pathBarLength;
                // When dist exceeds 90% of the line length, the warning text goes into ee. The
                // calculation continues, and the warning never blocks the load checks.
                if (measureU > 0.9f)
                {
                    ee = "Array not long enough for proper compression with V25-PB and V25-LH.";
                }
                bagConeGHRX = THX[14] - measureU * bagConeX;
                bagConeGHRY = THY[14] - measureU * bagConeY;
                _cgXaxis1 += bagConeGHRX * lbs_st;
                _cgYaxis1 += bagConeGHRY * lbs_st;
                measureU = pathBarEndOffset / pathBarLength;
                bagConeGHRX = THX[14] - measureU * bagConeX;
                bagConeGHRY = THY[14] - measureU * bagConeY;
                // The fixed offset weight sits pathBarEndOffset from THX[14], and weightBag sits
                // at THX[14] itself. All four weights are added to TotalClusterWeight together on
                // the next lines.
                _cgXaxis1 += bagConeGHRX * weightOffset;
                _cgYaxis1 += bagConeGHRY * weightOffset;
                _cgXaxis1 += THX[14] * weightBag;
                _cgYaxis1 += THY[14] * weightBag;
                TotalClusterWeight += GHRWeight + lbs_st + weightOffset + weightBag;
                // Xbag/Ybag mark the distPath point. They are written only in this branch and keep
                // their old values otherwise.
                measureU = distPath / pathBarLength;
                Xbag = THX[14] - measureU * bagConeX;
                Ybag = THY[14] - measureU * bagConeY;
            }
            // Final cluster CG: all moments added above (boxes, frames, adapters, bag parts)
            // divided by TotalClusterWeight, which received the matching weights. From here on,
            // _cgXaxis1/_cgYaxis1 hold a position, not a moment.
            _cgXaxis1 /= TotalClusterWeight;
            _cgYaxis1 /= TotalClusterWeight;
            // The CG marker is a vertical segment from the CG up to TopCGChart.
            CGXYaxisX1 = _cgXaxis1;
            CGXYaxisY1 = _cgYaxis1;
            CGXYaxisX2 = CGXYaxisX1;
            CGXYaxisY2 = TopCGChart;
            BottomRigXYaxisX = 0;
            BottomRigXYaxisY = 0;
            // The bottom rig marker is parked at Fmin when either frame is missing. Otherwise it
            // is THX[14]/THY[14], divided by M2Ft in the non-feet mode.
            if (RiggingTop == Rigging.No_Frame)
            {
                BottomRigXYaxisX = Fmin;
                BottomRigXYaxisY = Fmin;
            }
            else if (RiggingBot == Rigging.No_Frame)
            {
                BottomRigXYaxisX = Fmin;
                BottomRigXYaxisY = Fmin;
            }
            else if (UnitsFeet)
            {
                BottomRigXYaxisX = THX[14];
                BottomRigXYaxisY = THY[14];
            }
            else
            {
                BottomRigXYaxisX = THX[14] / M2Ft;
                BottomRigXYaxisY = THY[14] / M2Ft;
            }

            bFrontRigValid = false;
            bRearRigValid = false;
            TFrRPHoleChoice = 1;
            // TFrRPHoleChoice is a one-based hole number, read as THX[TFrRPHoleChoice − 1], and is
            // forced to 1 in a ground stack. The point is invalid with no top frame, above 11 on
            // AF, or above 6 or 7 on SF, depending on whether a bottom frame is present.
            TFrRPHoleChoice = _clusterType == ClusterType.GroundStack ? 1 : FrontRigPoint;
            if (RiggingTop == Rigging.No_Frame)
            {
                bFrontRigValid = false;
            }
            else if (RiggingTop == Rigging.AF && TFrRPHoleChoice > 11)
            {
                bFrontRigValid = false;
            }
            else if (RiggingTop == Rigging.SF && RiggingBot > Rigging.No_Frame && TFrRPHoleChoice > 6)
            {
                bFrontRigValid = false;
            }
            else if (RiggingTop == Rigging.SF && RiggingBot == Rigging.No_Frame && TFrRPHoleChoice > 7)
            {
                bFrontRigValid = false;
            }
            else
            {
                bFrontRigValid = true;
            }

            TRrRPHoleChoice = 1;
            if (_clusterType == ClusterType.GroundStack)
            {
                TRrRPHoleChoice = 1;
            }
            else
            {
                // The rear choice starts from RearRigPoint. For VT4886/VT4883 top boxes it is
                // clamped to 9 on AF while 15 passes through (12 becomes 9, 15 stays 15), and
                // clamped to 7 on SF with no bottom frame.
                TRrRPHoleChoice = RearRigPoint;
                if (_dataTM[0] == BoxTypes.VT4886 || _dataTM[0] == BoxTypes.VT4883)
                {
                    if (RiggingTop == Rigging.AF)
                    {
                        if (TRrRPHoleChoice != 15 && TRrRPHoleChoice > 9)
                        {
                            TRrRPHoleChoice = 9;
                        }
                    }
                    else if (RiggingTop == Rigging.SF && RiggingBot == Rigging.No_Frame)
                    {
                        if (TRrRPHoleChoice > 7)
                        {
                            TRrRPHoleChoice = 7;
                        }
                    }
                }
            }

            // Rear validity: no top frame fails, and AF with no bottom frame fails above 11. SF
            // fails above 7 with no bottom frame, and for 8 to 11 with an SF bottom, so 12 and up
            // (15 reads THX[14]) stay valid.
            bRearRigValid = true;
            if (RiggingTop == Rigging.No_Frame)
            {
                bRearRigValid = false;
            }
            else if (RiggingTop == Rigging.AF && RiggingBot == Rigging.No_Frame && TRrRPHoleChoice > 11)
            {
                bRearRigValid = false;
            }
            else if (RiggingTop == Rigging.SF)
            {
                if (RiggingBot == Rigging.No_Frame && TRrRPHoleChoice > 7)
                {
                    bRearRigValid = false;
                }
                if (RiggingBot == Rigging.SF && TRrRPHoleChoice > 7 && TRrRPHoleChoice < 12)
                {
                    bRearRigValid = false;
                }
            }

            FrontRigPointaxisX1 = 0;
            FrontRigPointaxisY1 = 0;
            FrontRigPointaxisX2 = 0;
            FrontRigPointaxisY2 = 0;
            TopFrontRigPointX = 0;
            TopFrontRigPointY = 0;
            TopRearRigPointX = 0;
            TopRearRigPointY = 0;
            // A valid front point takes its hole coordinates, or X = 10 in single-point mode.
            // Ground stacks use zero. An invalid point parks the marker at Fmin, but the Y2 end is
            // then set after both branches, replacing the Fmin just written.
            if (bFrontRigValid)
            {
                if (rbSinglePointYes.Checked)
                {
                    TopFrontRigPointX = 10;
                }
                else
                {
                    TopFrontRigPointX = _clusterType == ClusterType.GroundStack ? 0 : THX[TFrRPHoleChoice - 1];
                }
                TopFrontRigPointY = _clusterType == ClusterType.GroundStack ? 0 : THY[TFrRPHoleChoice - 1];
                FrontRigPointaxisX1 = TopFrontRigPointX;
                FrontRigPointaxisY1 = TopFrontRigPointY;
                FrontRigPointaxisX2 = FrontRigPointaxisX1;
            }
            else
            {
                FrontRigPointaxisX1 = Fmin;
                FrontRigPointaxisX2 = Fmin;
                FrontRigPointaxisY1 = Fmin;
                FrontRigPointaxisY2 = Fmin;
            }
            FrontRigPointaxisY2 = _clusterType == ClusterType.GroundStack ? Fmin : TopCGChart;
            RearRigPointaxisX1 = 0;
            RearRigPointaxisY1 = 0;
            RearRigPointaxisX2 = 0;
            RearRigPointaxisY2 = 0;
            // The rear point follows the same pattern. Outside the V25 front-bar frames, choices
            // above 15 give zero, and Y2 is again set after both branches.
            if (bRearRigValid)
            {
                if (rbSinglePointYes.Checked)
                {
                    TopRearRigPointX = 10;
                    TopRearRigPointY = 10;
                }
                else if (_clusterType == ClusterType.GroundStack)
                {
                    TopRearRigPointX = 0;
                    TopRearRigPointY = 0;
                }
                else
                {
                    if (RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT || RiggingTop == Rigging.VTX_V25_AF_2_EXT_FRONT || RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT_REAR)
                    {
                        TopRearRigPointX = THX[TRrRPHoleChoice - 1];
                        TopRearRigPointY = THY[TRrRPHoleChoice - 1];
                    }
                    else if (TRrRPHoleChoice <= 15)
                    {
                        TopRearRigPointX = THX[TRrRPHoleChoice - 1];
                        TopRearRigPointY = THY[TRrRPHoleChoice - 1];
                    }
                    else
                    {
                        TopRearRigPointX = 0;
                        TopRearRigPointY = 0;
                    }
                }
                RearRigPointaxisX1 = TopRearRigPointX;
                RearRigPointaxisY1 = TopRearRigPointY;
                RearRigPointaxisX2 = RearRigPointaxisX1;
            }
            else
            {
                RearRigPointaxisX1 = Fmin;
                RearRigPointaxisX2 = Fmin;
                RearRigPointaxisY1 = Fmin;
                RearRigPointaxisY2 = Fmin;
            }
            RearRigPointaxisY2 = _clusterType == ClusterType.GroundStack ? Fmin : TopCGChart;

            // Single Point Rigging Lines.
            SinglePointRigXbottom = 0;
            SinglePointRigYbottom = 0;
            SinglePointRigXtop = 0;
            SinglePointRigYtop = 0;
            // For non-ground clusters, the single-point line sits at the CG's X on the straight
            // line through holes 0 and 5. Example: THX[0] = 0, THY[0] = 1, THX[5] = −2, THY[5] = 2
            // give slope dd = −0.5, and at X = −1, Y = 0.5 + 1 − 0 = 1.5.
            if (_clusterType == ClusterType.GroundStack)
            {
                SinglePointRigXbottom = 0;
                SinglePointRigYbottom = 0;
            }
            else
            {
                SinglePointRigXbottom = _cgXaxis1;
                float dd = (THY[5] - THY[0]) / (THX[5] - THX[0]);
                SinglePointRigYbottom = dd * SinglePointRigXbottom + THY[0] - dd * THX[0];
            }

            SinglePointRigXtop = SinglePointRigXbottom;
            SinglePointRigYtop = TopCGChart;
            SinglePointaxisX1 = 0;
            SinglePointaxisY1 = 0;
            SinglePointaxisX2 = 0;
            SinglePointaxisY2 = 0;
            // The drawn single-point axis is filled only in single-point mode. Otherwise it stays
            // at zero.
            if (rbSinglePointYes.Checked)
            {
                SinglePointaxisX1 = SinglePointRigXbottom;
                SinglePointaxisY1 = SinglePointRigYbottom;
                SinglePointaxisX2 = SinglePointRigXtop;
                SinglePointaxisY2 = TopCGChart;
            }
            // End Single Point Rigging Lines.

            float hh = RiggingTop == Rigging.No_Frame ? CGXYaxisX1 : THX[0];
            // hh, set just above, is the front limit for a single-point CG: THX[0], or the CG's
            // own X when there is no top frame. The rig-point X values are then rewritten: 10 in
            // single-point mode, and for flown clusters the chosen holes again regardless of the
            // validity flags. _lbFront and _lbRear below read these values.
            if (rbSinglePointYes.Checked)
            {
                TopFrontRigPointX = 10;
                TopRearRigPointX = 10;
            }
            else
            {
                if (_clusterType == ClusterType.Flown)
                {
                    TopFrontRigPointX = THX[TFrRPHoleChoice - 1];
                    TopRearRigPointX = TRrRPHoleChoice <= 15 ? THX[TRrRPHoleChoice - 1] : 0;
                }
            }

            // ArrayWeight is the boxes plus FrameWeight. TotalWeight adds CableWeight to it, or to
            // TotalClusterWeight for the PB_EB frames so the bag parts are included. GSoE clusters
            // keep only the boxes.
            ArrayWeight = TotalBoxWeight + FrameWeight;
            if (RiggingBot == Rigging.VTX_V20_PB_EB || RiggingBot == Rigging.VTX_V25_PB_EB)
            {
                TotalWeight = TotalClusterWeight + CableWeight;
            }
            else
            {
                TotalWeight = ArrayWeight + CableWeight;
            }

            if (_clusterType == ClusterType.GSoE)
            {
                TotalWeight = TotalBoxWeight;
            }
            else
            {
                // Adapter weights join TotalWeight for slots 1 to _nBoxNum − 1, while the moment
                // pass above ran over every slot up to 23.
                for (n = 1; n < _nBoxNum; n++)
                {
                    if (nAdapter[n] == AdapterFrame.VT4800_UA)
                    {
                        TotalWeight += _data.VT4800_UAWeight;
                    }
                    else if (nAdapter[n] == AdapterFrame.VT4800_DA)
                    {
                        TotalWeight += _data.VT4800_DAWeight;
                    }
                    else if (nAdapter[n] == AdapterFrame.VT4800_CA)
                    {
                        TotalWeight += _data.VT4800_CAWeight;
                    }
                    else if (nAdapter[n] == AdapterFrame.VT4886_DF89)
                    {
                        TotalWeight += _data.VT4886_DF89Weight;
                    }
                    else if (nAdapter[n] == AdapterFrame.VT4886_DF88)
                    {
                        TotalWeight += _data.VT4886_DF88Weight;
                    }
                    // With a PB_EB bottom frame TotalWeight starts from TotalClusterWeight, which
                    // already holds the V20_DF weight.
                    else if (nAdapter[n] == AdapterFrame.V20_DF && RiggingBot != Rigging.VTX_V20_PB_EB && RiggingBot != Rigging.VTX_V25_PB_EB)
                    {
                        TotalWeight += _data.V20_DFWeight;
                    }
                }
            }

            // This is the lever rule for two rig points: each point carries the share set by the
            // other point's arm. With TotalWeight 1000, front at X 2, rear at X −2 and the CG at
            // 1: _lbFront = 1, _lbRear = 3 and DivWeight = 1000/4 = 250, so the front shows 250·3
            // = 750 and the rear 250·1 = 250.
            _lbFront = Math.Abs(TopFrontRigPointX - _cgXaxis1);
            _lbRear = Math.Abs(_cgXaxis1 - TopRearRigPointX);
            _lbTotal = _lbFront + _lbRear;
            DivWeight = 0;
            if (UnitsFeet)
            {
                DivWeight = TotalWeight;
            }
            else
            {
                // In the non-feet mode the weight is divided by kg2lbl before the span division,
                // so both load labels use the displayed unit.
                DivWeight = TotalWeight / kg2lbl;
            }
            DivWeight /= _lbTotal;
            ErrCGMessage = "";

            // Non-flown clusters show the italic "Ground Supported" message in place of a front
            // load. The font is replaced only when its style differs, so repeated passes do not
            // build a new Font each time.
            if (_clusterType != ClusterType.Flown)
            {
                lblFrFigPntLoad.Text = "";
                lblFrFigPnt.Visible = false;
                lblFrPntMsg.Text = "Ground Supported";
                lblFrPntMsg.ForeColor = Color.Black;
                if (lblFrPntMsg.Font.Style != FontStyle.Italic)
                {
                    lblFrPntMsg.Font = new Font(lblFrPntMsg.Font, FontStyle.Italic);
                }
                lblFrPntMsg.Visible = true;
            }
            else
            {
                // In single-point mode the CG is valid when its X lies strictly between hh and the
                // farthest usable top hole tFarr, which is chosen per top frame and box type. The
                // message text is copied into ErrCGMessage either way, and is empty when valid.
                if (rbSinglePointYes.Checked)
                {
                    float tFarr;
                    if (RiggingTop == Rigging.SF)
                    {
                        if (_dataTM[0] == BoxTypes.VT4886 || _dataTM[0] == BoxTypes.VT4883)
                        {
                            tFarr = THX[6];
                        }
                        else
                        {
                            tFarr = THX[5];
                        }
                    }
                    else if (RiggingTop == Rigging.No_Frame)
                    {
                        tFarr = CGXYaxisX1;
                    }
                    else if (RiggingTop == Rigging.VTX_V25_AF)
                    {
                        tFarr = THX[8];
                    }
                    else if (RiggingTop >= Rigging.VTX_V25_AF_EXT_FRONT && RiggingTop <= Rigging.VTX_V25_AF_2_EXT_REAR)
                    {
                        tFarr = THX[10];
                    }
                    else if (RiggingTop == Rigging.VTX_V20_AF)
                    {
                        tFarr = THX[10];
                    }
                    else if (RiggingTop >= Rigging.VTX_V20_AF_EXT_FRONT && RiggingTop <= Rigging.VTX_V20_AF_2_EXT_REAR)
                    {
                        tFarr = THX[13];
                    }
                    else if (RiggingTop == Rigging.VTX_V20_FT)
                    {
                        tFarr = THX[5];
                    }
                    else if (RiggingTop >= Rigging.VTX_V20_FT_EXT_FRONT && RiggingTop <= Rigging.VTX_V20_FT_2_EXT_REAR)
                    {
                        tFarr = THX[7];
                    }
                    else if (_dataTM[0] == BoxTypes.VT4886 || _dataTM[0] == BoxTypes.VT4883)
                    {
                        tFarr = THX[8];
                    }
                    else
                    {
                        tFarr = THX[10];
                    }
                    if (CGXYaxisX1 < hh && CGXYaxisX1 > tFarr)
                    {
                        lblFrFigPntLoad.Text = "";
                        lblFrFigPnt.Visible = false;
                        lblFrPntMsg.Text = "";
                    }
                    else
                    {
                        lblFrFigPntLoad.Text = "";
                        lblFrFigPnt.Visible = false;
                        lblFrPntMsg.Text = "Invalid CG Location";
                        lblFrPntMsg.ForeColor = Color.Red;
                        if (lblFrPntMsg.Font.Style != FontStyle.Bold)
                        {
                            lblFrPntMsg.Font = new Font(lblFrPntMsg.Font, FontStyle.Bold);
                        }
                        lblFrPntMsg.Visible = true;
                    }
                    ErrCGMessage = lblFrPntMsg.Text;
                }
                else
                {
                    // With no top frame, the message turns red, bold and visible, but its text is
                    // left as it was and ErrCGMessage is cleared. A dual-point CG outside the span
                    // between the rear and front X is an error.
                    if (RiggingTop == Rigging.No_Frame)
                    {
                        lblFrFigPntLoad.Text = "";
                        lblFrFigPnt.Visible = false;
                        lblFrPntMsg.ForeColor = Color.Red;
                        if (lblFrPntMsg.Font.Style != FontStyle.Bold)
                        {
                            lblFrPntMsg.Font = new Font(lblFrPntMsg.Font, FontStyle.Bold);
                        }
                        lblFrPntMsg.Visible = true;
                        ErrCGMessage = "";
                    }
                    else if (TopRearRigPointX > _cgXaxis1 || TopFrontRigPointX < _cgXaxis1)
                    {
                        lblFrFigPntLoad.Text = "";
                        lblFrFigPnt.Visible = false;
                        lblFrPntMsg.Text = "Invalid CG Location";
                        lblFrPntMsg.ForeColor = Color.Red;
                        if (lblFrPntMsg.Font.Style != FontStyle.Bold)
                        {
                            lblFrPntMsg.Font = new Font(lblFrPntMsg.Font, FontStyle.Bold);
                        }
                        lblFrPntMsg.Visible = true;
                        ErrCGMessage = lblFrPntMsg.Text;
                    }
                    else
                    {
                        // The front load is DivWeight·_lbRear, rounded by adding 0.5 before the
                        // int cast: 749.6 becomes 750.
                        lblFrFigPntLoad.Text = ((int)(DivWeight * _lbRear + 0.5)).ToString();
                        if (UnitsFeet)
                        {
                            lblFrFigPntLoad.Text += " lbs";
                        }
                        else
                        {
                            lblFrFigPntLoad.Text += " kg";
                        }
                        lblFrFigPnt.Visible = true;
                        lblFrPntMsg.Text = "";
                    }
                }
            }

            // The push-force check runs only for ground stacks. opeAngle is 90 minus the
            // arc-cosine of _pushF/TotalWeight scaled by RadDeg, e.g. the ratio 200/2000 = 0.1. If
            // the ratio exceeds 1, Math.Acos returns NaN, every comparison below is false, and
            // bPushForce stays false.
            bPushForce = false;
            if (_clusterType != ClusterType.Flown)
            {
                lblRrFigPntLoad.Text = "";
                lblRrFigPnt.Visible = false;
                if (_clusterType == ClusterType.GroundStack)
                {
                    if (_dataTM[0] == BoxTypes.VTX_V20 || _dataTM[0] == BoxTypes.VTX_S25)
                    {
                        _pushF = 120;
                    }
                    else
                    {
                        _pushF = 200;
                    }
                    float opeAngle = 90 - (float)(Math.Acos(_pushF / TotalWeight) * _data.RadDeg);
                    float bagAngle;
                    float l = 12f;
                    if (_nUnits == 2)
                    {
                        l *= M2Ft;
                    }
                    // The ground-stack reference is the bottom of the last box, with its own angle
                    // in cosa/sina and l as the unit divisor.
                    int topbox = _nBoxNum - 1;
                    float xstart = Boxes[topbox].X_bottom_of_box;
                    float ystart = Boxes[topbox].Y_bottom_of_box;
                    float f6, h6, d6, e6, c6, g6, b6, a6, Y6;
                    float d0_2 = 2.85f / l;
                    float x0_2 = 23f / l;
                    double cosa = Math.Cos(Boxes[topbox].Actual_pointing_angle);
                    double sina = Math.Sin(Boxes[topbox].Actual_pointing_angle);

                    switch (RiggingBot)
                    {
                        case Rigging.AF:
                        case Rigging.SF:
                        case Rigging.VTX_V25_AF_I:
                            // For legacy frames, two angles from vertical are measured between the
                            // CG and ground points 2 and 3. If either is below opeAngle the flag
                            // is set, but only for the three listed top box types.
                            float angleFfrontPT = (float)(Math.Atan2(GroundFrameX2 - _cgXaxis1, _cgYaxis1 - GroundFrameY2) * _data.RadDeg);
                            bagAngle = (float)(Math.Atan2(_cgXaxis1 - GroundFrameX3, _cgYaxis1 - GroundFrameY3) * _data.RadDeg);
                            if (angleFfrontPT < opeAngle || bagAngle < opeAngle)
                            {
                                if (_dataTM[0] == BoxTypes.VTX_V25 || _dataTM[0] == BoxTypes.VTX_V25_II || _dataTM[0] == BoxTypes.VTX_S28)
                                {
                                    bPushForce = true;
                                }
                                else
                                {
                                    bPushForce = false;
                                }
                            }
                            else
                            {
                                bPushForce = false;
                            }
                            break;
                        // Tubular V25 bottom frames first rebuild ground points 1 to 4 from the
                        // last box's bottom in rotated local coordinates, replacing the values
                        // kept from the ground layout above. They then derive two contact points,
                        // (f3, g3) and (deltax, deltay), at the same height and x0_2·cosa apart in
                        // X.
                        case Rigging.VTX_V25_AF:
                        case Rigging.VTX_V25_AF_EXT_FRONT:
                        case Rigging.VTX_V25_AF_EXT_REAR:
                        case Rigging.VTX_V25_AF_2_EXT_FRONT:
                        case Rigging.VTX_V25_AF_2_EXT_REAR:
                            f6 = 2.25f / l;
                            h6 = -0.78f / l;
                            GroundFrameX1 = xstart + f6 * ApaCos + h6 * ApaSin;
                            GroundFrameY1 = ystart - f6 * ApaSin + h6 * ApaCos;
                            d6 = f6 - 30f / l;
                            e6 = h6;
                            GroundFrameX4 = xstart + d6 * ApaCos + e6 * ApaSin;
                            GroundFrameY4 = ystart - d6 * ApaSin + e6 * ApaCos;
                            c6 = d6;
                            g6 = h6 - 4.19f / l;
                            GroundFrameX3 = xstart + c6 * ApaCos + g6 * ApaSin;
                            GroundFrameY3 = ystart - c6 * ApaSin + g6 * ApaCos;
                            b6 = f6;
                            a6 = g6;
                            GroundFrameX2 = xstart + b6 * ApaCos + a6 * ApaSin;
                            GroundFrameY2 = ystart - b6 * ApaSin + a6 * ApaCos;

                            ErrCGMessage = "";
                            Y6 = 3.5f / l;
                            d0_2 = 2.85f / l;
                            x0_2 = 23f / l;
                            if (RiggingBot != Rigging.VTX_V25_AF)
                            {
                                // Bar variants lengthen x0_2 by (6 − _extBarPos)·2.5/l, so
                                // position 6 adds nothing and position 1 adds 12.5/l.
                                x0_2 = (27.5f + (6 - _extBarPos) * 2.5f) / l;
                            }

                            float deltax, deltay, f3, g3;
                            deltax = 0;
                            deltay = 0;
                            // Which corner anchors the pair depends on whether GroundFrameY2 ≤
                            // GroundFrameY3. Bar variants on the side facing that corner move the
                            // anchor by Y6 = (1 + (6 − _extBarPos)·2.5)/l.
                            if (GroundFrameY2 <= GroundFrameY3)
                            {
                                if (RiggingBot == Rigging.VTX_V25_AF || RiggingBot == Rigging.VTX_V25_AF_EXT_REAR || RiggingBot == Rigging.VTX_V25_AF_2_EXT_REAR)
                                {
                                    f3 = (float)(GroundFrameX2 - Y6 * cosa - d0_2 * sina);
                                    g3 = (float)(GroundFrameY2 + Y6 * sina - d0_2 * cosa);
                                }
                                else
                                {
                                    Y6 = (1f + (6 - _extBarPos) * 2.5f) / l;
                                    f3 = (float)(GroundFrameX2 + Y6 * cosa - d0_2 * sina);
                                    g3 = (float)(GroundFrameY2 - Y6 * sina - d0_2 * cosa);
                                }
                                deltax = (float)(f3 - x0_2 * cosa);
                                deltay = g3;
                            }
                            else
                            {
                                if (RiggingBot == Rigging.VTX_V25_AF || RiggingBot == Rigging.VTX_V25_AF_EXT_FRONT || RiggingBot == Rigging.VTX_V25_AF_2_EXT_FRONT)
                                {
                                    deltax = (float)(GroundFrameX3 + Y6 * cosa - d0_2 * sina);
                                    deltay = (float)(GroundFrameY3 - Y6 * sina - d0_2 * cosa);
                                }
                                else
                                {
                                    Y6 = (1f + (6 - _extBarPos) * 2.5f) / l;
                                    deltax = (float)(GroundFrameX3 - Y6 * cosa - d0_2 * sina);
                                    deltay = (float)(GroundFrameY3 + Y6 * sina - d0_2 * cosa);
                                }
                                f3 = (float)(deltax + x0_2 * cosa);
                                g3 = deltay;
                            }
                            // The same angle test as above is applied to the two derived points.
                            // Here the flag is set for every top box type.
                            float angleFfrontPT2 = (float)(Math.Atan2(f3 - _cgXaxis1, _cgYaxis1 - g3) * _data.RadDeg);
                            bagAngle = (float)(Math.Atan2(_cgXaxis1 - deltax, _cgYaxis1 - deltay) * _data.RadDeg);
                            if (angleFfrontPT2 < opeAngle || bagAngle < opeAngle)
                            {
                                bPushForce = true;
                            }
                            else
                            {
                                bPushForce = false;
                            }
                            break;
                        // V20 AF follows the V25 pattern with V20 dimensions, Fmin as the length
                        // term, and bar steps of 3/l counted from position 5.
                        case Rigging.VTX_V20_AF:
                        case Rigging.VTX_V20_AF_EXT_FRONT:
                        case Rigging.VTX_V20_AF_EXT_REAR:
                        case Rigging.VTX_V20_AF_2_EXT_FRONT:
                        case Rigging.VTX_V20_AF_2_EXT_REAR:
                            f6 = 0.39f / l;
                            h6 = -0.39f / l;
                            GroundFrameX1 = xstart + f6 * ApaCos + h6 * ApaSin;
                            GroundFrameY1 = ystart - f6 * ApaSin + h6 * ApaCos;
                            d6 = f6 - Fmin / l;
                            e6 = h6;
                            GroundFrameX4 = xstart + d6 * ApaCos + e6 * ApaSin;
                            GroundFrameY4 = ystart - d6 * ApaSin + e6 * ApaCos;
                            c6 = d6;
                            g6 = h6 - 4f / l;
                            GroundFrameX3 = xstart + c6 * ApaCos + g6 * ApaSin;
                            GroundFrameY3 = ystart - c6 * ApaSin + g6 * ApaCos;
                            b6 = f6;
                            a6 = g6;
                            GroundFrameX2 = xstart + b6 * ApaCos + a6 * ApaSin;
                            GroundFrameY2 = ystart - b6 * ApaSin + a6 * ApaCos;

                            ErrCGMessage = "";
                            Y6 = 3.5f / l;
                            d0_2 = 3.06f / l;
                            x0_2 = 13f / l;
                            if (RiggingBot != Rigging.VTX_V20_AF)
                            {
                                x0_2 = (17.88f + (5 - _extBarPos) * 3f) / l;
                            }

                            deltax = 0;
                            deltay = 0;
                            if (GroundFrameY2 <= GroundFrameY3)
                            {
                                if (RiggingBot == Rigging.VTX_V20_AF || RiggingBot == Rigging.VTX_V20_AF_EXT_REAR || RiggingBot == Rigging.VTX_V20_AF_2_EXT_REAR)
                                {
                                    f3 = (float)(GroundFrameX2 - Y6 * cosa - d0_2 * sina);
                                    g3 = (float)(GroundFrameY2 + Y6 * sina - d0_2 * cosa);
                                }
                                else
                                {
                                    Y6 = (1.38f + (5 - _extBarPos) * 3f) / l;
                                    f3 = (float)(GroundFrameX2 + Y6 * cosa - d0_2 * sina);
                                    g3 = (float)(GroundFrameY2 - Y6 * sina - d0_2 * cosa);
                                }
                                deltax = (float)(f3 - x0_2 * cosa);
                                deltay = g3;
                            }
                            else
                            {
                                if (RiggingBot == Rigging.VTX_V20_AF || RiggingBot == Rigging.VTX_V20_AF_EXT_FRONT || RiggingBot == Rigging.VTX_V20_AF_2_EXT_FRONT)
                                {
                                    deltax = (float)(GroundFrameX3 + Y6 * cosa - d0_2 * sina);
                                    deltay = (float)(GroundFrameY3 - Y6 * sina - d0_2 * cosa);
                                }
                                else
                                {
                                    Y6 = (1.38f + (5 - _extBarPos) * 3f) / l;
                                    deltax = (float)(GroundFrameX3 - Y6 * cosa - d0_2 * sina);
                                    deltay = (float)(GroundFrameY3 + Y6 * sina - d0_2 * cosa);
                                }
                                f3 = (float)(deltax + x0_2 * cosa);
                                g3 = deltay;
                            }
                            angleFfrontPT2 = (float)(Math.Atan2(f3 - _cgXaxis1, _cgYaxis1 - g3) * _data.RadDeg);
                            bagAngle = (float)(Math.Atan2(_cgXaxis1 - deltax, _cgYaxis1 - deltay) * _data.RadDeg);
                            if (angleFfrontPT2 < opeAngle || bagAngle < opeAngle)
                            {
                                bPushForce = true;
                            }
                            else
                            {
                                bPushForce = false;
                            }
                            break;
                        // V20 FT is laid out like V20 AF, with its own x0_2 and Y6 terms.
                        case Rigging.VTX_V20_FT:
                        case Rigging.VTX_V20_FT_EXT_FRONT:
                        case Rigging.VTX_V20_FT_EXT_REAR:
                        case Rigging.VTX_V20_FT_2_EXT_FRONT:
                        case Rigging.VTX_V20_FT_2_EXT_REAR:
                            f6 = 0.39f / l;
                            h6 = -0.39f / l;
                            GroundFrameX1 = xstart + f6 * ApaCos + h6 * ApaSin;
                            GroundFrameY1 = ystart - f6 * ApaSin + h6 * ApaCos;
                            d6 = f6 - Fmin / l;
                            e6 = h6;
                            GroundFrameX4 = xstart + d6 * ApaCos + e6 * ApaSin;
                            GroundFrameY4 = ystart - d6 * ApaSin + e6 * ApaCos;
                            c6 = d6;
                            g6 = h6 - 4f / l;
                            GroundFrameX3 = xstart + c6 * ApaCos + g6 * ApaSin;
                            GroundFrameY3 = ystart - c6 * ApaSin + g6 * ApaCos;
                            b6 = f6;
                            a6 = g6;
                            GroundFrameX2 = xstart + b6 * ApaCos + a6 * ApaSin;
                            GroundFrameY2 = ystart - b6 * ApaSin + a6 * ApaCos;

                            Y6 = 3.5f / l;
                            d0_2 = 3.06f / l;
                            x0_2 = 13f / l;
                            if (RiggingBot != Rigging.VTX_V20_FT)
                            {
                                x0_2 = (18.63f + (5 - _extBarPos) * 3f) / l;
                            }

                            deltax = 0;
                            deltay = 0;
                            if (GroundFrameY2 <= GroundFrameY3)
                            {
                                if (RiggingBot == Rigging.VTX_V20_FT || RiggingBot == Rigging.VTX_V20_FT_EXT_REAR || RiggingBot == Rigging.VTX_V20_FT_2_EXT_REAR)
                                {
                                    f3 = (float)(GroundFrameX2 - Y6 * cosa - d0_2 * sina);
                                    g3 = (float)(GroundFrameY2 + Y6 * sina - d0_2 * cosa);
                                }
                                else
                                {
                                    Y6 = (2.13f + (5 - _extBarPos) * 3f) / l;
                                    f3 = (float)(GroundFrameX2 + Y6 * cosa - d0_2 * sina);
                                    g3 = (float)(GroundFrameY2 - Y6 * sina - d0_2 * cosa);
                                }
                                deltax = (float)(f3 - x0_2 * cosa);
                                deltay = g3;
                            }
                            else
                            {
                                if (RiggingBot == Rigging.VTX_V20_FT || RiggingBot == Rigging.VTX_V20_FT_EXT_FRONT || RiggingBot == Rigging.VTX_V20_FT_2_EXT_FRONT)
                                {
                                    deltax = (float)(GroundFrameX3 + Y6 * cosa - d0_2 * sina);
                                    deltay = (float)(GroundFrameY3 - Y6 * sina - d0_2 * cosa);
                                }
                                else
                                {
                                    Y6 = (2.13f + (5 - _extBarPos) * 3f) / l;
                                    deltax = (float)(GroundFrameX3 - Y6 * cosa - d0_2 * sina);
                                    deltay = (float)(GroundFrameY3 + Y6 * sina - d0_2 * cosa);
                                }
                                f3 = (float)(deltax + x0_2 * cosa);
                                g3 = deltay;
                            }
                            angleFfrontPT2 = (float)(Math.Atan2(f3 - _cgXaxis1, _cgYaxis1 - g3) * _data.RadDeg);
                            bagAngle = (float)(Math.Atan2(_cgXaxis1 - deltax, _cgYaxis1 - deltay) * _data.RadDeg);
                            if (angleFfrontPT2 < opeAngle || bagAngle < opeAngle)
                            {
                                bPushForce = true;
                            }
                            else
                            {
                                bPushForce = false;
                            }
                            break;
                        // Without a bottom frame, the contact points are the last box's bottom
                        // point and the point one BoxDepth behind it.
                        case Rigging.No_Frame:
                            bPushForce = false;
                            float f5 = xstart;
                            float g5 = ystart;
                            float h5 = xstart - BoxDepth[topbox];
                            float i5 = ystart;
                            float j5 = (float)(Math.Atan2(f5 - _cgXaxis1, _cgYaxis1 - g5) * _data.RadDeg);
                            bagAngle = (float)(Math.Atan2(_cgXaxis1 - h5, _cgYaxis1 - i5) * _data.RadDeg);
                            if (j5 < opeAngle || bagAngle < opeAngle)
                            {
                                bPushForce = true;
                            }
                            else
                            {
                                bPushForce = false;
                            }
                            break;
                    }
                }
                // Any non-flown cluster other than a ground stack ends with no push force.
                if (_clusterType != ClusterType.GroundStack)
                {
                    bPushForce = false;
                }
            }
            else
            {
                // For flown clusters in single-point mode, the window test is repeated with
                // jSFarr, and failures are passed to SetCGErrorMsg.
                bPushForce = false;
                if (rbSinglePointYes.Checked)
                {
                    float jSFarr;
                    if (RiggingTop == Rigging.SF)
                    {
                        if (_dataTM[0] == BoxTypes.VT4886 || _dataTM[0] == BoxTypes.VT4883)
                        {
                            jSFarr = THX[6];
                        }
                        else
                        {
                            jSFarr = THX[5];
                        }
                    }
                    else if (RiggingTop == Rigging.No_Frame)
                    {
                        jSFarr = CGXYaxisX1;
                    }
                    else if (RiggingTop == Rigging.VTX_V25_AF)
                    {
                        jSFarr = THX[8];
                    }
                    else if (RiggingTop >= Rigging.VTX_V25_AF_EXT_FRONT && RiggingTop <= Rigging.VTX_V25_AF_2_EXT_REAR)
                    {
                        jSFarr = THX[10];
                    }
                    else if (RiggingTop == Rigging.VTX_V20_AF)
                    {
                        jSFarr = THX[10];
                    }
                    else if (RiggingTop >= Rigging.VTX_V20_AF_EXT_FRONT && RiggingTop <= Rigging.VTX_V20_AF_2_EXT_REAR)
                    {
                        jSFarr = THX[13];
                    }
                    else if (RiggingTop == Rigging.VTX_V20_FT)
                    {
                        jSFarr = THX[5];
                    }
                    else if (RiggingTop >= Rigging.VTX_V20_FT_EXT_FRONT && RiggingTop <= Rigging.VTX_V20_FT_2_EXT_REAR)
                    {
                        jSFarr = THX[7];
                    }
                    else if (_dataTM[0] == BoxTypes.VT4886 || _dataTM[0] == BoxTypes.VT4883)
                    {
                        jSFarr = THX[8];
                    }
                    else
                    {
                        jSFarr = THX[10];
                    }
                    if (CGXYaxisX1 < hh && CGXYaxisX1 > jSFarr)
                    {
                        lblRrFigPntLoad.Text = "";
                        lblRrFigPnt.Visible = false;
                    }
                    else
                    {
                        SetCGErrorMsg("Invalid CG Location");
                    }
                    // Extension-bar frames also report the CG falling between the two listed
                    // neighbouring holes as an invalid point location, after the window test.
                    if (RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT || RiggingTop == Rigging.VTX_V25_AF_2_EXT_FRONT || RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT_REAR)
                    {
                        if (CGXYaxisX1 < THX[1] && CGXYaxisX1 > THX[2])
                        {
                            SetCGErrorMsg("Invalid Point Location");
                        }
                    }
                    else if (RiggingTop == Rigging.VTX_V25_AF_EXT_REAR || RiggingTop == Rigging.VTX_V25_AF_2_EXT_REAR)
                    {
                        if (CGXYaxisX1 < THX[8] && CGXYaxisX1 > THX[9])
                        {
                            SetCGErrorMsg("Invalid Point Location");
                        }
                    }
                    else if (RiggingTop == Rigging.VTX_V20_AF_EXT_FRONT || RiggingTop == Rigging.VTX_V20_AF_2_EXT_FRONT)
                    {
                        if (CGXYaxisX1 < THX[2] && CGXYaxisX1 > THX[3])
                        {
                            SetCGErrorMsg("Invalid Point Location");
                        }
                    }
                    else if (RiggingTop == Rigging.VTX_V20_AF_EXT_REAR || RiggingTop == Rigging.VTX_V20_AF_2_EXT_REAR)
                    {
                        if (CGXYaxisX1 < THX[10] && CGXYaxisX1 > THX[11])
                        {
                            SetCGErrorMsg("Invalid Point Location");
                        }
                    }
                    else if (RiggingTop == Rigging.VTX_V20_FT_EXT_FRONT || RiggingTop == Rigging.VTX_V20_FT_2_EXT_FRONT)
                    {
                        if (CGXYaxisX1 < THX[1] && CGXYaxisX1 > THX[2])
                        {
                            SetCGErrorMsg("Invalid Point Location");
                        }
                    }
                    else if (RiggingTop == Rigging.VTX_V20_FT_EXT_REAR || RiggingTop == Rigging.VTX_V20_FT_2_EXT_REAR)
                    {
                        if (CGXYaxisX1 < THX[5] && CGXYaxisX1 > THX[6])
                        {
                            SetCGErrorMsg("Invalid Point Location");
                        }
                    }
                }
                else
                {
                    // For flown clusters with dual points, the rear load is DivWeight·_lbFront,
                    // rounded the same way as the front load.
                    if (RiggingTop == Rigging.No_Frame)
                    {
                        SetCGErrorMsg("");
                    }
                    else if (TopRearRigPointX > _cgXaxis1 || TopFrontRigPointX < _cgXaxis1)
                    {
                        SetCGErrorMsg("Invalid CG Location");
                    }
                    else
                    {
                        lblRrFigPntLoad.Text = ((int)(DivWeight * _lbFront + 0.5)).ToString();
                        if (UnitsFeet)
                        {
                            lblRrFigPntLoad.Text += " lbs";
                        }
                        else
                        {
                            lblRrFigPntLoad.Text += " kg";
                        }
                        lblRrFigPnt.Visible = true;
                    }
                }
            }

            //Display total weight in selected unit.
            if (UnitsFeet)
            {
                // Rounding adds 0.5 before the int cast, as for the point loads.
                lblTotalWeightSusp.Text = ((int)(TotalWeight + 0.5)).ToString();
                lblTotalWeightSusp.Text += " lbs";
            }
            else
            {
                lblTotalWeightSusp.Text = ((int)(TotalWeight / kg2lbl + 0.5)).ToString();
                lblTotalWeightSusp.Text += " kg";
            }

            // formatString is reused for the span label and the array size labels below.
            string formatString = UnitsFeet ? Form01 : Form02;

            // A CG error takes priority over the bag warning ee. Clearing bOKrig skips the load
            // checks, and a VT4883 top box must also pass CheckCount.
            bool bOKrig = true;
            if (ErrCGMessage.Length == 0)
            {
                ErrMessage = "";
                if (ee.Length > 0)
                {
                    ErrMessage = ee;
                }
            }
            else
            {
                ErrMessage = ErrCGMessage;
                bOKrig = false;
            }
            if (bOKrig && _dataTM[0] == BoxTypes.VT4883 && !CheckCount())
            {
                bOKrig = false;
            }
            // Load checks run only with bShowWarning set and no error. Single-point mode clears
            // the span label and checks the single-point load for non-ground clusters with a top
            // frame.
            if (bOKrig && bShowWarning)
            {
                if (rbSinglePointYes.Checked)
                {
                    lblRigPntSpan.Text = "";
                    if (RiggingTop > Rigging.No_Frame && _clusterType != ClusterType.GroundStack)
                    {
                        CheckSinglePointLoad();
                    }
                }
                else
                {
                    // The span is the distance between the front and rear markers, and zero for
                    // non-flown clusters. Whole numbers print without formatString: 3 shows "3
                    // ft", while 3.25 uses Form01 or Form02.
                    float res = FrontRigPointaxisX1 - RearRigPointaxisX1;
                    if (_clusterType != ClusterType.Flown)
                    {
                        res = 0;
                    }
                    lblRigPntSpan.Text = (int)res == res ? (res.ToString()) : res.ToString(formatString);
                    if (UnitsFeet)
                    {
                        lblRigPntSpan.Text += " ft";
                    }
                    else
                    {
                        lblRigPntSpan.Text += " m";
                    }
                    if (_clusterType == ClusterType.Flown && RiggingTop > Rigging.No_Frame)
                    {
                        // Flown clusters with a top frame check two points when there is no bottom
                        // frame or a PB_EB/PB_AF bottom, and check both frames otherwise.
                        if (RiggingBot == Rigging.No_Frame || RiggingBot == Rigging.VTX_V20_PB_EB || RiggingBot == Rigging.VTX_V25_PB_AF || RiggingBot == Rigging.VTX_V25_PB_EB)
                        {
                            CheckDualPointsLoad();
                        }
                        else
                        {
                            CheckDualFramesLoad();
                        }
                    }
                }
                // A VT4883 top box over a VT4886 bottom box gets an extra load check.
                if (_dataTM[0] == BoxTypes.VT4883 && _dataTM[_nBoxNum - 1] == BoxTypes.VT4886)
                {
                    Check83Load();
                }
            }
            // CheckFrames runs even when bOKrig is false. CheckHingeLoad needs a flown cluster
            // with both frames. CalcBoxes runs before the array height and depth are formatted.
            CheckFrames();
            if (_clusterType == ClusterType.Flown && RiggingTop > Rigging.No_Frame && RiggingBot > Rigging.No_Frame)
                CheckHingeLoad();
            CalcBoxes();

            string arrayHeight = ArrayHeight.ToString(formatString);
            string arrayDepth = ArrayDepth.ToString(formatString);
            if (UnitsFeet)
            {
                arrayHeight += " ft";
                arrayDepth += " ft";
            }
            else
            {
                arrayHeight += " m";
                arrayDepth += " m";
            }
            lblArrayHeight.Text = arrayHeight;
            lblArrayDepth.Text = arrayDepth;

            // The top-frame panel is redrawn only when the cluster is flown and the array
            // configuration tab is selected.
            if (_clusterType == ClusterType.Flown && tabCntrMain.SelectedTab == tabArrayConf)
            {
                panelTopFrame.Refresh();
            }
        }
    }
}
