/*
 * Switches the cluster editor into the Flown cluster type. It returns at once when already flown,
 * while a rebuild is running (bRecalc clear) or with no boxes. Otherwise it picks default top and
 * bottom rigging, resets box orientation and polarity, and rebuilds the top and bottom frame lists
 * from the types of the first and last boxes. Then it resets the angle controls, reorders the
 * boxes, notifies listeners, mirrors the per-box labels and runs the full recalculation. bRecalc
 * stays clear from the first real change until just before that recalculation, so a nested call of
 * a bRecalc-guarded method, this one included, returns early.
 */
using System.Windows.Forms;
using static BRATEMEX.Rigging;
using static BRATEMEX.LAC.ClusterType;

namespace BRATEMEX {
    public partial class LAC : Form {
        /// <summary>
        /// The bFlownSw check swallows one call and clears the flag, so the next call does the full
        /// setup.
        /// </summary>
        private void SetFlown() {
            if (_clusterType == Flown) return;

            if (!bRecalc) return;

            // The frame group is enabled even when the method leaves at one of the next two
            // checks.
            grbFrame.Enabled = true;

            if (bFlownSw) {
                bFlownSw = false;   // Frame change after cluster type change.
                return;
            }

            if (_nBoxNum == 0) return;

            // Nothing below returns early, so bRecalc is always set again near the end of this
            // method.
            bRecalc = false;

            // This is the default top rigging; a VTX_V20 first box replaces both top and bottom
            // rigging a few steps below.
            RiggingTop = VTX_V25_AF;
            grbRevTopFr.Enabled = false;

            int c;

            // Leaving GSoE, box selectors 1 to 23 are enabled again, as the on-end setup may have
            // locked them to box 0.
            if (_clusterType == GSoE) {
                for (c = 1; c < 24; c++) cbBoxArr[c].Enabled = true;
            }

            _clusterType = Flown;
            RiggingBot = No_Frame;

            if (_dataTM[0] == BoxTypes.VTX_V20) {
                RiggingTop = VTX_V20_AF_EXT_REAR;
                RiggingBot = VTX_V20_PB_EB;
            }

            FrameTypeChanged();

            // FrameTypeChanged has already seen the new rigging, so the front point takes the
            // first entry and the rear point the last entry of their lists.
            cbFrontPoint.SelectedIndex = 0;
            cbRearPoint.SelectedIndex = cbRearPoint.Items.Count - 1;

            // Boxes of type VT4883, VTX_S28, VTX_S25 and VTX_G28 keep their orientation and
            // polarity; every other box gets orientation true, and polarity true except in sub
            // mode "X", where polarity follows IsTopBox.
            for (c = 0; c < _nBoxNum; c++) {
                if (_dataTM[c] != BoxTypes.VT4883 && _dataTM[c] != BoxTypes.VTX_S28
                    && _dataTM[c] != BoxTypes.VTX_S25 && _dataTM[c] != BoxTypes.VTX_G28) {
                    _bdat.bOrientation[c] = true;

                    if (_subMode == "X") {
                        _bdat.bPolarity[c] = IsTopBox(_dataTM[c]) ? true : false;
                    }
                    else {
                        _bdat.bPolarity[c] = true;
                    }
                }
            }

            // The top list is emptied so each branch below builds it fresh; the bottom list is
            // mostly rebuilt only when its contents don't match the expected set, which keeps an
            // earlier bottom choice that still fits.
            cbFrameTop.Items.Clear();
            cbFrameTop.Enabled = true;

            // With a VT4883 first box the top list offers options 0 and 1 with option 1 selected,
            // and the last box decides the bottom list.
            if (_dataTM[0] == BoxTypes.VT4883) {
                grbRevTopFr.Enabled = false;

                cbFrameTop.Items.Add(FramesOptions[0]);
                cbFrameTop.Items.Add(FramesOptions[1]);
                cbFrameTop.SelectedIndex = 1;

                if (_dataTM[_nBoxNum - 1] == BoxTypes.VT4883) {
                    if (cbFrameTop.Items.Count != 2) {
                        cbFrameTop.Items.Clear();
                        cbFrameTop.Items.Add(FramesOptions[0]);
                        cbFrameTop.Items.Add(FramesOptions[1]);
                        cbFrameTop.SelectedIndex = 1;
                    }

                    if (cbFrameBot.Items.Count != 2) {
                        // The earlier bottom choice is kept but clamped to the two-item list:
                        // index 2 becomes 1 and -1 becomes 0.
                        int i = cbFrameBot.SelectedIndex;
                        if (i < 0) i = 0;

                        cbFrameBot.Items.Clear();
                        cbFrameBot.Items.Add(FramesOptions[0]);
                        cbFrameBot.Items.Add(FramesOptions[1]);
                        cbFrameBot.SelectedIndex = i > 1 ? 1 : i ;
                    }
                } else if (_dataTM[_nBoxNum - 1] == BoxTypes.VT4886) {
                    if (cbFrameTop.Items.Count != 2) {
                        int i = cbFrameTop.SelectedIndex;
                        cbFrameTop.Items.Clear();
                        cbFrameTop.Items.Add(FramesOptions[0]);
                        cbFrameTop.Items.Add(FramesOptions[1]);
                        // Clamps the earlier top choice to the two-item list.
                        cbFrameTop.SelectedIndex = i > 1 ? 1 : i;
                    }

                    // A VT4886 last box allows only bottom option 0.
                    cbFrameBot.Items.Clear();
                    cbFrameBot.Items.Add(FramesOptions[0]);
                    cbFrameBot.SelectedIndex = 0;
                } else if (_dataTM[_nBoxNum - 1] == BoxTypes.VTX_V20) {
                    // Item 1 is compared as well as the count, so a three-item list built for
                    // another box type is still replaced.
                    if (cbFrameBot.Items.Count != 3 || (string)cbFrameBot.Items[1] != FramesOptions[13]) {
                        cbFrameBot.Items.Clear();
                        cbFrameBot.Items.Add(FramesOptions[0]);
                        cbFrameBot.Items.Add(FramesOptions[13]);
                        cbFrameBot.Items.Add(FramesOptions[14]);
                        cbFrameBot.SelectedIndex = 0;
                        cbFrameBot.Enabled = true;

                        RiggingBot = No_Frame;
                    }
                } else if (_dataTM[_nBoxNum - 1] == BoxTypes.VTX_S25) {
                    if (cbFrameBot.Items.Count != 1) {
                        cbFrameBot.Items.Clear();
                        cbFrameBot.Items.Add(FramesOptions[0]);
                        cbFrameBot.SelectedIndex = 0;
                        cbFrameBot.Enabled = false;

                        RiggingBot = No_Frame;
                    }
                }
                else {
                    // Any other last box type resets both lists to options 0 and 1, with top on
                    // option 1 and bottom on option 0.
                    cbFrameTop.Items.Clear();
                    cbFrameTop.Items.Add(FramesOptions[0]);
                    cbFrameTop.Items.Add(FramesOptions[1]);
                    cbFrameTop.SelectedIndex = 1;

                    cbFrameBot.Items.Clear();
                    cbFrameBot.Items.Add(FramesOptions[0]);
                    cbFrameBot.Items.Add(FramesOptions[1]);
                    cbFrameBot.SelectedIndex = 0;
                }
            } else if (_dataTM[0] == BoxTypes.VT4886) {
                if (cbFrameTop.Items.Count != 3) {
                    int i = cbFrameTop.SelectedIndex;
                    cbFrameTop.Items.Clear();
                    for (c = 0; c < 3; c++) cbFrameTop.Items.Add(FramesOptions[c]);
                    cbFrameTop.SelectedIndex = 1;
                }

                if (cbFrameBot.Items.Count != 3) {
                    int i = cbFrameBot.SelectedIndex;
                    if (i < 0) i = 0;

                    cbFrameBot.Items.Clear();
                    for (c = 0; c < 3; c++) cbFrameBot.Items.Add(FramesOptions[c]);
                    // The earlier bottom choice is clamped to the three-item list, so index 5
                    // becomes 2.
                    cbFrameBot.SelectedIndex = i > 2 ? 2 : i;
                }

                // Top option 2 is not left paired with bottom option 1; the bottom moves to option
                // 2.
                if (cbFrameTop.SelectedIndex == 2 && cbFrameBot.SelectedIndex == 1) cbFrameBot.SelectedIndex = 2;
            } else if (_dataTM[0] == BoxTypes.VTX_V20 || _dataTM[0] == BoxTypes.VTX_S25) {
                cbFrameTop.Items.Clear();
                cbFrameTop.Items.Add(FramesOptions[0]);

                if (bFrameFT) {
                    // With bFrameFT the top list holds seven entries (option 0 and options 7 to
                    // 12), otherwise four (0, 7, 8, 9); index 2 selects FramesOptions[8] in both
                    // cases.
                    for (c = 7; c <= 12; c++) cbFrameTop.Items.Add(FramesOptions[c]);
                } else {
                    for (c = 7; c <= 9; c++) cbFrameTop.Items.Add(FramesOptions[c]);
                }

                cbFrameTop.SelectedIndex = 2;
                cbFrameTop.Enabled = true;
                RiggingTop = VTX_V20_AF_EXT_REAR;

                cbFrameBot.Items.Clear();
                cbFrameBot.Items.Add(FramesOptions[0]);
                cbFrameBot.Items.Add(FramesOptions[13]);
                cbFrameBot.Items.Add(FramesOptions[14]);
                // Bottom index 2 is FramesOptions[14], set with the matching VTX_V20_PB_EB
                // rigging; an S25 last box drops back to no bottom frame.
                cbFrameBot.SelectedIndex = 2;
                RiggingBot = VTX_V20_PB_EB;

                if (_dataTM[_nBoxNum - 1] == BoxTypes.VTX_S25) {
                    cbFrameBot.SelectedIndex = 0;
                    RiggingBot = No_Frame;
                }
            } else if (_dataTM[0] == BoxTypes.VTX_V25_CS || _dataTM[0] == BoxTypes.VTX_V25_II_CS) {
                // For a cluster-side first box the top list gets six entries and the bottom list
                // is left as it was.
                cbFrameTop.Items.Add(FramesOptions[0]);
                cbFrameTop.Items.Add(FramesOptions[4]);
                cbFrameTop.Items.Add(FramesOptions[5]);
                cbFrameTop.Items.Add(FramesOptions[6]);
                cbFrameTop.Items.Add(FramesOptions[18]);
                cbFrameTop.Items.Add(FramesOptions[19]);

                BoxTypes boxTypeTmp = BoxTypes.VTX_V25_CS;
                if (_dataTM[0] == BoxTypes.VTX_V25_II_CS) boxTypeTmp = BoxTypes.VTX_V25_II_CS;

                // S28 boxes after the first are counted and moved to the top of the cluster.
                // Example: six boxes, V25_CS first, S28 at indexes 2 and 4, gives s28Num 2, so
                // boxes 0 and 1 become S28 and boxes 2 to 5 become V25_CS; at most five boxes are
                // made S28.
                int s28Num = 0;

                if (_nBoxNum > 1) {
                    for (c = 1; c < _nBoxNum; c++) {
                        if (_dataTM[c] == BoxTypes.VTX_S28) s28Num++;
                    }
                }

                if (s28Num > 0) {
                    if (s28Num > 5) s28Num = 5;

                    // bRecalc is already false at this point; the saved value is restored after
                    // the reorder.
                    bool bRecalcT = bRecalc;

                    bRecalc = false;    // prevent infinite recalculation

                    for (c = 0; c < s28Num; c++) {
                        _dataTM[c] = BoxTypes.VTX_S28;
                        SetBoxType(c, BoxTypes.VTX_S28, false);
                        SetData(c);
                    }

                    for (c = s28Num; c < _nBoxNum; c++) {
                        _dataTM[c] = boxTypeTmp;
                        SetBoxType(c, boxTypeTmp, false);
                        SetData(c);
                    }

                    bRecalc = bRecalcT;
                }
            } else {
                // _nBoxNum > 0
                bool bPole = false;

                // bPole is set when any box uses an adapter at or after V20_B in the AdapterFrame
                // order, other than V20_DF; such a cluster gets only the empty entry in the bottom
                // list.
                for (c = 0; c < _nBoxNum; c++) {
                    if (nAdapter[c] >= AdapterFrame.V20_B && nAdapter[c] != AdapterFrame.V20_DF) {
                        bPole = true;
                        break;
                    }
                }

                // num is the size of the top list: 7 for VTX_V25, VTX_V25_II and VTX_S28 first
                // boxes, 3 otherwise. The cluster-side variants also take 7 here but leave out
                // option 3, so their list holds 6 entries.
                int num = 3;

                if (_dataTM[0] == BoxTypes.VTX_V25 || _dataTM[0] == BoxTypes.VTX_V25_CS || _dataTM[0] == BoxTypes.VTX_V25_II
                        || _dataTM[0] == BoxTypes.VTX_V25_II_CS || _dataTM[0] == BoxTypes.VTX_S28) num = 7;

                // The top list was emptied above, so this block runs on each pass and also cuts
                // the bottom list to a single entry before the branches below pick its final
                // contents.
                if (cbFrameTop.Items.Count != num) {
                    int i = cbFrameTop.SelectedIndex;

                    cbFrameTop.Items.Clear();
                    cbFrameBot.Items.Clear();
                    cbFrameBot.Items.Add(FramesOptions[0]);
                    cbFrameBot.SelectedIndex = 0;

                    if (_dataTM[0] == BoxTypes.VTX_V25 || _dataTM[0] == BoxTypes.VTX_V25_CS || _dataTM[0] == BoxTypes.VTX_V25_II
                            || _dataTM[0] == BoxTypes.VTX_V25_II_CS || _dataTM[0] == BoxTypes.VTX_S28) {
                        cbFrameTop.Items.Add(FramesOptions[0]);
                        cbFrameTop.Items.Add(FramesOptions[4]);
                        cbFrameTop.Items.Add(FramesOptions[5]);
                        cbFrameTop.Items.Add(FramesOptions[6]);
                        if (_dataTM[0] != BoxTypes.VTX_V25_CS && _dataTM[0] != BoxTypes.VTX_V25_II_CS)
                            cbFrameTop.Items.Add(FramesOptions[3]);
                        cbFrameTop.Items.Add(FramesOptions[18]);
                        cbFrameTop.Items.Add(FramesOptions[19]);
                    } else {
                        for (c = 0; c < num; c++) cbFrameTop.Items.Add(FramesOptions[c]);
                    }

                    cbFrameTop.SelectedIndex = 1;
                    cbFrameTop.Enabled = true;
                }

                // Bottom list choice: an adapter pole comes first, then an S28 last box, then the
                // type of the first box.
                if (bPole) {
                    cbFrameBot.Items.Clear();
                    cbFrameBot.Items.Add(FramesOptions[0]);
                    cbFrameBot.SelectedIndex = 0;
                } else if (_dataTM[_nBoxNum - 1] == BoxTypes.VTX_S28) {
                    cbFrameBot.Items.Clear();
                    cbFrameBot.Items.Add(FramesOptions[0]);
                    cbFrameBot.SelectedIndex = 0;
                } else if (_dataTM[0] == BoxTypes.VTX_V25 || _dataTM[0] == BoxTypes.VTX_V25_II || _dataTM[0] == BoxTypes.VTX_S28) {
                    if (cbFrameBot.Items.Count != 3 || (string)cbFrameBot.Items[1] != FramesOptions[19] || (string)cbFrameBot.Items[2] != FramesOptions[15]) {
                        cbFrameBot.Items.Clear();
                        cbFrameBot.Items.Add(FramesOptions[0]);
                        cbFrameBot.Items.Add(FramesOptions[19]);
                        cbFrameBot.Items.Add(FramesOptions[15]);
                        cbFrameBot.SelectedIndex = 0;
                        cbFrameBot.Enabled = true;

                        RiggingBot = No_Frame;
                    }
                } else if (_dataTM[0] == BoxTypes.VTX_V25_CS || _dataTM[0] == BoxTypes.VTX_V25_II_CS) {
                    if (cbFrameBot.Items.Count != 2 || (string)cbFrameBot.Items[1] != FramesOptions[15]) {
                        cbFrameBot.Items.Clear();
                        cbFrameBot.Items.Add(FramesOptions[0]);
                        cbFrameBot.Items.Add(FramesOptions[15]);
                        cbFrameBot.SelectedIndex = 0;
                        cbFrameBot.Enabled = true;

                        RiggingBot = No_Frame;
                    }
                } else if (cbFrameBot.Items.Count != 2) {
                    // The earlier bottom index is clamped to the two-item list of options 0 and 2.
                    int i = cbFrameBot.SelectedIndex;
                    if (i < 0) i = 0;

                    cbFrameBot.Items.Clear();
                    cbFrameBot.Items.Add(FramesOptions[0]);
                    cbFrameBot.Items.Add(FramesOptions[2]);
                    cbFrameBot.SelectedIndex = i > 1 ? 1 : i;
                }
            }

            // With the frame lists set, the box 0 selector change runs, then the top hole chart is
            // set up. Its ground-stack flag is false here because the type is already Flown.
            // Reversed top frame holds only when the group shows StrRevTopFr and Yes is checked.
            CBBoxChanged(0, cbBoxArr);

            int HoleModelNum = GetBoxModelNum(_dataTM[0]);
            _data.FrameChartTopHolesInit(_clusterType == GroundStack, RiggingTop, grbRevTopFr.Text == StrRevTopFr && rbRevTopFrYes.Checked, HoleModelNum);

            // Without bAngReset the previous angle SA1 is kept.
            if (bAngReset) SA1 = 0;

            sbSA1.Maximum = 369;
            sbSA1.LargeChange = 10;

            tbSA1.Text = SA1.ToString(Form01);
            tbSA1A.Text = tbSA1.Text;
            // The scroll value is twice the angle plus 180, in half-degree steps: SA1 0 gives 180
            // and SA1 -12.5 gives 155. With Maximum 369 and LargeChange 10, scrolling reaches at
            // most 360, which is +90 degrees, and 0 is -90.
            sbSA1.Value = (int)(SA1 * 2) + 180;

            hsbSA1.Enabled = true;
            hsbSA1A.Enabled = true;

            btn1degUp.Enabled = true;
            btn1degDn.Enabled = true;
            btn1degUpA.Enabled = true;
            btn1degDnA.Enabled = true;

            // Enables the rigging point controls and the single-point group.
            SetEnable(true);

            sbSA1.Minimum = 0;
            sbSA1.SmallChange = 1;

            // Box 0 stays in place and each later box is ordered by BoxOrder1.
            for (c = 1; c < _nBoxNum; c++) BoxOrder1(c);

            bAutoZoom = true;

            DataChanged();

            // FlownSet is raised only when the form was opened by StrPM and no project is being
            // opened.
            if (LAC_OpensBy == StrPM && !_bOpenProj && FlownSet != null)
                FlownSet(this, new System.EventArgs());

            Check86();

            // The label arrays mirror each box's type, angle text and attribute text; null arrays
            // and null entries are skipped.
            for (c = 0; c < _nBoxNum; c++) {
                if (lblBoxTypes != null && lblBoxTypes[c] != null) {
                    lblBoxTypes[c].Text = _dataTM[c].ToString();
                }

                if (lblBoxAngles != null && lblBoxAngles[c] != null) {
                    lblBoxAngles[c].Text = tbSA_Arr[c].Text;
                }

                if (lblBoxLabels != null && lblBoxLabels[c] != null) {
                    lblBoxLabels[c].Text = _tbBoxAttEdArr[c].Text;
                }
            }

            // bRecalc is restored first so the chain BoxesInit, CalcBoxes, Recalculate is not
            // skipped; the start button is enabled only in this mode, as both ground setups
            // disable it.
            bRecalc = true;
            BoxesInit();
            CalcBoxes();
            Recalculate();
            panelTextA.Refresh();

            btnStart.Enabled = true;
        }
    }
}
