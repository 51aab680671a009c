/*
 * Resets the calculator form to a fresh untitled project, syncs the per-box controls when the box
 * count changes, and paints the array plot. ProjectInit sets flags, combo lists, rigging, plot
 * limits, plane coordinates, frequencies and stored user settings. It then calls TabInit with the
 * current box count and, when boxes exist, BoxesInit. TabInit enables or disables the box type
 * combos by cluster type and launch mode, seeds added boxes from the last existing one, clears
 * removed slots and rebuilds the bottom frame choices. The bRecalc flag is shared by all three:
 * TabInit holds it false while it works, and panelPlotA_Paint draws only when it is set and at
 * least one box exists.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Windows.Forms;

namespace BRATEMEX {
    public partial class LAC {

        #region ========= Project Init ==========================================================
        /// <summary>
        /// Resets every control and field for a new untitled project. When LAC_OpensBy equals
        /// StrPM, the box count is forced to zero, the frequency combos start at index 0 and the
        /// cluster type comes from ClusterTypePM. Otherwise each existing slot up to _nBoxNum gets
        /// the default box type. bFileChange stays true through the reset and is cleared near the
        /// end; bRecalc ends true unless the form was opened by StrPM without bCalcNow.
        /// </summary>
        void ProjectInit() {
            if (LAC_OpensBy == StrPM) {
                //L_AC (single) is launched by Tour Manager (via L_AC Mod) -
                //not to allow changes in terms of number of cabinets in this LAC (single).
                //This can be changed in future.
                _nBoxNum = 0;
                tbBoxNumA.Text = "0"; 
                tbBoxNum.Text = "0"; 
            }
            bFileChange = true;                 //L_AC Mod - not to add to FMRU list.
            bRecalc = true;                     //L_AC Mod
            cbClusterType.SelectedIndex = 0;    //L_AC Mod - to raise CBClusterTypeChanged event - to refresh Cluster Type.
            bRecalc = false;                    //L_AC Mod
            stProject = "";             //L_AC Mod
            tbProjectM.Text = "";       //L_AC Mod
            tbProjectA.Text = "";       //L_AC Mod
            MasterDel = 0;              //L_AC Mod
            tbMasterDel.Text = "";      //L_AC Mod
            rbFtLbM.Checked = true;     //L_AC Mod
            rbFtLb.Checked = true;      //L_AC Mod
            // With _nUnits at 1, the distance texts written further down use plain ToString rather
            // than the Form01 format.
            _nUnits = 1;
            TopCGChart = 3;

            //CGChart. DataLine Draw: _hrig = 3
            FrontRigPointaxisY2 = TopCGChart;
            RearRigPointaxisY2 = TopCGChart;

            // The front list holds "1" to "10" and the rear list "2" to "11", so the rear list is
            // shifted by one point against the front list.
            cbFrontPoint.Items.Clear();
            for (int i = 1; i <= 10; i++) {
                cbFrontPoint.Items.Add(i.ToString());
            }
            cbRearPoint.Items.Clear();
            for (int i = 2; i <= 11; i++) {
                cbRearPoint.Items.Add(i.ToString());
            }
            FrontRigPoint = 1;
            RearRigPoint = 11;
            // The selected index is the point minus 1 for the front list and minus 2 for the rear
            // list; for example RearRigPoint 11 gives index 9, the last of its ten entries.
            cbFrontPoint.SelectedIndex = FrontRigPoint - 1;
            cbRearPoint.SelectedIndex = RearRigPoint - 2;

            rbRevTopFrNo.Checked = true;

            rbSinglePointNo.Checked = true;
            rbCoords.Checked = true;


            //Frames list Top
            cbFrameTop.Items.Clear();
            // The top frame list is an ordered subset of FramesOptions; its index 1 is
            // FramesOptions[4], which is selected below together with RiggingTop.
            cbFrameTop.Items.Add(FramesOptions[0]);
            cbFrameTop.Items.Add(FramesOptions[4]); 
            cbFrameTop.Items.Add(FramesOptions[5]); 
            cbFrameTop.Items.Add(FramesOptions[6]); 
            cbFrameTop.Items.Add(FramesOptions[3]); 
            cbFrameTop.Items.Add(FramesOptions[18]); 
            cbFrameTop.Items.Add(FramesOptions[19]); 

            //Frames list Bottom
            cbFrameBot.Items.Clear();
            // The bottom list starts with the same FramesOptions[0] entry as the top list; index 0
            // is selected below, paired with RiggingBot set to No_Frame.
            cbFrameBot.Items.Add(FramesOptions[0]);
            cbFrameBot.Items.Add(FramesOptions[19]);
            cbFrameBot.Items.Add(FramesOptions[15]);

            cbFrameTop.SelectedIndex = 1;
            cbFrameBot.SelectedIndex = 0;
            RiggingTop = Rigging.VTX_V25_AF;
            RiggingBot = Rigging.No_Frame;

            cbClusterType.SelectedIndex = 0;
            rbAtt.Checked = true;
            // _xsc0 and _ysc0 copy whatever values _xsc and _ysc hold after the scale bar is set.
            // The vertical plot range then starts at 3 down to -21 with a step of 3, and auto zoom
            // is off.
            vsbScaleA.Value = 48;//vsbScaleAvalue = 48 in Load Project or in CbUnitsChanged (Scale 1:48)
            _xsc0 = _xsc;
            _ysc0 = _ysc;
            _step = 3;
            _ymaxPl = 3;
            _yminPl = -21;
            bAutoZoom = false;

            // SA1 starts at -25 for flown clusters and 0 for the others; TabInit writes it to
            // tbSA1 and tbSA1A using Form01.
            if (_clusterType == ClusterType.Flown) {
                SA1 = -25;
            } else {
                SA1 = 0;
            }

            rbDF5_1.Checked = true;

            // In StrPM mode the count is zeroed again, so TabInit below receives 0 and 0. In the
            // other mode, each slot from 0 to _nBoxNum - 1 gets the default type while
            // _bCheckBoxes is held false, and the flag is set back to true after the loop.
            if (LAC_OpensBy == StrPM) {
                //L_AC (single) is launched by Tour Manager (via L_AC Mod) -
                //not to allow changes in terms of number of cabinets in this LAC (single).
                //This can be changed in future.
                _nBoxNum = 0;
                tbBoxNumA.Text = "0"; 
                tbBoxNum.Text = "0"; 
            } else {
                //L_AC (single) is launched from its menu -
                //to allow changes in terms of number of cabinets in this LAC (single).
                _bCheckBoxes = false; 
                for (int i = 0; i < _nBoxNum; i++) {
                    SetBoxType(i, BoxTypes.VTX_V25, true);
                }
                _bCheckBoxes = true; 
            }
            grbRevTopFr.Enabled = false;

            // Both arguments are equal, so TabInit takes neither its add loop nor its removal loop
            // (the removal loop starts at one below boxNum). It only refreshes the existing boxes,
            // clears slots from boxNum to 23 and rechecks the angles.
            TabInit(_nBoxNum, _nBoxNum);

            _horDist = 5;
            _verDist = 40;

            _horDistBot = 5;
            _verDistBot = Fmin;

            tbHorDist.Text = _nUnits == 1 ? _horDist.ToString() : _horDist.ToString(Form01);
            tbVerDist.Text = _nUnits == 1 ? _verDist.ToString() : _verDist.ToString(Form01);

            PlaneCoords[0, 0] = 30f;
            PlaneCoords[0, 1] = 90f;
            PlaneCoords[0, 2] = 10f;
            PlaneCoords[0, 3] = 15f;

            tbPlArr[0, 0].Text = PlaneCoords[0, 0].ToString();
            tbPlArr[0, 1].Text = PlaneCoords[0, 1].ToString();
            tbPlArr[0, 2].Text = PlaneCoords[0, 2].ToString();
            tbPlArr[0, 3].Text = PlaneCoords[0, 3].ToString();

            // The center is the midpoint of each coordinate pair: ((30 - 90) / 2) + 90 = 60 for X
            // and ((10 - 15) / 2) + 15 = 12.5 for Y.
            CntrPlX[0] = ((PlaneCoords[0, 0] - PlaneCoords[0, 1]) / 2) + PlaneCoords[0, 1];
            CntrPlY[0] = ((PlaneCoords[0, 2] - PlaneCoords[0, 3]) / 2) + PlaneCoords[0, 3];


            // The four frequency combos share the same 27 strings from _frequency and are refilled
            // only when the item count differs from 27, so a repeated reset keeps the existing
            // items.
            if (cbFreq1.Items.Count != 27) {
                cbFreq1.Items.Clear(); cbFreq2.Items.Clear(); cbFreq3.Items.Clear(); cbFreq4.Items.Clear();
                for (int i = 0; i < 27; i++) {
                    string st1 = _frequency[i].ToString();
                    cbFreq1.Items.Add(st1); cbFreq2.Items.Add(st1); cbFreq3.Items.Add(st1); cbFreq4.Items.Add(st1);
                }
            }

            //Values for frequency from frequencies array - 63 Hz, 125, 250, 500, 1000, 2000, 4000 etc
            cbFreq1.SelectedIndex = 16;
            cbFreq2.SelectedIndex = 19;
            cbFreq3.SelectedIndex = 22;
            cbFreq4.SelectedIndex = 25;

            chbFreq1.Checked = true;

            // These indices feed the sub and top frequency combos with an offset of 4. In the
            // non-StrPM branch, cbFreqSub gets index 13 and cbFreqTop gets index 4. In StrPM mode
            // both combos go to index 0 and both indices become 5.
            iFrSub = 9;//500 Hz
            iFrTop = 0;
            iFrSub0 = 10;
            iFrTop0 = 10;

            if (LAC_OpensBy == StrPM) {
                //L_AC (single) is launched by Tour Manager - L_AC Mod
                cbFreqSub.SelectedIndex = 0;
                cbFreqTop.SelectedIndex = 0;
                _topMode = (string)cbFreqTop.SelectedItem;
                _subMode = (string)cbFreqSub.SelectedItem;
                iFrSub0 = 0;
                iFrTop0 = 0;
                iFrSub = 5;
                iFrTop = 5;
                _clusterType = ClusterTypePM;
                // The combo index is the enum's integer value minus one; for example, a
                // ClusterTypePM with value 1 selects the first item.
                cbClusterType.SelectedIndex = (int)_clusterType - 1;
            } else {
                cbFreqSub.SelectedIndex = iFrSub + 4;
                cbFreqTop.SelectedIndex = iFrTop + 4;
                _topMode = (string)cbFreqTop.SelectedItem;
                _subMode = (string)cbFreqSub.SelectedItem;
            }

            if (_clusterType == ClusterType.Flown) {
                cbFrameTop.Enabled = true;
                cbFrameBot.Enabled = true;
            }

            // Six display flags are cleared, and each of the six slots gets its own fixed drawing
            // color.
            for (int i = 0; i < 6; i++) {
                _bFR[i] = false;
            }

            clrFR[0] = Color.Red;
            clrFR[1] = Color.Blue;
            clrFR[2] = Color.Green;
            clrFR[3] = Color.Magenta;
            clrFR[4] = Color.Cyan;
            clrFR[5] = Color.Gray;

            // User settings are read only after the control changes above. bFileChange returns to
            // false here, and FileName is emptied for the untitled project.
            nDefUnits = Properties.Settings.Default.nDefUnits;
            _bSnapGrid = Properties.Settings.Default.bSnapGrid;
            SnapSize = Properties.Settings.Default.SnapSize;
            nIsoMode = Properties.Settings.Default.nIsoMode;
            bRaysSh = Properties.Settings.Default.bRaysSh;
            bShowErr = Properties.Settings.Default.bShowErr;
            bUpdates = Properties.Settings.Default.bUpdates;
            bUseParamEQ = Properties.Settings.Default.bUseParamEQ;
            bUseGroupMsgs = Properties.Settings.Default.bUseGroupMsgs;
            bAutoUpdate = Properties.Settings.Default.bAutoUpdate;
            bFileChange = false;
            FileName = "";
            // The title includes strTM_ArrayName in brackets only in StrPM mode and only when that
            // name is non-empty.
            if (LAC_OpensBy == StrPM) {
                //L_AC (single) is launched by Tour Manager - L_AC Mod
                if (!string.IsNullOrEmpty(strTM_ArrayName)) {
                    this.Text = "DRADETIA Line Array Calculator II    [" + strTM_ArrayName + "] - Untitled";
                } else {
                    this.Text = "DRADETIA Line Array Calculator II - Untitled";
                }
            } else {
                this.Text = "DRADETIA Line Array Calculator II - Untitled";
            }
            // Resets all 24 box slots. Bold labels get a new Font in Regular style. Attenuation
            // and delay values go to zero, polarity and orientation go to true, and the edit text
            // goes to "0". All 27 EQ values and the 8 group entries with their 27 flags are
            // cleared. Any EQ button whose back color is not the system default gets its colors
            // restored and its label set to the 1-based slot number.
            colGroups.Clear();
            for (int i = 0; i < 24; i++) {
                bGrNum[i] = false;
                if (lblBoxA_Arr[i].Font.Style == FontStyle.Bold) {
                    lblBoxA_Arr[i].Font = new Font(lblBoxA_Arr[i].Font, FontStyle.Regular);
                }
                if (lblBoxM_Arr[i].Font.Style == FontStyle.Bold) {
                    lblBoxM_Arr[i].Font = new Font(lblBoxM_Arr[i].Font, FontStyle.Regular);
                }
                _bdat.Att[i] = 0f;
                _bdat.Del[i] = 0f;
                _bdat.DelDisp[i] = 0f;
                _bdat.bPolarity[i] = true;
                _bdat.bOrientation[i] = true;
                _tbBoxAttEdArr[i].Text = "0";
                for (int fr = 0; fr < 27; fr++) {
                    nEqAttFr[i, fr] = 0;
                }
                for (int g = 0; g < 8; g++) {
                    _nEqSlGroup[i, g].bGroup = false ;
                    for (int n = 0; n < 27; n++) {
                        _nEqSlGroup[i, g].bSlNum[n] = false ;  
                    }
                }
                vsbBoxAttArr[i].Enabled = true;
                _tbBoxAttEdArr[i].Enabled = true;
                if (btnBoxEQ_Arr[i].BackColor != SystemColors.Control) {
                    btnBoxEQ_Arr[i].BackColor = SystemColors.Control;
                    btnBoxEQ_Arr[i].ForeColor = SystemColors.ControlText;
                    lblBoxA_Arr[i].Text = (i + 1).ToString();
                    lblBoxA_Arr[i].ForeColor = SystemColors.ControlText;
                }
            }
            ErrMessage = "";
            bRecalc = true;
            // A default unit other than 1 replaces the feet radio buttons checked earlier with the
            // metric ones.
            if (nDefUnits != 1) {
                rbMKgM.Checked = true;
                rbMKg.Checked = true;
                rbFtLbM.Checked = false;
                rbFtLb.Checked = false;
            }
            if (LAC_OpensBy == StrPM && !bCalcNow) {
                bRecalc = false; //This statement stops couple time recalc (Load Project)
                //- i.e. instead one Frame at end of TestModus, two Frames are called
                //by ProjectInit and then by TabInit inside ProjectInit. 
            }

            //Boxes
            if (_nBoxNum > 0) {
                BoxesInit();
            }

            panelText.Refresh();
            panelGroup.Refresh();
            panelGroupM.Refresh();
        }
        #endregion ========= Project Init ======================================================

        #region ========= TabInit - basic AC initialization for Single (without Tour Manager) ==============      
        /// <summary>
        /// Syncs the per-box controls with a change of box count from nBoxNum0 to boxNum; a boxNum
        /// smaller than nBoxNum0 means removal. bRecalc is saved in bR and held false throughout.
        /// At the end it is set back to true only if it was true on entry.
        /// </summary>
        private void TabInit(int nBoxNum0, int boxNum) {
            //nBoxNum0 - number of boxes in current project (LAC last state),
            //boxNum - number of added boxes (zero if Remove)
            tbBoxNum.Text = boxNum.ToString(CultureInfo.InvariantCulture); tbBoxNumA.Text = tbBoxNum.Text;

            tbSA1.Text = SA1.ToString(Form01);
            tbSA1A.Text = tbSA1.Text;

            bool   bR = bRecalc;//for boxes remove
            bRecalc = false;

            int    nW = 0;
            BoxTypes bt = BoxTypes.VTX_V25;

            // For GSoE, the default type and its combo item index nW come from GetItemNum. Box
            // combos from slot 1 up are enabled only when the first box type is one of the three
            // listed types; otherwise all of them are disabled. None of the loops here touch slot
            // 0's combo.
            if (_clusterType == ClusterType.GSoE) {
                bt = BoxTypes.VT4880; 
                nW = GetItemNum(bt);//Type for GSOE: Scenario: topBox != VT4880(A)  and add or remove top box.

                    if (_dataTM[0] == BoxTypes.VTX_S28 || _dataTM[0] == BoxTypes.VT4880 ||
                        _dataTM[0] == BoxTypes.VT4880A) {
                        if (LAC_OpensBy == StrPM) {
                            //L_AC (single) is launched by Tour Manager - L_AC Mod
                            for (int i = 1; i < 24; i++) {
                                cbBoxArr[i].Enabled = !_bTMIsBoxTypeFixed;
                                cbBoxArrA[i].Enabled = !_bTMIsBoxTypeFixed;
                            }
                        } else {
                            for (int i = 1; i < 24; i++) {
                                cbBoxArr[i].Enabled = true;
                                cbBoxArrA[i].Enabled = true;
                            }
                        }
                    } else {//SUB (not VT4880) means not STACK cluster type ('GSOE')
                            //no opportunity to choose box type.
                        for (int i = 1; i < 24; i++) {
                            cbBoxArr[i].Enabled = false;
                            cbBoxArrA[i].Enabled = false;
                        }
                    }
            } else {//GSOE or NOT
                // For the other cluster types, slots 1 to 23 are always enabled from the menu; in
                // StrPM mode they are enabled unless _bTMIsBoxTypeFixed is set.
                if (LAC_OpensBy == StrPM) {
                    //L_AC (single) is launched by Tour Manager - L_AC Mod
                    for (int i = 1; i < 24; i++) {
                        cbBoxArr[i].Enabled = !_bTMIsBoxTypeFixed;
                        cbBoxArrA[i].Enabled = !_bTMIsBoxTypeFixed;
                    }
                } else {
                    for (int i = 1; i < 24; i++) {
                        cbBoxArr[i].Enabled = true;
                        cbBoxArrA[i].Enabled = true;
                    }
                }
            }
            // When polarity or orientation is fixed, its radio button is disabled. Otherwise it
            // follows bSub for GSoE and bSubFR for the other types. If the orientation button is
            // checked but ends up unavailable, rbAtt is checked instead, so the view never stays
            // on a disabled mode.
            if (bPM_IsPolarityFixed) {
                rbPolar.Enabled = false;
            } else {
                rbPolar.Enabled = _clusterType == ClusterType.GSoE ? bSub : bSubFR;
            }
            if (bPM_IsOrientationFixed) {
                rbFR.Enabled = false;
                if (rbFR.Checked) {
                    rbAtt.Checked = true;
                }
            } else {
                rbFR.Enabled = _clusterType == ClusterType.GSoE ? bSub : bSubFR;
                if (rbFR.Checked && !rbFR.Enabled) {
                    rbAtt.Checked = true;
                }
            }

            // bClItem stays null unless boxes are being added. When it is set, its text overwrites
            // item nW in each new box's combos before the type is set.
            string bClItem = null;

            // For an empty project only slot 0 is handled. If its combo has no selection, it gets
            // type bt, and both _dataTM and dataTMprev record that type.
            if (nBoxNum0 == 0) {
                btnBoxEQ_Arr[0].Enabled = !bTM_IsEQFixed;
                if (cbBoxArr[0].SelectedIndex == -1) {
                    //new project or New LAC from Tour Manager when no BOXES in Tour Manager project
                    SetBoxType(0, bt, false);
                    CBBoxChanged(0, cbBoxArr);
                    _dataTM[0] = bt; dataTMprev[0] = bt;
                }
            } else {
                // For an existing project, bt starts as the first box type. When adding, it
                // becomes the last existing box's type, and nW becomes that box's combo index,
                // replacing the GetItemNum value. New boxes copy both further down.
                bt = _dataTM[0];
                if (boxNum > nBoxNum0) { //adding box to existing project/new box from Tour Manager
                    nW = cbBoxArr[nBoxNum0 - 1].SelectedIndex;
                    bClItem = (string)cbBoxArr[nBoxNum0 - 1].SelectedItem;
                    bt = _dataTM[nBoxNum0 - 1];  //type of current Last box
                    // New boxes get their polarity from the last existing box. If it is not a top
                    // box and _subMode is "X", the new boxes are negative; otherwise they are
                    // positive. Example: growing from 3 to 5 boxes under "X" sets slots 3 and 4 to
                    // false.
                    for (int i = nBoxNum0; i < boxNum; i++) {
                        if (!IsTopBox(bt)) {
                            if (_subMode == "X") {
                                _bdat.bPolarity[i] = false;
                            } else {
                                _bdat.bPolarity[i] = true;
                            }
                        } else {
                            _bdat.bPolarity[i] = true;//for GSOE new Top box (strange condition)
                        }
                    }

                    // In the polarity view the new rows show "+" or "-", and rows after a top box
                    // always show "+".
                    if (rbPolar.Checked) {
                        for (int i = nBoxNum0; i < boxNum; i++) {
                            if (!IsTopBox(bt)) {
                                _tbBoxAttEdArr[i].Text = _bdat.bPolarity[i] ? "+" : "-";
                            } else {
                                _tbBoxAttEdArr[i].Text = "+";
                            }
                        }
                    } else if (rbFR.Checked) {
                        // In the orientation view, a new box's angle controls are enabled only
                        // when both it and the box above have bOrientation true. Slot 0 has no box
                        // above and is skipped. The box below is enabled when the current box is
                        // true and the box below is also true. It is disabled whenever the current
                        // box is false.
                        for (int i = nBoxNum0; i < boxNum; i++) {
                            if (_bdat.bOrientation[i]) {
                                if (i > 0) {
                                    if (_bdat.bOrientation[i - 1]) {
                                        tbSA_Arr[i].Enabled = true;
                                        tbSA_ArrA[i].Enabled = true;
                                        vsbSA_Arr[i].Enabled = true;
                                        vsbSA_ArrA[i].Enabled = true;
                                    } else {
                                        tbSA_Arr[i].Enabled = false;
                                        tbSA_ArrA[i].Enabled = false;
                                        vsbSA_Arr[i].Enabled = false;
                                        vsbSA_ArrA[i].Enabled = false;
                                    }
                                }
                                if (i < boxNum - 1) {
                                    if (_bdat.bOrientation[i + 1]) {
                                        tbSA_Arr[i + 1].Enabled = true;
                                        tbSA_ArrA[i + 1].Enabled = true;
                                        vsbSA_Arr[i + 1].Enabled = true;
                                        vsbSA_ArrA[i + 1].Enabled = true;
                                    }
                                }
                            } else {
                                if (i > 0) {
                                    tbSA_Arr[i].Enabled = false;
                                    tbSA_ArrA[i].Enabled = false;
                                    vsbSA_Arr[i].Enabled = false;
                                    vsbSA_ArrA[i].Enabled = false;
                                }
                                if (i < boxNum - 1) {
                                    tbSA_Arr[i + 1].Enabled = false;
                                    tbSA_ArrA[i + 1].Enabled = false;
                                    vsbSA_Arr[i + 1].Enabled = false;
                                    vsbSA_ArrA[i + 1].Enabled = false;
                                }
                            }
                        }
                    }
                } else { //removing box
                    // Removal walks down from the old last slot to boxNum and resets only the
                    // value of the checked view. Example: going from 5 boxes to 3 resets slots 4
                    // and then 3. The delay view also re-enables the row unless _bTMIsDelayFixed
                    // is set, and the polarity view always re-enables it.
                    for (int i = nBoxNum0 - 1; i >= boxNum; i--) {
                        if (rbAtt.Checked) {
                            _bdat.Att[i] = 0;
                            _tbBoxAttEdArr[i].Text = "0"; 
                        } else if (rbDel.Checked) {
                            _bdat.Del[i] = 0;
                            _bdat.DelDisp[i] = 0;
                            _tbBoxAttEdArr[i].Text = "0";
                            if (!_bTMIsDelayFixed) {
                                _tbBoxAttEdArr[i].Enabled = true;
                                vsbBoxAttArr[i].Enabled = true;
                            }
                        } else if (rbPolar.Checked) {
                            _bdat.bPolarity[i] = true;
                            _tbBoxAttEdArr[i].Text = "+"; 
                            _tbBoxAttEdArr[i].Enabled = true; 
                            vsbBoxAttArr[i].Enabled = true; 
                        }
                    }
                }

                // For flown clusters, the bottom frame list is rebuilt only when the first and
                // last box types form one of the two listed pairs. The item-count and entry checks
                // skip rebuilding when the list already has the wanted layout, so the current
                // selection is kept.
                if (_clusterType == ClusterType.Flown) {
                    if (((_dataTM[0] == BoxTypes.VTX_V25_CS || _dataTM[0] == BoxTypes.VTX_S28) &&
                        _dataTM[boxNum - 1] == BoxTypes.VTX_V25_CS) ||
                        ((_dataTM[0] == BoxTypes.VTX_V25_II_CS || _dataTM[0] == BoxTypes.VTX_S28) &&
                        _dataTM[boxNum - 1] == BoxTypes.VTX_V25_II_CS)) {
                        // For this first box type, the list has two entries when rbRevTopFrNo is
                        // checked, selected by RiggingBot, and a single entry otherwise. The other
                        // first-box types get three entries with the last one selected.
                        if (_dataTM[0] == BoxTypes.VTX_V25_II_CS) {//as soon as no [Rev Top Box Frames (par. 6.10.1)] in _V25_II
                            if (rbRevTopFrNo.Checked) {
                                if (cbFrameBot.Items.Count != 2 ||
                                    (string)cbFrameBot.Items[0] != FramesOptions[15]) {
                                    cbFrameBot.Items.Clear();
                                    cbFrameBot.Items.Add(FramesOptions[15]);
                                    cbFrameBot.Items.Add(FramesOptions[17]);
                                    if (RiggingBot == Rigging.VTX_V25_PB) {
                                        cbFrameBot.SelectedIndex = 0;
                                    } else {
                                        cbFrameBot.SelectedIndex = 1;
                                    }
                                }
                            } else {
                                if (cbFrameBot.Items.Count != 1 ||
                                    (string)cbFrameBot.Items[0] != FramesOptions[15]) {//!= FR V25-II)
                                    cbFrameBot.Items.Clear();
                                    cbFrameBot.Items.Add(FramesOptions[15]);
                                    cbFrameBot.SelectedIndex = 0;
                                }
                            }
                        } else {//_V25 - or _S28 - has not FramesOptions[16] - can be chosen by user
                            if (cbFrameBot.Items.Count != 3 ||
                                (string)cbFrameBot.Items[1] != FramesOptions[15]) {
                                cbFrameBot.Items.Clear();
                                cbFrameBot.Items.Add(FramesOptions[0]);
                                cbFrameBot.Items.Add(FramesOptions[15]);
                                cbFrameBot.Items.Add(FramesOptions[17]);
                                cbFrameBot.SelectedIndex = 2;
                            }
                        }
                    }
                }
            }

            // When bt is a top box, new boxes inherit the delay of the old last box, or 0 when
            // there were none. In the delay view it is shown with format "0" for zero and Form03
            // otherwise.
            bool bSUB = !IsTopBox(bt);
            float delBot = 0;
            if (!bSUB) {
                delBot = nBoxNum0 > 0 ? _bdat.Del[nBoxNum0 - 1] : 0;
            }
            _bShowError = false;
            btnBoxEQ_Arr[0].Enabled = !bTM_IsEQFixed;
            // SetAngle runs for every present box from slot 1, with its type and the type of the
            // box above. A combo without a selection marks a new box. _bShowError stays false for
            // every new box except the last, which gets it set true before its CBBoxChanged call;
            // it is set true again after the loop.
            for (int i = 1; i < boxNum; i++) {
                BoxTypes TMi = _dataTM[i];
                BoxTypes TMi1 = _dataTM[i - 1];
                SetAngle(i, TMi, TMi1, true);
                btnBoxEQ_Arr[i].Enabled = !bTM_IsEQFixed;
                if (cbBoxArr[i].SelectedIndex == -1) {
                    //i - new box
                    if (bClItem != null) {
                        cbBoxArr[i].Items[nW] = bClItem;
                        cbBoxArrA[i].Items[nW] = bClItem;
                    }
                    SetBoxType(i, bt, false);
                    _dataTM[i] = bt; dataTMprev[i] = bt;
                    if (i == boxNum - 1) {
                        _bShowError = true;
                    }
                    CBBoxChanged(i, cbBoxArr);
                    if (!bSUB) {
                        _bdat.Del[i] = delBot;
                        if (rbDel.Checked) {
                            _tbBoxAttEdArr[i].Text = delBot.ToString(delBot == 0 ? "0" : Form03);
                        }
                    }
                }
            }
            _bShowError = true;
            FRcheck();
            // Slots from boxNum to 23 are emptied: angle "0", no combo selection, types None and
            // EQ disabled. From slot 2 on, RemoveFrame(i - 1) also runs. Example: with boxNum 3,
            // slots 3 to 23 are cleared and RemoveFrame runs for 2 to 22.
            for (int i = boxNum; i < 24; i++) {//to remove SAs and Boxes on plot
                tbSA_Arr[i].Text = "0";
                cbBoxArr[i].SelectedIndex = -1;
                cbBoxArrA[i].SelectedIndex = -1;
                _dataTM[i] = BoxTypes.None;
                dataTMprev[i] = BoxTypes.None;
                tbSA_ArrA[i].Text = tbSA_Arr[i].Text;
                tbSA_ArrA[i].Enabled = true;
                tbSA_Arr[i].Enabled = true;
                btnBoxEQ_Arr[i].Enabled = false;
                if (i > 1) {
                    RemoveFrame(i - 1);
                    vsbSA_Arr[i].Enabled = true;
                    vsbSA_ArrA[i].Enabled = true;
                    bAdaptVisible[i] = false;
                }
            }
            // After any removal, CheckEnableAngle rechecks each remaining box, and tbSA1A is then
            // copied from tbSA1 again.
            for (int i = 0; i < boxNum; i++) {//RSA check - in cause of Box(es) remove
                CheckEnableAngle(i);
            } tbSA1A.Text = tbSA1.Text;
            if (bR) {
                bRecalc = true;
            }
        }
        /// <summary>
        /// Maps a box type to its item index in the box combos; adapter variants of one model share
        /// one index. Types not listed, including None, return 0, the same index as the first case.
        /// </summary>
        private int GetItemNum(BoxTypes bt) {
            switch (bt) {
                case BoxTypes.VTX_V25_II_CS:
                    return 0;
                case BoxTypes.VTX_V25_II:
                    return 1;
                case BoxTypes.VTX_V25_CS:
                    return 2;
                case BoxTypes.VTX_V25:
                    return 3;
                case BoxTypes.VTX_V20:
                    return 4;
                case BoxTypes.VTX_S28:
                    return 5;
                case BoxTypes.VTX_G28:
                    return 6;
                case BoxTypes.VTX_S25:
                    return 7;
                case BoxTypes.VT4889:
                    return 8;
                case BoxTypes.VT4889_1:
                    return 9;
                case BoxTypes.VT4889ADP_AN:
                case BoxTypes.VT4889ADP_CN:
                case BoxTypes.VT4889ADP_DA:
                    return 10;
                case BoxTypes.VT4888:
                    return 11;
                case BoxTypes.VT4888DP_AN:
                case BoxTypes.VT4888DP_CN:
                case BoxTypes.VT4888DP_DA:
                    return 12;
                case BoxTypes.VT4887:
                    return 13;
                case BoxTypes.VT4887A:
                    return 14;
                case BoxTypes.VT4887ADP_AN:
                case BoxTypes.VT4887ADP_CN:
                case BoxTypes.VT4887ADP_DA:
                    return 15;
                case BoxTypes.VT4886:
                    return 16;
                case BoxTypes.VT4880:
                    return 17;
                case BoxTypes.VT4880A:
                    return 18;
                case BoxTypes.VT4880ADP_AN:
                case BoxTypes.VT4880ADP_CN:
                case BoxTypes.VT4880ADP_DA:
                    return 19;
                case BoxTypes.VT4882:
                    return 20;
                case BoxTypes.VT4882DP_AN:
                case BoxTypes.VT4882DP_CN:
                case BoxTypes.VT4882DP_DA:
                    return 21;
                case BoxTypes.VT4881A:
                    return 22;
                case BoxTypes.VT4881ADP_AN:
                case BoxTypes.VT4881ADP_CN:
                case BoxTypes.VT4881ADP_DA:
                    return 23;
                case BoxTypes.VT4883:
                    return 24;
                default:
                    return 0;
            }
        }
        #endregion ========= TabInit - basic AC initialization for Single (without Tour Manager) ============

        #region ========= Array plot ==========================================================
        /// <summary>
        /// Draws only when bRecalc is set and boxes exist. Hgr and Wgr are pixels per plot unit,
        /// using _ysc and _xsc in feet and _ysc2 and _xsc2 otherwise. Example: a 480-pixel panel
        /// with a scale of 24 gives Hgr 20, so a point 6 units below _ymaxPl is drawn at y = 120.
        /// </summary>
        private void panelPlotA_Paint(object sender, PaintEventArgs e) {
            if (bRecalc && _nBoxNum != 0) {
                int            hPanel = panelPlotA.Height;
                int            wPanel = panelPlotA.Width;

                if (UnitsFeet) {
                    Hgr = hPanel / _ysc;
                    Wgr = wPanel / _xsc;
                } else {
                    Hgr = hPanel / _ysc2;
                    Wgr = wPanel / _xsc2;
                }
                Graphics       g = e.Graphics;

                // When bClipboard is set, the same plot plus axis labels and error text is
                // recorded into an EmfPlusDual metafile created on the panel's device context. The
                // device context is released before drawing into the metafile. If creating the
                // metafile throws, the message is shown and painting ends for this call.
                if (bClipboard) {
                    IntPtr         hdc = e.Graphics.GetHdc();
                    try {
                        mf = new Metafile(hdc, EmfType.EmfPlusDual);
                    }
                    catch (Exception ex) {
                        MessageBox.Show(ex.Message);
                        return;
                    }
                    e.Graphics.ReleaseHdc(hdc);
                    Graphics g1    = Graphics.FromImage(mf);
                    DrawGridArray(g1);
                    using (Pen gridPen = new Pen(Color.Black)) {
                        gridPen.Width = 0.5f;
                        g1.DrawRectangle(gridPen, 0, 0,
                            panelPlotA.Width, panelPlotA.Height);
                    }
                    DrawArrayBoxes(g1);

                    // Axis labels have no format in feet or when the step is 1 or 2; otherwise
                    // they use Form01.
                    StringFormat sf = new StringFormat();
                    string       st;
                    if (UnitsFeet) {
                        st = "";
                    } else {
                        if (_stepGr == 1f || _stepGr == 2f) {
                            st = "";
                        } else {
                            st = Form01;
                        }
                    }
                    int          yPanel = panelPlotA.Height;
                    using (Font scaleFont = new Font("Arial", _nFRsize)) {
                        float    hFont = scaleFont.GetHeight(g1);
                        float    hF = hFont / 2;
                        sf.Alignment = StringAlignment.Far;
                        int      counter;
                        float    y0, x0;
                        float    xx = -hFont / 4;
                        // Positive Y labels start one step up and stop once the next value reaches
                        // _ymaxPl. Zero and the negative labels continue until the value drops
                        // below _yminPl. With the defaults 3, -21 and step 3, this draws "3" and
                        // then 0 down to -21, eight labels in all. They are right-aligned so they
                        // end just left of x = 0.
                        if (_ymaxPl >= _stepGr) {//выше ноля
                            float y1 = _stepGr;
                            counter = 1;
                            while (true) {
                                y0 = (_ymaxPl - y1) * Hgr + 0;
                                g1.DrawString((_stepGr * counter).ToString(st), scaleFont,
                                    Brushes.Black, xx, y0 - hF, sf);
                                y1 += _stepGr;
                                if (y1 >= _ymaxPl) {
                                    break;
                                }
                                counter++;
                            }
                        }
                        float y2 = 0;
                        counter = 0;
                        while (true) {
                            y0 = (_ymaxPl - y2) * Hgr + 0;
                            g1.DrawString((-_stepGr * counter).ToString(st), scaleFont,
                                Brushes.Black, xx, y0 - hF, sf);
                            y2 -= _stepGr;
                            if (y2 < _yminPl) {
                                break;
                            }
                            counter++;
                        }
                        // X labels are centered under their grid positions, just below the panel
                        // height, and follow the same loop pattern against _xminPl and _xmaxPl.
                        sf.Alignment = StringAlignment.Center;
                        float yShift = yPanel + hFont / 4;
                        if (_xmaxPl >= _stepGr) {
                            float x1 = _stepGr;
                            counter = 1;
                            while (true) {
                                x0 = (x1 - _xminPl) * Wgr + 0;
                                g1.DrawString((_stepGr * counter).ToString(st), scaleFont, Brushes.Black, x0,
                                    yShift, sf);
                                x1 += _stepGr;
                                if (x1 >= _xmaxPl) {
                                    break;
                                }
                                counter++;
                            }
                        }
                        float x2 = 0;
                        counter = 0;
                        while (true) {
                            x0 = (x2 - _xminPl) * Wgr + 0;
                            g1.DrawString((-_stepGr * counter).ToString(st), scaleFont, Brushes.Black, x0,
                                yShift, sf);
                            x2 -= _stepGr;
                            if (x2 < _xminPl) {
                                break;
                            }
                            counter++;
                        }
                    }
                    // For GSoE, the stored error state is cleared before drawing. A Tour Manager
                    // error replaces the message, and a group error takes priority when both are
                    // set. Any remaining text triggers DataChanged and is drawn in bold red near
                    // the top.
                    if (_clusterType == ClusterType.GSoE) {
                        ErrMessage = "";
                        bBoxError = false;
                        bErr86 = false;
                        bErr83 = false;
                    }
                    if (_bTourMgrError) {
                        ErrMessage = strTourMgrError;
                    }
                    if (_bTourMgrGroupError) {
                        ErrMessage = strTourMgrGroupError;
                    }
                    if (ErrMessage.Length > 0) {
                        DataChanged();
                        using (Font errFont = new Font("Arial", _nErrMessFntSize, FontStyle.Bold)) {
                            sf.Alignment = StringAlignment.Center;
                            g1.DrawString(ErrMessage, errFont, Brushes.Red,
                                new PointF(panelPlotA.Location.X + panelPlotA.Width / 2, 2), sf);
                        }
                    }
                    // The metafile Graphics is disposed before the helper puts the metafile on the
                    // clipboard. The flag is then cleared and the metafile disposed, and the
                    // normal on-screen drawing follows in either case.
                    g1.Dispose();
                    ClipboardMetafileHelper.PutEnhMetafileOnClipboard(this.Handle, mf);
                    bClipboard = false;
                    mf.Dispose();
                }
                DrawGridArray(g);
                DrawArrayBoxes(g);
            }
        }
        #endregion ========== Array plot ======================================================
    }
}
