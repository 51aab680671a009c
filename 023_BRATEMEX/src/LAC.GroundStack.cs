/*
 * Switches the cluster editor into the two ground cluster types, Ground Stack and Ground Stack /
 * On End, with a helper that toggles the rigging point controls. Each setter returns at once when
 * its type is already active or bRecalc is clear. It then rebuilds box types, frame lists and
 * angle controls, and ends with the same closing steps the flown setup uses: DataChanged, Check86,
 * the per-box label mirror and Recalculate. Ground Stack caps the box count and computes SA1 with
 * the angle scroll bars disabled, while On End sets SA1 to zero and keeps the scroll bars enabled;
 * neither enables the start button.
 */
using System.Windows.Forms;
using static BRATEMEX.Rigging;
using static BRATEMEX.LAC.ClusterType;

namespace BRATEMEX {
    public partial class LAC : Form {
        /// <summary>
        /// The cap is 6 boxes, or 8 with a VTX_G28 first box. Unlike the flown setup, bRecalc is
        /// not cleared here, and the top rigging is always none.
        /// </summary>
        private void SetGroundStack() {
            if (_clusterType == GroundStack) return;  // Ground Stack (with Inter-Cluster Angle)

            if (!bRecalc) return;

            int iMax = 6;
            RiggingTop = No_Frame;

            if (_dataTM[0] == BoxTypes.VTX_G28) {
                iMax = 8;
                RiggingBot = AF;
            }

            // Over the cap, the count is cut through the text box and NumBoxChange, the owner is
            // notified and the tabs are rebuilt; ten boxes with a non-G28 first box become six.
            if (_nBoxNum > iMax) {
                tbBoxNum.Text = iMax.ToString();

                NumBoxChange(tbBoxNum);

                if (LAC_OpensBy == StrPM && !_bOpenProj && NumBoxReset != null)
                    NumBoxReset(this, new System.EventArgs());

                TabInit(_nBoxNum, _nBoxNum);
            }

            int i, c;

            // Same orientation and polarity rule as the flown setup: the four listed types are
            // left unchanged.
            for (i = 0; i < _nBoxNum; i++) {
                if (_dataTM[i] != BoxTypes.VT4883 && _dataTM[i] != BoxTypes.VTX_S28
                    && _dataTM[i] != BoxTypes.VTX_S25 && _dataTM[i] != BoxTypes.VTX_G28) {
                    _bdat.bOrientation[i] = true;

                    if (_subMode == "X") {
                        _bdat.bPolarity[i] = IsTopBox(_dataTM[i]) ? true : false;
                    }
                    else {
                        _bdat.bPolarity[i] = true;
                    }
                }
            }

            grbFrame.Enabled = true;

            // Ground stack offers only a bottom frame, so the top frame and both rigging point
            // lists are emptied and disabled.
            cbFrameTop.Items.Clear();
            cbFrameTop.Enabled = false;

            cbFrontPoint.Items.Clear();
            cbFrontPoint.Enabled = false;
            cbFrontPoint.Text = "";

            cbRearPoint.Items.Clear();
            cbRearPoint.Enabled = false;
            cbRearPoint.Text = "";

            cbFrameBot.Items.Clear();

            // i is the index of the last box, which chooses the bottom frame options.
            i = _nBoxNum - 1;

            if (_nBoxNum > 0) {
                if (_dataTM[i] == BoxTypes.VT4886 || _dataTM[i] == BoxTypes.VT4883) {
                    cbFrameBot.Items.Add(GS_AF);
                }
                else if (_dataTM[i] == BoxTypes.VTX_V25_CS || _dataTM[i] == BoxTypes.VTX_V25_II_CS) {
                    cbFrameBot.Items.Add(FramesOptions[4]);
                    cbFrameBot.Items.Add(FramesOptions[5]);
                    cbFrameBot.Items.Add(FramesOptions[6]);
                    cbFrameBot.Items.Add(FramesOptions[18]);
                    cbFrameBot.Items.Add(FramesOptions[19]);

                    // S28 boxes are moved to the bottom of the cluster. Example: five boxes, last
                    // V25_II_CS, one S28 at index 1, gives s28Num 1, so boxes 0 to 3 become
                    // V25_II_CS and box 4 becomes S28. After this, i holds the index of the first
                    // S28 box, and later checks read that box.
                    BoxTypes boxTypeTmp = BoxTypes.VTX_V25_CS;
                    if (_dataTM[i] == BoxTypes.VTX_V25_II_CS) boxTypeTmp = BoxTypes.VTX_V25_II_CS;

                    int s28Num = 0;

                    if (_nBoxNum > 1) {
                        for (c = 0; c < _nBoxNum; c++) {
                            if (_dataTM[c] == BoxTypes.VTX_S28) s28Num++;
                        }
                    }

                    if (s28Num > 0) {
                        i = _nBoxNum - s28Num;
                        // bRecalc is cleared during the reorder and its saved value is restored
                        // afterwards.
                        bool bRecalcT = bRecalc;

                        bRecalc = false;    // prevent infinite recalculation

                        for (c = 0; c < i; c++) {
                            _dataTM[c] = boxTypeTmp;
                            SetBoxType(c, boxTypeTmp, false);
                            SetData(c);
                        }

                        for (c = i; c < _nBoxNum; c++) {
                            _dataTM[c] = BoxTypes.VTX_S28;
                            SetBoxType(c, BoxTypes.VTX_S28, false);
                            SetData(c);
                        }

                        bRecalc = bRecalcT;
                    }
                }
                else if (_dataTM[0] != BoxTypes.VTX_G28) {
                    if (_dataTM[i] == BoxTypes.VTX_V25 || _dataTM[i] == BoxTypes.VTX_V25_II || _dataTM[i] == BoxTypes.VTX_S28) {
                        cbFrameBot.Items.Add(FramesOptions[4]);
                        cbFrameBot.Items.Add(FramesOptions[5]);
                        cbFrameBot.Items.Add(FramesOptions[6]);
                        cbFrameBot.Items.Add(FramesOptions[3]);
                        cbFrameBot.Items.Add(FramesOptions[18]);
                        cbFrameBot.Items.Add(FramesOptions[19]);
                    }
                    else if (_dataTM[i] == BoxTypes.VTX_V25_CS || _dataTM[i] == BoxTypes.VTX_V25_II_CS) {
                        cbFrameBot.Items.Add(FramesOptions[4]);
                        cbFrameBot.Items.Add(FramesOptions[5]);
                        cbFrameBot.Items.Add(FramesOptions[6]);
                        cbFrameBot.Items.Add(FramesOptions[18]);
                        cbFrameBot.Items.Add(FramesOptions[19]);
                    }
                    else {
                        // Any other last box type offers the two ground frames GS_AF and GS_SF.
                        cbFrameBot.Items.Add(GS_AF);
                        cbFrameBot.Items.Add(GS_SF);
                    }
                }
            }
            else {
                // With no boxes the same two ground frames are offered.
                cbFrameBot.Items.Add(GS_AF);
                cbFrameBot.Items.Add(GS_SF);
            }

            // Leaving GSoE enables box selectors 1 to 23 again.
            if (_clusterType == GSoE) {
                for (c = 1; c < 24; c++) cbBoxArr[c].Enabled = true;
            }

            _clusterType = GroundStack;

            if (_nBoxNum > 0) {
                if (_dataTM[0] == BoxTypes.VTX_G28) {
                    cbFrameBot.Enabled = false;
                } else if (_dataTM[i] == BoxTypes.VTX_V20) {
                    // The rebuild is skipped only when the list already has six entries starting
                    // with FramesOptions[7]; otherwise it becomes options 7 onward, with the first
                    // selected.
                    if (cbFrameBot.Items.Count != 6 || (string)cbFrameBot.Items[0] != FramesOptions[7]) {
                        cbFrameBot.Items.Clear();

                        if (bFrameFT) {
                            for (c = 7; c <= 12; c++) cbFrameBot.Items.Add(FramesOptions[c]);
                        } else {
                            for (c = 7; c <= 9; c++) cbFrameBot.Items.Add(FramesOptions[c]);
                        }

                        cbFrameBot.SelectedIndex = 0;
                    }
                } else if (_dataTM[i] == BoxTypes.VTX_S25) {
                    // An S25 last box gets the empty entry followed by options 7 onward, with
                    // FramesOptions[7] selected.
                    if (cbFrameBot.Items.Count != 7 || (string)cbFrameBot.Items[1] != FramesOptions[7]) {
                        cbFrameBot.Items.Clear();
                        cbFrameBot.Items.Add(FramesOptions[0]);

                        if (bFrameFT) {
                            for (c = 7; c <= 12; c++) cbFrameBot.Items.Add(FramesOptions[c]);
                        } else {
                            for (c = 7; c <= 9; c++) cbFrameBot.Items.Add(FramesOptions[c]);
                        }

                        cbFrameBot.SelectedIndex = 1;
                        cbFrameBot.Enabled = true;
                    }
                } else if (_dataTM[i] == BoxTypes.VTX_V25 || _dataTM[i] == BoxTypes.VTX_V25_II || _dataTM[i] == BoxTypes.VTX_S28
                        || _dataTM[i] == BoxTypes.VTX_V25_II_CS || _dataTM[i] == BoxTypes.VTX_V25_CS) {
                    // For the V25 family the bottom index is 0 up to four boxes and 1 above that;
                    // five boxes select FramesOptions[5] in the lists built above.
                    RiggingBot = VTX_V25_AF;
                    cbFrameBot.Enabled = true;
                    if (_nBoxNum <= 4) cbFrameBot.SelectedIndex = 0;
                    else cbFrameBot.SelectedIndex = 1;
                }
                else {
                    cbFrameBot.Enabled = true;
                    cbFrameBot.SelectedIndex = 0;
                    RiggingBot = AF;
                }
            }
            else {
                cbFrameBot.Enabled = true;
                cbFrameBot.SelectedIndex = 0;
                RiggingBot = AF;
            }

            // This second cap check sets _nBoxNum directly without NumBoxChange and forces the
            // bottom rigging to AF.
            if (_nBoxNum > iMax) {
                RiggingBot = AF;

                _nBoxNum = iMax;
                tbBoxNum.Text = _nBoxNum.ToString();

                if (LAC_OpensBy == StrPM && !_bOpenProj && NumBoxReset != null)
                    NumBoxReset(this, new System.EventArgs());

                TabInit(_nBoxNum, _nBoxNum);
            }

            // The angle is computed by CalcSA1 rather than entered, so both angle scroll bars are
            // disabled.
            CableWeight = 0;
            CalcSA1();

            tbSA1.Text = SA1.ToString(Form01);
            tbSA1A.Text = tbSA1.Text;

            hsbSA1.Enabled = false;
            hsbSA1A.Enabled = false;

            // After BoxOrder2 orders each later box, CalcSA1 runs between two BoxesInit calls, so
            // the angle comes from freshly set-up boxes and the boxes are set up again after it.
            for (i = 1; i < _nBoxNum; i++) BoxOrder2(i);

            BoxesInit();
            CalcSA1();
            BoxesInit();
            bAutoZoom = true;
            DataChanged();

            // GroundSet is raised under the same conditions as NumBoxReset.
            if (LAC_OpensBy == StrPM && !_bOpenProj && GroundSet != null)
                GroundSet(this, new System.EventArgs());

            Check86();

            for (i = 0; i < _nBoxNum; i++) {
                if (lblBoxTypes != null && lblBoxTypes[i] != null) {
                    lblBoxTypes[i].Text = _dataTM[i].ToString();
                }

                if (lblBoxAngles != null && lblBoxAngles[i] != null) {
                    lblBoxAngles[i].Text = tbSA_Arr[i].Text;
                }

                if (lblBoxLabels != null && lblBoxLabels[i] != null) {
                    lblBoxLabels[i].Text = _tbBoxAttEdArr[i].Text;
                }
            }

            // With a V20 or S25 first box, both counters are reset before CheckGS_V20 runs.
            if (_dataTM[0] == BoxTypes.VTX_V20 || _dataTM[0] == BoxTypes.VTX_S25) {
                _v20Num0 = 0;
                _s25Num0 = 0;
                CheckGS_V20();
            }

            // Earlier error messages are cleared before recalculating.
            ErrCGMessage = "";
            ErrMessage = "";
            Recalculate();
            panelTextA.Refresh();

            btnStart.Enabled = false;
        }

        /// <summary>
        /// Guards as in the other setups, but bRecalc is not cleared during the rebuild.
        /// </summary>
        void SetGroundStackOnEnd() {
            if (_clusterType == GSoE) return;     // Ground Stack / On End

            if (!bRecalc) return;

            int i;
            BoxTypes TLTypeT = BoxTypes.VT4880;
            bool bTLfound = false;

            // The first top box found chooses one type for the whole stack. If it is after box 0,
            // box 0's type is used; if box 0 is top and is VTX_V25 or VTX_V25_II, VTX_S28 is used;
            // otherwise VT4880 is used. With no top box the types are left unchanged.
            for (i = 0; i < _nBoxNum; i++) {
                if (IsTopBox(_dataTM[i])) {
                    if (i > 0) TLTypeT = _dataTM[0];
                    else if (_dataTM[0] == BoxTypes.VTX_V25 || _dataTM[0] == BoxTypes.VTX_V25_II) TLTypeT = BoxTypes.VTX_S28;

                    bTLfound = true;
                    break;
                }
            }

            _clusterType = GSoE;
            RiggingTop = No_Frame;
            RiggingBot = No_Frame;

            // Each box gets the chosen type and a zero angle; SetAngle runs from box 1 on.
            if (bTLfound) {
                for (i = 0; i < _nBoxNum; i++) {
                    SetBoxType(i, TLTypeT, false);
                    SetData(i);
                    SA_Arr[i] = 0;
                    if (i > 0) SetAngle(i, TLTypeT, TLTypeT);
                }
            }

            // With an S28, VT4880 or VT4880A first box, all selectors 1 to 23 are enabled whatever
            // the box count. With an S28 first box, any of those slots holding another type except
            // VT4880 or VT4880A is set to S28 with a zero angle.
            if (_dataTM[0] == BoxTypes.VTX_S28 || _dataTM[0] == BoxTypes.VT4880 || _dataTM[0] == BoxTypes.VT4880A) {
                for (i = 1; i < 24; i++) {
                    cbBoxArr[i].Enabled = true;

                    if (_dataTM[0] == BoxTypes.VTX_S28 && _dataTM[i] != BoxTypes.VTX_S28
                            && _dataTM[i] != BoxTypes.VT4880 && _dataTM[i] != BoxTypes.VT4880A) {
                        SetBoxType(i, BoxTypes.VTX_S28, false);
                        SetData(i);
                        SA_Arr[i] = 0;
                        if (i > 0) SetAngle(i, BoxTypes.VTX_S28, BoxTypes.VTX_S28);
                    }
                }
            } else {
                // Otherwise each later box copies box 0's type with a zero angle, and its selector
                // is locked.
                for (i = 1; i < _nBoxNum; i++) {
                    SetBoxType(i, _dataTM[0], false);
                    SetData(i);
                    SA_Arr[i] = 0;
                    if (i > 0) SetAngle(i, _dataTM[0], _dataTM[0]);
                    cbBoxArr[i].Enabled = false;
                }
            }

            // Frames, extension bar and rigging points are emptied; each selection is cleared
            // before its list is emptied.
            cbFrameTop.Items.Clear();
            cbFrameBot.Items.Clear();

            cbExtBar.SelectedIndex = -1;
            cbExtBar.Items.Clear();

            cbFrontPoint.SelectedIndex = -1;
            cbFrontPoint.Items.Clear();
            cbFrontPoint.Enabled = false;

            cbRearPoint.SelectedIndex = -1;
            cbRearPoint.Items.Clear();
            cbRearPoint.Enabled = false;

            CableWeight = 0;

            // The old SA1 is written first, then replaced by the text for 0 after the reset below.
            tbSA1.Text = SA1.ToString(Form01);
            tbSA1A.Text = tbSA1.Text;
            SA1 = 0;

            sbSA1.Maximum = 369;
            sbSA1.LargeChange = 10;

            tbSA1.Text = SA1.ToString(Form01);
            tbSA1A.Text = tbSA1.Text;
            // A zero angle puts the scroll bar at its centre value of 180.
            sbSA1.Value = (int)(SA1 * 2) + 180;

            hsbSA1.Enabled = true;
            hsbSA1A.Enabled = true;

            btn1degUp.Enabled = true;
            btn1degDn.Enabled = true;
            btn1degUpA.Enabled = true;
            btn1degDnA.Enabled = true;

            // The rigging point controls and the whole frame group are disabled in on-end mode.
            SetEnable(false);
            grbFrame.Enabled = false;

            sbSA1.Minimum = 0;
            sbSA1.SmallChange = 1;

            // Unlike the other two setups, no event is raised to the owner here.
            for (i = 1; i < _nBoxNum; i++) BoxOrder2(i);

            BoxesInit();
            bAutoZoom = true;
            DataChanged();

            Check86();

            for (i = 0; i < _nBoxNum; i++) {
                if (lblBoxTypes != null && lblBoxTypes[i] != null) {
                    lblBoxTypes[i].Text = _dataTM[i].ToString();
                }

                if (lblBoxAngles != null && lblBoxAngles[i] != null) {
                    lblBoxAngles[i].Text = tbSA_Arr[i].Text;
                }

                if (lblBoxLabels != null && lblBoxLabels[i] != null) {
                    lblBoxLabels[i].Text = _tbBoxAttEdArr[i].Text;
                }
            }

            Recalculate();
            panelTextA.Refresh();

            // The start button stays off in on-end mode.
            btnStart.Enabled = false;
        }

        /// <summary>
        /// Shows or hides the rigging point labels, both point lists and the single-point group
        /// together.
        /// </summary>
        void SetEnable(bool bEnable) {
            lblFrPnt.Enabled = bEnable;
            lblRrPnt.Enabled = bEnable;

            cbFrontPoint.Enabled = bEnable;
            cbRearPoint.Enabled = bEnable;

            grbSinglePnt.Enabled = bEnable;
        }
    }
}
