/*
 * Checks whether the total weight hanging from a box array exceeds the load limit of the
 * rigging-frame hole nearest the array's centre of gravity, and records the verdict in the form's
 * error fields. CheckSinglePointLoad first gets the hole count and a frame-family flag from the
 * top and bottom rigging. It then picks the hole whose THX position lies closest to _cgXaxis1,
 * maps the first box type to a model group, and sums box, frame and adapter weights. Next it
 * selects a limit from the _data tables by rigging ratio (DF5, DF7 or DF10), model, frame family,
 * extension bars and hole, and compares the weight against it. GetFrameWeight turns a rigging
 * choice into a frame weight from the same _data object, SetCGErrorMsg clears the rear-point
 * display and stores a CG error, and GetAdapter reads a 1-based adapter selection.
 */
using System;
using System.Windows.Forms;

namespace BRATEMEX
{
    public partial class LAC : Form, IDisposable
    {
        #region Private Methods
        /// <summary>
        /// Returns the frame weight for a rigging choice, read from _data. Only AF and SF index a
        /// per-model array, so Model must be a valid index there; every other rigging ignores
        /// Model. Extension variants add one bar weight, or two for the 2-EXT and EXT_FRONT_REAR
        /// variants: for example VTX_V20_FT_2_EXT_REAR gives V20_FT_FrameWeight + 2 *
        /// V20_FT_ExtBarWeight. No_Frame and any rigging not listed give 0.
        /// </summary>
        private float GetFrameWeight(Rigging Rig, int Model)
        {
            float c = 0;

            switch (Rig)
            {
                case Rigging.No_Frame:
                    c = 0;
                    break;
                case Rigging.AF:
                    // Model is used directly as the array index, so the model number the caller
                    // passes must fall inside AFFrameWeight's bounds.
                    c = _data.AFFrameWeight[Model];
                    break;
                case Rigging.SF:
                    // Same per-model indexing as AF, but into the SF weight array.
                    c = _data.SFFrameWeight[Model];
                    break;
                // From here on each rigging has one fixed weight in _data, whatever the model.
                case Rigging.VTX_V25_AF_I:
                    c = _data.AF_I_FrameWeight;
                    break;
                case Rigging.VTX_V25_AF:
                    c = _data.V25_AF_T_FrameWeight;
                    break;
                // Front and rear single-extension variants weigh the same: the frame plus one
                // extension bar.
                case Rigging.VTX_V25_AF_EXT_FRONT:
                case Rigging.VTX_V25_AF_EXT_REAR:
                    c = _data.V25_AF_T_FrameWeight + _data.V25_AF_T_ExtBarWeight;
                    break;
                case Rigging.VTX_V25_AF_2_EXT_FRONT:
                case Rigging.VTX_V25_AF_2_EXT_REAR:
                // EXT_FRONT_REAR is grouped with the two-bar variants because it also carries two
                // bars.
                case Rigging.VTX_V25_AF_EXT_FRONT_REAR:
                    c = _data.V25_AF_T_FrameWeight + 2 * _data.V25_AF_T_ExtBarWeight;
                    break;
                case Rigging.VTX_V20_AF:
                    c = _data.V20_AF_T_FrameWeight;
                    break;
                case Rigging.VTX_V20_AF_EXT_FRONT:
                case Rigging.VTX_V20_AF_EXT_REAR:
                    c = _data.V20_AF_T_FrameWeight + _data.V20_AF_T_ExtBarWeight;
                    break;
                case Rigging.VTX_V20_AF_2_EXT_FRONT:
                case Rigging.VTX_V20_AF_2_EXT_REAR:
                    // The V20 AF two-bar variants add twice V20_AF_T_ExtBarWeight to the frame.
                    c = _data.V20_AF_T_FrameWeight + 2 * _data.V20_AF_T_ExtBarWeight;
                    break;
                case Rigging.VTX_V20_FT:
                    c = _data.V20_FT_FrameWeight;
                    break;
                case Rigging.VTX_V20_FT_EXT_FRONT:
                case Rigging.VTX_V20_FT_EXT_REAR:
                    c = _data.V20_FT_FrameWeight + _data.V20_FT_ExtBarWeight;
                    break;
                case Rigging.VTX_V20_FT_2_EXT_FRONT:
                case Rigging.VTX_V20_FT_2_EXT_REAR:
                    c = _data.V20_FT_FrameWeight + 2 * _data.V20_FT_ExtBarWeight;
                    break;
                case Rigging.VTX_V20_PB:
                    c = _data.V20_PB_FrameWeight;
                    break;
                // VTX_V25_PB and VTX_V25_PB_AF share one frame weight.
                case Rigging.VTX_V25_PB:
                case Rigging.VTX_V25_PB_AF:
                    c = _data.V25_PB_FrameWeight;
                    break;
                // Any rigging not named above contributes no frame weight.
                default:
                    c = 0;
                    break;
            }

            return (c);
        }

        /// <summary>
        /// Clears the rear point-load figure and hides its label before storing msg in
        /// ErrCGMessage, so no stale rear-point value stays on screen beside the CG error.
        /// </summary>
        private void SetCGErrorMsg(string msg)
        {
            lblRrFigPntLoad.Text = "";
            lblRrFigPnt.Visible = false;
            ErrCGMessage = msg;
        }

        /// <summary>
        /// n is 1-based: position n reads bAdaptVisible and cbFrameArr at index n - 1, so n must be
        /// at least 1 and within both arrays. Returns -1 when that adapter is hidden, otherwise the
        /// combo box's selected index, which WinForms also reports as -1 when nothing is selected.
        /// </summary>
        private int GetAdapter(int n)
        {
            if (bAdaptVisible[n - 1] == false)
                return -1;
            else
                return cbFrameArr[n - 1].SelectedIndex;
        }
        #endregion

        #region Load Analysis
        /// <summary>
        /// Reads the rigging selections, box list, CG position and rigging-ratio radio buttons from
        /// form state and writes its verdict into ErrMessage, nErrHole1 and nErrHole2. It returns
        /// early without touching ErrMessage in four cases: there are no boxes, the top/bottom
        /// rigging pair is not handled, the first box type has no model group, or no rigging ratio
        /// is checked. All but the first of these come after the hole indexes are reset to -1.
        /// </summary>
        private void CheckSinglePointLoad()
        {
            //This subroutine performs the single point load analysis.
            int NumHoles = 0;
            // The rigging chain below sets at most one of these flags; the flag tells the limit
            // lookup which family of tables to read.
            bool bAF_Top = false, bSF_Top = false, bVTX_AF_I_Top = false, bVTX_AFT_Top = false,
                bVTX_AFT_Ext_Top = false, bVTX_FT_Ext_Top = false;
            int i, j, Col;

            // With no boxes there is nothing to check, so the method ends before the error holes
            // are reset.
            if (_nBoxNum == 0)
                return;

            // Resetting both error holes first means a later early return leaves no hole marked
            // from a previous run.
            nErrHole1 = -1;
            nErrHole2 = -1;

            // The order of these tests matters. AF over No_Frame or SF is tested before AF over
            // AF, and SF on top is accepted whatever the bottom is. Each branch fixes the number
            // of holes in the top frame and the flag for its table family.
            if (RiggingTop == Rigging.AF && (RiggingBot == Rigging.No_Frame || RiggingBot == Rigging.SF))
            {
                NumHoles = 11;
                // _dataTM[0] is the first box type; the two listed 12-inch types use an AF frame
                // with 9 holes instead of 11.
                if (_dataTM[0] == BoxTypes.VT4886 || _dataTM[0] == BoxTypes.VT4883)
                    NumHoles = 9; // 12" box frame
                bAF_Top = true;
            }
            else if (RiggingTop == Rigging.SF)
            {
                NumHoles = 6;
                // The SF frame for the same two 12-inch types has 7 holes instead of 6.
                if (_dataTM[0] == BoxTypes.VT4886 || _dataTM[0] == BoxTypes.VT4883)
                    NumHoles = 7; // 12" box frame
                bSF_Top = true;
            }
            else if (RiggingTop == Rigging.AF && RiggingBot == Rigging.AF)
            {
                // AF over AF uses 9 holes, fewer than the 11 of AF over No_Frame or SF.
                NumHoles = 9;
                bAF_Top = true;
            }
            else if (RiggingTop == Rigging.VTX_V25_AF_I)
            {
                // The AF_I frame has 10 holes but, as the lookup below shows, a single limit for
                // all of them.
                NumHoles = 10;
                bVTX_AF_I_Top = true;
            }
            else if (RiggingTop >= Rigging.VTX_V25_AF && RiggingTop <= Rigging.VTX_V25_AF_EXT_FRONT_REAR)
            {
                NumHoles = 9;
                bVTX_AFT_Top = true;
                // Rear extension holes are numbered after the frame's nine (indexes 9 and 10
                // below), so the count grows by 2. Front-extension variants keep 9 holes and
                // instead shift the base table index in the lookup.
                if (RiggingTop == Rigging.VTX_V25_AF_EXT_REAR || RiggingTop == Rigging.VTX_V25_AF_2_EXT_REAR)
                    NumHoles += 2;
            }
            else if (RiggingTop >= Rigging.VTX_V20_AF && RiggingTop <= Rigging.VTX_V20_AF_2_EXT_REAR)
            {
                // Same range rule for the V20 AF variants. A rear extension adds 3 holes, matching
                // the three rear tables read later at indexes 11 to 13.
                NumHoles = 11;
                bVTX_AFT_Ext_Top = true;
                if (RiggingTop == Rigging.VTX_V20_AF_EXT_REAR || RiggingTop == Rigging.VTX_V20_AF_2_EXT_REAR)
                    NumHoles += 3;
            }
            else if (RiggingTop >= Rigging.VTX_V20_FT && RiggingTop <= Rigging.VTX_V20_FT_2_EXT_REAR)
            {
                // V20 FT variants use 6 frame holes, plus 2 for a rear extension (indexes 6 and 7
                // below).
                NumHoles = 6;
                bVTX_FT_Ext_Top = true;
                if (RiggingTop == Rigging.VTX_V20_FT_EXT_REAR || RiggingTop == Rigging.VTX_V20_FT_2_EXT_REAR)
                    NumHoles += 2;
            }
            else
                return;

            // Col will hold the first hole, from index 1 on, whose THX position is at or below the
            // CG position _cgXaxis1; -1 means none was found.
            Col = -1;
            // The search starts at 1 so that Col - 1 is always a valid index in the distance test
            // below. When THX falls as the index rises, holes Col - 1 and Col bracket the CG.
            for (i = 1; i < NumHoles; i++)
            {
                if (THX[i] <= _cgXaxis1)
                {
                    Col = i;
                    break;
                }
            }

            // No hole from index 1 on is at or below the CG, so the last hole, NumHoles - 1, is
            // used.
            if (Col == -1)
                j = NumHoles - 1;
            else
            {
                // Picks the nearer of the two neighbouring holes and keeps Col on a tie. Example:
                // THX[1] = 80, THX[2] = 60 and a CG of 75 give Col = 2; 75 - 60 = 15 is more than
                // 80 - 75 = 5, so j = 1. If the CG lies past THX[0] and Col is 1, the right-hand
                // side is negative and j = 0.
                if ((_cgXaxis1 - THX[Col]) > (THX[Col - 1] - _cgXaxis1))
                    j = Col - 1;
                else
                    j = Col;
            }

            bool bData = true;

            // Determine the model number that we are after
            int Model = 0;
            // Maps the first box's type to a model number that selects the limit tables. Models 1
            // and 3 choose a table family by frame flag, 2 and 4 choose between an AF and an SF
            // table, and 5 uses one fixed limit per ratio. Any other type ends the check.
            switch (_dataTM[0])
            {
                case BoxTypes.VT4806: // V4 boxes
                case BoxTypes.VT4812:
                case BoxTypes.VT4815:
                case BoxTypes.VT4820:
                case BoxTypes.VT4825:
                case BoxTypes.VTX_S28: // VTX boxes
                case BoxTypes.VTX_V25_CS:
                case BoxTypes.VTX_V25_II:
                case BoxTypes.VTX_V25_II_CS:
                case BoxTypes.VTX_V25_AF_DF:
                case BoxTypes.VTX_V25_AF_II_DF:
                case BoxTypes.VTX_S28_DF:
                    Model = 1;
                    break;
                case BoxTypes.VT4828: // VTX boxes
                case BoxTypes.VT4835:
                case BoxTypes.VT4840:
                case BoxTypes.VTX_S28_CS:
                case BoxTypes.VTX_V20:
                case BoxTypes.VTX_S25:
                    Model = 3;
                    break;
                case BoxTypes.VT4828_DF: // VTX boxes
                case BoxTypes.VT4835_DF:
                case BoxTypes.VT4840_DF:
                case BoxTypes.VTX_S28_CS_DF:
                    Model = 2;
                    break;
                case BoxTypes.VT4886:
                    Model = 4;
                    break;
                case BoxTypes.VT4883:
                    Model = 5;
                    break;
                default:
                    return;
            }

            // Calculates the total weight for the single-point load analysis.
            float Weight = TotalBoxWeight + FrameWeight;

            // Adds the weight of each adapter frame in nAdapter from index 1 up to _nBoxNum - 1;
            // index 0 is not counted, and adapter types not listed add nothing. Example: three
            // boxes with nAdapter[1] = VT4800_UA and nAdapter[2] = None add only VT4800_UAWeight
            // to TotalBoxWeight + FrameWeight.
            for (i = 1; i < _nBoxNum; i++)
            {
                if (nAdapter[i] != AdapterFrame.None)
                {
                    switch (nAdapter[i])
                    {
                        case AdapterFrame.VT4800_UA:
                            Weight += _data.VT4800_UAWeight;
                            break;
                        case AdapterFrame.VT4800_DA:
                            Weight += _data.VT4800_DAWeight;
                            break;
                        case AdapterFrame.VT4800_CA:
                            Weight += _data.VT4800_CAWeight;
                            break;
                        case AdapterFrame.VT4886_DF89:
                            Weight += _data.VT4886_DF89Weight;
                            break;
                        case AdapterFrame.VT4886_DF88:
                            Weight += _data.VT4886_DF88Weight;
                            break;
                    }
                }
            }

            // Determines which channel we will use in reading the limit from the data file.
            float fLoadLimitAF = 0;
            if (bData)
            {
                // HoleNum is the index used both for the table lookups and for the error report;
                // it starts as the nearest hole j.
                int HoleNum = j;
                // The reverse option counts only when the group box shows StrRevTopFr and Yes is
                // checked. The index is then mirrored end to end: with 11 holes, j = 2 becomes 8.
                if (grbRevTopFr.Text == StrRevTopFr && rbRevTopFrYes.Checked)
                { // Reverse top frame
                    HoleNum = NumHoles - j - 1;
                }

                // DF5 is tested first, then DF7, then DF10, so one ratio branch is read at most.
                // The three branches apply the same model and frame rules and differ only in which
                // _data tables they read.
                if (rbDF5_1.Checked)
                { // DF5:1 rigging
                    switch (Model)
                    {
                        // Model 1 reads tables by frame flag. A flag this case does not test, such
                        // as the V20 AF or FT flag, leaves the limit at 0.
                        case 1: // V4/VTX boxes
                            if (bAF_Top)
                            {
                                fLoadLimitAF = _data.AF89_DF5[HoleNum];
                            }
                            else if (bSF_Top)
                            {
                                fLoadLimitAF = _data.SF89_DF5[HoleNum];
                            }
                            else if (bVTX_AF_I_Top)
                            {
                                // The AF_I frame has one limit for every hole, so HoleNum plays no
                                // part.
                                fLoadLimitAF = _data.V25_AF_I_DF5;
                            }
                            else if (bVTX_AFT_Top)
                            {
                                // Plain AFj(T) top with no extension reads the base table by hole.
                                if (RiggingTop == Rigging.VTX_V25_AF)
                                { // AFj(T) Top
                                    fLoadLimitAF = _data.V25_AF_T_DF5[HoleNum];
                                }
                                else if (RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT
                                    || RiggingTop == Rigging.VTX_V25_AF_2_EXT_FRONT
                                    || RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT_REAR)
                                { // Top - AFj(T) Front Ext
                                    // Front extension holes come first. Holes 0 and 1 read
                                    // per-position tables indexed by _extBarPos - 1, a 1-based bar
                                    // position, and every later hole reads the base table shifted
                                    // down by 2. For example, HoleNum 5 reads V25_AF_T_DF5[3].
                                    // EXT_FRONT_REAR also uses this front mapping.
                                    if (HoleNum == 0)
                                    {
                                        fLoadLimitAF = _data.V25_AF_T_F11_DF5[_extBarPos - 1];
                                    }
                                    else if (HoleNum == 1)
                                    {
                                        fLoadLimitAF = _data.V25_AF_T_F10_DF5[_extBarPos - 1];
                                    }
                                    else
                                    {
                                        fLoadLimitAF = _data.V25_AF_T_DF5[HoleNum - 2];
                                    }

                                    // With two front extension bars the limit at the two extension
                                    // holes is halved; the frame's own holes keep the full value.
                                    if (HoleNum <= 1 && RiggingTop == Rigging.VTX_V25_AF_2_EXT_FRONT)
                                    {
                                        fLoadLimitAF /= 2;
                                    }
                                }
                                else if (RiggingTop == Rigging.VTX_V25_AF_EXT_REAR || RiggingTop == Rigging.VTX_V25_AF_2_EXT_REAR)
                                { // Top - AFj(T) Rear Ext
                                    // Rear extension holes follow the frame's nine. Holes 9 and 10
                                    // read the per-position rear tables at _extBarPos - 1, and
                                    // holes 0 to 8 read the base table without a shift.
                                    if (HoleNum == 9)
                                    {
                                        fLoadLimitAF = _data.V25_AF_T_R10_DF5[_extBarPos - 1];
                                    }
                                    else if (HoleNum == 10)
                                    {
                                        fLoadLimitAF = _data.V25_AF_T_R11_DF5[_extBarPos - 1];
                                    }
                                    else
                                    {
                                        fLoadLimitAF = _data.V25_AF_T_DF5[HoleNum];
                                    }

                                    // Two rear bars halve the limit at holes 9 and 10 only.
                                    if (HoleNum >= 9 && RiggingTop == Rigging.VTX_V25_AF_2_EXT_REAR)
                                    {
                                        fLoadLimitAF /= 2;
                                    }
                                }
                            }
                            break;
                        case 2: // V4/VTX 2 box frame
                            // Model 2 reads the AF table when the AF flag is set and the SF table
                            // for any other top frame.
                            fLoadLimitAF = (bAF_Top) ? _data.AF88_DF5[HoleNum] : _data.SF88_DF5[HoleNum];
                            break;
                        case 3: // V2/VTX boxes
                            if (bAF_Top)
                            {
                                // Model 3 mirrors model 1 but with the 87 tables and the V20 AF
                                // and FT families. It has no AF_I or V25 AF(T) branch, so those
                                // flags leave the limit at 0.
                                fLoadLimitAF = _data.AF87_DF5[HoleNum];
                            }
                            else if (bSF_Top)
                            {
                                fLoadLimitAF = _data.SF87_DF5[HoleNum];
                            }
                            else if (bVTX_AFT_Ext_Top)
                            {
                                if (RiggingTop == Rigging.VTX_V20_AF)
                                { // AFj(T) Top
                                    fLoadLimitAF = _data.V20_AF_T_DF5[HoleNum];
                                }
                                else if (RiggingTop == Rigging.VTX_V20_AF_EXT_FRONT || RiggingTop == Rigging.VTX_V20_AF_2_EXT_FRONT)
                                { // Top - AFj(T) Front Ext
                                    // The V20 AF front extension has three holes. Holes 0, 1 and 2
                                    // read the F14, F13 and F12 tables at _extBarPos - 1, and
                                    // later holes read the base table shifted by 3, so HoleNum 3
                                    // reads V20_AF_T_DF5[0].
                                    if (HoleNum == 0)
                                    {
                                        fLoadLimitAF = _data.V20_AF_T_F14_DF5[_extBarPos - 1];
                                    }
                                    else if (HoleNum == 1)
                                    {
                                        fLoadLimitAF = _data.V20_AF_T_F13_DF5[_extBarPos - 1];
                                    }
                                    else if (HoleNum == 2)
                                    {
                                        fLoadLimitAF = _data.V20_AF_T_F12_DF5[_extBarPos - 1];
                                    }
                                    else
                                    {
                                        fLoadLimitAF = _data.V20_AF_T_DF5[HoleNum - 3];
                                    }

                                    // Two front bars halve the limit at holes 0 to 2.
                                    if (HoleNum <= 2 && RiggingTop == Rigging.VTX_V20_AF_2_EXT_FRONT)
                                    {
                                        fLoadLimitAF /= 2;
                                    }
                                }
                                else if (RiggingTop == Rigging.VTX_V20_AF_EXT_REAR || RiggingTop == Rigging.VTX_V20_AF_2_EXT_REAR)
                                { // Top - AFj(T) Rear Ext
                                    // Rear extension holes 11, 12 and 13 read the R12, R13 and R14
                                    // tables, and holes 0 to 10 read the base table directly.
                                    if (HoleNum == 11)
                                    {
                                        fLoadLimitAF = _data.V20_AF_T_R12_DF5[_extBarPos - 1];
                                    }
                                    else if (HoleNum == 12)
                                    {
                                        fLoadLimitAF = _data.V20_AF_T_R13_DF5[_extBarPos - 1];
                                    }
                                    else if (HoleNum == 13)
                                    {
                                        fLoadLimitAF = _data.V20_AF_T_R14_DF5[_extBarPos - 1];
                                    }
                                    else
                                    {
                                        fLoadLimitAF = _data.V20_AF_T_DF5[HoleNum];
                                    }

                                    // Two rear bars halve the limit at holes 11 to 13.
                                    if (HoleNum >= 11 && RiggingTop == Rigging.VTX_V20_AF_2_EXT_REAR)
                                    {
                                        fLoadLimitAF /= 2;
                                    }
                                }
                            }
                            else if (bVTX_FT_Ext_Top)
                            {
                                if (RiggingTop == Rigging.VTX_V20_FT)
                                { // FT Top
                                    // FT top with no extension reads the base FT table by hole.
                                    fLoadLimitAF = _data.V20_FT_DF5[HoleNum];
                                }
                                else if (RiggingTop == Rigging.VTX_V20_FT_EXT_FRONT || RiggingTop == Rigging.VTX_V20_FT_2_EXT_FRONT)
                                { // Top - FT Front Ext
                                    // FT front extension holes 0 and 1 read the F8 and F7 tables
                                    // at _extBarPos - 1; later holes read the base table shifted
                                    // by 2, so HoleNum 2 reads V20_FT_DF5[0].
                                    if (HoleNum == 0)
                                    {
                                        fLoadLimitAF = _data.V20_FT_F8_DF5[_extBarPos - 1];
                                    }
                                    else if (HoleNum == 1)
                                    {
                                        fLoadLimitAF = _data.V20_FT_F7_DF5[_extBarPos - 1];
                                    }
                                    else
                                    {
                                        fLoadLimitAF = _data.V20_FT_DF5[HoleNum - 2];
                                    }

                                    if (HoleNum <= 1 && RiggingTop == Rigging.VTX_V20_FT_2_EXT_FRONT)
                                    {
                                        fLoadLimitAF /= 2;
                                    }
                                }
                                else if (RiggingTop == Rigging.VTX_V20_FT_EXT_REAR || RiggingTop == Rigging.VTX_V20_FT_2_EXT_REAR)
                                { // Top - FT Rear Ext
                                    // FT rear extension holes 6 and 7 read the R7 and R8 tables;
                                    // holes 0 to 5 read the base table directly.
                                    if (HoleNum == 6)
                                    {
                                        fLoadLimitAF = _data.V20_FT_R7_DF5[_extBarPos - 1];
                                    }
                                    else if (HoleNum == 7)
                                    {
                                        fLoadLimitAF = _data.V20_FT_R8_DF5[_extBarPos - 1];
                                    }
                                    else
                                    {
                                        fLoadLimitAF = _data.V20_FT_DF5[HoleNum];
                                    }

                                    // Two rear bars halve the limit at holes 6 and 7.
                                    if (HoleNum >= 6 && RiggingTop == Rigging.VTX_V20_FT_2_EXT_REAR)
                                    {
                                        fLoadLimitAF /= 2;
                                    }
                                }
                            }
                            break;
                        case 4: // V4/VTX 6 box frame
                            // Model 4 follows model 2's AF-or-SF rule with the 86 tables.
                            fLoadLimitAF = (bAF_Top) ? _data.AF86_DF5[HoleNum] : _data.SF86_DF5[HoleNum];
                            break;
                        case 5: // VT4883 12" box frame options
                            // Model 5 has one limit for the whole frame, whatever the hole.
                            fLoadLimitAF = _data.AF83_DF5;
                            break;
                    }
                }
                else if (rbDF7_1.Checked)
                { // DF7:1 rigging
                    // DF7 branch: same selection as the DF5 branch above, reading the _DF7 tables.
                    switch (Model)
                    {
                        case 1: // V4/VTX boxes
                            if (bAF_Top)
                            {
                                fLoadLimitAF = _data.AF89_DF7[HoleNum];
                            }
                            else if (bSF_Top)
                            {
                                fLoadLimitAF = _data.SF89_DF7[HoleNum];
                            }
                            else if (bVTX_AF_I_Top)
                            {
                                fLoadLimitAF = _data.V25_AF_I_DF7;
                            }
                            else if (bVTX_AFT_Top)
                            {
                                if (RiggingTop == Rigging.VTX_V25_AF)
                                { // AFj(T) Top
                                    fLoadLimitAF = _data.V25_AF_T_DF7[HoleNum];
                                }
                                else if (RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT || RiggingTop == Rigging.VTX_V25_AF_2_EXT_FRONT || RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT_REAR)
                                { // Top - AFj(T) Front Ext
                                    // Front extension holes 0 and 1 again come from the
                                    // per-position tables, and later holes read the base table
                                    // shifted down by 2.
                                    if (HoleNum == 0)
                                    {
                                        fLoadLimitAF = _data.V25_AF_T_F11_DF7[_extBarPos - 1];
                                    }
                                    else if (HoleNum == 1)
                                    {
                                        fLoadLimitAF = _data.V25_AF_T_F10_DF7[_extBarPos - 1];
                                    }
                                    else
                                    {
                                        fLoadLimitAF = _data.V25_AF_T_DF7[HoleNum - 2];
                                    }

                                    if (HoleNum <= 1 && RiggingTop == Rigging.VTX_V25_AF_2_EXT_FRONT)
                                    {
                                        fLoadLimitAF /= 2;
                                    }
                                }
                                else if (RiggingTop == Rigging.VTX_V25_AF_EXT_REAR || RiggingTop == Rigging.VTX_V25_AF_2_EXT_REAR)
                                { // Top - AFj(T) Rear Ext
                                    // Rear extension holes 9 and 10 again come from the rear
                                    // per-position tables, and earlier holes read the base table
                                    // unshifted.
                                    if (HoleNum == 9)
                                    {
                                        fLoadLimitAF = _data.V25_AF_T_R10_DF7[_extBarPos - 1];
                                    }
                                    else if (HoleNum == 10)
                                    {
                                        fLoadLimitAF = _data.V25_AF_T_R11_DF7[_extBarPos - 1];
                                    }
                                    else
                                    {
                                        fLoadLimitAF = _data.V25_AF_T_DF7[HoleNum];
                                    }

                                    if (HoleNum >= 9 && RiggingTop == Rigging.VTX_V25_AF_2_EXT_REAR)
                                    {
                                        fLoadLimitAF /= 2;
                                    }
                                }
                            }
                            break;
                        case 2: // V4/VTX 2 box frame
                            fLoadLimitAF = (bAF_Top) ? _data.AF88_DF7[HoleNum] : _data.SF88_DF7[HoleNum];
                            break;
                        case 3: // V2/VTX boxes
                            if (bAF_Top)
                            {
                                fLoadLimitAF = _data.AF87_DF7[HoleNum];
                            }
                            else if (bSF_Top)
                            {
                                fLoadLimitAF = _data.SF87_DF7[HoleNum];
                            }
                            else if (bVTX_AFT_Ext_Top)
                            {
                                if (RiggingTop == Rigging.VTX_V20_AF)
                                { // AFj(T) Top
                                    fLoadLimitAF = _data.V20_AF_T_DF7[HoleNum];
                                }
                                else if (RiggingTop == Rigging.VTX_V20_AF_EXT_FRONT || RiggingTop == Rigging.VTX_V20_AF_2_EXT_FRONT)
                                { // Top - AFj(T) Front Ext
                                    // Three front extension holes for V20 AF, with the base table
                                    // shifted by 3 after them.
                                    if (HoleNum == 0)
                                    {
                                        fLoadLimitAF = _data.V20_AF_T_F14_DF7[_extBarPos - 1];
                                    }
                                    else if (HoleNum == 1)
                                    {
                                        fLoadLimitAF = _data.V20_AF_T_F13_DF7[_extBarPos - 1];
                                    }
                                    else if (HoleNum == 2)
                                    {
                                        fLoadLimitAF = _data.V20_AF_T_F12_DF7[_extBarPos - 1];
                                    }
                                    else
                                    {
                                        fLoadLimitAF = _data.V20_AF_T_DF7[HoleNum - 3];
                                    }

                                    if (HoleNum <= 2 && RiggingTop == Rigging.VTX_V20_AF_2_EXT_FRONT)
                                    {
                                        fLoadLimitAF /= 2;
                                    }
                                }
                                else if (RiggingTop == Rigging.VTX_V20_AF_EXT_REAR || RiggingTop == Rigging.VTX_V20_AF_2_EXT_REAR)
                                { // Top - AFj(T) Rear Ext
                                    // Rear extension holes 11 to 13 for V20 AF, read from the R12
                                    // to R14 tables.
                                    if (HoleNum == 11)
                                    {
                                        fLoadLimitAF = _data.V20_AF_T_R12_DF7[_extBarPos - 1];
                                    }
                                    else if (HoleNum == 12)
                                    {
                                        fLoadLimitAF = _data.V20_AF_T_R13_DF7[_extBarPos - 1];
                                    }
                                    else if (HoleNum == 13)
                                    {
                                        fLoadLimitAF = _data.V20_AF_T_R14_DF7[_extBarPos - 1];
                                    }
                                    else
                                    {
                                        fLoadLimitAF = _data.V20_AF_T_DF7[HoleNum];
                                    }

                                    if (HoleNum >= 11 && RiggingTop == Rigging.VTX_V20_AF_2_EXT_REAR)
                                    {
                                        fLoadLimitAF /= 2;
                                    }
                                }
                            }
                            else if (bVTX_FT_Ext_Top)
                            {
                                if (RiggingTop == Rigging.VTX_V20_FT)
                                { // FT Top
                                    fLoadLimitAF = _data.V20_FT_DF7[HoleNum];
                                }
                                else if (RiggingTop == Rigging.VTX_V20_FT_EXT_FRONT || RiggingTop == Rigging.VTX_V20_FT_2_EXT_FRONT)
                                { // Top - FT Front Ext
                                    // FT front extension holes 0 and 1, with the base table
                                    // shifted by 2 after them.
                                    if (HoleNum == 0)
                                    {
                                        fLoadLimitAF = _data.V20_FT_F8_DF7[_extBarPos - 1];
                                    }
                                    else if (HoleNum == 1)
                                    {
                                        fLoadLimitAF = _data.V20_FT_F7_DF7[_extBarPos - 1];
                                    }
                                    else
                                    {
                                        fLoadLimitAF = _data.V20_FT_DF7[HoleNum - 2];
                                    }

                                    if (HoleNum <= 1 && RiggingTop == Rigging.VTX_V20_FT_2_EXT_FRONT)
                                    {
                                        fLoadLimitAF /= 2;
                                    }
                                }
                                else if (RiggingTop == Rigging.VTX_V20_FT_EXT_REAR || RiggingTop == Rigging.VTX_V20_FT_2_EXT_REAR)
                                { // Top - FT Rear Ext
                                    // FT rear extension holes 6 and 7, read from the R7 and R8
                                    // tables.
                                    if (HoleNum == 6)
                                    {
                                        fLoadLimitAF = _data.V20_FT_R7_DF7[_extBarPos - 1];
                                    }
                                    else if (HoleNum == 7)
                                    {
                                        fLoadLimitAF = _data.V20_FT_R8_DF7[_extBarPos - 1];
                                    }
                                    else
                                    {
                                        fLoadLimitAF = _data.V20_FT_DF7[HoleNum];
                                    }

                                    if (HoleNum >= 6 && RiggingTop == Rigging.VTX_V20_FT_2_EXT_REAR)
                                    {
                                        fLoadLimitAF /= 2;
                                    }
                                }
                            }
                            break;
                        case 4: // V4/VTX 6 box frame
                            fLoadLimitAF = (bAF_Top) ? _data.AF86_DF7[HoleNum] : _data.SF86_DF7[HoleNum];
                            break;
                        case 5: // VT4883 12" box frame options
                            // Single VT4883 limit for the DF7 ratio.
                            fLoadLimitAF = _data.AF83_DF7;
                            break;
                    }
                }
                else if (rbDF10_1.Checked)
                { // DF10:1 rigging
                    // DF10 branch: same selection again, reading the _DF10 tables.
                    switch (Model)
                    {
                        case 1: // V4/VTX boxes
                            if (bAF_Top)
                            {
                                fLoadLimitAF = _data.AF89_DF10[HoleNum];
                            }
                            else if (bSF_Top)
                            {
                                fLoadLimitAF = _data.SF89_DF10[HoleNum];
                            }
                            else if (bVTX_AF_I_Top)
                            {
                                fLoadLimitAF = _data.V25_AF_I_DF10;
                            }
                            else if (bVTX_AFT_Top)
                            {
                                if (RiggingTop == Rigging.VTX_V25_AF)
                                { // AFj(T) Top
                                    fLoadLimitAF = _data.V25_AF_T_DF10[HoleNum];
                                }
                                else if (RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT || RiggingTop == Rigging.VTX_V25_AF_2_EXT_FRONT || RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT_REAR)
                                { // Top - AFj(T) Front Ext
                                    // Front extension holes 0 and 1 read the F11 and F10 tables at
                                    // _extBarPos - 1; later holes read the base table shifted by
                                    // 2.
                                    if (HoleNum == 0)
                                    {
                                        fLoadLimitAF = _data.V25_AF_T_F11_DF10[_extBarPos - 1];
                                    }
                                    else if (HoleNum == 1)
                                    {
                                        fLoadLimitAF = _data.V25_AF_T_F10_DF10[_extBarPos - 1];
                                    }
                                    else
                                    {
                                        fLoadLimitAF = _data.V25_AF_T_DF10[HoleNum - 2];
                                    }

                                    if (HoleNum <= 1 && RiggingTop == Rigging.VTX_V25_AF_2_EXT_FRONT)
                                    {
                                        fLoadLimitAF /= 2;
                                    }
                                }
                                else if (RiggingTop == Rigging.VTX_V25_AF_EXT_REAR || RiggingTop == Rigging.VTX_V25_AF_2_EXT_REAR)
                                { // Top - AFj(T) Rear Ext
                                    // Rear extension holes 9 and 10 read the R10 and R11 tables;
                                    // holes 0 to 8 read the base table directly.
                                    if (HoleNum == 9)
                                    {
                                        fLoadLimitAF = _data.V25_AF_T_R10_DF10[_extBarPos - 1];
                                    }
                                    else if (HoleNum == 10)
                                    {
                                        fLoadLimitAF = _data.V25_AF_T_R11_DF10[_extBarPos - 1];
                                    }
                                    else
                                    {
                                        fLoadLimitAF = _data.V25_AF_T_DF10[HoleNum];
                                    }

                                    if (HoleNum >= 9 && RiggingTop == Rigging.VTX_V25_AF_2_EXT_REAR)
                                    {
                                        fLoadLimitAF /= 2;
                                    }
                                }
                            }
                            break;
                        case 2: // V4/VTX 2 box frame
                            fLoadLimitAF = (bAF_Top) ? _data.AF88_DF10[HoleNum] : _data.SF88_DF10[HoleNum];
                            break;
                        case 3: // V2/VTX boxes
                            if (bAF_Top)
                            {
                                fLoadLimitAF = _data.AF87_DF10[HoleNum];
                            }
                            else if (bSF_Top)
                            {
                                fLoadLimitAF = _data.SF87_DF10[HoleNum];
                            }
                            else if (bVTX_AFT_Ext_Top)
                            {
                                if (RiggingTop == Rigging.VTX_V20_AF)
                                { // AFj(T) Top
                                    fLoadLimitAF = _data.V20_AF_T_DF10[HoleNum];
                                }
                                else if (RiggingTop == Rigging.VTX_V20_AF_EXT_FRONT || RiggingTop == Rigging.VTX_V20_AF_2_EXT_FRONT)
                                { // Top - AFj(T) Front Ext
                                    // V20 AF front extension holes 0 to 2 read the F14 to F12
                                    // tables; later holes read the base table shifted by 3.
                                    if (HoleNum == 0)
                                    {
                                        fLoadLimitAF = _data.V20_AF_T_F14_DF10[_extBarPos - 1];
                                    }
                                    else if (HoleNum == 1)
                                    {
                                        fLoadLimitAF = _data.V20_AF_T_F13_DF10[_extBarPos - 1];
                                    }
                                    else if (HoleNum == 2)
                                    {
                                        fLoadLimitAF = _data.V20_AF_T_F12_DF10[_extBarPos - 1];
                                    }
                                    else
                                    {
                                        fLoadLimitAF = _data.V20_AF_T_DF10[HoleNum - 3];
                                    }

                                    if (HoleNum <= 2 && RiggingTop == Rigging.VTX_V20_AF_2_EXT_FRONT)
                                    {
                                        fLoadLimitAF /= 2;
                                    }
                                }
                                else if (RiggingTop == Rigging.VTX_V20_AF_EXT_REAR || RiggingTop == Rigging.VTX_V20_AF_2_EXT_REAR)
                                { // Top - AFj(T) Rear Ext
                                    // V20 AF rear extension holes 11 to 13 read the R12 to R14
                                    // tables.
                                    if (HoleNum == 11)
                                    {
                                        fLoadLimitAF = _data.V20_AF_T_R12_DF10[_extBarPos - 1];
                                    }
                                    else if (HoleNum == 12)
                                    {
                                        fLoadLimitAF = _data.V20_AF_T_R13_DF10[_extBarPos - 1];
                                    }
                                    else if (HoleNum == 13)
                                    {
                                        fLoadLimitAF = _data.V20_AF_T_R14_DF10[_extBarPos - 1];
                                    }
                                    else
                                    {
                                        fLoadLimitAF = _data.V20_AF_T_DF10[HoleNum];
                                    }

                                    if (HoleNum >= 11 && RiggingTop == Rigging.VTX_V20_AF_2_EXT_REAR)
                                    {
                                        fLoadLimitAF /= 2;
                                    }
                                }
                            }
                            else if (bVTX_FT_Ext_Top)
                            {
                                if (RiggingTop == Rigging.VTX_V20_FT)
                                { // FT Top
                                    fLoadLimitAF = _data.V20_FT_DF10[HoleNum];
                                }
                                else if (RiggingTop == Rigging.VTX_V20_FT_EXT_FRONT || RiggingTop == Rigging.VTX_V20_FT_2_EXT_FRONT)
                                { // Top - FT Front Ext
                                    // FT front extension holes 0 and 1 read the F8 and F7 tables;
                                    // later holes shift by 2.
                                    if (HoleNum == 0)
                                    {
                                        fLoadLimitAF = _data.V20_FT_F8_DF10[_extBarPos - 1];
                                    }
                                    else if (HoleNum == 1)
                                    {
                                        fLoadLimitAF = _data.V20_FT_F7_DF10[_extBarPos - 1];
                                    }
                                    else
                                    {
                                        fLoadLimitAF = _data.V20_FT_DF10[HoleNum - 2];
                                    }

                                    if (HoleNum <= 1 && RiggingTop == Rigging.VTX_V20_FT_2_EXT_FRONT)
                                    {
                                        fLoadLimitAF /= 2;
                                    }
                                }
                                else if (RiggingTop == Rigging.VTX_V20_FT_EXT_REAR || RiggingTop == Rigging.VTX_V20_FT_2_EXT_REAR)
                                { // Top - FT Rear Ext
                                    // FT rear extension holes 6 and 7 read the R7 and R8 tables.
                                    if (HoleNum == 6)
                                    {
                                        fLoadLimitAF = _data.V20_FT_R7_DF10[_extBarPos - 1];
                                    }
                                    else if (HoleNum == 7)
                                    {
                                        fLoadLimitAF = _data.V20_FT_R8_DF10[_extBarPos - 1];
                                    }
                                    else
                                    {
                                        fLoadLimitAF = _data.V20_FT_DF10[HoleNum];
                                    }

                                    if (HoleNum >= 6 && RiggingTop == Rigging.VTX_V20_FT_2_EXT_REAR)
                                    {
                                        fLoadLimitAF /= 2;
                                    }
                                }
                            }
                            break;
                        case 4: // V4/VTX 6 box frame
                            fLoadLimitAF = (bAF_Top) ? _data.AF86_DF10[HoleNum] : _data.SF86_DF10[HoleNum];
                            break;
                        case 5: // VT4883 12" box frame options
                            // Single VT4883 limit for the DF10 ratio.
                            fLoadLimitAF = _data.AF83_DF10;
                            break;
                    }
                }
                else
                {
                    // No ratio is checked, so no limit can be chosen; the check ends with
                    // ErrMessage unchanged and both error holes at -1.
                    return;
                }

                // The test is strictly greater, so a weight equal to the limit passes. When no
                // branch set a limit it is still 0, so any positive weight is reported as
                // exceeding it.
                if (Weight > fLoadLimitAF)
                {
                    // Hole numbers in the message are 1-based: HoleNum 4 is reported as Hole #5.
                    ErrMessage = "Total Weight Exceeds Load Limit for Hole #" + (HoleNum + 1) + "!";
                    if (grbRevTopFr.Text == StrRevTopFr && rbRevTopFrYes.Checked)
                    { // Reverse top frame
                        // When reversed, NumHoles - HoleNum undoes the mirroring and adds 1, so
                        // the message shows j + 1, the hole as numbered before reversal. With 11
                        // holes, j = 2 gives HoleNum 8, and the message reads Hole #3.
                        ErrMessage = "Total Weight Exceeds Load Limit for Hole #" + (NumHoles - HoleNum) + "!";
                    }
                    // nErrHole1 keeps the 0-based lookup index, mirrored when reversed. A
                    // single-point load marks only one hole, so nErrHole2 stays -1.
                    nErrHole1 = HoleNum;
                    nErrHole2 = -1;
                }
                else
                {
                    // Within the limit: the message is cleared and no hole is marked, so nothing
                    // from an earlier failing run stays on screen.
                    ErrMessage = "";
                    nErrHole1 = -1;
                    nErrHole2 = -1;
                }
            }
        }
        #endregion
    }
}
