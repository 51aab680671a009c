/*
 * Checks the rigging of a hung stack of boxes on the LAC form against load limits taken from
 * tables, and reports the first failure as text in ErrMessage. CheckDualFramesLoad sorts the top
 * and bottom boxes and riggings into groups and splits the total hung weight into rear and front
 * shares. It then picks per-hole limits from _data tables chosen by the DF5, DF7 or DF10 radio
 * button and records the failing hole in nErrHole1. Check83Load handles a VT4886 hung below
 * another box: it intersects a pointing-angle line with the edge of the box above, interpolates an
 * allowed weight from the crossing distance and divides it by 5, 7 or 10. Both methods read shared
 * form state, write ErrMessage only on failure, and Check83Load does nothing if ErrMessage is
 * already set.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace BRATEMEX
{
    public partial class LAC : Form
    {
        /// <summary>
        /// Checks a stack whose bottom frame carries load. It returns silently on any box or
        /// rigging combination it has no group or table for. Otherwise it sets ErrMessage, and for
        /// a hole failure also nErrHole1, when a weight share exceeds its looked-up limit. It never
        /// clears ErrMessage, so an earlier message stays unless the caller resets it.
        /// </summary>
        private void CheckDualFramesLoad()
        // The bottom frame is a Double Frame, check its downweight load limit
        {
            // With no boxes there is no bottom box, and _dataTM[_nBoxNum - 1] below would read
            // index -1.
            if (_nBoxNum == 0) return;
            // A bottom frame is required; without one this dual-frame check does not apply.
            if (RiggingBot == Rigging.No_Frame) return;

            // The chain below sets at most one of these flags, and the later table choices test
            // them in the same priority order.
            bool isTopAF = false, isTopSF = false;
            bool isVTtopV25AF_I = false, isVTtopVTX = false;
            // Both error holes are cleared before any early return, so a check that is skipped
            // never leaves a hole marked from an earlier run.
            nErrHole1 = -1; nErrHole2 = -1;

            // Order matters here. VTX_V25_AF_I is tested before the >= VTX_V25_AF range, so it
            // gets its own flag even if it sorts inside that range. Any other top rigging below
            // that range, apart from AF and SF, ends the check.
            if (RiggingTop == Rigging.AF) isTopAF = true;
            else if (RiggingTop == Rigging.SF) isTopSF = true;
            else if (RiggingTop == Rigging.VTX_V25_AF_I) isVTtopV25AF_I = true;
            else if (RiggingTop >= Rigging.VTX_V25_AF) isVTtopVTX = true;
            else return;

            // nType1 and nType2 sort the top and bottom boxes into five groups, 1 to 5, using
            // ranges of the BoxTypes enum, so these tests depend on the enum's declared order. A
            // box that falls outside every group ends the check.
            int nType1 = 1, nType2 = 0;
            BoxTypes topBox = _dataTM[0];
            if (topBox <= BoxTypes.VT4880_DP352 ||
                topBox == BoxTypes.VTX_S28 ||
                topBox == BoxTypes.VTX_V25_CS ||
                topBox == BoxTypes.VTX_V25_II ||
                topBox == BoxTypes.VTX_V25_II_CS ||
                (topBox >= BoxTypes.VT49085 && topBox <= BoxTypes.VTX_V25_II_SC_DP352))
                nType1 = 1;
            else if ((topBox >= BoxTypes.VT4888 && topBox <= BoxTypes.VT4888_AA20) ||
                (topBox >= BoxTypes.VRX932 && topBox <= BoxTypes.VTX_S25_DP352) ||
                topBox == BoxTypes.VTX_V20 ||
                topBox == BoxTypes.VTX_S25)
                nType1 = 2;
            else if ((topBox >= BoxTypes.VT4887 && topBox <= BoxTypes.VT4881) ||
                (topBox >= BoxTypes.VRX931 && topBox <= BoxTypes.VRX931_AA20))
                nType1 = 3;
            else if (topBox == BoxTypes.VT4886)
                nType1 = 4;
            else if (topBox == BoxTypes.VT4883)
                nType1 = 5;
            else
                return;

            // The bottom box is the last entry of _dataTM and is grouped with the same ranges used
            // for the top box.
            BoxTypes bottomBox = _dataTM[_nBoxNum - 1];
            if (bottomBox <= BoxTypes.VT4880_DP352 ||
                bottomBox == BoxTypes.VTX_S28 ||
                bottomBox == BoxTypes.VTX_V25_CS ||
                bottomBox == BoxTypes.VTX_V25_II ||
                bottomBox == BoxTypes.VTX_V25_II_CS ||
                (bottomBox >= BoxTypes.VT49085 && bottomBox <= BoxTypes.VTX_V25_II_SC_DP352))
                nType2 = 1;
            else if ((bottomBox >= BoxTypes.VT4888 && bottomBox <= BoxTypes.VT4888_AA20) ||
                (bottomBox >= BoxTypes.VRX932 && bottomBox <= BoxTypes.VTX_S25_DP352) ||
                bottomBox == BoxTypes.VTX_V20 ||
                bottomBox == BoxTypes.VTX_S25)
                nType2 = 2;
            else if ((bottomBox >= BoxTypes.VT4887 && bottomBox <= BoxTypes.VT4881) ||
                (bottomBox >= BoxTypes.VRX931 && bottomBox <= BoxTypes.VRX931_AA20))
                nType2 = 3;
            else if (bottomBox == BoxTypes.VT4886)
                nType2 = 4;
            else if (bottomBox == BoxTypes.VT4883)
                nType2 = 5;
            else
                return;

            // Starting weight is the box total plus the frame. Adapters are added only for
            // positions 1 onward, so an adapter recorded at index 0 is not counted. E.g. 800 + 50,
            // plus one VT4800_UA of 20 at index 2, gives 870.
            float totalWeight = TotalBoxWeight + FrameWeight;
            for (int i = 1; i < _nBoxNum; i++)
            {
                // AdapterFrame.None, and any adapter not listed in the switch, adds nothing.
                if (nAdapter[i] != AdapterFrame.None)
                {
                    switch (nAdapter[i])
                    {
                        case AdapterFrame.VT4800_UA:
                            totalWeight += _data.VT4800_UAWeight;
                            break;
                        case AdapterFrame.VT4800_DA:
                            totalWeight += _data.VT4800_DAWeight;
                            break;
                        case AdapterFrame.VT4800_CA:
                            totalWeight += _data.VT4800_CAWeight;
                            break;
                        case AdapterFrame.VT4886_DF89:
                            totalWeight += _data.VT4886_DF89Weight;
                            break;
                        case AdapterFrame.VT4886_DF88:
                            totalWeight += _data.VT4886_DF88Weight;
                            break;
                        default: break;
                    }
                }
            }

            // GetBoxModelNum is called with the bottom box before the split below reads _lbRear,
            // _lbFront and _lbTotal.
            GetBoxModelNum(_dataTM[_nBoxNum - 1]);
            // The total is split in proportion to _lbRear and _lbFront over _lbTotal: with a total
            // of 1000, _lbRear 3, _lbFront 1 and _lbTotal 4, the rear share is 750 and the front
            // share 250. The sum is done in float, so a zero _lbTotal gives infinity or NaN rather
            // than an exception.
            float _wtRear = totalWeight * _lbRear / _lbTotal;
            float _wtFront = totalWeight * _lbFront / _lbTotal;
            float _frLimit = 0, _wLimit = 0;
            // _pointsInFrame is the hole count of the top frame for its rigging. It is used only
            // to mirror the hole index when the top frame is reversed.
            int _pointsInFrame = 11;
            nErrHole1 = -1; nErrHole2 = -1;
            switch (RiggingTop)
            {
                // For AF top rigging the count depends on the bottom rigging. With a No_Frame or
                // SF bottom it also depends on whether the top box is in group 4 or 5. With any
                // other bottom rigging besides AF it stays at the default of 11.
                case Rigging.AF:
                    if (RiggingBot == Rigging.No_Frame ||
                        RiggingBot == Rigging.SF)
                    {
                        _pointsInFrame = 11;
                        if (nType1 == 4 || nType1 == 5)
                            _pointsInFrame = 9;
                    }
                    else if (RiggingBot == Rigging.AF)
                        _pointsInFrame = 9;
                    break;

                // SF frames have 6 holes, or 7 for top boxes in groups 4 and 5.
                case Rigging.SF:
                    _pointsInFrame = 6;
                    if (nType1 == 4 || nType1 == 5)
                        _pointsInFrame = 7;
                    break;

                case Rigging.VTX_V25_AF_I:
                    _pointsInFrame = 10;
                    break;

                case Rigging.VTX_V25_AF:
                    _pointsInFrame = 9;
                    break;

                // The VTX_V25 extended range uses 14 holes and the VTX_V20_AF range uses 11. Any
                // other rigging reaching here ends the check.
                default:
                    if ((RiggingTop >= Rigging.VTX_V25_AF_EXT_FRONT) &&
                        (RiggingTop <= Rigging.VTX_V25_AF_2_EXT_REAR))
                        _pointsInFrame = 14;
                    else if ((RiggingTop >= Rigging.VTX_V20_AF) &&
                        (RiggingTop <= Rigging.VTX_V20_AF_2_EXT_FRONT))
                        _pointsInFrame = 11;
                    else
                        return;
                    break;
            }

            // nHoleCnt turns the 1-based TFrRPHoleChoice into a 0-based table index. When the top
            // frame is shown as reversed (the group box text matches StrRevTopFr and Yes is
            // checked), it counts from the other end. With 11 holes, choice 3 gives 2 normally and
            // 8 when reversed.
            int nHoleCnt = TFrRPHoleChoice - 1;
            if ((grbRevTopFr.Text == StrRevTopFr) && rbRevTopFrYes.Checked)
                nHoleCnt = (_pointsInFrame - TFrRPHoleChoice);
            // The DF5, DF7 and DF10 buttons select three parallel sets of tables with the same
            // layout. The branches differ only in the table suffix and in the V25_PB/V20_PB index,
            // which is 0, 1 or 2. If none is checked, the check ends without a result.
            if (rbDF5_1.Checked)
            {
                //  Front rigging and DF5 rear rigging
                switch (nType1)
                {
                    // Group 1 top boxes: AF and SF frames index their tables by hole, VTX_V25_AF_I
                    // has one limit for every hole, and the VTX V25 AF riggings use the T tables.
                    case 1:
                        if (isTopAF) _frLimit = _data.AF89_DF5[nHoleCnt];
                        else if (isTopSF) _frLimit = _data.SF89_DF5[nHoleCnt];
                        else if (isVTtopV25AF_I) _frLimit = _data.V25_AF_I_DF5;
                        else if (isVTtopVTX)
                        {
                            if (RiggingTop == Rigging.VTX_V25_AF)
                                _frLimit = _data.V25_AF_T_DF5[nHoleCnt]; // AF rigging for VT-V25
                            else if ((RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT) ||
                                (RiggingTop == Rigging.VTX_V25_AF_2_EXT_FRONT))
                            {
                                // On the extended-front frame, holes 0 and 1 read the F11 and F10
                                // tables at _extBarPos - 1, so _extBarPos is treated as 1-based.
                                // From hole 2 on, the index is shifted down by two into the base
                                // table, e.g. hole 5 reads V25_AF_T_DF5[3].
                                if (nHoleCnt == 0)
                                    _frLimit = _data.V25_AF_T_F11_DF5[_extBarPos - 1]; // AF extended front rigging
                                else if (nHoleCnt == 1)
                                    _frLimit = _data.V25_AF_T_F10_DF5[_extBarPos - 1];
                                else _frLimit = _data.V25_AF_T_DF5[nHoleCnt - 2];

                                // For the 2_EXT front variant the limit is halved on holes 0 and 1
                                // only, e.g. 400 becomes 200.
                                if ((nHoleCnt <= 1) && (RiggingTop == Rigging.VTX_V25_AF_2_EXT_FRONT))
                                    _frLimit /= 2;
                            }
                            else if ((RiggingTop == Rigging.VTX_V25_AF_EXT_REAR) ||
                                (RiggingTop == Rigging.VTX_V25_AF_2_EXT_REAR))
                            {
                                // On the extended-rear frame, holes 9 and 10 read F10 then F11,
                                // the reverse of the front order. Lower holes read the base table
                                // without a shift.
                                if (nHoleCnt == 9)
                                    _frLimit = _data.V25_AF_T_F10_DF5[_extBarPos - 1]; // AF extended rear rigging
                                else if (nHoleCnt == 10)
                                    _frLimit = _data.V25_AF_T_F11_DF5[_extBarPos - 1];
                                else _frLimit = _data.V25_AF_T_DF5[nHoleCnt];

                                // The same halving applies to the 2_EXT rear variant, on holes 9
                                // and above only.
                                if ((nHoleCnt >= 9) && (RiggingTop == Rigging.VTX_V25_AF_2_EXT_REAR))
                                    _frLimit /= 2;
                            }
                        }
                        break;

                    // Group 2 top boxes: the VT-V20 AF riggings follow the V25 scheme but with
                    // three extension tables, F14, F13 and F12 on the front, and F12, F13 and F14
                    // for holes 9 to 11 on the rear.
                    case 2:
                        if (isTopAF) _frLimit = _data.AF88_DF5[nHoleCnt];
                        else if (isTopSF) _frLimit = _data.SF88_DF5[nHoleCnt];
                        else if (RiggingTop == Rigging.VTX_V20_AF)
                            _frLimit = _data.V20_AF_T_DF5[nHoleCnt]; // AF rigging for VT-V20
                        else if ((RiggingTop == Rigging.VTX_V20_AF_EXT_FRONT) ||
                            (RiggingTop == Rigging.VTX_V20_AF_2_EXT_FRONT))
                        {
                            // Holes 0 to 2 read the extension tables. Every other hole reads the
                            // base table at nHoleCnt - 2, e.g. hole 4 reads index 2.
                            if (nHoleCnt == 0)
                                _frLimit = _data.V20_AF_T_F14_DF5[_extBarPos - 1]; // AF extended front rigging
                            else if (nHoleCnt == 1)
                                _frLimit = _data.V20_AF_T_F13_DF5[_extBarPos - 1];
                            else if (nHoleCnt == 2)
                                _frLimit = _data.V20_AF_T_F12_DF5[_extBarPos - 1];
                            else _frLimit = _data.V20_AF_T_DF5[nHoleCnt - 2];

                            // For the 2_EXT front variant the halving covers holes 0 to 2.
                            if ((nHoleCnt <= 2) && (RiggingTop == Rigging.VTX_V20_AF_2_EXT_FRONT))
                                _frLimit /= 2;
                        }
                        else if ((RiggingTop == Rigging.VTX_V20_AF_EXT_REAR) ||
                            (RiggingTop == Rigging.VTX_V20_AF_2_EXT_REAR))
                        {
                            // Holes 9 to 11 read the extension tables, and the halving below
                            // covers all three for the 2_EXT rear variant.
                            if (nHoleCnt == 9)
                                _frLimit = _data.V20_AF_T_F12_DF5[_extBarPos - 1]; // AF extended rear rigging
                            else if (nHoleCnt == 10)
                                _frLimit = _data.V20_AF_T_F13_DF5[_extBarPos - 1];
                            else if (nHoleCnt == 11)
                                _frLimit = _data.V20_AF_T_F14_DF5[_extBarPos - 1];
                            else _frLimit = _data.V20_AF_T_DF5[nHoleCnt];

                            if ((nHoleCnt >= 9) && (RiggingTop == Rigging.VTX_V20_AF_2_EXT_REAR))
                                _frLimit /= 2;
                        }
                        break;

                    // Groups 3 and 4 have hole tables only for AF and SF top frames.
                    case 3:
                        if (isTopAF) _frLimit = _data.AF87_DF5[nHoleCnt];
                        else if (isTopSF) _frLimit = _data.SF87_DF5[nHoleCnt];
                        break;

                    case 4:
                        if (isTopAF) _frLimit = _data.AF86_DF5[nHoleCnt];
                        else if (isTopSF) _frLimit = _data.SF86_DF5[nHoleCnt];
                        break;
                    // Group 5 uses a single limit for every hole and rigging.
                    case 5:
                        _frLimit = _data.AF83_DF5;
                        break;
                    default:
                        return;
                }

                // The bottom-frame limit ignores the selected hole and reads a fixed entry of each
                // table: index 5 of the SF tables, 8 of the V25 AF and AF86 tables, and 2 of SF86.
                switch (nType2)
                {
                    case 1:
                        // In group 1, all the PB mount-bar riggings, including the two VTX_V20_DF
                        // ones, read V25_PB. Index 0 is the DF5 entry, matching indexes 1 and 2 in
                        // the DF7 and DF10 branches.
                        if (RiggingBot == Rigging.SF) _wLimit = _data.SF89_DF5[5];
                        else if (RiggingBot == Rigging.VTX_V25_AF) _wLimit = _data.V25_AF_T_DF5[8];
                        else if (RiggingBot == Rigging.VTX_V25_PB ||
                                RiggingBot == Rigging.VTX_V25_PB_AF ||
                                RiggingBot == Rigging.VTX_V25_PB_EB ||
                                RiggingBot == Rigging.VTX_V20_DF ||
                                RiggingBot == Rigging.VTX_V20_DF_EB)
                            _wLimit = _data.V25_PB[0]; // Downweight for VT-V25 for PB mount bars
                        break;

                    case 2:
                        // Group 2 starts from the SF88 limit and switches to V20_PB only for the
                        // VT-V20 PB mount bars.
                        _wLimit = _data.SF88_DF5[5];
                        if ((RiggingBot == Rigging.VTX_V20_PB) ||
                            (RiggingBot == Rigging.VTX_V20_PB_EB)) // Downweight for VT-V20 for PB mount bars
                            _wLimit = _data.V20_PB[0];
                        break;

                    case 3:
                        _wLimit = _data.SF87_DF5[5];
                        break;
                    case 4:
                        // Group 4 reads the AF86 limit only when both frames are AF; every other
                        // combination uses the SF86 entry.
                        if ((RiggingTop == Rigging.AF) && (RiggingBot == Rigging.AF))
                            _wLimit = _data.AF86_DF5[8];
                        else _wLimit = _data.SF86_DF5[2];
                        break;
                    case 5:
                        _wLimit = _data.AF83_DF5;
                        break;
                    default:
                        return;
                }
            }
            else if (rbDF7_1.Checked)
            {
                // These are the same lookups as the DF5 branch, using the DF7 tables and PB index
                // 1.
                switch (nType1)
                {
                    case 1:
                        if (isTopAF) _frLimit = _data.AF89_DF7[nHoleCnt];
                        else if (isTopSF) _frLimit = _data.SF89_DF7[nHoleCnt];
                        else if (isVTtopV25AF_I) _frLimit = _data.V25_AF_I_DF7;
                        else if (isVTtopVTX)
                        {
                            if (RiggingTop == Rigging.VTX_V25_AF)
                                _frLimit = _data.V25_AF_T_DF7[nHoleCnt]; // AF rigging for VT-V25
                            else if ((RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT) ||
                                (RiggingTop == Rigging.VTX_V25_AF_2_EXT_FRONT))
                            {
                                if (nHoleCnt == 0)
                                    _frLimit = _data.V25_AF_T_F11_DF7[_extBarPos - 1]; // AF extended front rigging
                                else if (nHoleCnt == 1)
                                    _frLimit = _data.V25_AF_T_F10_DF7[_extBarPos - 1];
                                else _frLimit = _data.V25_AF_T_DF7[nHoleCnt - 2];

                                if ((nHoleCnt <= 1) && (RiggingTop == Rigging.VTX_V25_AF_2_EXT_FRONT))
                                    _frLimit /= 2;
                            }
                            else if ((RiggingTop == Rigging.VTX_V25_AF_EXT_REAR) ||
                                (RiggingTop == Rigging.VTX_V25_AF_2_EXT_REAR))
                            {
                                if (nHoleCnt == 9)
                                    _frLimit = _data.V25_AF_T_F10_DF7[_extBarPos - 1]; // AF extended rear rigging
                                else if (nHoleCnt == 10)
                                    _frLimit = _data.V25_AF_T_F11_DF7[_extBarPos - 1];
                                else _frLimit = _data.V25_AF_T_DF7[nHoleCnt];

                                if ((nHoleCnt >= 9) && (RiggingTop == Rigging.VTX_V25_AF_2_EXT_REAR))
                                    _frLimit /= 2;
                            }
                        }
                        break;

                    case 2:
                        if (isTopAF) _frLimit = _data.AF88_DF7[nHoleCnt];
                        else if (isTopSF) _frLimit = _data.SF88_DF7[nHoleCnt];
                        else if (RiggingTop == Rigging.VTX_V20_AF)
                            _frLimit = _data.V20_AF_T_DF7[nHoleCnt]; // AF rigging for VT-V20
                        else if ((RiggingTop == Rigging.VTX_V20_AF_EXT_FRONT) ||
                            (RiggingTop == Rigging.VTX_V20_AF_2_EXT_FRONT))
                        {
                            if (nHoleCnt == 0)
                                _frLimit = _data.V20_AF_T_F14_DF7[_extBarPos - 1]; // AF extended front rigging
                            else if (nHoleCnt == 1)
                                _frLimit = _data.V20_AF_T_F13_DF7[_extBarPos - 1];
                            else if (nHoleCnt == 2)
                                _frLimit = _data.V20_AF_T_F12_DF7[_extBarPos - 1];
                            else _frLimit = _data.V20_AF_T_DF7[nHoleCnt - 2];

                            if ((nHoleCnt <= 2) && (RiggingTop == Rigging.VTX_V20_AF_2_EXT_FRONT))
                                _frLimit /= 2;
                        }
                        else if ((RiggingTop == Rigging.VTX_V20_AF_EXT_REAR) ||
                            (RiggingTop == Rigging.VTX_V20_AF_2_EXT_REAR))
                        {
                            if (nHoleCnt == 9)
                                _frLimit = _data.V20_AF_T_F12_DF7[_extBarPos - 1]; // AF extended rear rigging
                            else if (nHoleCnt == 10)
                                _frLimit = _data.V20_AF_T_F13_DF7[_extBarPos - 1];
                            else if (nHoleCnt == 11)
                                _frLimit = _data.V20_AF_T_F14_DF7[_extBarPos - 1];
                            else _frLimit = _data.V20_AF_T_DF7[nHoleCnt];

                            if ((nHoleCnt >= 9) && (RiggingTop == Rigging.VTX_V20_AF_2_EXT_REAR))
                                _frLimit /= 2;
                        }
                        break;

                    case 3:
                        if (isTopAF) _frLimit = _data.AF87_DF7[nHoleCnt];
                        else if (isTopSF) _frLimit = _data.SF87_DF7[nHoleCnt];
                        break;

                    case 4:
                        if (isTopAF) _frLimit = _data.AF86_DF7[nHoleCnt];
                        else if (isTopSF) _frLimit = _data.SF86_DF7[nHoleCnt];
                        break;
                    case 5:
                        _frLimit = _data.AF83_DF7;
                        break;
                    default:
                        return;
                }

                switch (nType2)
                {
                    case 1:
                        if (RiggingBot == Rigging.SF) _wLimit = _data.SF89_DF7[5];
                        else if (RiggingBot == Rigging.VTX_V25_AF) _wLimit = _data.V25_AF_T_DF7[8];
                        else if (RiggingBot == Rigging.VTX_V25_PB ||
                                RiggingBot == Rigging.VTX_V25_PB_AF ||
                                RiggingBot == Rigging.VTX_V25_PB_EB ||
                                RiggingBot == Rigging.VTX_V20_DF ||
                                RiggingBot == Rigging.VTX_V20_DF_EB)
                            _wLimit = _data.V25_PB[1]; // Downweight for VT-V25 for PB mount bars
                        break;

                    case 2:
                        _wLimit = _data.SF88_DF7[5];
                        if ((RiggingBot == Rigging.VTX_V20_PB) ||
                            (RiggingBot == Rigging.VTX_V20_PB_EB)) // Downweight for VT-V20 for PB mount bars
                            _wLimit = _data.V20_PB[1];
                        break;

                    case 3:
                        _wLimit = _data.SF87_DF7[5];
                        break;
                    case 4:
                        if ((RiggingTop == Rigging.AF) && (RiggingBot == Rigging.AF))
                            _wLimit = _data.AF86_DF7[8];
                        else _wLimit = _data.SF86_DF7[2];
                        break;
                    case 5:
                        _wLimit = _data.AF83_DF7;
                        break;
                    default:
                        return;
                }
            }
            else if (rbDF10_1.Checked)
            {
                // These are the same lookups again, using the DF10 tables and PB index 2.
                switch (nType1)
                {
                    case 1:
                        if (isTopAF) _frLimit = _data.AF89_DF10[nHoleCnt];
                        else if (isTopSF) _frLimit = _data.SF89_DF10[nHoleCnt];
                        else if (isVTtopV25AF_I) _frLimit = _data.V25_AF_I_DF10;
                        else if (isVTtopVTX)
                        {
                            if (RiggingTop == Rigging.VTX_V25_AF)
                                _frLimit = _data.V25_AF_T_DF10[nHoleCnt]; // AF rigging for VT-V25
                            else if ((RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT) ||
                                (RiggingTop == Rigging.VTX_V25_AF_2_EXT_FRONT))
                            {
                                if (nHoleCnt == 0)
                                    _frLimit = _data.V25_AF_T_F11_DF10[_extBarPos - 1]; // AF extended front rigging
                                else if (nHoleCnt == 1)
                                    _frLimit = _data.V25_AF_T_F10_DF10[_extBarPos - 1];
                                else _frLimit = _data.V25_AF_T_DF10[nHoleCnt - 2];

                                if ((nHoleCnt <= 1) && (RiggingTop == Rigging.VTX_V25_AF_2_EXT_FRONT))
                                    _frLimit /= 2;
                            }
                            else if ((RiggingTop == Rigging.VTX_V25_AF_EXT_REAR) ||
                                (RiggingTop == Rigging.VTX_V25_AF_2_EXT_REAR))
                            {
                                if (nHoleCnt == 9)
                                    _frLimit = _data.V25_AF_T_F10_DF10[_extBarPos - 1]; // AF extended rear rigging
                                else if (nHoleCnt == 10)
                                    _frLimit = _data.V25_AF_T_F11_DF10[_extBarPos - 1];
                                else _frLimit = _data.V25_AF_T_DF10[nHoleCnt];

                                if ((nHoleCnt >= 9) && (RiggingTop == Rigging.VTX_V25_AF_2_EXT_REAR))
                                    _frLimit /= 2;
                            }
                        }
                        break;

                    case 2:
                        if (isTopAF) _frLimit = _data.AF88_DF10[nHoleCnt];
                        else if (isTopSF) _frLimit = _data.SF88_DF10[nHoleCnt];
                        else if (RiggingTop == Rigging.VTX_V20_AF)
                            _frLimit = _data.V20_AF_T_DF10[nHoleCnt]; // AF rigging for VT-V20
                        else if ((RiggingTop == Rigging.VTX_V20_AF_EXT_FRONT) ||
                            (RiggingTop == Rigging.VTX_V20_AF_2_EXT_FRONT))
                        {
                            if (nHoleCnt == 0)
                                _frLimit = _data.V20_AF_T_F14_DF10[_extBarPos - 1]; // AF extended front rigging
                            else if (nHoleCnt == 1)
                                _frLimit = _data.V20_AF_T_F13_DF10[_extBarPos - 1];
                            else if (nHoleCnt == 2)
                                _frLimit = _data.V20_AF_T_F12_DF10[_extBarPos - 1];
                            else _frLimit = _data.V20_AF_T_DF10[nHoleCnt - 2];

                            if ((nHoleCnt <= 2) && (RiggingTop == Rigging.VTX_V20_AF_2_EXT_FRONT))
                                _frLimit /= 2;
                        }
                        else if ((RiggingTop == Rigging.VTX_V20_AF_EXT_REAR) ||
                            (RiggingTop == Rigging.VTX_V20_AF_2_EXT_REAR))
                        {
                            if (nHoleCnt == 9)
                                _frLimit = _data.V20_AF_T_F12_DF10[_extBarPos - 1]; // AF extended rear rigging
                            else if (nHoleCnt == 10)
                                _frLimit = _data.V20_AF_T_F13_DF10[_extBarPos - 1];
                            else if (nHoleCnt == 11)
                                _frLimit = _data.V20_AF_T_F14_DF10[_extBarPos - 1];
                            else _frLimit = _data.V20_AF_T_DF10[nHoleCnt];

                            if ((nHoleCnt >= 9) && (RiggingTop == Rigging.VTX_V20_AF_2_EXT_REAR))
                                _frLimit /= 2;
                        }
                        break;

                    case 3:
                        if (isTopAF) _frLimit = _data.AF87_DF10[nHoleCnt];
                        else if (isTopSF) _frLimit = _data.SF87_DF10[nHoleCnt];
                        break;

                    case 4:
                        if (isTopAF) _frLimit = _data.AF86_DF10[nHoleCnt];
                        else if (isTopSF) _frLimit = _data.SF86_DF10[nHoleCnt];
                        break;
                    case 5:
                        _frLimit = _data.AF83_DF10;
                        break;
                    default:
                        return;
                }

                switch (nType2)
                {
                    case 1:
                        if (RiggingBot == Rigging.SF) _wLimit = _data.SF89_DF10[5];
                        else if (RiggingBot == Rigging.VTX_V25_AF) _wLimit = _data.V25_AF_T_DF10[8];
                        else if (RiggingBot == Rigging.VTX_V25_PB ||
                                RiggingBot == Rigging.VTX_V25_PB_AF ||
                                RiggingBot == Rigging.VTX_V25_PB_EB ||
                                RiggingBot == Rigging.VTX_V20_DF ||
                                RiggingBot == Rigging.VTX_V20_DF_EB)
                            _wLimit = _data.V25_PB[2]; // Downweight for VT-V25 for PB mount bars
                        break;

                    case 2:
                        _wLimit = _data.SF88_DF10[5];
                        if ((RiggingBot == Rigging.VTX_V20_PB) ||
                            (RiggingBot == Rigging.VTX_V20_PB_EB)) // Downweight for VT-V20 for PB mount bars
                            _wLimit = _data.V20_PB[2];
                        break;

                    case 3:
                        _wLimit = _data.SF87_DF10[5];
                        break;
                    case 4:
                        if ((RiggingTop == Rigging.AF) && (RiggingBot == Rigging.AF))
                            _wLimit = _data.AF86_DF10[8];
                        else _wLimit = _data.SF86_DF10[2];
                        break;
                    case 5:
                        _wLimit = _data.AF83_DF10;
                        break;
                    default:
                        return;
                }
            }
            else
                return;

            // The rear weight share is compared with the top-frame hole limit. The message shows
            // the user's 1-based hole choice, while nErrHole1 stores nHoleCnt, the 0-based and
            // possibly mirrored index.
            if (_wtRear > _frLimit)
            {
                ErrMessage = "Front Load Exceeds Load Limit for Hole #" + TFrRPHoleChoice.ToString() + "!";
                nErrHole1 = nHoleCnt;
                return;
            }
            // This point is reached only if the hole check passed. Because a failure there
            // returns, at most one message is written.
            nErrHole1 = -1;

            // The front weight share is compared with the bottom-frame limit. No hole index is
            // recorded for this failure, so nErrHole2 stays -1.
            if (_wtFront > _wLimit)
            {
                ErrMessage = "Rear Load Exceeds Load Limit for Bottom Frame";
                return;
            }
            nErrHole2 = -1;
        }

        /// <summary>
        /// Checks a VT4886 hung below the box above it. The allowed weight depends on where a line
        /// from the origin, along the top box's pointing angle, crosses that upper box's bottom
        /// edge. On failure it writes ErrMessage; otherwise only pCrX and pCrY may change.
        /// </summary>
        private void Check83Load()
        {
            if (_nBoxNum == 0) return;
            // An earlier failure takes precedence: if ErrMessage already holds text, this check is
            // skipped.
            if (ErrMessage.Length > 0) return;
            // The values 0, 1 and 2 stand for DF5, DF7 and DF10. With neither DF7 nor DF10
            // checked, the DF5 divisor of 5 is used.
            int nRiggingType = 0;
            if (rbDF7_1.Checked) nRiggingType = 1;
            else if (rbDF10_1.Checked) nRiggingType = 2;

            float limSF = 0;

            // nbox86 is the first VT4886 position. Because 0 also means none was found, a VT4886
            // in the top position is treated as absent. This also guarantees a box above it for
            // index kk below.
            int nbox86 = 0;
            for (int i = 0; i < _nBoxNum; i++)
            {
                if (_dataTM[i] == BoxTypes.VT4886)
                {
                    nbox86 = i;
                    break;
                }
            }

            if (nbox86 == 0) return;

            // The weight hung from the box above is the VT4886 plus every box after it. Frame
            // weight entry 8 is added only for AF/AF or SF/AF riggings.
            float totalWeight9 = 0;
            for (int i = nbox86; i < _nBoxNum; i++) totalWeight9 += BoxWeight[i];
            if ((RiggingTop == Rigging.AF) && (RiggingBot == Rigging.AF)) totalWeight9 += _data.AFFrameWeight[8];
            else if ((RiggingTop == Rigging.SF) && (RiggingBot == Rigging.AF)) totalWeight9 += _data.SFFrameWeight[8];

            // The top box's pointing angle, less a quarter turn, sets the direction of a 10-unit
            // segment from the origin, with y negated. E.g. an angle of π/2 gives theta 0 and the
            // segment end (10, 0).
            double theta = Boxes[0].Actual_pointing_angle;

            theta -= (Math.PI / 2);

            float x = 0 + 10 * (float)Math.Cos(theta);
            float y = 0 + -10 * (float)Math.Sin(theta);

            double u;
            // kk is the box directly above the VT4886. Its bottom edge runs from (_boxBottomX,
            // _boxBottomY) to (_xb4, _yb4).
            int kk = nbox86 - 1;
            // LineSLineS reports whether the two segments cross and returns u. The next lines use
            // u as a fraction along the first segment. If they do not cross, the check is skipped.
            bool bl = LineSLineS(new PointF(0, 0), new PointF(x, y),
                new PointF(_boxBottomX[kk], _boxBottomY[kk]),
                new PointF(_xb4[kk], _yb4[kk]), out u);

            if (bl == false) return;

            // The crossing point is u times the direction vector from the origin, and it is stored
            // in pCrX and pCrY.
            pCrX = 0 + (float)(u * (x - 0));
            pCrY = 0 + (float)(u * (y - 0));
            // dist84 is the distance from the upper box's bottom point to the crossing, so it is
            // never negative.
            float dist84 = Distance(new PointF(_boxBottomX[kk], _boxBottomY[kk]), new PointF(pCrX, pCrY));

            // Past the negated chart position of hole 8, the rear centre-of-gravity limit is
            // exceeded and no interpolation is tried.
            if (dist84 > -_data.FrameChartTopHolesX86[8])
            {
                ErrMessage = "Exceeds rear CG limit for VT4886 suspended below VT4883";
                return;
            }

            float x0 = 0, y0 = 0, x1 = 0, y1 = 0;
            // The chart is split at holes 0, 2, 5 and 8 into three segments. Each segment pairs
            // two hole positions with consecutive B83_86 values. Distances below hole 0 are
            // extrapolated along the first segment.
            if (dist84 < -_data.FrameChartTopHolesX86[2])
            { x1 = _data.B83_86[0]; x0 = _data.B83_86[1]; y0 = -_data.FrameChartTopHolesX86[0]; y1 = -_data.FrameChartTopHolesX86[2]; }
            else if (dist84 < -_data.FrameChartTopHolesX86[5])
            { x1 = _data.B83_86[1]; x0 = _data.B83_86[2]; y0 = -_data.FrameChartTopHolesX86[2]; y1 = -_data.FrameChartTopHolesX86[5]; }
            else
            { x1 = _data.B83_86[2]; x0 = _data.B83_86[3]; y0 = -_data.FrameChartTopHolesX86[5]; y1 = -_data.FrameChartTopHolesX86[8]; }

            // Linear interpolation runs from (y0, x1) to (y1, x0): at dist84 = y0, flim is x1, and
            // at y1 it is x0. E.g. y0 = 10, y1 = 20, x1 = 1000, x0 = 800 and dist84 = 15 give slp
            // -20, incp 1200 and flim 900.
            float slp = (x0 - x1) / (y1 - y0);
            float incp = x0 - slp * y1;
            float flim = slp * dist84 + incp;

            // The interpolated limit is divided by the DF factor: 900 becomes 180 for DF5, about
            // 128.6 for DF7 and 90 for DF10.
            if (nRiggingType == 0) limSF = flim / 5;
            else if (nRiggingType == 1) limSF = flim / 7;
            else if (nRiggingType == 2) limSF = flim / 10;

            // Only the weight from the VT4886 down is compared, and the message is written only
            // when that weight exceeds the limit.
            if (totalWeight9 > limSF)
                ErrMessage = "VT4886 weight exceeds limit for suspension below VT4883";
        }
    }
}
