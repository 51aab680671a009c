/*
 * Lays out a column of boxes in 2D. Box 0 starts near the origin, and each later box is chained
 * from the bottom point of the box before it. BoxesInit gathers each box's splay angle through
 * SetAngle and adds the angles up into an inclination. It turns that inclination into the pointing
 * angle passed to Math.Sin and Math.Cos, sorts every slot into a size class, and picks an adapter
 * frame, whose height adds to the gap, wherever neighbouring classes differ. The top of each box
 * comes from one of several geometric cases chosen by orientation flags and box types, and its
 * bottom and centre follow from that. Finally it refreshes the angle controls, calls Check86, and
 * works out either the top or the bottom distance pair from the other using the last box.
 */
using System;
using System.Windows.Forms;
using System.ServiceModel;
#pragma warning disable 1587

namespace BRATEMEX
{
    using System.Runtime.CompilerServices;

    public partial class LAC : System.Windows.Forms.Form
    {
        /// <summary>
        /// Recomputes every box's angles, corner points, centre point and adapter in one pass,
        /// inside a layout suspension of tabMapping. Box i depends on box i-1's bottom point and
        /// inclination, so boxes must be processed in index order.
        /// </summary>
        void BoxesInit()
        {
            // When bRecalc is false nothing is changed, including the text boxes and distance
            // fields written further down.
            if (!bRecalc)
                return;

            // Layout of the mapping tab stays suspended while the many text boxes below are
            // rewritten; the matching ResumeLayout is the last statement.
            tabMapping.SuspendLayout();

            // The first box's splay is the negative of SA1. Box 0's inclination is set to this
            // value below, so it becomes the starting angle that the whole column accumulates
            // from.
            Boxes[0].SA = -SA1;
            int i;

            if (_nBoxNum > 1)
            {
                // Starts at 1 because each splay depends on the current and previous box type; box
                // 0 has no predecessor and was set from SA1.
                for (i = 1; i < _nBoxNum; i++)
                {
                    BoxTypes dist_type = _dataTM[i];
                    BoxTypes prev_dist_type = _dataTM[i - 1];
                    // SetAngle is called before SA_deg[i] is read, so any value it stores for
                    // index i is picked up on the next line.
                    SetAngle(i, dist_type, prev_dist_type, true);
                    // Later boxes take their SA from the degree value in SA_deg[i]; only box 0
                    // takes it from SA1.
                    Boxes[i].SA = SA_deg[i];
                }
            }

            Boxes[0].Inclination_angle = Boxes[0].SA;
            // Dividing the degree value by _data.RadDeg gives the value handed to Math.Sin and
            // Math.Cos, which take radians.
            Boxes[0].Actual_pointing_angle = Boxes[0].Inclination_angle / _data.RadDeg;
            // The sine and cosine of box 0's angle are kept in _apa1Sin and _apa1Cos and reused
            // for every box 0 point below.
            _apa1Sin = (float)Math.Sin(Boxes[0].Actual_pointing_angle);
            _apa1Cos = (float)Math.Cos(Boxes[0].Actual_pointing_angle);
            Boxes[0].X_top_of_box = 0;
            Boxes[0].Y_top_of_box = 0;


            // A point one HeightBox further along the box sits at (-H*sin(a), -H*cos(a)) from the
            // first. Example: a = 0 and HeightBox[0] = 2 put the bottom at (0, -2).
            if (_bdat.bOrientation[0])
            {
                Boxes[0].X_top_of_box = 0;
                Boxes[0].Y_top_of_box = 0;
                Boxes[0].X_bottom_of_box = -HeightBox[0] * _apa1Sin;
                Boxes[0].Y_bottom_of_box = -HeightBox[0] * _apa1Cos;
            }
            else
            {
                // With orientation false, dd = BoxDepth * tan(Draft) trims both ends. The top
                // moves dd along the axis and the bottom sits at HeightBox - dd, leaving a length
                // of HeightBox - 2*dd, the same length later boxes use. Example: depth 1, tan 0.1,
                // height 2 gives top 0.1, bottom 1.9, length 1.8.
                float dd = (float)(BoxDepth[0] * Math.Tan((double)Draft[0]));
                Boxes[0].X_top_of_box = -dd * _apa1Sin;
                Boxes[0].Y_top_of_box = -dd * _apa1Cos;

                float dd2 = HeightBox[0] - dd;
                Boxes[0].X_bottom_of_box = -dd2 * _apa1Sin;
                Boxes[0].Y_bottom_of_box = -dd2 * _apa1Cos;
            }

            // Aperture points are computed for box 0 only. The top one is the box top shifted
            // HeightBox[0] along the axis toward the bottom, and the bottom one is the box bottom
            // shifted the same distance back toward the top.
            Boxes[0].X_top_of_aperture = Boxes[0].X_top_of_box - HeightBox[0] * _apa1Sin;
            Boxes[0].Y_top_of_aperture = Boxes[0].Y_top_of_box - HeightBox[0] * _apa1Cos;
            Boxes[0].X_bottom_of_aperture = Boxes[0].X_bottom_of_box + HeightBox[0] * _apa1Sin;
            Boxes[0].Y_bottom_of_aperture = Boxes[0].Y_bottom_of_box + HeightBox[0] * _apa1Cos;

            // The centre is the midpoint of top and bottom, written as half the difference added
            // to the bottom.
            Boxes[0].X_center_point = (Boxes[0].X_top_of_box - Boxes[0].X_bottom_of_box) / 2 + Boxes[0].X_bottom_of_box;
            Boxes[0].Y_center_point = (Boxes[0].Y_top_of_box - Boxes[0].Y_bottom_of_box) / 2 + Boxes[0].Y_bottom_of_box;

            // With orientation false the centre is pushed BoxDepth sideways, perpendicular to the
            // axis; at angle 0 this is BoxDepth in negative X and nothing in Y.
            if (!_bdat.bOrientation[0])
            {
                Boxes[0].X_center_point -= BoxDepth[0] * _apa1Cos;
                Boxes[0].Y_center_point += BoxDepth[0] * _apa1Sin;
            }

            // When the first box is one of these two types, its top and bottom get an extra shift
            // along the axis. The aperture and centre points were computed above and are not moved
            // by it.
            BoxTypes bd = _dataTM[0];

            if (bd == BoxTypes.VT4886)
            {
                float dddx= 0.015833333f;
                // The smaller offset applies only while the group box text equals StrRevTopFr and
                // the Yes button is checked.
                if (grbRevTopFr.Text == StrRevTopFr && rbRevTopFrYes.Checked)
                    dddx=0.0066666664f;

                // _nUnits equal to 2 converts each hard-coded length in this method by dividing it
                // by M2Ft.
                if (_nUnits == 2)
                    dddx /= M2Ft;

                float dddx_sin = dddx*_apa1Sin;

                float dddx_cos = dddx * _apa1Cos;

                Boxes[0].X_top_of_box -= dddx_sin;
                Boxes[0].Y_top_of_box -= dddx_cos;
                Boxes[0].X_bottom_of_box -= dddx_sin;
                Boxes[0].Y_bottom_of_box -= dddx_cos;
            }
            else if (bd == BoxTypes.VT4883)
            {
                // VT4883 always uses one fixed offset, with no radio-button alternative.
                float dddx=0.021666666f;
                if (_nUnits == 2)
                    dddx /= M2Ft;

                float dddx_sin = dddx*_apa1Sin;

                float dddx_cos = dddx*_apa1Cos;

                Boxes[0].X_top_of_box  -= dddx_sin;
                Boxes[0].Y_top_of_box  -= dddx_cos;
                Boxes[0].X_bottom_of_box  -= dddx_sin;
                Boxes[0].Y_bottom_of_box  -= dddx_cos;
            }

            // Classifies all 24 slots, not just the _nBoxNum in use, so _dataTM, nBoxSize and
            // nAdapter must each hold at least 24 entries. Each slot's adapter is reset to None
            // here before the chain below picks new ones.
            for (i = 0; i < 24; i++)
            {
                nAdapter[i] = AdapterFrame.None;
                BoxTypes bt = _dataTM[i];
                // These tests rely on the numeric order of BoxTypes and run in sequence, so a type
                // only reaches a later test if every earlier one failed. Moving a test changes the
                // class of every type between its bounds. Class 0 marks an empty slot.
                if (bt == BoxTypes.None)
                    nBoxSize[i] = 0;
                else if (bt <= BoxTypes.VT4880A)
                    nBoxSize[i] = 1;
                else if (bt <= BoxTypes.VT4882)
                    nBoxSize[i] = 2;
                else if (bt <= BoxTypes.VT4885)
                    nBoxSize[i] = 3;
                else if (bt == BoxTypes.VT4886 || bt == BoxTypes.VT4883)
                    nBoxSize[i] = 5;
                else if (bt <= BoxTypes.VT4879)
                    nBoxSize[i] = 1;
                else if (bt <= BoxTypes.VT4884)
                    nBoxSize[i] = 4;
                else if (bt <= BoxTypes.VTX_V25COMPACT)
                    nBoxSize[i] = 2;
                else if (bt == BoxTypes.VTX_V20 || bt == BoxTypes.VTX_S25)
                    nBoxSize[i] = 6;
                else if (bt <= BoxTypes.VTX_V25_CS)
                    nBoxSize[i] = 1;
                else if (bt == BoxTypes.VTX_V25_II)
                    nBoxSize[i] = 1;
                else if (bt == BoxTypes.VTX_V25_II_CS)
                    nBoxSize[i] = 1;
                else
                    nBoxSize[i] = 5;
            }

            // h holds the adapter height for the current pair; every box in the loop reassigns it
            // before using it.
            float h = 0;
            if (_nBoxNum > 1)
            {
                for (i = 1; i < _nBoxNum; i++)
                {
                    // Inclination accumulates down the column: orientation true adds the box's SA
                    // to the previous inclination, false subtracts it. Example: previous -3 and SA
                    // 2 give -1 or -5.
                    if (_bdat.bOrientation[i])
                        Boxes[i].Inclination_angle = Boxes[i - 1].Inclination_angle + Boxes[i].SA;
                    else
                        Boxes[i].Inclination_angle = Boxes[i - 1].Inclination_angle - Boxes[i].SA;

                    // The pointing angle is derived for every box; the VT4800_DA branch below
                    // derives it again when it overrides the inclination.
                    Boxes[i].Actual_pointing_angle = Boxes[i].Inclination_angle / _data.RadDeg;

                    int prev = i - 1;

                    // An adapter is chosen only where neighbouring size classes differ; otherwise
                    // nAdapter[i] keeps the None set in the classification loop.
                    if (nBoxSize[i] != nBoxSize[prev])
                    {
                        // flown
                        if (_clusterType == ClusterType.Flown)
                        {
                            // For flown clusters, the choice is keyed on the class of the previous
                            // box and then on the class of the current box.
                            if (nBoxSize[prev] == 1)
                            {
                                if (nBoxSize[i] == 2)
                                    nAdapter[i] = AdapterFrame.VT4800_UA;
                                else if (nBoxSize[i] == 3 || nBoxSize[i] == 4)
                                {
                                    // GetAdapter's result picks the frame: 0 gives VT4800_DA, 1
                                    // gives VT4800_UA, and any other value gives no adapter.
                                    int a = GetAdapter(i);

                                    if (a == 0)
                                        nAdapter[i] = AdapterFrame.VT4800_DA;
                                    else if (a == 1)
                                        nAdapter[i] = AdapterFrame.VT4800_UA;
                                    else
                                        nAdapter[i] = AdapterFrame.None;
                                }
                                else if (nBoxSize[i] == 5)
                                {
                                    // A class 5 box under class 1 gets VT4886_DF89 only if it is a
                                    // VT4886; any other class 5 type gets no frame.
                                    if (_dataTM[i] == BoxTypes.VT4886)
                                        nAdapter[i] = AdapterFrame.VT4886_DF89;
                                    else
                                        nAdapter[i] = AdapterFrame.None;
                                }
                                else if (nBoxSize[i] == 6)
                                {
                                    // A class 6 box under class 1 gets V20_DF only when the
                                    // previous slot is empty or holds VTX_V25_II, VTX_V25_CS or
                                    // VTX_V25_II_CS.
                                    if (_dataTM[prev] == BoxTypes.None || _dataTM[prev] == BoxTypes.VTX_V25_II
                                        || _dataTM[prev] == BoxTypes.VTX_V25_CS || _dataTM[prev] == BoxTypes.VTX_V25_II_CS)
                                        nAdapter[i] = AdapterFrame.V20_DF;
                                    else
                                        nAdapter[i] = AdapterFrame.None;
                                }
                            }
                            else if (nBoxSize[prev] == 2)
                            {
                                // Under a class 2 box, any class other than 5 gets VT4800_CA;
                                // class 5 gets VT4886_DF88 only when it is a VT4886.
                                if (nBoxSize[i] == 5)
                                {
                                    if (_dataTM[i] == BoxTypes.VT4886)
                                        nAdapter[i] = AdapterFrame.VT4886_DF88;
                                    else
                                        nAdapter[i] = AdapterFrame.None;
                                }
                                else
                                    nAdapter[i] = AdapterFrame.VT4800_CA;
                            }
                        }
                            // stack on the ground
                        else if (_clusterType == ClusterType.GroundStack)
                        {
                            // Ground stack mirrors the flown rules: it branches first on the
                            // current box's class and then on the previous box's class, the
                            // reverse of the flown lookup.
                            if (nBoxSize[i] == 1)
                            {
                                if (nBoxSize[prev] == 2)
                                    nAdapter[i] = AdapterFrame.VT4800_UA;
                                else if (nBoxSize[prev] == 3 || nBoxSize[prev] == 4)
                                {
                                    int a = GetAdapter(i);

                                    if (a == 0)
                                        nAdapter[i] = AdapterFrame.VT4800_DA;
                                    else if (a == 1)
                                        nAdapter[i] = AdapterFrame.VT4800_UA;
                                    else
                                        nAdapter[i] = AdapterFrame.None;
                                }
                                else if (nBoxSize[prev] == 5)
                                {
                                    // Because the roles are mirrored, the VT4886 check here looks
                                    // at the previous box rather than the current one.
                                    if (_dataTM[prev] == BoxTypes.VT4886)
                                        nAdapter[i] = AdapterFrame.VT4886_DF89;
                                    else
                                        nAdapter[i] = AdapterFrame.None;
                                }
                            }
                            else if (nBoxSize[i] == 2)
                            {
                                if (nBoxSize[prev] == 5)
                                {
                                    if (_dataTM[prev] == BoxTypes.VT4886)
                                        nAdapter[i] = AdapterFrame.VT4886_DF88;
                                    else
                                        nAdapter[i] = AdapterFrame.None;
                                }
                                else
                                    nAdapter[i] = AdapterFrame.VT4800_CA;
                            }
                        }
                    }

                    // By default the adapter offset points along the mean of the two pointing
                    // angles, e.g. 0.1 and 0.3 give 0.2; some adapters override it.
                    float midba = (Boxes[prev].Actual_pointing_angle + Boxes[i].Actual_pointing_angle) / 2;

                    if (nAdapter[i] == AdapterFrame.VT4800_UA)
                    {
                        // Adapter heights from _data are divided by 12 before use. For current
                        // types from VT4883 to VT4886 in enum order, the offset runs along the
                        // current box's axis instead of the mean.
                        h = _data.VT4800_UAHeight / 12;
                        if (_dataTM[i] >= BoxTypes.VT4883 && _dataTM[i] <= BoxTypes.VT4886)
                            midba = Boxes[i].Actual_pointing_angle;
                    }
                    else if (nAdapter[i] == AdapterFrame.VT4800_DA)
                    {
                        // A VT4800_DA adapter fixes the splay instead of using the entered one.
                        // The fixed value is 5 for types from VT4883 to VT4886, 8.5 for VT4880 to
                        // VT4882A, and 10 otherwise. Flown clusters test the current box and
                        // ground stacks the previous one, and the value is written to SA_Arr,
                        // SA_deg and both text boxes.
                        h = _data.VT4800_DAHeight / 12;
                        if (_clusterType == ClusterType.Flown && _dataTM[i] >= BoxTypes.VT4883 && _dataTM[i] <= BoxTypes.VT4886)
                        {
                            Boxes[i].Inclination_angle = Boxes[prev].Inclination_angle + 5f;
                            SA_Arr[i] = 5;
                            tbSA_Arr[i].Text = "5";
                            tbSA_ArrA[i].Text = "5";
                            SA_deg[i] = 5;
                        }
                        else if (_clusterType == ClusterType.Flown && _dataTM[i] >= BoxTypes.VT4880 && _dataTM[i] <= BoxTypes.VT4882A)
                        {
                            Boxes[i].Inclination_angle = Boxes[prev].Inclination_angle + 8.5f;
                            SA_Arr[i] = 8;
                            tbSA_Arr[i].Text = "8.5";
                            tbSA_ArrA[i].Text = "8.5";
                            SA_deg[i] = 8.5f;
                        }
                        else if (_clusterType == ClusterType.GroundStack && _dataTM[prev] >= BoxTypes.VT4883 && _dataTM[prev] <= BoxTypes.VT4886)
                        {
                            Boxes[i].Inclination_angle = Boxes[prev].Inclination_angle + 5f;
                            SA_Arr[i] = 5;
                            tbSA_Arr[i].Text = "5";
                            tbSA_ArrA[i].Text = "5";
                            SA_deg[i] = 5;
                        }
                        else if (_clusterType == ClusterType.GroundStack && _dataTM[prev] >= BoxTypes.VT4880 && _dataTM[prev] <= BoxTypes.VT4882A)
                        {
                            Boxes[i].Inclination_angle = Boxes[prev].Inclination_angle + 8.5f;
                            SA_Arr[i] = 8;
                            tbSA_Arr[i].Text = "8.5";
                            tbSA_ArrA[i].Text = "8.5";
                            SA_deg[i] = 8.5f;
                        }
                        else
                        {
                            Boxes[i].Inclination_angle = Boxes[prev].Inclination_angle + 10f;
                            SA_Arr[i] = 10;
                            tbSA_Arr[i].Text = "10";
                            tbSA_ArrA[i].Text = "10";
                            SA_deg[i] = 10;
                        }


                        // The pointing angle and mean angle are recomputed because the inclination
                        // was overwritten, and all four angle controls of this box are disabled.
                        Boxes[i].Actual_pointing_angle = Boxes[i].Inclination_angle / _data.RadDeg;
                        midba = (Boxes[prev].Actual_pointing_angle + Boxes[i].Actual_pointing_angle) / 2;

                        tbSA_Arr[i].Enabled = false;
                        tbSA_ArrA[i].Enabled = false;

                        vsbSA_Arr[i].Enabled = false;
                        vsbSA_ArrA[i].Enabled = false;
                    }
                    else if (nAdapter[i] == AdapterFrame.VT4800_CA)
                    {
                        // VT4800_CA uses the same direction rule as VT4800_UA.
                        h = _data.VT4800_CAHeight / 12;
                        if (_dataTM[i] >= BoxTypes.VT4883 && _dataTM[i] <= BoxTypes.VT4886)
                            midba = Boxes[i].Actual_pointing_angle;
                    }
                    else if (nAdapter[i] == AdapterFrame.VT4886_DF89)
                    {
                        h = _data.VT4886_DF89Height / 12;
                    }
                    else if (nAdapter[i] == AdapterFrame.VT4886_DF88)
                    {
                        h = _data.VT4886_DF88Height / 12;
                    }
                    else if (nAdapter[i] == AdapterFrame.V20_DF)
                    {
                        // V20_DF uses a fixed height here instead of one from _data.
                        h = 0.048333332f;
                    }
                    else if (nAdapter[i] == AdapterFrame.None)
                        h = 0;

                    // Unit conversion of the adapter height happens once, after the adapter branch
                    // has set h.
                    if (_nUnits == 2)
                        h /= M2Ft;

                    // The top of box i is placed from the previous bottom by the first matching
                    // case. The cases are: both orientations false; previous box empty,
                    // VTX_V25_CS, VTX_V25_II, VTX_V25_II_CS or VTX_S28; current box one of those;
                    // current box VTX_V20 or VTX_S25; otherwise only the adapter offset.
                    if (!_bdat.bOrientation[prev] && !_bdat.bOrientation[i])
                    {
                        // hh is BoxDepth * tan(Draft minus half the splay converted with RadDeg);
                        // the gap along the current axis is twice that, and h is then added along
                        // midba.
                        float hh = (float)(BoxDepth[i] * Math.Tan((double)(Draft[i] - SA_Arr[i] / (_data.RadDeg * 2))));
                        // When the previous box is one of the listed types, the depth is reduced
                        // by a fixed amount and the angle becomes 5 degrees minus half the splay,
                        // converted with RadDeg.
                        if (_dataTM[prev] == BoxTypes.VTX_V25_CS || _dataTM[prev] == BoxTypes.VTX_V25_II || _dataTM[prev] == BoxTypes.VTX_V25_II_CS
                            || _dataTM[prev] == BoxTypes.None || _dataTM[prev] == BoxTypes.VTX_S28)
                        {
                            double depth = BoxDepth[i] - 2.708333333333333E-1;
                            if (_nUnits == 2)
                                depth = BoxDepth[i] - 2.708333333333333E-1 / 3.281;
                            hh = (float)(depth * Math.Tan((5d - SA_Arr[i] / 2d) / _data.RadDeg));
                        }
                        // The full gap is twice hh; e.g. hh 0.05 gives 0.1 along the current axis.
                        float hxxx = 2 * hh;

                        Boxes[i].X_top_of_box = (float)(Boxes[prev].X_bottom_of_box - hxxx * Math.Sin((double)Boxes[i].Actual_pointing_angle) - h * Math.Sin((double)midba));
                        Boxes[i].Y_top_of_box = (float)(Boxes[prev].Y_bottom_of_box - hxxx * Math.Cos((double)Boxes[i].Actual_pointing_angle) - h * Math.Cos((double)midba));
                    }
                    else if (_dataTM[prev] == BoxTypes.VTX_V25_CS || _dataTM[prev] == BoxTypes.VTX_V25_II || _dataTM[prev] == BoxTypes.VTX_V25_II_CS
                             || _dataTM[prev] == BoxTypes.None || _dataTM[prev] == BoxTypes.VTX_S28)
                    {
                        // hx is a lever arm perpendicular to the axis and hy a gap along it;
                        // VTX_V20 as the current box uses a shorter arm.
                        float hx = 2.708333333333333E-1f;
                        float hy = 7.500000000000000E-3f;
                        if (_dataTM[i] == BoxTypes.VTX_V20)
                            hx = 1.091666666666667E-1f;

                        if (_nUnits == 2)
                        {
                            hx /= M2Ft;
                            hy /= M2Ft;
                        }

                        // Exact float equality of the two angles selects the straight case, where
                        // the pivot terms would cancel and only gaps along the axis remain.
                        if (Boxes[i].Actual_pointing_angle == Boxes[prev].Actual_pointing_angle)
                        {
                            float ba = Boxes[i].Actual_pointing_angle;
                            // In the straight case the gap is 2*hy along the axis. When both
                            // orientations are true, a listed current type drops the hx term that
                            // other types take along midba.
                            if (_bdat.bOrientation[prev])
                            {
                                if (_bdat.bOrientation[i])
                                {
                                    if (_dataTM[i] == BoxTypes.VTX_V25_CS || _dataTM[i] == BoxTypes.VTX_V25_II || _dataTM[i] == BoxTypes.VTX_V25_II_CS
                                        || _dataTM[i] == BoxTypes.None || _dataTM[i] == BoxTypes.VTX_S28)
                                    {
                                        Boxes[i].X_top_of_box = (float)(Boxes[prev].X_bottom_of_box - (2 * hy * Math.Sin((double)ba)));
                                        Boxes[i].Y_top_of_box = (float)(Boxes[prev].Y_bottom_of_box - (2 * hy * Math.Cos((double)ba)));
                                    }
                                    else
                                    {
                                        Boxes[i].X_top_of_box = (float)(Boxes[prev].X_bottom_of_box - (hx * Math.Cos((double)midba)) - (2 * hy * Math.Sin((double)ba)));
                                        Boxes[i].Y_top_of_box = (float)(Boxes[prev].Y_bottom_of_box + (hx * Math.Sin((double)midba)) - (2 * hy * Math.Cos((double)ba)));
                                    }
                                }
                                else
                                {
                                    // Where the two orientations differ, hy is replaced by a fixed
                                    // length times tan(5 degrees), converted by M2Ft for _nUnits
                                    // 2.
                                    hy = (float)(2.708333333333333E-1 * Math.Tan(5 * Math.PI / 180));
                                    if (_nUnits == 2)
                                        hy /= M2Ft;

                                    Boxes[i].X_top_of_box = (float)(Boxes[prev].X_bottom_of_box - (2 * hy * Math.Sin((double)ba)));
                                    Boxes[i].Y_top_of_box = (float)(Boxes[prev].Y_bottom_of_box - (2 * hy * Math.Cos((double)ba)));
                                }
                            }
                            else
                            {
                                if (_bdat.bOrientation[i])
                                {
                                    hy = (float)(2.708333333333333E-1 * Math.Tan(5 * Math.PI / 180));
                                    if (_nUnits == 2)
                                        hy /= M2Ft;

                                    Boxes[i].X_top_of_box = (float)(Boxes[prev].X_bottom_of_box - (2 * hy * Math.Sin((double)ba)));
                                    Boxes[i].Y_top_of_box = (float)(Boxes[prev].Y_bottom_of_box - (2 * hy * Math.Cos((double)ba)));
                                    // VT4880 or VT4880A placed after VTX_S28 gets an extra shift
                                    // of a fixed length times cos(5 degrees), with direction taken
                                    // from ba plus 5 degrees.
                                    if ((_dataTM[i] == BoxTypes.VT4880 || _dataTM[i] == BoxTypes.VT4880A) && _dataTM[prev] == BoxTypes.VTX_S28)
                                    {
                                        double lxx3 = 2.708333333333333E-1 * Math.Cos(5 * Math.PI / 180);
                                        if (_nUnits == 2)
                                            lxx3 /= M2Ft;

                                        double baxx1 = ba + (5 * Math.PI / 180);
                                        Boxes[i].X_top_of_box -= (float)(lxx3 * Math.Cos(baxx1));
                                        Boxes[i].Y_top_of_box += (float)(lxx3 * Math.Sin(baxx1));
                                    }
                                }
                                else
                                {
                                    Boxes[i].X_top_of_box = (float)(Boxes[prev].X_bottom_of_box - (2 * hy * Math.Sin((double)ba)));
                                    Boxes[i].Y_top_of_box = (float)(Boxes[prev].Y_bottom_of_box - (2 * hy * Math.Cos((double)ba)));
                                }
                            }

                        }
                        else
                        {
                            // Bent case: start at the previous bottom, moved by hy along the old
                            // axis only when no adapter height applies. Step hx perpendicular to
                            // the old axis to a pivot, then step hx back perpendicular to the new
                            // axis. With angles 0 and 0, lx1 = lx2 - hx and lx = lx2.
                            float ba = Boxes[prev].Actual_pointing_angle;

                            float lx2, ly2;
                            if (h > 0)
                            {
                                lx2 = Boxes[prev].X_bottom_of_box;
                                ly2 = Boxes[prev].Y_bottom_of_box;
                            }
                            else
                            {
                                lx2 = (float)(Boxes[prev].X_bottom_of_box - hy * Math.Sin((double)ba));
                                ly2 = (float)(Boxes[prev].Y_bottom_of_box - hy * Math.Cos((double)ba));
                            }
                            float lx1 = (float)(lx2 - hx * Math.Cos((double)ba));
                            float ly1 = (float)(ly2 + hx * Math.Sin((double)ba));
                            ba = Boxes[i].Actual_pointing_angle;
                            float lx = (float)(lx1 + hx * Math.Cos((double)ba));
                            float ly = (float)(ly1 - hx * Math.Sin((double)ba));

                            // A listed current type finishes with an hy term on the new angle;
                            // other types also add hx perpendicular to midba.
                            if (_dataTM[i] == BoxTypes.VTX_V25_CS || _dataTM[i] == BoxTypes.VTX_V25_II || _dataTM[i] == BoxTypes.VTX_V25_II_CS
                                || _dataTM[i] == BoxTypes.None || _dataTM[i] == BoxTypes.VTX_S28)
                            {
                                Boxes[i].X_top_of_box = (float)(lx + hy * Math.Sin((double)ba));
                                Boxes[i].Y_top_of_box = (float)(ly - hy * Math.Cos((double)ba));
                            }
                            else
                            {
                                Boxes[i].X_top_of_box = (float)(lx - hx * Math.Cos((double)midba) + hy * Math.Sin((double)ba));
                                Boxes[i].Y_top_of_box = (float)(ly + hx * Math.Sin((double)midba) - hy * Math.Cos((double)ba));
                            }
                        }

                        // The adapter height is applied last, along midba, on top of the pivot
                        // geometry.
                        if (h > 0)
                        {
                            Boxes[i].X_top_of_box -= (float)(h * Math.Sin((double)midba));
                            Boxes[i].Y_top_of_box -= (float)(h * Math.Cos((double)midba));
                        }
                    }
                    else if (_dataTM[i] == BoxTypes.VTX_V25_CS || _dataTM[i] == BoxTypes.VTX_V25_II || _dataTM[i] == BoxTypes.VTX_V25_II_CS
                             || _dataTM[i] == BoxTypes.None || _dataTM[i] == BoxTypes.VTX_S28)
                    {
                        // Mirrors the previous branch with the boxes' roles swapped: here the
                        // current box is the listed type, and hx is the same for every type.
                        float hx = 2.708333333333333E-1f;
                        float hy = 7.500000000000000E-3f;
                        if (_nUnits == 2)
                        {
                            hx /= M2Ft;
                            hy /= M2Ft;
                        }

                        if (Boxes[i].Actual_pointing_angle == Boxes[prev].Actual_pointing_angle)
                        {
                            float ba = Boxes[i].Actual_pointing_angle;
                            if (_bdat.bOrientation[prev])
                            {
                                if (_bdat.bOrientation[i])
                                {
                                    if (_dataTM[prev] == BoxTypes.VTX_V25_CS || _dataTM[prev] == BoxTypes.VTX_V25_II || _dataTM[prev] == BoxTypes.VTX_V25_II_CS
                                        || _dataTM[prev] == BoxTypes.None || _dataTM[prev] == BoxTypes.VTX_S28)
                                    {
                                        Boxes[i].X_top_of_box = (float)(Boxes[prev].X_bottom_of_box - 2 * hy * Math.Sin((double)ba));
                                        Boxes[i].Y_top_of_box = (float)(Boxes[prev].Y_bottom_of_box - 2 * hy * Math.Cos((double)ba));
                                    }
                                    else
                                    {
                                        Boxes[i].X_top_of_box = (float)(Boxes[prev].X_bottom_of_box + hx * Math.Cos((double)ba) - 2 * hy * Math.Sin((double)ba));
                                        Boxes[i].Y_top_of_box = (float)(Boxes[prev].Y_bottom_of_box - hx * Math.Sin((double)ba) - 2 * hy * Math.Cos((double)ba));
                                    }
                                }
                                else
                                {
                                    hy = (float)(2.708333343267441E-1 * Math.Tan(5 * Math.PI / 180));
                                    if (_nUnits == 2)
                                        hy /= M2Ft;

                                    Boxes[i].X_top_of_box = (float)(Boxes[prev].X_bottom_of_box - 2 * hy * Math.Sin((double)ba));
                                    Boxes[i].Y_top_of_box = (float)(Boxes[prev].Y_bottom_of_box - 2 * hy * Math.Cos((double)ba));
                                    // Mirror of the VT4880/VTX_S28 shift above with the boxes
                                    // swapped, using 5 degrees minus ba and adding to both
                                    // coordinates.
                                    if ((_dataTM[prev] == BoxTypes.VT4880 || _dataTM[prev] == BoxTypes.VT4880A) && _dataTM[i] == BoxTypes.VTX_S28)
                                    {
                                        double lxx3 = 2.708333333333333E-1 * Math.Cos(5 * Math.PI / 180);
                                        if (_nUnits == 2)
                                            lxx3 /= M2Ft;

                                        double baxx1 = -ba + (5 * Math.PI / 180);
                                        Boxes[i].X_top_of_box += (float)(lxx3 * Math.Cos(baxx1));
                                        Boxes[i].Y_top_of_box += (float)(lxx3 * Math.Sin(baxx1));
                                    }
                                }
                            }
                            else
                            {
                                if (_bdat.bOrientation[i])
                                {
                                    hy = (float)(2.708333333333333E-1 * Math.Tan(5 * Math.PI / 180));
                                    if (_nUnits == 2)
                                        hy /= M2Ft;

                                    Boxes[i].X_top_of_box = (float)(Boxes[prev].X_bottom_of_box - 2 * hy * Math.Sin((double)ba));
                                    Boxes[i].Y_top_of_box = (float)(Boxes[prev].Y_bottom_of_box - 2 * hy * Math.Cos((double)ba));
                                }
                                else
                                {
                                    Boxes[i].X_top_of_box = (float)(Boxes[prev].X_bottom_of_box - 2 * hy * Math.Sin((double)ba));
                                    Boxes[i].Y_top_of_box = (float)(Boxes[prev].Y_bottom_of_box - 2 * hy * Math.Cos((double)ba));
                                }
                            }
                        }
                        else
                        {
                            // Relies on AdapterFrame order: any adapter at or after VT4800_UA
                            // removes the hy gap.
                            if (nAdapter[i] >= AdapterFrame.VT4800_UA)
                                hy = 0;

                            float ba = Boxes[prev].Actual_pointing_angle;
                            float lx2 = (float)(Boxes[prev].X_bottom_of_box - hy * Math.Sin((double)ba));
                            float ly2 = (float)(Boxes[prev].Y_bottom_of_box - hy * Math.Cos((double)ba));
                            float lx1 = (float)(lx2 - hx * Math.Cos((double)ba));
                            float ly1 = (float)(ly2 + hx * Math.Sin((double)ba));
                            ba = Boxes[i].Actual_pointing_angle;
                            float lx = (float)(lx1 + hx * Math.Cos((double)ba));
                            float ly = (float)(ly1 - hx * Math.Sin((double)ba));
                            // When the previous box is not a listed type, the pivot result is not
                            // used: the top is the previous bottom plus hx perpendicular to the
                            // new axis.
                            if (_dataTM[prev] == BoxTypes.VTX_V25_CS || _dataTM[prev] == BoxTypes.VTX_V25_II || _dataTM[prev] == BoxTypes.VTX_V25_II_CS
                                || _dataTM[prev] == BoxTypes.None || _dataTM[prev] == BoxTypes.VTX_S28)
                            {
                                Boxes[i].X_top_of_box = (float)(lx + hy * Math.Sin((double)ba));
                                Boxes[i].Y_top_of_box = (float)(ly - hy * Math.Cos((double)ba));
                            }
                            else
                            {
                                Boxes[i].X_top_of_box = (float)(Boxes[prev].X_bottom_of_box + hx * Math.Cos((double)ba));
                                Boxes[i].Y_top_of_box = (float)(Boxes[prev].Y_bottom_of_box - hx * Math.Sin((double)ba));
                            }
                        }

                        if (h > 0)
                        {
                            Boxes[i].X_top_of_box -= (float)(h * Math.Sin((double)midba));
                            Boxes[i].Y_top_of_box -= (float)(h * Math.Cos((double)midba));
                        }
                    }
                    else if (_dataTM[i] == BoxTypes.VTX_V20 || _dataTM[i] == BoxTypes.VTX_S25)
                    {
                        // These two types use their own arm hx, gap hy and extra length hz, and hy
                        // changes when the two types meet each other. hw = hy + hz is formed
                        // before unit scaling and then scaled with the rest.
                        float hx = 2.275e-1f;
                        float hy = 1.000e-2f;
                        float hz = 6.083333333333333E-2f;
                        if (_dataTM[i] == BoxTypes.VTX_V20 && _dataTM[prev] == BoxTypes.VTX_S25)
                            hy = 2.083333333333333E-2f;
                        else if (_dataTM[i] == BoxTypes.VTX_S25 && _dataTM[prev] == BoxTypes.VTX_V20)
                            hy = 6.0000000000000E-2f;

                        float hw = hy + hz;
                        if (_nUnits == 2)
                        {
                            hx /= M2Ft;
                            hz /= M2Ft;
                            hy /= M2Ft;
                            hw /= M2Ft;
                        }

                        if (Boxes[i].Actual_pointing_angle == Boxes[prev].Actual_pointing_angle)
                        {
                            float ba = Boxes[i].Actual_pointing_angle;
                            Boxes[i].X_top_of_box = (float)(Boxes[prev].X_bottom_of_box - hy * Math.Sin((double)ba));
                            Boxes[i].Y_top_of_box = (float)(Boxes[prev].Y_bottom_of_box - hy * Math.Cos((double)ba));
                        }
                        else
                        {
                            // Bent case: step back hx perpendicular and hw along the old axis,
                            // then forward hx perpendicular and hz along the new axis. With equal
                            // angles the net shift along the axis is -hw + hz = -hy, matching the
                            // straight case.
                            float ba = Boxes[prev].Actual_pointing_angle;
                            float lx2 = (float)(Boxes[prev].X_bottom_of_box - hx * Math.Cos((double)ba) - hw * Math.Sin((double)ba));
                            float ly2 = (float)(Boxes[prev].Y_bottom_of_box + hx * Math.Sin((double)ba) - hw * Math.Cos((double)ba));

                            ba = Boxes[i].Actual_pointing_angle;
                            Boxes[i].X_top_of_box = (float)(lx2 + hx * Math.Cos((double)ba) + hz * Math.Sin((double)ba));
                            Boxes[i].Y_top_of_box = (float)(ly2 - hx * Math.Sin((double)ba) + hz * Math.Cos((double)ba));
                        }
                    }
                    else
                    {
                        // Any other pair only gets the adapter height along midba; with no adapter
                        // h is 0 and the top coincides with the previous bottom.
                        Boxes[i].X_top_of_box = (float)(Boxes[prev].X_bottom_of_box - h * Math.Sin((double)midba));
                        Boxes[i].Y_top_of_box = (float)(Boxes[prev].Y_bottom_of_box - h * Math.Cos((double)midba));
                    }

                    // The bottom point lies a full HeightBox along the axis for orientation true,
                    // or HeightBox - 2*dd for false, matching box 0.
                    if (_bdat.bOrientation[i])
                    {
                        Boxes[i].X_bottom_of_box = (float)(Boxes[i].X_top_of_box - HeightBox[i] * Math.Sin((double)Boxes[i].Actual_pointing_angle));
                        Boxes[i].Y_bottom_of_box = (float)(Boxes[i].Y_top_of_box - HeightBox[i] * Math.Cos((double)Boxes[i].Actual_pointing_angle));
                    }
                    else
                    {
                        // dd is the same draft inset as for box 0; it is removed at both ends, so
                        // it counts twice.
                        float dd = (float)(BoxDepth[i] * Math.Tan((double)Draft[i]));
                        float HB2 = HeightBox[i] - 2f*dd;

                        Boxes[i].X_bottom_of_box = (float)(Boxes[i].X_top_of_box - HB2 * Math.Sin((double)Boxes[i].Actual_pointing_angle));
                        Boxes[i].Y_bottom_of_box = (float)(Boxes[i].Y_top_of_box - HB2 * Math.Cos((double)Boxes[i].Actual_pointing_angle));
                    }

                    // set the right plate colors
                    if (nBoxSize[i] == nBoxSize[prev])
                        nAdapter[i] = AdapterFrame.None;
                    else if (nBoxSize[i] == 3 && nBoxSize[prev] == 4)
                        nAdapter[i] = AdapterFrame.None;
                    else if (nBoxSize[i] == 4 && nBoxSize[prev] == 3)
                        nAdapter[i] = AdapterFrame.None;
                    else if (_clusterType == ClusterType.Flown && nBoxSize[prev] > nBoxSize[i])
                        nAdapter[i] = AdapterFrame.Null;
                    else if (_clusterType == ClusterType.GroundStack && nBoxSize[prev] < nBoxSize[i])
                        nAdapter[i] = AdapterFrame.Null;

                    // By now the size-class rules just above have rewritten nAdapter[i] for plate
                    // colours. Equal classes or classes 3 and 4 get None. A higher class number on
                    // the previous box (flown) or the current box (ground stack) gets Null. So the
                    // adapter used for the geometry is not what remains stored, and these lines
                    // add Null for VT4883 after VT4886 (flown) or VT4886 after VT4883 (ground
                    // stack).
                    if (_clusterType == ClusterType.Flown)
                    {
                        if (_dataTM[i] == BoxTypes.VT4883 && _dataTM[prev] == BoxTypes.VT4886)
                            nAdapter[i] = AdapterFrame.Null;
                    }
                    else if (_clusterType == ClusterType.GroundStack)
                    {
                        if (_dataTM[i] == BoxTypes.VT4886 && _dataTM[prev] == BoxTypes.VT4883)
                            nAdapter[i] = AdapterFrame.Null;
                    }

                    // Box i's centre uses the same midpoint and sideways BoxDepth shift as box 0,
                    // with the box's own angle.
                    Boxes[i].X_center_point = (Boxes[i].X_top_of_box - Boxes[i].X_bottom_of_box) / 2 + Boxes[i].X_bottom_of_box;
                    Boxes[i].Y_center_point = (Boxes[i].Y_top_of_box - Boxes[i].Y_bottom_of_box) / 2 + Boxes[i].Y_bottom_of_box;

                    if (!_bdat.bOrientation[i])
                    {
                        Boxes[i].X_center_point -= (float)(BoxDepth[i] * Math.Cos((double)Boxes[i].Actual_pointing_angle));
                        Boxes[i].Y_center_point += (float)(BoxDepth[i] * Math.Sin((double)Boxes[i].Actual_pointing_angle));
                    }
                }
            }

            // Runs only after every box has its final angle, since the VT4800_DA branch may have
            // fixed some of them.
            for (i = 0; i < _nBoxNum; i++)
                CheckEnableAngle(i);

            // Check86 is called once, after the whole column is laid out.
            Check86();

            // With no boxes the distance fields and text boxes are left as they were. Otherwise
            // the last entries of _boxBottomX and _boxBottomY link the top and bottom distances.
            if (_nBoxNum > 0)
            {
                if (UnitsFeet)
                {
                    // Flown and GSoE take the top distance as input and add the last bottom offset
                    // to get the bottom distance. Every other cluster type subtracts instead, so
                    // which text boxes change depends on the cluster type.
                    if (_clusterType == ClusterType.Flown || _clusterType == ClusterType.GSoE)
                    {
                        _horDistBot = _horDist + _boxBottomX[_nBoxNum - 1];
                        _verDistBot = _verDist + _boxBottomY[_nBoxNum - 1];
                        tbHorDistBot.Text = NumberToPrec1Text(_horDistBot);
                        tbVerDistBot.Text = NumberToPrec1Text(_verDistBot);
                    }
                    else
                    {
                        // Here the bottom distance is the input and the top distance is solved
                        // from it.
                        _horDist = _horDistBot - _boxBottomX[_nBoxNum - 1];
                        _verDist = _verDistBot - _boxBottomY[_nBoxNum - 1];
                        tbHorDist.Text = NumberToPrec1Text(_horDist);
                        tbVerDist.Text = NumberToPrec1Text(_verDist);
                    }
                }
                else
                {
                    // When UnitsFeet is false, the offsets are multiplied by M2Ft before combining
                    // and the shown value is divided by M2Ft. Example: _horDist d and offset b
                    // give _horDistBot = d + b*M2Ft, shown as (d + b*M2Ft)/M2Ft.
                    if (_clusterType == ClusterType.Flown || _clusterType == ClusterType.GSoE)
                    {
                        _horDistBot = _horDist + _boxBottomX[_nBoxNum-1] * M2Ft;
                        _verDistBot = _verDist + _boxBottomY[_nBoxNum-1] * M2Ft;
                        float a1 = _horDistBot / M2Ft;
                        tbHorDistBot.Text = NumberToPrec1Text(a1);
                        a1 = _verDistBot / M2Ft;
                        tbVerDistBot.Text = NumberToPrec1Text(a1);
                    }
                    else
                    {
                        _horDist = _horDistBot - _boxBottomX[_nBoxNum-1] * M2Ft;
                        _verDist = _verDistBot - _boxBottomY[_nBoxNum-1] * M2Ft;
                        float a1 = _horDist / M2Ft;
                        tbHorDist.Text = NumberToPrec1Text(a1);
                        a1 = _verDist / M2Ft;
                        tbVerDist.Text = NumberToPrec1Text(a1);
                    }
                }
            }

            // Ends the layout suspension begun at the start; every path past the bRecalc check
            // ends here.
            tabMapping.ResumeLayout();
        }
    }
}
