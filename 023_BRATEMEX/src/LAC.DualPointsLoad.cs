/*
 * Checks whether a loudspeaker stack hung from two top-frame points stays within its load limits,
 * and reports the first limit it breaks. The method works out a frame family and a mirror base
 * (Step) from RiggingTop/RiggingBot, and a table family (nTypeIndex) from the first box type. It
 * reads the DF5/DF7/DF10 radio buttons, adds box, frame and adapter weights, and splits that total
 * between the front and rear pick points by lever arms. It then compares each share with a
 * per-hole limit taken from _data. The result is written to ErrMessage and to nErrHole1/nErrHole2,
 * which hold -1 when no hole is at fault.
 */
namespace BRATEMEX
{
    public partial class LAC
    {
        /// <summary>
        /// Returns early, without a value, at the first failure or unsupported combination. Callers
        /// read the outcome only from ErrMessage, nErrHole1 and nErrHole2.
        /// </summary>
        private void CheckDualPointsLoad()
        {
            // With no boxes there is nothing to check, so this returns before the hole markers are
            // reset and they keep whatever values they had before.
            if (_nBoxNum == 0) return;
            // Step is the mirror base used when the top frame is reversed (index = Step - chosen
            // hole). For example, Step 11 with hole #1 chosen gives index 10.
            var Step = 0;
            // Exactly one of these flags is set by the branch chain below. Together with
            // nTypeIndex, the flag decides which limit tables are read.
            var bAF = false;
            var bSF = false;
            var bVTX_V25_AF_I = false;
            var bVTX_V25_AF_T = false;
            var bVTX_V20_AF_T = false;
            var bVTX_V20_FT_T = false;

            // Only the hole markers are reset here. ErrMessage is written only where a check
            // fails, so this method never clears it.
            nErrHole1 = -1;
            nErrHole2 = -1;
            // The first entry of _dataTM alone chooses the table family for the whole stack.
            var type = _dataTM[0];
            // An AF top with no bottom frame or an SF bottom takes AF tables. VT4886/VT4883 use a
            // smaller mirror base than the other box types.
            if (RiggingTop == Rigging.AF && (RiggingBot == Rigging.No_Frame || RiggingBot == Rigging.SF))
            {
                Step = (type == BoxTypes.VT4886 || type == BoxTypes.VT4883) ? 9 : 11;
                bAF = true;
            }
            else if (RiggingTop == Rigging.SF && (RiggingBot == Rigging.No_Frame || RiggingBot == Rigging.AF ||
                                                  RiggingBot == Rigging.SF))
            {
                // Any SF top with no frame, or an AF or SF bottom, takes SF tables. The mirror
                // base again depends on VT4886/VT4883.
                Step = (type == BoxTypes.VT4886 || type == BoxTypes.VT4883) ? 7 : 6;
                bSF = true;
            }
            else if (RiggingTop == Rigging.AF && RiggingBot == Rigging.AF)
            {
                // AF top and AF bottom share the AF tables. This case is reached only because the
                // first branch did not accept an AF bottom.
                Step = 9;
                bAF = true;
            }
            else if (RiggingTop == Rigging.VTX_V25_AF_I)
            {
                // This rigging uses a single limit value per safety factor, so the hole choice
                // does not affect its limits later on.
                Step = 10;
                bVTX_V25_AF_I = true;
            }
            else if (RiggingTop >= Rigging.VTX_V25_AF && RiggingTop <= Rigging.VTX_V25_AF_2_EXT_REAR)
            {
                // Rear-extension variants raise the mirror base by 2 (9 becomes 11), matching rear
                // hole indices 9 and 10, which read the R10/R11 extension tables below.
                Step = 9;
                bVTX_V25_AF_T = true;
                if (RiggingTop == Rigging.VTX_V25_AF_EXT_REAR || RiggingTop == Rigging.VTX_V25_AF_2_EXT_REAR)
                    Step += 2;
            }
            else if (RiggingTop >= Rigging.VTX_V20_AF && RiggingTop <= Rigging.VTX_V20_AF_2_EXT_REAR)
            {
                // Rear-extension variants raise the base by 3 (11 becomes 14), matching rear
                // indices 11 to 13, which read the R12/R13/R14 extension tables.
                Step = 11;
                bVTX_V20_AF_T = true;
                if (RiggingTop == Rigging.VTX_V20_AF_EXT_REAR || RiggingTop == Rigging.VTX_V20_AF_2_EXT_REAR)
                    Step += 3;
            }
            else if (RiggingTop >= Rigging.VTX_V20_FT && RiggingTop <= Rigging.VTX_V20_FT_2_EXT_REAR)
            {
                // Rear-extension variants raise the base by 2 (6 becomes 8), matching rear indices
                // 6 and 7, which read the R7/R8 extension tables.
                Step = 6;
                bVTX_V20_FT_T = true;
                if (RiggingTop == Rigging.VTX_V20_FT_EXT_REAR || RiggingTop == Rigging.VTX_V20_FT_2_EXT_REAR)
                    Step += 2;
            }
            else
            {
                // Any other top rigging ends the check with no message, and both hole markers stay
                // at -1.
                return;
            }

            // nTypeIndex picks the table family: 1 reads the 89 tables, 2 the 88, 3 the 87, 4 the
            // 86 and 5 the 83. The range tests depend on the declaration order of BoxTypes, and an
            // unlisted type returns without any check.
            int nTypeIndex;
            if ((type <= BoxTypes.VTX_V20_B_2 || type == BoxTypes.VTX_S28 || type == BoxTypes.VTX_V25_CS ||
                 type == BoxTypes.VTX_V25_II || type == BoxTypes.VTX_V25_II_CS ||
                 (type >= BoxTypes.VTX_V25_II_B && type <= BoxTypes.VTX_V25_II_B_EXT_4)))
                nTypeIndex = 1;
            else if ((type >= BoxTypes.VTX_V25_A && type <= BoxTypes.VTX_V25_A4) ||
                     (type >= BoxTypes.VTX_S25_B && type <= BoxTypes.VTX_S25_B4))
                nTypeIndex = 2;
            else if ((type >= BoxTypes.VTX_V25 && type <= BoxTypes.VTX_V20_2) || type == BoxTypes.VTX_V20 ||
                     type == BoxTypes.VTX_S25 ||
                     (type >= BoxTypes.VTX_V20_B && type <= BoxTypes.VTX_V20_B_EXT_4))
                nTypeIndex = 3;
            else if (type == BoxTypes.VT4886)
                nTypeIndex = 4;
            else if (type == BoxTypes.VT4883)
                nTypeIndex = 5;
            else
                return;

            // tempInt indexes the *_DP overall-limit arrays: 0 for DF5 or no selection, 1 for DF7
            // and 2 for DF10. With no radio button checked, the method still returns later, before
            // any per-hole check.
            var tempInt = 0;
            if (rbDF7_1.Checked) tempInt = 1;
            else if (rbDF10_1.Checked) tempInt = 2;

            // The overall limit is filled only for AF/SF families, plus case 5, which reads AF83
            // without looking at the flags. For the V25/V20 variants it stays 0, which is harmless
            // because the overall check below is skipped for them.
            double DualPointsLoadLimit = 0;
            switch (nTypeIndex)
            {
                case 1:
                    if (bAF) DualPointsLoadLimit = _data.AF89_DP[tempInt];
                    else if (bSF) DualPointsLoadLimit = _data.SF89_DP[tempInt];
                    break;
                case 2:
                    if (bAF) DualPointsLoadLimit = _data.AF88_DP[tempInt];
                    else if (bSF) DualPointsLoadLimit = _data.SF88_DP[tempInt];
                    break;
                case 3:
                    if (bAF) DualPointsLoadLimit = _data.AF87_DP[tempInt];
                    else if (bSF) DualPointsLoadLimit = _data.SF87_DP[tempInt];
                    break;
                case 4:
                    if (bAF) DualPointsLoadLimit = _data.AF86_DP[tempInt];
                    else if (bSF) DualPointsLoadLimit = _data.SF86_DP[tempInt];
                    break;
                case 5:
                    DualPointsLoadLimit = _data.AF83_DP[tempInt];
                    break;
            }

            // The total load is the box weight plus the frame weight plus one adapter weight per
            // box from index 1 up. Index 0 is never read for adapters. For example, 500 + 30 plus
            // one VT4800_UA weighing 5 gives 535.
            var LoadTotal = TotalBoxWeight + FrameWeight;
            for (var i = 1; i < _nBoxNum; i++)
            {
                if (nAdapter[i] != AdapterFrame.None)
                {
                    // Adapter values not listed here add nothing to the total.
                    switch (nAdapter[i])
                    {
                        case AdapterFrame.VT4800_UA:
                            LoadTotal += _data.VT4800_UAWeight;
                            break;
                        case AdapterFrame.VT4800_DA:
                            LoadTotal += _data.VT4800_DAWeight;
                            break;
                        case AdapterFrame.VT4800_CA:
                            LoadTotal += _data.VT4800_CAWeight;
                            break;
                        case AdapterFrame.VT4886_DF89:
                            LoadTotal += _data.VT4886_DF89Weight;
                            break;
                        case AdapterFrame.VT4886_DF88:
                            LoadTotal += _data.VT4886_DF88Weight;
                            break;
                    }
                }
            }

            // The overall two-point limit applies only to plain AF/SF frames. A failure sets the
            // message and returns with both hole markers at -1.
            if ((bAF || bSF) && LoadTotal > DualPointsLoadLimit)
            {
                ErrMessage = "Total Weight Exceeds Load Limit for Two Points Suspension!";
                return;
            }

            // Each point's share uses the opposite lever arm, so the point nearer the load carries
            // more. For example, with load 800, _lbRear 10 and _lbTotal 40, the front gets
            // 800*10/40 = 200.
            var LAC_Front = LoadTotal * _lbRear / _lbTotal;
            var LAC_Rear = LoadTotal * _lbFront / _lbTotal;
            // tempD1 is the front hole limit and tempD2 the rear hole limit. Any combination that
            // matches no branch below leaves them at 0, so any positive front load fails the first
            // limit check.
            double tempD1 = 0;
            double tempD2 = 0;

            var FrRRPHoleChoice = 0;
            // The hole choices are 1-based, and the tables are 0-based. For example, hole #4
            // becomes index 3.
            FrRRPHoleChoice = TFrRPHoleChoice - 1;
            var RrRRPHoleChoice = 0;
            RrRRPHoleChoice = TRrRPHoleChoice - 1;
            // For these V25 front-extension riggings the rear index drops by 2 before it indexes
            // V25_AF_T_*. For example, rear hole #5 becomes index 4 and then 2. The V20 front
            // extensions apply their offsets inline instead.
            if (RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT || RiggingTop == Rigging.VTX_V25_AF_2_EXT_FRONT ||
                RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT_REAR)
                RrRRPHoleChoice = RrRRPHoleChoice - 2;
            // The reverse option counts only when the group box shows the StrRevTopFr caption and
            // "yes" is checked. It then mirrors both indices from the 1-based choices and
            // overwrites the -1 and -2 adjustments above. For example, with Step 9 and hole #2,
            // the index is 7.
            if (grbRevTopFr.Text == StrRevTopFr && rbRevTopFrYes.Checked)
            {
                FrRRPHoleChoice = Step - TFrRPHoleChoice;
                RrRRPHoleChoice = Step - TRrRPHoleChoice;
            }

            // DF5 limits. Each table is indexed by the 0-based (or mirrored) hole index, so that
            // index must fall within the table's length.
            if (rbDF5_1.Checked)
                switch (nTypeIndex)
                {
                    case 1:
                        if (bAF)
                        {
                            // For AF/SF frames the front and rear limits come from the same table,
                            // looked up at their own hole indices.
                            tempD1 = _data.AF89_DF5[FrRRPHoleChoice];
                            tempD2 = _data.AF89_DF5[RrRRPHoleChoice];
                        }
                        else if (bSF)
                        {
                            tempD1 = _data.SF89_DF5[FrRRPHoleChoice];
                            tempD2 = _data.SF89_DF5[RrRRPHoleChoice];
                        }
                        else if (bVTX_V25_AF_I)
                        {
                            // A single value serves both points, whatever hole was chosen.
                            tempD1 = _data.V25_AF_I_DF5;
                            tempD2 = _data.V25_AF_I_DF5;
                        }
                        else if (bVTX_V25_AF_T)
                        {
                            if (RiggingTop == Rigging.VTX_V25_AF)
                            {
                                tempD1 = _data.V25_AF_T_DF5[FrRRPHoleChoice];
                                tempD2 = _data.V25_AF_T_DF5[RrRRPHoleChoice];
                            }
                            else if (RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT ||
                                     RiggingTop == Rigging.VTX_V25_AF_2_EXT_FRONT ||
                                     RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT_REAR)
                            {
                                // A front index of 0 reads the F11 extension table and any other
                                // index reads F10. Both are indexed by the 1-based _extBarPos
                                // minus 1. For the double front extension the value is halved
                                // whatever the hole, unlike the V20 case.
                                tempD1 = FrRRPHoleChoice == 0
                                    ? _data.V25_AF_T_F11_DF5[_extBarPos - 1]
                                    : _data.V25_AF_T_F10_DF5[_extBarPos - 1];
                                if (RiggingTop == Rigging.VTX_V25_AF_2_EXT_FRONT) tempD1 = tempD1 / 2;
                                tempD2 = _data.V25_AF_T_DF5[RrRRPHoleChoice];
                            }
                            else if (RiggingTop == Rigging.VTX_V25_AF_EXT_REAR ||
                                     RiggingTop == Rigging.VTX_V25_AF_2_EXT_REAR)
                            {
                                tempD1 = _data.V25_AF_T_DF5[FrRRPHoleChoice];
                                // Rear index 9 reads R10 and index 10 reads R11, both at
                                // _extBarPos - 1. Smaller indices read the base table. Only those
                                // two extension holes are halved for the double rear extension.
                                tempD2 = RrRRPHoleChoice == 9
                                    ? _data.V25_AF_T_R10_DF5[_extBarPos - 1]
                                    : RrRRPHoleChoice == 10
                                        ? _data.V25_AF_T_R11_DF5[_extBarPos - 1]
                                        : _data.V25_AF_T_DF5[RrRRPHoleChoice];
                                if (RrRRPHoleChoice >= 9 && RiggingTop == Rigging.VTX_V25_AF_2_EXT_REAR)
                                    tempD2 = tempD2 / 2;
                            }
                        }

                        break;
                    case 2:
                        if (bAF)
                        {
                            tempD1 = _data.AF88_DF5[FrRRPHoleChoice];
                            tempD2 = _data.AF88_DF5[RrRRPHoleChoice];
                        }
                        else if (bSF)
                        {
                            tempD1 = _data.SF88_DF5[FrRRPHoleChoice];
                            tempD2 = _data.SF88_DF5[RrRRPHoleChoice];
                        }

                        break;
                    case 3:
                        if (bAF)
                        {
                            tempD1 = _data.AF87_DF5[FrRRPHoleChoice];
                            tempD2 = _data.AF87_DF5[RrRRPHoleChoice];
                        }
                        else if (bSF)
                        {
                            tempD1 = _data.SF87_DF5[FrRRPHoleChoice];
                            tempD2 = _data.SF87_DF5[RrRRPHoleChoice];
                        }
                        else if (bVTX_V20_AF_T)
                        {
                            if (RiggingTop == Rigging.VTX_V20_AF)
                            {
                                // A plain V20 AF top uses the base table directly for both points,
                                // without any offset.
                                tempD1 = _data.V20_AF_T_DF5[FrRRPHoleChoice];
                                tempD2 = _data.V20_AF_T_DF5[RrRRPHoleChoice];
                            }
                            else if (RiggingTop == Rigging.VTX_V20_AF_EXT_FRONT ||
                                     RiggingTop == Rigging.VTX_V20_AF_2_EXT_FRONT)
                            {
                                // Front indices 0, 1 and 2 read the F14, F13 and F12 extension
                                // tables. Higher indices skip those three, so index 5 reads
                                // V20_AF_T_DF5[2]. Only the extension holes are halved for the
                                // double front extension.
                                if (FrRRPHoleChoice == 0)
                                    tempD1 = _data.V20_AF_T_F14_DF5[_extBarPos - 1];
                                else if (FrRRPHoleChoice == 1)
                                    tempD1 = _data.V20_AF_T_F13_DF5[_extBarPos - 1];
                                else if (FrRRPHoleChoice == 2)
                                    tempD1 = _data.V20_AF_T_F12_DF5[_extBarPos - 1];
                                else
                                    tempD1 = _data.V20_AF_T_DF5[FrRRPHoleChoice - 3];
                                if (FrRRPHoleChoice <= 2 && RiggingTop == Rigging.VTX_V20_AF_2_EXT_FRONT)
                                    tempD1 /= 2;
                                // With a front extension the rear index is always shifted by 3.
                                // For example, rear index 7 reads V20_AF_T_DF5[4].
                                tempD2 = _data.V20_AF_T_DF5[RrRRPHoleChoice - 3];
                            }
                            else if (RiggingTop == Rigging.VTX_V20_AF_EXT_REAR ||
                                     RiggingTop == Rigging.VTX_V20_AF_2_EXT_REAR)
                            {
                                tempD1 = _data.V20_AF_T_DF5[FrRRPHoleChoice];
                                // Rear indices 11, 12 and 13 read R12, R13 and R14, consistent
                                // with the mirror base of 14 set above. Other indices read the
                                // base table unshifted.
                                if (RrRRPHoleChoice == 11)
                                    tempD2 = _data.V20_AF_T_R12_DF5[_extBarPos - 1];
                                else if (RrRRPHoleChoice == 12)
                                    tempD2 = _data.V20_AF_T_R13_DF5[_extBarPos - 1];
                                else if (RrRRPHoleChoice == 13)
                                    tempD2 = _data.V20_AF_T_R14_DF5[_extBarPos - 1];
                                else
                                    tempD2 = _data.V20_AF_T_DF5[RrRRPHoleChoice];
                                if (RrRRPHoleChoice >= 11 && RiggingTop == Rigging.VTX_V20_AF_2_EXT_REAR)
                                    tempD2 = tempD2 / 2;
                            }
                        }
                        else if (bVTX_V20_FT_T)
                        {
                            if (RiggingTop == Rigging.VTX_V20_FT)
                            {
                                // A plain V20 FT top uses the base table for both points, without
                                // any offset.
                                tempD1 = _data.V20_FT_DF5[FrRRPHoleChoice];
                                tempD2 = _data.V20_FT_DF5[RrRRPHoleChoice];
                            }
                            else if (RiggingTop == Rigging.VTX_V20_FT_EXT_FRONT ||
                                     RiggingTop == Rigging.VTX_V20_FT_2_EXT_FRONT)
                            {
                                // Front indices 0 and 1 read F8 and F7. Higher indices are shifted
                                // by 2, so index 4 reads V20_FT_DF5[2], and only extension holes
                                // are halved.
                                if (FrRRPHoleChoice == 0)
                                    tempD1 = _data.V20_FT_F8_DF5[_extBarPos - 1];
                                else if (FrRRPHoleChoice == 1)
                                    tempD1 = _data.V20_FT_F7_DF5[_extBarPos - 1];
                                else
                                    tempD1 = _data.V20_FT_DF5[FrRRPHoleChoice - 2];
                                if (FrRRPHoleChoice <= 1 && RiggingTop == Rigging.VTX_V20_FT_2_EXT_FRONT)
                                    tempD1 /= 2;
                                // The rear index is shifted by 2 whenever there is a front
                                // extension. For example, rear index 5 reads [3].
                                tempD2 = _data.V20_FT_DF5[RrRRPHoleChoice - 2];
                            }
                            else if (RiggingTop == Rigging.VTX_V20_FT_EXT_REAR ||
                                     RiggingTop == Rigging.VTX_V20_FT_2_EXT_REAR)
                            {
                                tempD1 = _data.V20_FT_DF5[FrRRPHoleChoice];
                                // Rear indices 6 and 7 read R7 and R8, consistent with the mirror
                                // base of 8. Smaller indices read the base table.
                                if (RrRRPHoleChoice == 6)
                                    tempD2 = _data.V20_FT_R7_DF5[_extBarPos - 1];
                                else if (RrRRPHoleChoice == 7)
                                    tempD2 = _data.V20_FT_R8_DF5[_extBarPos - 1];
                                else
                                    tempD2 = _data.V20_FT_DF5[RrRRPHoleChoice];
                                if (RrRRPHoleChoice >= 6 && RiggingTop == Rigging.VTX_V20_FT_2_EXT_REAR)
                                    tempD2 = tempD2 / 2;
                            }
                        }

                        break;
                    case 4:
                        if (bAF)
                        {
                            tempD1 = _data.AF86_DF5[FrRRPHoleChoice];
                            tempD2 = _data.AF86_DF5[RrRRPHoleChoice];
                        }
                        else if (bSF)
                        {
                            tempD1 = _data.SF86_DF5[FrRRPHoleChoice];
                            tempD2 = _data.SF86_DF5[RrRRPHoleChoice];
                        }

                        break;
                    case 5:
                        // The 83 family has one limit per safety factor, and it is used for both
                        // points.
                        tempD1 = _data.AF83_DF5;
                        tempD2 = _data.AF83_DF5;
                        break;
                }

            else if (rbDF7_1.Checked)
                switch (nTypeIndex)
                {
                    // The same selection as the DF5 block, using the *_DF7 tables. The overall
                    // limit above used tempInt 1 for this choice.
                    case 1:
                        if (bAF)
                        {
                            tempD1 = _data.AF89_DF7[FrRRPHoleChoice];
                            tempD2 = _data.AF89_DF7[RrRRPHoleChoice];
                        }
                        else if (bSF)
                        {
                            tempD1 = _data.SF89_DF7[FrRRPHoleChoice];
                            tempD2 = _data.SF89_DF7[RrRRPHoleChoice];
                        }
                        else if (bVTX_V25_AF_I)
                        {
                            // A single DF7 value is used for both points, whatever the hole.
                            tempD1 = _data.V25_AF_I_DF7;
                            tempD2 = _data.V25_AF_I_DF7;
                        }
                        else if (bVTX_V25_AF_T)
                        {
                            if (RiggingTop == Rigging.VTX_V25_AF)
                            {
                                tempD1 = _data.V25_AF_T_DF7[FrRRPHoleChoice];
                                tempD2 = _data.V25_AF_T_DF7[RrRRPHoleChoice];
                            }
                            else if (RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT ||
                                     RiggingTop == Rigging.VTX_V25_AF_2_EXT_FRONT ||
                                     RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT_REAR)
                            {
                                // Index 0 reads F11 and any other index reads F10, at _extBarPos -
                                // 1. The double front extension halves the result in all cases.
                                tempD1 = FrRRPHoleChoice == 0
                                    ? _data.V25_AF_T_F11_DF7[_extBarPos - 1]
                                    : _data.V25_AF_T_F10_DF7[_extBarPos - 1];
                                if (RiggingTop == Rigging.VTX_V25_AF_2_EXT_FRONT) tempD1 = tempD1 / 2;
                                tempD2 = _data.V25_AF_T_DF7[RrRRPHoleChoice];
                            }
                            else if (RiggingTop == Rigging.VTX_V25_AF_EXT_REAR ||
                                     RiggingTop == Rigging.VTX_V25_AF_2_EXT_REAR)
                            {
                                tempD1 = _data.V25_AF_T_DF7[FrRRPHoleChoice];
                                // Rear indices 9 and 10 read the R10/R11 DF7 extension tables, and
                                // only they are halved for the double rear extension.
                                tempD2 = RrRRPHoleChoice == 9
                                    ? _data.V25_AF_T_R10_DF7[_extBarPos - 1]
                                    : RrRRPHoleChoice == 10
                                        ? _data.V25_AF_T_R11_DF7[_extBarPos - 1]
                                        : _data.V25_AF_T_DF7[RrRRPHoleChoice];
                                if (RrRRPHoleChoice >= 9 && RiggingTop == Rigging.VTX_V25_AF_2_EXT_REAR)
                                    tempD2 = tempD2 / 2;
                            }

                        }

                        break;
                    case 2:
                        if (bAF)
                        {
                            tempD1 = _data.AF88_DF7[FrRRPHoleChoice];
                            tempD2 = _data.AF88_DF7[RrRRPHoleChoice];
                        }
                        else if (bSF)
                        {
                            tempD1 = _data.SF88_DF7[FrRRPHoleChoice];
                            tempD2 = _data.SF88_DF7[RrRRPHoleChoice];
                        }

                        break;
                    case 3:
                        if (bAF)
                        {
                            tempD1 = _data.AF87_DF7[FrRRPHoleChoice];
                            tempD2 = _data.AF87_DF7[RrRRPHoleChoice];
                        }
                        else if (bSF)
                        {
                            tempD1 = _data.SF87_DF7[FrRRPHoleChoice];
                            tempD2 = _data.SF87_DF7[RrRRPHoleChoice];
                        }
                        else if (bVTX_V20_AF_T)
                        {
                            if (RiggingTop == Rigging.VTX_V20_AF)
                            {
                                tempD1 = _data.V20_AF_T_DF7[FrRRPHoleChoice];
                                tempD2 = _data.V20_AF_T_DF7[RrRRPHoleChoice];
                            }
                            else if (RiggingTop == Rigging.VTX_V20_AF_EXT_FRONT ||
                                     RiggingTop == Rigging.VTX_V20_AF_2_EXT_FRONT)
                            {
                                // Indices 0 to 2 read the F14/F13/F12 DF7 tables. Others are
                                // shifted by 3 into the base table, as in the DF5 block.
                                if (FrRRPHoleChoice == 0)
                                    tempD1 = _data.V20_AF_T_F14_DF7[_extBarPos - 1];
                                else if (FrRRPHoleChoice == 1)
                                    tempD1 = _data.V20_AF_T_F13_DF7[_extBarPos - 1];
                                else if (FrRRPHoleChoice == 2)
                                    tempD1 = _data.V20_AF_T_F12_DF7[_extBarPos - 1];
                                else
                                    tempD1 = _data.V20_AF_T_DF7[FrRRPHoleChoice - 3];
                                if (FrRRPHoleChoice <= 2 && RiggingTop == Rigging.VTX_V20_AF_2_EXT_FRONT)
                                    tempD1 /= 2;
                                // The rear index is shifted by 3 because of the front extension,
                                // as in the DF5 block.
                                tempD2 = _data.V20_AF_T_DF7[RrRRPHoleChoice - 3];
                            }
                            else if (RiggingTop == Rigging.VTX_V20_AF_EXT_REAR ||
                                     RiggingTop == Rigging.VTX_V20_AF_2_EXT_REAR)
                            {
                                tempD1 = _data.V20_AF_T_DF7[FrRRPHoleChoice];
                                // Rear indices 11 to 13 read R12/R13/R14. Other indices read the
                                // base DF7 table unshifted.
                                if (RrRRPHoleChoice == 11)
                                    tempD2 = _data.V20_AF_T_R12_DF7[_extBarPos - 1];
                                else if (RrRRPHoleChoice == 12)
                                    tempD2 = _data.V20_AF_T_R13_DF7[_extBarPos - 1];
                                else if (RrRRPHoleChoice == 13)
                                    tempD2 = _data.V20_AF_T_R14_DF7[_extBarPos - 1];
                                else
                                    tempD2 = _data.V20_AF_T_DF7[RrRRPHoleChoice];
                                if (RrRRPHoleChoice >= 11 && RiggingTop == Rigging.VTX_V20_AF_2_EXT_REAR)
                                    tempD2 = tempD2 / 2;
                            }
                        }
                        else if (bVTX_V20_FT_T)
                        {
                            if (RiggingTop == Rigging.VTX_V20_FT)
                            {
                                tempD1 = _data.V20_FT_DF7[FrRRPHoleChoice];
                                tempD2 = _data.V20_FT_DF7[RrRRPHoleChoice];
                            }
                            else if (RiggingTop == Rigging.VTX_V20_FT_EXT_FRONT ||
                                     RiggingTop == Rigging.VTX_V20_FT_2_EXT_FRONT)
                            {
                                // Indices 0 and 1 read F8/F7, others are shifted by 2, and only
                                // extension holes are halved.
                                if (FrRRPHoleChoice == 0)
                                    tempD1 = _data.V20_FT_F8_DF7[_extBarPos - 1];
                                else if (FrRRPHoleChoice == 1)
                                    tempD1 = _data.V20_FT_F7_DF7[_extBarPos - 1];
                                else
                                    tempD1 = _data.V20_FT_DF7[FrRRPHoleChoice - 2];
                                if (FrRRPHoleChoice <= 1 && RiggingTop == Rigging.VTX_V20_FT_2_EXT_FRONT)
                                    tempD1 /= 2;
                                tempD2 = _data.V20_FT_DF7[RrRRPHoleChoice - 2];
                            }
                            else if (RiggingTop == Rigging.VTX_V20_FT_EXT_REAR ||
                                     RiggingTop == Rigging.VTX_V20_FT_2_EXT_REAR)
                            {
                                tempD1 = _data.V20_FT_DF7[FrRRPHoleChoice];
                                // Rear indices 6 and 7 read the R7/R8 DF7 tables, and only they
                                // are halved for the double rear extension.
                                if (RrRRPHoleChoice == 6)
                                    tempD2 = _data.V20_FT_R7_DF7[_extBarPos - 1];
                                else if (RrRRPHoleChoice == 7)
                                    tempD2 = _data.V20_FT_R8_DF7[_extBarPos - 1];
                                else
                                    tempD2 = _data.V20_FT_DF7[RrRRPHoleChoice];
                                if (RrRRPHoleChoice >= 6 && RiggingTop == Rigging.VTX_V20_FT_2_EXT_REAR)
                                    tempD2 = tempD2 / 2;
                            }
                        }

                        break;
                    case 4:
                        if (bAF)
                        {
                            tempD1 = _data.AF86_DF7[FrRRPHoleChoice];
                            tempD2 = _data.AF86_DF7[RrRRPHoleChoice];
                        }
                        else if (bSF)
                        {
                            tempD1 = _data.SF86_DF7[FrRRPHoleChoice];
                            tempD2 = _data.SF86_DF7[RrRRPHoleChoice];
                        }

                        break;
                    case 5:
                        // The 83 family has one DF7 limit, used for both points.
                        tempD1 = _data.AF83_DF7;
                        tempD2 = _data.AF83_DF7;
                        break;
                }

            else if (rbDF10_1.Checked)
                switch (nTypeIndex)
                {
                    // The same selection again, using the *_DF10 tables. The overall limit above
                    // used tempInt 2 for this choice.
                    case 1:
                        if (bAF)
                        {
                            tempD1 = _data.AF89_DF10[FrRRPHoleChoice];
                            tempD2 = _data.AF89_DF10[RrRRPHoleChoice];
                        }
                        else if (bSF)
                        {
                            tempD1 = _data.SF89_DF10[FrRRPHoleChoice];
                            tempD2 = _data.SF89_DF10[RrRRPHoleChoice];
                        }
                        else if (bVTX_V25_AF_I)
                        {
                            // A single DF10 value is used for both points, whatever the hole.
                            tempD1 = _data.V25_AF_I_DF10;
                            tempD2 = _data.V25_AF_I_DF10;
                        }
                        else if (bVTX_V25_AF_T)
                        {
                            if (RiggingTop == Rigging.VTX_V25_AF)
                            {
                                tempD1 = _data.V25_AF_T_DF10[FrRRPHoleChoice];
                                tempD2 = _data.V25_AF_T_DF10[RrRRPHoleChoice];
                            }
                            else if (RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT ||
                                     RiggingTop == Rigging.VTX_V25_AF_2_EXT_FRONT ||
                                     RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT_REAR)
                            {
                                // Index 0 reads F11 and any other index reads F10, at _extBarPos -
                                // 1. The double front extension halves the result.
                                tempD1 = FrRRPHoleChoice == 0
                                    ? _data.V25_AF_T_F11_DF10[_extBarPos - 1]
                                    : _data.V25_AF_T_F10_DF10[_extBarPos - 1];
                                if (RiggingTop == Rigging.VTX_V25_AF_2_EXT_FRONT) tempD1 = tempD1 / 2;
                                tempD2 = _data.V25_AF_T_DF10[RrRRPHoleChoice];
                            }
                            else if (RiggingTop == Rigging.VTX_V25_AF_EXT_REAR ||
                                     RiggingTop == Rigging.VTX_V25_AF_2_EXT_REAR)
                            {
                                tempD1 = _data.V25_AF_T_DF10[FrRRPHoleChoice];
                                // Rear indices 9 and 10 read the R10/R11 DF10 tables. Others read
                                // the base table at their own index.
                                tempD2 = RrRRPHoleChoice == 9
                                    ? _data.V25_AF_T_R10_DF10[_extBarPos - 1]
                                    : RrRRPHoleChoice == 10
                                        ? _data.V25_AF_T_R11_DF10[_extBarPos - 1]
                                        : _data.V25_AF_T_DF10[RrRRPHoleChoice];
                                if (RrRRPHoleChoice >= 9 && RiggingTop == Rigging.VTX_V25_AF_2_EXT_REAR)
                                    tempD2 = tempD2 / 2;
                            }
                        }

                        break;
                    case 2:
                        if (bAF)
                        {
                            tempD1 = _data.AF88_DF10[FrRRPHoleChoice];
                            tempD2 = _data.AF88_DF10[RrRRPHoleChoice];
                        }
                        else if (bSF)
                        {
                            tempD1 = _data.SF88_DF10[FrRRPHoleChoice];
                            tempD2 = _data.SF88_DF10[RrRRPHoleChoice];
                        }

                        break;
                    case 3:
                        if (bAF)
                        {
                            tempD1 = _data.AF87_DF10[FrRRPHoleChoice];
                            tempD2 = _data.AF87_DF10[RrRRPHoleChoice];
                        }
                        else if (bSF)
                        {
                            tempD1 = _data.SF87_DF10[FrRRPHoleChoice];
                            tempD2 = _data.SF87_DF10[RrRRPHoleChoice];
                        }
                        else if (bVTX_V20_AF_T)
                        {
                            if (RiggingTop == Rigging.VTX_V20_AF)
                            {
                                tempD1 = _data.V20_AF_T_DF10[FrRRPHoleChoice];
                                tempD2 = _data.V20_AF_T_DF10[RrRRPHoleChoice];
                            }
                            else if (RiggingTop == Rigging.VTX_V20_AF_EXT_FRONT ||
                                     RiggingTop == Rigging.VTX_V20_AF_2_EXT_FRONT)
                            {
                                // Indices 0 to 2 read the F14/F13/F12 DF10 tables. Others are
                                // shifted by 3, so index 3 reads the first base entry.
                                if (FrRRPHoleChoice == 0)
                                    tempD1 = _data.V20_AF_T_F14_DF10[_extBarPos - 1];
                                else if (FrRRPHoleChoice == 1)
                                    tempD1 = _data.V20_AF_T_F13_DF10[_extBarPos - 1];
                                else if (FrRRPHoleChoice == 2)
                                    tempD1 = _data.V20_AF_T_F12_DF10[_extBarPos - 1];
                                else
                                    tempD1 = _data.V20_AF_T_DF10[FrRRPHoleChoice - 3];
                                if (FrRRPHoleChoice <= 2 && RiggingTop == Rigging.VTX_V20_AF_2_EXT_FRONT)
                                    tempD1 /= 2;
                                // The rear index is shifted by 3, as in the other front-extension
                                // blocks.
                                tempD2 = _data.V20_AF_T_DF10[RrRRPHoleChoice - 3];
                            }
                            else if (RiggingTop == Rigging.VTX_V20_AF_EXT_REAR ||
                                     RiggingTop == Rigging.VTX_V20_AF_2_EXT_REAR)
                            {
                                tempD1 = _data.V20_AF_T_DF10[FrRRPHoleChoice];
                                // Rear indices 11 to 13 read the R12/R13/R14 DF10 tables, and only
                                // they are halved for the double rear extension.
                                if (RrRRPHoleChoice == 11)
                                    tempD2 = _data.V20_AF_T_R12_DF10[_extBarPos - 1];
                                else if (RrRRPHoleChoice == 12)
                                    tempD2 = _data.V20_AF_T_R13_DF10[_extBarPos - 1];
                                else if (RrRRPHoleChoice == 13)
                                    tempD2 = _data.V20_AF_T_R14_DF10[_extBarPos - 1];
                                else
                                    tempD2 = _data.V20_AF_T_DF10[RrRRPHoleChoice];
                                if (RrRRPHoleChoice >= 11 && RiggingTop == Rigging.VTX_V20_AF_2_EXT_REAR)
                                    tempD2 = tempD2 / 2;
                            }
                        }
                        else if (bVTX_V20_FT_T)
                        {
                            if (RiggingTop == Rigging.VTX_V20_FT)
                            {
                                tempD1 = _data.V20_FT_DF10[FrRRPHoleChoice];
                                tempD2 = _data.V20_FT_DF10[RrRRPHoleChoice];
                            }
                            else if (RiggingTop == Rigging.VTX_V20_FT_EXT_FRONT ||
                                     RiggingTop == Rigging.VTX_V20_FT_2_EXT_FRONT)
                            {
                                // Indices 0 and 1 read F8/F7, others are shifted by 2, and only
                                // extension holes are halved.
                                if (FrRRPHoleChoice == 0)
                                    tempD1 = _data.V20_FT_F8_DF10[_extBarPos - 1];
                                else if (FrRRPHoleChoice == 1)
                                    tempD1 = _data.V20_FT_F7_DF10[_extBarPos - 1];
                                else
                                    tempD1 = _data.V20_FT_DF10[FrRRPHoleChoice - 2];
                                if (FrRRPHoleChoice <= 1 && RiggingTop == Rigging.VTX_V20_FT_2_EXT_FRONT)
                                    tempD1 /= 2;
                                tempD2 = _data.V20_FT_DF10[RrRRPHoleChoice - 2];
                            }
                            else if (RiggingTop == Rigging.VTX_V20_FT_EXT_REAR ||
                                     RiggingTop == Rigging.VTX_V20_FT_2_EXT_REAR)
                            {
                                tempD1 = _data.V20_FT_DF10[FrRRPHoleChoice];
                                // Rear indices 6 and 7 read the R7/R8 DF10 tables. Others read the
                                // base table.
                                if (RrRRPHoleChoice == 6)
                                    tempD2 = _data.V20_FT_R7_DF10[_extBarPos - 1];
                                else if (RrRRPHoleChoice == 7)
                                    tempD2 = _data.V20_FT_R8_DF10[_extBarPos - 1];
                                else
                                    tempD2 = _data.V20_FT_DF10[RrRRPHoleChoice];
                                if (RrRRPHoleChoice >= 6 && RiggingTop == Rigging.VTX_V20_FT_2_EXT_REAR)
                                    tempD2 = tempD2 / 2;
                            }
                        }

                        break;
                    case 4:
                        if (bAF)
                        {
                            tempD1 = _data.AF86_DF10[FrRRPHoleChoice];
                            tempD2 = _data.AF86_DF10[RrRRPHoleChoice];
                        }
                        else if (bSF)
                        {
                            tempD1 = _data.SF86_DF10[FrRRPHoleChoice];
                            tempD2 = _data.SF86_DF10[RrRRPHoleChoice];
                        }

                        break;
                    case 5:
                        // The 83 family has one DF10 limit, used for both points.
                        tempD1 = _data.AF83_DF10;
                        tempD2 = _data.AF83_DF10;
                        break;
                }
            else
                return;

            // The front point is checked first. On failure the message quotes the 1-based choice,
            // while nErrHole1 stores the 0-based, possibly mirrored, index. The rear is not
            // checked, so nErrHole2 stays -1.
            if (LAC_Front > tempD1)
            {
                ErrMessage = "Front Load Exceeds Load Limit for Hole #" + TFrRPHoleChoice + "!";
                nErrHole1 = FrRRPHoleChoice;
                return;
            }

            // The front share is within its limit, so the front marker is cleared before the rear
            // check.
            nErrHole1 = -1;

            // The rear check is reached only after the front passes. nErrHole2 receives the
            // adjusted index, which for front-extension riggings may be offset from the quoted
            // hole number.
            if (LAC_Rear > tempD2)
            {
                ErrMessage = "Rear Load Exceeds Load Limit for Hole #" + TRrRPHoleChoice + "!";
                nErrHole2 = RrRRPHoleChoice;
                return;
            }

            // Both points are within their limits. No message is written here, and both markers
            // end at -1.
            nErrHole2 = -1;
        }
    }
}
