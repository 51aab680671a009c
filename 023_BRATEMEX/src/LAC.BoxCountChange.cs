/*
 * Responds to a change in the number of boxes in the array and loads per-box geometry and rigging
 * data. NumBoxChange parses the entered count and enforces the ground-stack and range limits. It
 * then resizes the tabs, clears removed slots and rebuilds the boxes through FrameTypeChanged,
 * BoxesInit, CalcSA1 and Recalculate before calling DataChanged. SetData copies one model's
 * dimensions and weights from _data into the per-slot arrays, converting units. SetGSang and
 * SetGSangV25 turn a requested total array angle into SA1, and the AcousticRestart methods
 * snapshot geometry, clear the cached-result flags and rerun the selected mapping calculation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.ServiceModel.Security;
using System.Xml.Serialization;
using System.Net.Mail;
using Microsoft.Win32;
using System.Collections.ObjectModel;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using BRATEMEX.Properties;
using System.Linq;
using System.Windows.Forms.VisualStyles;

namespace BRATEMEX
{
    public partial class LAC : Form
    {
        /// <summary>
        /// Compared with StrPM ("PM"); when they match, a count of zero is accepted, NumBoxChange
        /// can return before recalculating, and it enables btnOK and raises NumBoxReset.
        /// </summary>
        public string LAC_OpensBy;

        /// <summary>
        /// While true, NumBoxChange does not raise NumBoxReset after a count change in PM mode.
        /// </summary>
        private bool _bOpenProj;

        /// <summary>
        /// AcousticRestart copies these current distances into _horDist0 and _verDist0 before
        /// calling DLLInit.
        /// </summary>
        private float _horDist;
        private float _verDist;
        private float _horDist0;
        private float _verDist0;

        /// <summary>
        /// Its bOrientation flags set the sign each box angle carries when SetGSang and SetGSangV25
        /// sum the angles.
        /// </summary>
        private DataBoxes _bdat;

        /// <summary>
        /// In PM mode, while this is false, NumBoxChange stops after refreshing the labels and
        /// skips slot clearing and recalculation.
        /// </summary>
        private bool bCalcNow;
        /// <summary>
        /// Fixed-point format with one decimal place, used every time SA1 is written to tbSA1.
        /// </summary>
        private readonly string Form01 = "F01";

        #region Global

        //box angles


        private int[] SA_Arr;
        /// <summary>
        /// SA_Arr and SA_deg hold per-slot angles; NumBoxChange zeroes both for slots removed by a
        /// smaller count.
        /// </summary>
        private float[] SA_deg;

        /// <summary>
        /// SetGSangV25 keeps GSFrAng between GSFrAngMin and GSFrAngMax, or at the leftover angle
        /// when the request fits.
        /// </summary>
        private float GSFrAng;
        private float GSFrAngMax;
        private float GSFrAngMin;
        /// <summary>
        /// Text from these boxes is copied into lblBoxAngles for each active slot.
        /// </summary>
        private TextBox[] tbSA_Arr;
        /// <summary>
        /// When a removed box leaves a group, its label goes back to its 1-based box number with
        /// default colours.
        /// </summary>
        private Label[] lblBoxA_Arr;
        /// <summary>
        /// Text from these boxes is copied into lblBoxLabels for each active slot.
        /// </summary>
        private readonly TextBox[] _tbBoxAttEdArr;
        private Button[] btnBoxEQ_Arr;

        //formulas constants

        //data box global
        private bool _b86;
        /// <summary>
        /// Together with _b86, set true when any active slot holds the matching box type;
        /// recomputed from false at the end of every full NumBoxChange.
        /// </summary>
        private bool _b87;
        private bool _b87A;

        private TabControl tabCntrMain;
        private TabPage tabArrayConf;
        private TextBox tbSA1;
        private HScrollBar sbSA1;
        private Label lblProjectAdv;
        private DoubleBufferPanel panelTextA;
        private TabPage tabMapping;
        private DoubleBufferPanel panelRoom;
        private RadioButton rbColMap;
        private RadioButton rbSPL1;
        private RadioButton rbISO;
        private TextBox tbSA1A;
        private DoubleBufferPanel panelGroupM;
        private DoubleBufferPanel panelGroup;
        private Button btnOK;
        private ComboBox cbClusterType;

        #endregion

        #region Rigging

        /// <summary>
        /// Per-slot arrays indexed by box position and filled by SetData from the model in that
        /// slot.
        /// </summary>
        private readonly float[] BoxWeight;

        //pictures measurements
        private readonly float[] HeightBox;

        /// <summary>
        /// Lengths read by SetData and divided by M2Ft when UnitsFeet is false.
        /// </summary>
        private readonly float[] BoxDepth;
        private readonly float[] AFFrameHeight;
        private readonly float[] AFFrameDepth;
        private readonly float[] AFFrameCG;
        private readonly float[] AFFrameOffset;
        private readonly float[] SFFrameHeight;
        private readonly float[] SFFrameDepth;
        private readonly float[] SFFrameCG;
        private readonly float[] SFframeRearHole;
        /// <summary>
        /// Single values rather than per slot, so each SetData call for a model other than 20 or 21
        /// overwrites them.
        /// </summary>
        private float _aFframeRearHole86;
        private float _sFframeRearHole86;

        /// <summary>
        /// Read from _data on every SetData call, so they are the same whichever slot was loaded
        /// last.
        /// </summary>
        private float AF_I_FrameHeight;
        private float AF_I_FrameDepth;
        private float AF_I_FrameCG;
        private float AF_T_FrameCG;

        /// <summary>
        /// CGAngleRad is atan(CGHeight / CGDepth); for example, height 1 and depth 2 give about
        /// 0.4636 rad, or about 26.57 degrees after the RadDeg factor.
        /// </summary>
        private readonly float[] CGDepth;
        private readonly float[] CGHeight;
        private readonly float[] CGAngleRad;
        private float[] CGAngleDeg;

        /// <summary>
        /// Taken only from slot 0 when that slot is not VTX_V20 or VTX_S25, and divided by M2Ft
        /// when _nUnits is 2.
        /// </summary>
        private float RevAFFrameOffset;
        private float RevSFFrameOffset;
        private float[] RevAFFrameCG;

        //weights

        private float[] ArrayFrameWeight;

        /// <summary>
        /// SetData leaves these frame weights unchanged for models 20 and 21.
        /// </summary>
        private float[] SmallFrameWeight;
        /// <summary>
        /// BothAFSF is array-frame plus small-frame weight, and BothSFSF is twice the small-frame
        /// weight; for example, frames of 10 and 4 give 14 and 8.
        /// </summary>
        private float[] BothAFSF;
        private float[] BothSFSF;
        /// <summary>
        /// Copies of the single array-frame and small-frame weights used for ground-stacked slots.
        /// </summary>
        private float[] GroundStackAF;
        private float[] GroundStackSF;

        private float AF_I_FrameWeight;
        /// <summary>
        /// Top-frame weight chosen by RiggingTop in SetData; it includes zero, one or two
        /// extension-bar weights.
        /// </summary>
        private float AF_T_FrameWeight;

        //draft deck measurements

        private readonly float[] _dpDepth;

        /// <summary>
        /// DPHeight is converted from inches to feet like _dpDepth; Draft is copied without any
        /// unit conversion.
        /// </summary>
        private float[] DPHeight;
        private float[] Draft;

        //physical positions
        private Box[] Boxes;


        //box angle
        private float _cummBoxAng;

        //physical position



        #endregion

        #region Global


        #endregion

        #region "Matrix Constructors"
        private readonly string StrPM = "PM";




        //error and message storage



        
        #endregion

        #region Units

        private bool NumBoxChange(TextBox tb)
        {


            // Count before this change, used to restore the text on cancel, to size TabInit and to
            // find which slots to clear.
            int zNowNum = _nBoxNum;

            int zNum;

            // On unparsable input, shows the reason, selects the text and returns false with
            // nothing changed.
            try
            {
                zNum = int.Parse(tb.Text);
            }
            catch (Exception e)
            {
                MessageBox.Show("Wrong input data. Reason: " + e.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tb.Focus();
                tb.SelectAll();
                return false;
            }

            // Counts outside 0..24 are rejected silently here, so the later range prompt can only
            // be reached by 0 outside PM mode.
            if ((zNum < 0) || (zNum > 24))
            {
                return false;
            }
            // Re-entering the current count does nothing and reports false.
            if (_nBoxNum == zNum)
            {
                return false;
            }

            // Kept so that declining a ground-stack clamp can put the count back.
            int zNumWasPrev = _nBoxNum;
            // Assigned before the ground-stack checks because those checks and the nested calls
            // read _nBoxNum.
            _nBoxNum = zNum;

            //ground clsuter rigging checks
            if (_clusterType == ClusterType.GroundStack)
            {
                // For SF bottom rigging the limit is 4; declining restores the count and returns
                // false, while accepting writes "4" and calls NumBoxChange again, which performs
                // the update with 4 before this call carries on with _nBoxNum already 4.
                if (RiggingBot == Rigging.SF)
                {//SF
                    if (_nBoxNum > 4)
                    {
                        if (MessageBox.Show("Sorry, 4 boxes is the maximum for SF ground stack.\nIf you continue, number of boxes will be set to 4.\n\nDo wish to continue?", "ERROR", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                        {
                            _nBoxNum = zNumWasPrev;
                            return false;
                        }
                        tb.Text = @"4";
                        NumBoxChange(tb);                        
                        CalcSA1();
                        tbSA1.Text = SA1.ToString(Form01);
                        tbSA1A.Text = tbSA1.Text;
                    }
                }
                else if (RiggingBot == Rigging.AF)
                {//AF
                    // AF limits apply only when slot 0 has a box type; declining either AF clamp
                    // also resets RiggingTop, selects combo index 0 and switches the cluster to
                    // Flown.
                    if (_dataTM[0] != BoxTypes.None)
                    {
                        // VTX_G28 in the first slot allows 8 boxes in an AF ground stack;
                        // accepting the clamp writes 8, and the angle is forced to 0
                        // instead of recomputed.
                        if (_dataTM[0] == BoxTypes.VTX_G28)
                        {//subs
                            if (_nBoxNum > 8)
                            {
                                if (MessageBox.Show("Sorry, 8 boxes is the maximum for ground stack.\nIf you continue, number of boxes will be set to 8.\n\nDo wish to continue?", "ERROR", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                                {
                                    _nBoxNum = zNumWasPrev;
                                    RiggingTop = RiggingTop0;
                                    cbClusterType.SelectedIndex = 0;
                                    _clusterType = ClusterType.Flown;
                                    return false;
                                }
                                tb.Text = @"8";
                                NumBoxChange(tb);
                                SA1 = 0;
                                tbSA1.Text = SA1.ToString(Form01);
                                tbSA1A.Text = tbSA1.Text;
                            }                            
                        }
                        else
                        {// not subs
                            // For any other slot-0 type the AF ground-stack limit is 6, and after
                            // the clamp SA1 is recomputed rather than zeroed.
                            if (_nBoxNum > 6)
                            {
                                if (MessageBox.Show("Sorry, 6 boxes is the maximum for AF ground stack.\nIf you continue, number of boxes will be set to 6.\n\nDo wish to continue?", "ERROR", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                                {
                                    _nBoxNum = zNumWasPrev;
                                    RiggingTop = RiggingTop0;
                                    cbClusterType.SelectedIndex = 0;
                                    _clusterType = ClusterType.Flown;
                                    return false;
                                }
                                tb.Text = @"6";
                                NumBoxChange(tb);
                                CalcSA1();
                                tbSA1.Text = SA1.ToString(Form01);
                                tbSA1A.Text = tbSA1.Text;
                            }
                        }                            
                    }
                }
            }

            // PM mode allows an empty array; otherwise at least one box is needed.
            int minBoxNum = 1;
            if (LAC_OpensBy == StrPM)
                minBoxNum = 0;

            if ((_nBoxNum < minBoxNum) || (_nBoxNum > 24))
            {
                // Retry keeps the entry selected for editing; Cancel puts back the previous count
                // and text. Both return false.
                if (MessageBox.Show("You can only use " + minBoxNum + " to 24 total boxes!", "WRONG NUMBER OF BOXES!", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry)
                {
                    tb.Focus();
                    tb.SelectAll();
                }
                else
                {
                    _nBoxNum = zNowNum;
                    tb.Text = _nBoxNum.ToString();
                }
                return false;
            }


            //v20 limit checking
            if (_clusterType == ClusterType.Flown && _nBoxNum > zNowNum)
            {
                bool b20 = false;
                int nExcess = 0;

                // Only existing slots are scanned. nExcess counts slots from that V20 to the new
                // end; for example, V25_II in slots 0 to 3, V20 in slot 4 and a new count of 12
                // give nExcess 8, and the count drops by 2 to 10, leaving 6 slots from slot 4.
                for (int j = 0; j < zNowNum; j++)
                {
                    if (_dataTM[j] == BoxTypes.VTX_V25_II || _dataTM[j] == BoxTypes.VTX_V25_II_CS)
                        b20 = true;

                    if (b20 && _dataTM[j] == BoxTypes.VTX_V20)
                    {
                        nExcess = _nBoxNum - j;
                        break;
                    }
                }

                if (b20 && nExcess > 6)
                {
                    MessageBox.Show(Resources.WarningVTX8, "WARNING", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    _nBoxNum -= (nExcess - 6);
                }
            }

            // Builds or removes tab controls for the change from the old count to the new one.
            TabInit(zNowNum, _nBoxNum);


            // The label arrays may not exist yet, so each one is null-checked before copying type,
            // angle and label text.
            for (int i = 0; i < _nBoxNum; i++)
            {
                if (lblBoxTypes != null && lblBoxTypes[i] != null)
                    lblBoxTypes[i].Text = _dataTM[i].ToString();
                if (lblBoxAngles != null && lblBoxAngles[i] != null)
                    lblBoxAngles[i].Text = tbSA_Arr[i].Text;
                if (lblBoxLabels != null && lblBoxLabels[i] != null)
                    lblBoxLabels[i].Text = _tbBoxAttEdArr[i].Text;

            }

            // PM mode without bCalcNow stops here, before removed slots are cleared or anything is
            // recalculated.
            if (LAC_OpensBy == StrPM && !bCalcNow)
                return true;

            //reset tabs of removed boxes
            if (_nBoxNum < zNowNum)
            {
                // Removed slots get zero angles and blank labels, and their 1-based numbers (i +
                // 1) are removed from every group; groups left empty are deleted and the slot's
                // button and label regain default colours.
                for (int i = _nBoxNum; i < zNowNum; i++)
                {
                    SA_Arr[i] = 0;
                    SA_deg[i] = 0;
                    if (lblBoxTypes != null && lblBoxTypes[i] != null)
                        lblBoxTypes[i].Text = "";
                    if (lblBoxAngles != null && lblBoxAngles[i] != null)
                        lblBoxAngles[i].Text = "";
                    if (lblBoxLabels != null && lblBoxLabels[i] != null)
                        lblBoxLabels[i].Text = "";


                    if (colGroups.Count > 0)
                    {
                        for (int nG = 0; nG < colGroups.Count; nG++)
                        {
                            if (colGroups[nG].Contains(i + 1))
                            {
                                colGroups[nG].Remove(i + 1);
                                if (colGroups[nG].Count == 0)
                                    colGroups.RemoveAt(nG);
                                btnBoxEQ_Arr[i].BackColor = SystemColors.Control;
                                btnBoxEQ_Arr[i].ForeColor = SystemColors.ControlText;
                                lblBoxA_Arr[i].Text = (i + 1).ToString();
                                lblBoxA_Arr[i].ForeColor = SystemColors.ControlText;
                                lblBoxA_Arr[i].BackColor = SystemColors.Control;
                            }
                        }
                    }
                }
            }

            //box init
            FrameTypeChanged();
            // Boxes are rebuilt after the frame type is applied so that positions use the current
            // frame data.
            BoxesInit();

            //ground stack, SA1 is box angle!
            if (_clusterType == ClusterType.GroundStack)
            {
                // In a ground stack SA1 is the box angle, so it is recomputed and the boxes are
                // rebuilt again to use it.
                CalcSA1();
                BoxesInit();

                //limiting angle of 0 for V20 and 2Behind GS, else recalc
                if (_dataTM[0] == BoxTypes.VTX_V20 || _dataTM[0] == BoxTypes.VTX_S25)
                    CheckGS_V20();
            }

            // Checks run before Recalculate, and bAutoZoom is set so the next drawing re-fits the
            // view.
            CheckSubs();
            FRcheck();
            Recalculate();
            bAutoZoom = true;

            // On the array tab only the text and group panels repaint; on other tabs the acoustic
            // results are rebuilt as well.
            if (tabCntrMain.SelectedTab == tabArrayConf)
            {
                panelTextA.Refresh();
                panelGroup.Refresh();
            }
            else
            {
                AcousticRestart();
                panelGroupM.Refresh();
            }

            // In PM mode the OK button is enabled only when at least one box exists, and the
            // NumBoxReset event is skipped while a project is being opened.
            if (LAC_OpensBy == StrPM)
            {
                if (_nBoxNum > 0)
                    btnOK.Enabled = true;

                if (!_bOpenProj && NumBoxReset != null)
                    NumBoxReset(this, new EventArgs());
            }

            _b86 = false;
            _b87 = false;
            _b87A = false;
            // Each slot can set at most one flag, because the type tests form an else-if chain.
            for (int i = 0; i < _nBoxNum; i++)
            {
                if (_dataTM[i] == BoxTypes.VT4886)
                    _b86 = true;
                else if (_dataTM[i] == BoxTypes.VT4887)
                    _b87 = true;
                else if (_dataTM[i] == BoxTypes.VT4887A)
                    _b87A = true;
            }


            // DataChanged runs last, after counts, slots and flags are final.
            DataChanged();
            return true;
        }

        /// <summary>
        /// Does nothing when bRecalc is false or the array tab is showing.
        /// </summary>
        private void AcousticRestart()
        {
            if (!bRecalc)
                return;
            if (tabCntrMain.SelectedTab == tabArrayConf)
                return;

            // Current distances and the 4x4 PlaneCoords are copied into the *0 snapshots before
            // DLLInit(true) is called.
            _horDist0 = _horDist;
            _verDist0 = _verDist;
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    PlaneCoords0[i, j] = PlaneCoords[i, j];
                }
            }
            DLLInit(true);

            // Clears the four ISO and SPL validity flags and the three bCalcIsoGL flags so cached
            // results are not reused.
            for (int p = 0; p < 4; p++)
            {
                bIsoDataGood[p] = false;
                bSPLDataGood[p] = false;
            }
            for (int p = 0; p < 3; p++)
            {
                bCalcIsoGL[p] = false;
            }

            

            if (tabCntrMain.SelectedTab == tabMapping)
            {
                PanelTextCheck();
                panelGroupM.Refresh();
            }
            else
                panelGroup.Refresh();

            // Runs the calculation for the checked mapping mode; with none checked the room panel
            // is only repainted.
            if (rbISO.Checked)
                CalcCover();
            else if (rbSPL1.Checked)
                CalcSPL1();
            else if (rbColMap.Checked)
                ColMapCalc(true);
            else
                panelRoom.Refresh();

        }

        /// <summary>
        /// Same sequence as AcousticRestart, except that panelGroupM and panelGroup are not
        /// refreshed.
        /// </summary>
        private void AcousticRestartGEQ()
        {
            if (!bRecalc)
                return;
            if (tabCntrMain.SelectedTab == tabArrayConf)
                return;

            _horDist0 = _horDist;
            _verDist0 = _verDist;
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    PlaneCoords0[i, j] = PlaneCoords[i, j];
                }
            }
            DLLInit(true);

            for (int p = 0; p < 4; p++)
            {
                bIsoDataGood[p] = false;
                bSPLDataGood[p] = false;
            }
            for (int p = 0; p < 3; p++)
            {
                bCalcIsoGL[p] = false;
            }

            if (tabCntrMain.SelectedTab == tabMapping)
            {
                PanelTextCheck();
            }

            if (rbISO.Checked)
                CalcCover();
            else if (rbSPL1.Checked)
                CalcSPL1();
            else if (rbColMap.Checked)
                ColMapCalc(true);
            else
                panelRoom.Refresh();

        }

        /// <summary>
        /// nN is the slot index; the slot's box type selects the model row read from _data.
        /// </summary>
        private void SetData(int nN, bool bRedrawBoxes = true)
        {
            //setting geometry values for boxes based on type and reseting some boxes

            int nModel = GetBoxModelNum(_dataTM[nN]);
            // An unknown type leaves every array for this slot unchanged and skips the redraw.
            if (nModel == -1)
                return;

            //special case for rear foot depth for V20 and center of subs, V25 and unknown
            if (nN == 0 && _dataTM[nN] != BoxTypes.VTX_V20 && _dataTM[nN] != BoxTypes.VTX_S25)
            {
                if (_data != null)
                {
                    RevAFFrameOffset = _data.RevAFOffsetDepth[nModel];
                    RevSFFrameOffset = _data.RevSFOffsetDepth[nModel];
                }

                if (_nUnits == 2)
                {
                    RevAFFrameOffset /= M2Ft;
                    RevSFFrameOffset /= M2Ft;
                }
            }

            if (_data != null)
            {
                BoxWeight[nN] = _data.BoxWeight[nModel];
                // Box and deck heights and depths are stored in inches in _data, so dividing by 12
                // gives feet; the frame values are copied without this step.
                HeightBox[nN] = _data.BoxHeight[nModel] / 12; //data box values are in inches
                BoxDepth[nN] = _data.BoxDepth[nModel] / 12;
                AFFrameHeight[nN] = _data.AFFrameHeight[nModel];
                AFFrameDepth[nN] = _data.AFFrameDepth[nModel];
                SFFrameHeight[nN] = _data.SFFrameHeight[nModel];
                SFFrameDepth[nN] = _data.SFFrameDepth[nModel];
                AFFrameOffset[nN] = _data.AFOffsetDepth[nModel];
                AFFrameCG[nN] = _data.AFCGDepth[nModel];

                // For models 20 and 21, the small-frame CG, rear holes, reverse CG and frame
                // weights keep whatever the slot held before.
                if (nModel != 20 && nModel != 21)
                {
                    SFFrameCG[nN] = _data.SFCGDepth[nModel];
                    SFframeRearHole[nN] = _data.SFRearHoleDepth[nModel];

                    _aFframeRearHole86 = _data.AFRearHoleDepth86;
                    _sFframeRearHole86 = _data.SFRearHoleDepth86;

                    RevAFFrameCG[nN] = _data.RevAFCGDepth[nModel];
                    ArrayFrameWeight[nN] = _data.AFFrameWeight[nModel];
                    SmallFrameWeight[nN] = _data.SFFrameWeight[nModel];
                    BothAFSF[nN] = ArrayFrameWeight[nN] + SmallFrameWeight[nN];
                    BothSFSF[nN] = SmallFrameWeight[nN] * 2;
                    GroundStackAF[nN] = ArrayFrameWeight[nN];
                    GroundStackSF[nN] = SmallFrameWeight[nN];
                }
                AF_I_FrameHeight = _data.AF_I_FrameHeight;
                AF_I_FrameDepth = _data.AF_I_FrameDepth;
                AF_I_FrameCG = _data.AF_I_CGDepth;

                CGDepth[nN] = _data.BoxCGDepth[nModel];
                CGHeight[nN] = _data.BoxCGHeight[nModel];
                // The angle is a ratio, so taking it before the metric division gives the same
                // result in either unit.
                CGAngleRad[nN] = (float)Math.Atan(CGHeight[nN] / CGDepth[nN]);
                CGAngleDeg[nN] = CGAngleRad[nN] * _data.RadDeg;

                AF_I_FrameWeight = _data.AF_I_FrameWeight;

                // Frame weight plus zero, one or two extension bars; for example, a frame of 50
                // with bars of 10 under a 2_EXT rigging gives 70. Other RiggingTop values leave
                // the previous weight.
                if (RiggingTop == Rigging.VTX_V25_AF)
                    AF_T_FrameWeight = _data.V25_AF_T_FrameWeight;
                else if (RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT || RiggingTop == Rigging.VTX_V25_AF_EXT_REAR)
                    AF_T_FrameWeight = _data.V25_AF_T_FrameWeight + _data.V25_AF_T_ExtBarWeight;
                else if (RiggingTop == Rigging.VTX_V25_AF_2_EXT_FRONT || RiggingTop == Rigging.VTX_V25_AF_2_EXT_REAR)
                    AF_T_FrameWeight = _data.V25_AF_T_FrameWeight + 2 * _data.V25_AF_T_ExtBarWeight;
                else if (RiggingTop == Rigging.VTX_V20_AF)
                    AF_T_FrameWeight = _data.V20_AF_T_FrameWeight;
                else if (RiggingTop == Rigging.VTX_V20_AF_EXT_FRONT || RiggingTop == Rigging.VTX_V20_AF_EXT_REAR)
                    AF_T_FrameWeight = _data.V20_AF_T_FrameWeight + _data.V20_AF_T_ExtBarWeight;
                else if (RiggingTop == Rigging.VTX_V20_AF_2_EXT_FRONT || RiggingTop == Rigging.VTX_V20_AF_2_EXT_REAR)
                    AF_T_FrameWeight = _data.V20_AF_T_FrameWeight + 2 * _data.V20_AF_T_ExtBarWeight;

                _dpDepth[nN] = _data.DPDepth[nModel] / 12;
                DPHeight[nN] = _data.DPHeight[nModel] / 12;
                Draft[nN] = _data.BoxHalfAngleDraft[nModel];

                //set shallower base for VT4886 [V-wave]
                if (_dataTM[nN] == BoxTypes.VT4886 && RiggingTop == Rigging.SF)
                    AFFrameOffset[nN] = AFFrameOffset[nN] - 0.074999996f;


                // Converts the feet values to metres; weights and Draft are not divided.
                if (!UnitsFeet)
                {
                    HeightBox[nN] /= M2Ft;
                    BoxDepth[nN] /= M2Ft;
                    AFFrameHeight[nN] /= M2Ft;
                    AFFrameDepth[nN] /= M2Ft;
                    SFFrameHeight[nN] /= M2Ft;
                    SFFrameDepth[nN] /= M2Ft;
                    AFFrameOffset[nN] /= M2Ft;
                    AFFrameCG[nN] /= M2Ft;
                    SFFrameCG[nN] /= M2Ft;
                    SFframeRearHole[nN] /= M2Ft;
                    CGDepth[nN] /= M2Ft;
                    CGHeight[nN] /= M2Ft;
                    RevAFFrameCG[nN] /= M2Ft;
                    _dpDepth[nN] /= M2Ft;
                    DPHeight[nN] /= M2Ft;
                    _aFframeRearHole86 /= M2Ft;
                    _sFframeRearHole86 /= M2Ft;
                    AF_I_FrameHeight /= M2Ft;
                    AF_I_FrameDepth /= M2Ft;
                    AF_I_FrameCG /= M2Ft;
                    AF_T_FrameCG /= M2Ft;
                }

                //block notes
                switch (_data.BlockNote_Flown[nModel])
                {
                    case 0:
                        BlockNoteFlown = "";
                        break;

                    case 1:
                        BlockNoteFlown = Resources.BlockMessage1;
                        break;

                    case 2:
                        BlockNoteFlown = Resources.BlockMessage2;
                        break;

                    case 3:
                        BlockNoteFlown = Resources.BlockMessage3;
                        break;
                }

                switch (_data.BlockNote_Ground[nModel])
                {
                    case 0:
                        BlockNoteGround = "";
                        break;
                    case 1:
                        BlockNoteGround = Resources.BlockMessage1;
                        break;
                    case 2:
                        BlockNoteGround = Resources.BlockMessage2;
                        break;
                    case 3:
                        BlockNoteGround = Resources.BlockMessage3;
                        break;
                }
            }

            // Rebuilding boxes and the ground-stack SA1 follows the same order as NumBoxChange,
            // and the panel repaints only while bRecalc is set.
            if (bRedrawBoxes)
            {
                BoxesInit();

                if (_clusterType == ClusterType.GroundStack)
                {
                    CalcSA1();
                    BoxesInit();
                }
                Recalculate();
                if (bRecalc)
                    panelTextA.Refresh();

                lblProjectAdv.Text = "Project: " + strBoxModel;
            }
        }

        //get appropriate geometric angle for user selected total array angle
        private bool SetGSang(float T)
        {
            // With no boxes there is nothing to fit, so it reports true without touching SA1.
            if (_nBoxNum == 0)
                return true;

            // Sums slots 1 onward, each signed by its orientation flag; slot 0 is excluded because
            // SA1 is its angle.
            _cummBoxAng = 0;
            for (int i = 1; i < _nBoxNum; i++)
            {
                if (_bdat.bOrientation[i])
                    _cummBoxAng += Boxes[i].SA;
                else
                    _cummBoxAng -= Boxes[i].SA;
            }

            // The ground-stack frame has to supply the rest of the requested total, and the frame
            // positions are read for the model in the last slot.
            float GSAng = T - _cummBoxAng;
            int nM = GetBoxModelNum(_dataTM[_nBoxNum - 1]);

            // Positions 1A to 8A are tested from first to last, each compared with the one before.
            // Requests above 1A snap to 1A, requests at or below 8A snap to 8A, and others snap to
            // the nearer neighbour, with a tie going to the later position. For example, with 1A =
            // 5, 2A = 0, a sum of -3 and T = 0, GSAng is 3, so 1A wins and SA1 = 2 with sbSA1 = 0.
            if (GSAng > _data.GSPosition1A[nM])
            {
                SA1 = _cummBoxAng + _data.GSPosition1A[nM];
                sbSA1.Value = 0;
            }
            else if (GSAng > _data.GSPosition2A[nM])
            {
                float zDif1 = GSAng - _data.GSPosition2A[nM];
                float zDif2 = _data.GSPosition1A[nM] - GSAng;

                if (zDif1 > zDif2)
                {
                    SA1 = _cummBoxAng + _data.GSPosition1A[nM];
                    sbSA1.Value = 0;
                }
                else
                {
                    SA1 = _cummBoxAng + _data.GSPosition2A[nM];
                    sbSA1.Value = 1;
                }
            }
            else if (GSAng > _data.GSPosition3A[nM])
            {
                float zDif1 = GSAng - _data.GSPosition3A[nM];
                float zDif2 = _data.GSPosition2A[nM] - GSAng;

                if (zDif1 > zDif2)
                {
                    SA1 = _cummBoxAng + _data.GSPosition2A[nM];
                    sbSA1.Value = 1;
                }
                else
                {
                    SA1 = _cummBoxAng + _data.GSPosition3A[nM];
                    sbSA1.Value = 2;
                }
            }
            else if (GSAng > _data.GSPosition4A[nM])
            {
                float zDif1 = GSAng - _data.GSPosition4A[nM];
                float zDif2 = _data.GSPosition3A[nM] - GSAng;

                if (zDif1 > zDif2)
                {
                    SA1 = _cummBoxAng + _data.GSPosition3A[nM];
                    sbSA1.Value = 2;
                }
                else
                {
                    SA1 = _cummBoxAng + _data.GSPosition4A[nM];
                    sbSA1.Value = 3;
                }
            }
            else if (GSAng > _data.GSPosition5A[nM])
            {
                float zDif1 = GSAng - _data.GSPosition5A[nM];
                float zDif2 = _data.GSPosition4A[nM] - GSAng;

                if (zDif1 > zDif2)
                {
                    SA1 = _cummBoxAng + _data.GSPosition4A[nM];
                    sbSA1.Value = 3;
                }
                else
                {
                    SA1 = _cummBoxAng + _data.GSPosition5A[nM];
                    sbSA1.Value = 4;
                }
            }
            else if (GSAng > _data.GSPosition6A[nM])
            {
                float zDif1 = GSAng - _data.GSPosition6A[nM];
                float zDif2 = _data.GSPosition5A[nM] - GSAng;

                if (zDif1 > zDif2)
                {
                    SA1 = _cummBoxAng + _data.GSPosition5A[nM];
                    sbSA1.Value = 4;
                }
                else
                {
                    SA1 = _cummBoxAng + _data.GSPosition6A[nM];
                    sbSA1.Value = 5;
                }
            }
            else if (GSAng > _data.GSPosition7A[nM])
            {
                float zDif1 = GSAng - _data.GSPosition7A[nM];
                float zDif2 = _data.GSPosition6A[nM] - GSAng;

                if (zDif1 > zDif2)
                {
                    SA1 = _cummBoxAng + _data.GSPosition6A[nM];
                    sbSA1.Value = 5;
                }
                else
                {
                    SA1 = _cummBoxAng + _data.GSPosition7A[nM];
                    sbSA1.Value = 6;
                }
            }
            else if (GSAng > _data.GSPosition8A[nM])
            {
                float zDif1 = GSAng - _data.GSPosition8A[nM];
                float zDif2 = _data.GSPosition7A[nM] - GSAng;

                if (zDif1 > zDif2)
                {
                    SA1 = _cummBoxAng + _data.GSPosition7A[nM];
                    sbSA1.Value = 6;
                }
                else
                {
                    SA1 = _cummBoxAng + _data.GSPosition8A[nM];
                    sbSA1.Value = 7;
                }
            }
            else
            {
                SA1 = _cummBoxAng + _data.GSPosition8A[nM];
                sbSA1.Value = 7;
            }

            // Reports false when the shown angle would not change, so callers can skip redundant
            // updates.
            if (tbSA1.Text == SA1.ToString(Form01))
                return false;
            tbSA1.Text = SA1.ToString(Form01);
            return true;
        }

        //get appropriate geometric angle for user selected total array angle
        private bool SetGSangV25(float T)
        {
            // Same empty-array shortcut and signed angle sum as SetGSang.
            if (_nBoxNum == 0)
                return true;

            _cummBoxAng = 0;
            for (int i = 1; i < _nBoxNum; i++)
            {
                if (_bdat.bOrientation[i])
                    _cummBoxAng += Boxes[i].SA;
                else
                    _cummBoxAng -= Boxes[i].SA;
            }

            float zGSAng = T - _cummBoxAng;

            // For RiggingBot values below 5, only the current SA1 is shown and nothing is clamped.
            if ((int)RiggingBot < 5)
            {
                tbSA1.Text = SA1.ToString(Form01);
                return true;
            }

            // The frame part is clamped to [GSFrAngMin, GSFrAngMax], with the scroll bar at 0 or
            // its Maximum; inside the range SA1 is exactly T. For example, a sum of 4, a maximum
            // of 10 and T = 20 give SA1 = 14 and GSFrAng = 10.
            if (zGSAng > GSFrAngMax)
            {
                SA1 = _cummBoxAng + GSFrAngMax;
                sbSA1.Value = 0;
                GSFrAng = GSFrAngMax;
            }
            else if (zGSAng < GSFrAngMin)
            {
                SA1 = _cummBoxAng + GSFrAngMin;
                sbSA1.Value = sbSA1.Maximum;
                GSFrAng = GSFrAngMin;
            }
            else
            {
                SA1 = T;
                GSFrAng = zGSAng;
            }

            // Unlike SetGSang, this always reports true, even when the text is unchanged.
            tbSA1.Text = SA1.ToString(Form01);
            return true;
        }
        #endregion
    }
}
