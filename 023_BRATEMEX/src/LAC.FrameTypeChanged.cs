/*
 * Rebuilds the front and rear rig-point combo boxes, the bottom-frame combo and the enabled state
 * of related controls after a frame choice changes, then recalculates. The work depends on the
 * cluster type, on RiggingTop and RiggingBot, and on the box types in _dataTM. The first entry of
 * _dataTM sets the isVT4886 variant, and the entry at _nBoxNum - 1 picks the bottom-frame options.
 * In most branches the current combo indexes are kept where they still fit, clamped into the new
 * range, and a list is refilled only when its item count or key entries differ. FrontRigPoint and
 * RearRigPoint are often derived from the resulting indexes, and bRecalc is held false during the
 * updates and set back only if it was true on entry.
 */
using System.ServiceModel;
using System.Windows.Forms;
namespace BRATEMEX
{
    public partial class LAC : Form
    {
        #region Routines
        /// <summary>
        /// Takes no arguments and reads all its inputs from form fields and controls. It returns
        /// before touching any control when there are no boxes or the cluster is GSoE. For a VT4883
        /// first box under an SF top frame, two inner returns set bRecalc to true and leave before
        /// the default-selection steps and before Recalculate runs at the end.
        /// </summary>
        private void FrameTypeChanged()
        {
            // With no boxes there is no entry at _nBoxNum - 1 to read, so the method stops here.
            // Every later _dataTM[_nBoxNum - 1] read depends on this guard, and so does the
            // _dataTM[0] read just below.
            if (_nBoxNum == 0)
            {
                return;
            }
            // A GSoE cluster leaves every control unchanged and also skips Recalculate, because
            // this return comes before the final steps.
            if (_clusterType == ClusterType.GSoE)
            {
                return;
            }
            // bRecalc is saved and cleared, so anything that reads it while the combo items and
            // selections below are changed sees false. Near the end it is set back to true only if
            // it was true here. The two early returns in the SF case set it to true whatever its
            // value on entry.
            bool bRecalcVar = bRecalc;
            bRecalc = false;
            // Only the first box decides this flag, and VT4883 counts the same as VT4886. Under an
            // AF top frame it picks the shorter lists: 8 front items instead of 10 with a No_Frame
            // or VTX_V25_PB_AF bottom, and 9 instead of 11 with an SF, VTX_V25_PB or VTX_V20_DF
            // bottom.
            bool isVT4886 = _dataTM[0] == BoxTypes.VT4886 || _dataTM[0] == BoxTypes.VT4883;
            // Everything up to the matching else applies to flown clusters. Other cluster types
            // only get the ground-stack check further down before the shared final steps.
            if (_clusterType == ClusterType.Flown)
            {
                // These enable rules run before the switch and set a baseline only. Several switch
                // branches set cbFrontPoint.Enabled and cbRearPoint.Enabled again, so the final
                // state is whatever the branch for RiggingTop leaves.
                if (RiggingTop != Rigging.No_Frame)
                {
                    // The point combos are turned on only while the single-point option is No.
                    // With another option selected, this block leaves both combos in the enabled
                    // state they already had.
                    if (rbSinglePointNo.Checked)
                    {
                        cbFrontPoint.Enabled = true;
                        // The rear combo is enabled here only for a No_Frame or VTX_V20_PB_EB
                        // bottom. Any other bottom frame disables it at this stage, before the
                        // switch decides whether the rear is free or fixed.
                        if (RiggingBot == Rigging.No_Frame || RiggingBot == Rigging.VTX_V20_PB_EB)
                        {
                            cbRearPoint.Enabled = true;
                        }
                        else
                        {
                            cbRearPoint.Enabled = false;
                        }
                    }

                    // Three top-frame types disable the reverse-top-frame group. Every other top
                    // frame that is not No_Frame enables it.
                    if (RiggingTop == Rigging.VTX_V25_AF || RiggingTop == Rigging.VTX_V20_AF || RiggingTop == Rigging.VTX_V20_FT)
                    {
                        grbRevTopFr.Enabled = false;
                    }
                    else
                    {
                        grbRevTopFr.Enabled = true;
                    }
                    // A VTX_V25_PB or VTX_V20_PB bottom disables the single-point group. Every
                    // other bottom enables it, as long as there is a top frame.
                    if (RiggingBot == Rigging.VTX_V25_PB || RiggingBot == Rigging.VTX_V20_PB)
                    {
                        grbSinglePnt.Enabled = false;
                    }
                    else
                    {
                        grbSinglePnt.Enabled = true;
                    }
                }
                // Each case fills the point combos for one top-frame type, or for a family of
                // extension variants, and usually branches again on RiggingBot. Top frames not
                // listed here leave the combos as they are and go straight to the final steps.
                switch (RiggingTop)
                {
                    // With no top frame there are no rig points. Both combos are disabled, and
                    // both radio groups are reset to their No option before the groups themselves
                    // are disabled, so a disabled group is not left showing another choice. The
                    // combo items and selections stay as they were.
                    case Rigging.No_Frame:
                        cbFrontPoint.Enabled = false;
                        cbRearPoint.Enabled = false;
                        // Checked is written only when it differs, so a button that is already
                        // checked is not set again.
                        if (!rbRevTopFrNo.Checked)
                        {
                            rbRevTopFrNo.Checked = true;
                        }
                        if (!rbSinglePointNo.Checked)
                        {
                            rbSinglePointNo.Checked = true;
                        }
                        grbRevTopFr.Enabled = false;
                        grbSinglePnt.Enabled = false;
                        break;
                    // Under an AF top frame, only a VTX_V25_CS or VTX_V25_II_CS last box gets its
                    // own three-item bottom-frame list here. Other last boxes keep their bottom
                    // list as it is.
                    case Rigging.AF:
                        {
                            if (_dataTM[_nBoxNum - 1] == BoxTypes.VTX_V25_CS || _dataTM[_nBoxNum - 1] == BoxTypes.VTX_V25_II_CS)
                            {
                                // The list is rebuilt only when it is not three items with
                                // FramesOptions[15] and FramesOptions[16] at indexes 1 and 2; item
                                // 0 is not compared. A rebuild keeps the bottom selection in step
                                // with RiggingBot: VTX_V25_PB selects index 1, VTX_V25_PB_AF
                                // selects index 2, and anything else selects index 0.
                                if (cbFrameBot.Items.Count != 3 || (string)cbFrameBot.Items[1] != FramesOptions[15] || (string)cbFrameBot.Items[2] != FramesOptions[16])
                                {
                                    cbFrameBot.Items.Clear();
                                    cbFrameBot.Items.Add(FramesOptions[0]);
                                    cbFrameBot.Items.Add(FramesOptions[15]);
                                    cbFrameBot.Items.Add(FramesOptions[16]);
                                    if (RiggingBot == Rigging.VTX_V25_PB)
                                    {
                                        cbFrameBot.SelectedIndex = 1;
                                    }
                                    else if (RiggingBot == Rigging.VTX_V25_PB_AF)
                                    {
                                        cbFrameBot.SelectedIndex = 2;
                                    }
                                    else
                                    {
                                        cbFrameBot.SelectedIndex = 0;
                                    }
                                }
                            }

                            // Under an AF top frame the point lists depend on the bottom frame. A
                            // VTX_V25_PB_EB bottom leaves both combos untouched, and a bottom not
                            // listed here leaves the switch the same way.
                            switch (RiggingBot)
                            {
                                case Rigging.VTX_V25_PB_EB:
                                    break;
                                // With no bottom frame, or a VTX_V25_PB_AF bottom, both points are
                                // free. Front labels start at "1" and rear labels at "2", so
                                // FrontRigPoint is index + 1 and RearRigPoint is index + 2.
                                case Rigging.No_Frame:
                                case Rigging.VTX_V25_PB_AF:
                                    {
                                        // Both indexes are read before any list is cleared,
                                        // because clearing a ComboBox's items resets its
                                        // SelectedIndex to -1.
                                        int iFront = cbFrontPoint.SelectedIndex;
                                        int iRear2 = cbRearPoint.SelectedIndex;
                                        if (isVT4886)
                                        {
                                            // The front index is clamped to 0–7 to fit an 8-item
                                            // list. If the list had a different count it is
                                            // refilled below and the clamped value is replaced by
                                            // 0.
                                            if (iFront < 0)
                                            {
                                                iFront = 0;
                                            }
                                            else if (iFront > 7)
                                            {
                                                iFront = 7;
                                            }
                                            // The list is refilled only when the count differs, so
                                            // an existing list and its selection survive repeated
                                            // calls. Front items are "1" to "8".
                                            if (cbFrontPoint.Items.Count != 8)
                                            {
                                                cbFrontPoint.Items.Clear();
                                                for (int i = 1; i <= 8; ++i)
                                                {
                                                    cbFrontPoint.Items.Add(i.ToString());
                                                }
                                                iFront = 0;
                                            }
                                            // The rear index gets the same 0–7 clamp. After a
                                            // refill it is set to 7, the last item, instead of 0.
                                            if (iRear2 < 0)
                                            {
                                                iRear2 = 0;
                                            }
                                            else if (iRear2 > 7)
                                            {
                                                iRear2 = 7;
                                            }
                                            if (cbRearPoint.Items.Count != 8)
                                            {
                                                cbRearPoint.Items.Clear();
                                                // Rear items run from "2" to "9", one above the
                                                // front labels, so index 7 reads "9".
                                                for (int i = 2; i <= 9; ++i)
                                                {
                                                    cbRearPoint.Items.Add(i.ToString());
                                                }
                                                iRear2 = 7;
                                            }
                                            // Both selections are applied before the rig points
                                            // are read back from them. For example, front index 2
                                            // and rear index 5 give FrontRigPoint 3 and
                                            // RearRigPoint 7.
                                            cbFrontPoint.SelectedIndex = iFront;
                                            cbRearPoint.SelectedIndex = iRear2;
                                            FrontRigPoint = cbFrontPoint.SelectedIndex + 1;
                                            RearRigPoint = cbRearPoint.SelectedIndex + 2;
                                        }
                                        else
                                        {
                                            // The lists for other first boxes are two items
                                            // longer: ten front items "1" to "10" and ten rear
                                            // items "2" to "11", with the indexes clamped to 0–9.
                                            if (iFront < 0)
                                            {
                                                iFront = 0;
                                            }
                                            else if (iFront > 9)
                                            {
                                                iFront = 9;
                                            }
                                            if (cbFrontPoint.Items.Count != 10)
                                            {
                                                cbFrontPoint.Items.Clear();
                                                for (int i = 1; i < 11; ++i)
                                                {
                                                    cbFrontPoint.Items.Add(i.ToString());
                                                }
                                                iFront = 0;
                                            }
                                            // A negative rear index here goes to 9, the last item,
                                            // not to 0 as the front index does. With no earlier
                                            // rear selection the rear therefore starts at label
                                            // "11" and RearRigPoint 11.
                                            if (iRear2 < 0)
                                            {
                                                iRear2 = 9;
                                            }
                                            else if (iRear2 > 9)
                                            {
                                                iRear2 = 9;
                                            }
                                            if (cbRearPoint.Items.Count != 10)
                                            {
                                                cbRearPoint.Items.Clear();
                                                for (int i = 2; i <= 11; ++i)
                                                {
                                                    cbRearPoint.Items.Add(i.ToString());
                                                }
                                                // A refill also puts the rear at its last item,
                                                // index 9, label "11".
                                                iRear2 = 9;
                                            }
                                            cbFrontPoint.SelectedIndex = iFront;
                                            cbRearPoint.SelectedIndex = iRear2;
                                            // Example: front index 0 with rear index 9 gives
                                            // FrontRigPoint 1 and RearRigPoint 11.
                                            FrontRigPoint = cbFrontPoint.SelectedIndex + 1;
                                            RearRigPoint = cbRearPoint.SelectedIndex + 2;
                                        }
                                        // The combos are re-enabled only while single point is No,
                                        // the same condition the baseline rules use.
                                        if (rbSinglePointNo.Checked)
                                        {
                                            cbFrontPoint.Enabled = true;
                                            cbRearPoint.Enabled = true;
                                        }
                                        break;
                                    }
                                // An AF bottom under an AF top gives a free front point and a rear
                                // point fixed at the "Lo Frame" entry.
                                case Rigging.AF:
                                    {
                                        if (_clusterType == ClusterType.Flown)
                                        {
                                            // The front index is clamped to 0–6 although the list
                                            // holds nine items, "1" to "9". For example, a current
                                            // index of 8 becomes 6, label "7". A refill resets it
                                            // to 0.
                                            int iFront = cbFrontPoint.SelectedIndex;
                                            if (iFront < 0)
                                            {
                                                iFront = 0;
                                            }
                                            else if (iFront > 6)
                                            {
                                                iFront = 6;
                                            }
                                            if (cbFrontPoint.Items.Count != 9)
                                            {
                                                cbFrontPoint.Items.Clear();
                                                for (int i = 1; i <= 9; ++i)
                                                {
                                                    cbFrontPoint.Items.Add(i.ToString());
                                                }
                                                iFront = 0;
                                            }
                                            // The rear list is "1" to "11" followed by "Lo Frame",
                                            // twelve items in all. Index 11 selects "Lo Frame",
                                            // and RearRigPoint is then set to the constant 15
                                            // instead of being taken from the index.
                                            if (cbRearPoint.Items.Count != 12)
                                            {
                                                cbRearPoint.Items.Clear();
                                                for (int i = 1; i <= 11; ++i)
                                                {
                                                    cbRearPoint.Items.Add(i.ToString());
                                                }
                                                cbRearPoint.Items.Add("Lo Frame");
                                            }
                                            cbFrontPoint.SelectedIndex = iFront;
                                            cbRearPoint.SelectedIndex = 11;
                                            FrontRigPoint = cbFrontPoint.SelectedIndex + 1;
                                            RearRigPoint = 15;
                                            // Only the front combo can become enabled. The rear
                                            // combo is disabled because its entry is fixed at "Lo
                                            // Frame".
                                            if (rbSinglePointNo.Checked)
                                            {
                                                cbFrontPoint.Enabled = true;
                                            }
                                            cbRearPoint.Enabled = false;
                                            break;
                                        }
                                        // For a cluster that is not Flown, both selections are
                                        // cleared, both lists emptied and both combos disabled.
                                        cbFrontPoint.SelectedIndex = -1;
                                        cbFrontPoint.Items.Clear();
                                        cbFrontPoint.Enabled = false;
                                        cbRearPoint.SelectedIndex = -1;
                                        cbRearPoint.Items.Clear();
                                        cbRearPoint.Enabled = false;
                                        break;
                                    }
                                // SF, VTX_V25_PB and VTX_V20_DF bottoms share this branch: the
                                // front point is free and the rear is fixed at "Lo Frame" with
                                // RearRigPoint 15. The front list has nine items, "1" to "9", when
                                // isVT4886 is set, and eleven, "1" to "11", otherwise.
                                case Rigging.SF:
                                case Rigging.VTX_V25_PB:
                                case Rigging.VTX_V20_DF:
                                    {
                                        int iFront = cbFrontPoint.SelectedIndex;
                                        // This uses the same pattern as above: clamp to the last
                                        // index of the expected list, then reset to 0 if the list
                                        // has to be rebuilt.
                                        if (isVT4886)
                                        {
                                            if (iFront < 0)
                                            {
                                                iFront = 0;
                                            }
                                            else if (iFront > 8)
                                            {
                                                iFront = 8;
                                            }
                                            if (cbFrontPoint.Items.Count != 9)
                                            {
                                                cbFrontPoint.Items.Clear();
                                                for (int i = 1; i <= 9; ++i)
                                                {
                                                    cbFrontPoint.Items.Add(i.ToString());
                                                }
                                                iFront = 0;
                                            }
                                        }
                                        else
                                        {
                                            if (iFront < 0)
                                            {
                                                iFront = 0;
                                            }
                                            else if (iFront > 10)
                                            {
                                                iFront = 10;
                                            }
                                            if (cbFrontPoint.Items.Count != 11)
                                            {
                                                cbFrontPoint.Items.Clear();
                                                for (int i = 1; i <= 11; ++i)
                                                {
                                                    cbFrontPoint.Items.Add(i.ToString());
                                                }
                                                iFront = 0;
                                            }
                                        }
                                        // This twelve-item rear list is the same one the AF-bottom
                                        // branch builds, so switching between these bottoms does
                                        // not rebuild it. Index 11 is "Lo Frame".
                                        if (cbRearPoint.Items.Count != 12)
                                        {
                                            cbRearPoint.Items.Clear();
                                            for (int i = 1; i <= 11; ++i)
                                            {
                                                cbRearPoint.Items.Add(i.ToString());
                                            }
                                            cbRearPoint.Items.Add("Lo Frame");
                                        }
                                        // FrontRigPoint comes from the selection just applied; for
                                        // example, index 4 gives 5.
                                        cbFrontPoint.SelectedIndex = iFront;
                                        cbRearPoint.SelectedIndex = 11;
                                        FrontRigPoint = cbFrontPoint.SelectedIndex + 1;
                                        RearRigPoint = 15;
                                        if (rbSinglePointNo.Checked)
                                        {
                                            cbFrontPoint.Enabled = true;
                                        }
                                        cbRearPoint.Enabled = false;
                                        break;
                                    }
                            }
                            break;
                        }
                    // An SF top frame follows the AF case with shorter lists. For a VTX_V25_CS or
                    // VTX_V25_II_CS last box, the bottom choices are FramesOptions[0] and
                    // FramesOptions[15] only, checked by count and by item 1.
                    case Rigging.SF:
                        {
                            if (_dataTM[_nBoxNum - 1] == BoxTypes.VTX_V25_CS || _dataTM[_nBoxNum - 1] == BoxTypes.VTX_V25_II_CS)
                            {
                                if (cbFrameBot.Items.Count != 2 || (string)cbFrameBot.Items[1] != FramesOptions[15])
                                {
                                    cbFrameBot.Items.Clear();
                                    cbFrameBot.Items.Add(FramesOptions[0]);
                                    cbFrameBot.Items.Add(FramesOptions[15]);
                                    // After a rebuild, a VTX_V25_PB bottom selects its entry at
                                    // index 1, and any other bottom selects index 0.
                                    if (RiggingBot == Rigging.VTX_V25_PB)
                                    {
                                        cbFrameBot.SelectedIndex = 1;
                                    }
                                    else
                                    {
                                        cbFrameBot.SelectedIndex = 0;
                                    }
                                }
                            }

                            // The bottom frame decides whether the rear point is free (No_Frame)
                            // or fixed at "Lo Frame" (AF, SF, VTX_V25_PB). Other bottoms leave the
                            // combos unchanged.
                            switch (RiggingBot)
                            {
                                case Rigging.No_Frame:
                                    {
                                        // A VT4883 first box stops the method here. bRecalc is set
                                        // to true and the method returns without changing the
                                        // point lists, without the default selections and without
                                        // calling Recalculate.
                                        if (_dataTM[0] == BoxTypes.VT4883)
                                        {
                                            bRecalc = true;
                                            return;
                                        }
                                        // A VT4886 first box gets six front items, "1" to "6", and
                                        // six rear items, "2" to "7". Both indexes are clamped to
                                        // 0–5, and a rear refill puts the rear at its last item,
                                        // label "7".
                                        if (_dataTM[0] == BoxTypes.VT4886)
                                        {
                                            int iFront = cbFrontPoint.SelectedIndex;
                                            int iRear2 = cbRearPoint.SelectedIndex;
                                            if (iFront < 0)
                                            {
                                                iFront = 0;
                                            }
                                            else if (iFront > 5)
                                            {
                                                iFront = 5;
                                            }
                                            if (cbFrontPoint.Items.Count != 6)
                                            {
                                                cbFrontPoint.Items.Clear();
                                                for (int i = 1; i <= 6; ++i)
                                                {
                                                    cbFrontPoint.Items.Add(i.ToString());
                                                }
                                                iFront = 0;
                                            }
                                            if (iRear2 < 0)
                                            {
                                                iRear2 = 0;
                                            }
                                            else if (iRear2 > 5)
                                            {
                                                iRear2 = 5;
                                            }
                                            if (cbRearPoint.Items.Count != 6)
                                            {
                                                cbRearPoint.Items.Clear();
                                                for (int i = 2; i <= 7; ++i)
                                                {
                                                    cbRearPoint.Items.Add(i.ToString());
                                                }
                                                iRear2 = 5;
                                            }
                                            cbFrontPoint.SelectedIndex = iFront;
                                            cbRearPoint.SelectedIndex = iRear2;
                                            FrontRigPoint = cbFrontPoint.SelectedIndex + 1;
                                            RearRigPoint = cbRearPoint.SelectedIndex + 2;
                                        }
                                        else
                                        {
                                            // Other first boxes get five items in each list: front
                                            // "1" to "5" and rear "2" to "6", with the indexes
                                            // clamped to 0–4. For example, a rear index of 6 left
                                            // from a longer list becomes 4, label "6", so
                                            // RearRigPoint is 6.
                                            int iFront = cbFrontPoint.SelectedIndex;
                                            int iRear2 = cbRearPoint.SelectedIndex;
                                            if (iFront < 0)
                                            {
                                                iFront = 0;
                                            }
                                            else if (iFront > 4)
                                            {
                                                iFront = 4;
                                            }
                                            if (cbFrontPoint.Items.Count != 5)
                                            {
                                                cbFrontPoint.Items.Clear();
                                                for (int i = 1; i <= 5; ++i)
                                                {
                                                    cbFrontPoint.Items.Add(i.ToString());
                                                }
                                                iFront = 0;
                                            }
                                            if (iRear2 < 0)
                                            {
                                                iRear2 = 0;
                                            }
                                            else if (iRear2 > 4)
                                            {
                                                iRear2 = 4;
                                            }
                                            if (cbRearPoint.Items.Count != 5)
                                            {
                                                cbRearPoint.Items.Clear();
                                                for (int i = 2; i <= 6; ++i)
                                                {
                                                    cbRearPoint.Items.Add(i.ToString());
                                                }
                                                iRear2 = 4;
                                            }
                                            cbFrontPoint.SelectedIndex = iFront;
                                            cbRearPoint.SelectedIndex = iRear2;
                                            FrontRigPoint = cbFrontPoint.SelectedIndex + 1;
                                            RearRigPoint = cbRearPoint.SelectedIndex + 2;
                                        }
                                        // The combos are enabled only while single point is No.
                                        if (rbSinglePointNo.Checked)
                                        {
                                            cbFrontPoint.Enabled = true;
                                            cbRearPoint.Enabled = true;
                                        }
                                        break;
                                    }
                                case Rigging.AF:
                                    {
                                        // With an AF bottom under an SF top, the front list has
                                        // seven items but the index is clamped to 0–2. For
                                        // example, an earlier index of 5 becomes 2, label "3", and
                                        // FrontRigPoint is 3.
                                        int iFront = cbFrontPoint.SelectedIndex;
                                        if (iFront < 0)
                                        {
                                            iFront = 0;
                                        }
                                        else if (iFront > 2)
                                        {
                                            iFront = 2;
                                        }
                                        if (cbFrontPoint.Items.Count != 7)
                                        {
                                            cbFrontPoint.Items.Clear();
                                            for (int i = 1; i <= 7; ++i)
                                            {
                                                cbFrontPoint.Items.Add(i.ToString());
                                            }
                                            iFront = 0;
                                        }
                                        // The rear list is "1" to "8" plus "Lo Frame", nine items.
                                        // Index 8 is "Lo Frame", and RearRigPoint is set to 15.
                                        if (cbRearPoint.Items.Count != 9)
                                        {
                                            cbRearPoint.Items.Clear();
                                            for (int i = 1; i <= 8; ++i)
                                            {
                                                cbRearPoint.Items.Add(i.ToString());
                                            }
                                            cbRearPoint.Items.Add("Lo Frame");
                                        }
                                        cbFrontPoint.SelectedIndex = iFront;
                                        cbRearPoint.SelectedIndex = 8;
                                        FrontRigPoint = cbFrontPoint.SelectedIndex + 1;
                                        RearRigPoint = 15;
                                        if (rbSinglePointNo.Checked)
                                        {
                                            cbFrontPoint.Enabled = true;
                                        }
                                        cbRearPoint.Enabled = false;
                                        // For a VTX_V25_CS or VTX_V25_II_CS last box, the
                                        // bottom-frame list is checked again for two items with
                                        // FramesOptions[15] at index 1. It is rebuilt if it
                                        // differs, with index 1 selected for a VTX_V25_PB bottom
                                        // and index 0 otherwise.
                                        if ((_dataTM[_nBoxNum - 1] == BoxTypes.VTX_V25_CS || _dataTM[_nBoxNum - 1] == BoxTypes.VTX_V25_II_CS)
                                            && (cbFrameBot.Items.Count != 2 || (string)cbFrameBot.Items[1] != FramesOptions[15]))
                                        {
                                            cbFrameBot.Items.Clear();
                                            cbFrameBot.Items.Add(FramesOptions[0]);
                                            cbFrameBot.Items.Add(FramesOptions[15]);
                                            if (RiggingBot == Rigging.VTX_V25_PB)
                                            {
                                                cbFrameBot.SelectedIndex = 1;
                                            }
                                            else
                                            {
                                                cbFrameBot.SelectedIndex = 0;
                                            }
                                        }
                                        break;
                                    }
                                // SF and VTX_V25_PB bottoms share this branch. As with No_Frame, a
                                // VT4883 first box sets bRecalc and returns before any list is
                                // touched.
                                case Rigging.SF:
                                case Rigging.VTX_V25_PB:
                                    {
                                        if (_dataTM[0] == BoxTypes.VT4883)
                                        {
                                            bRecalc = true;
                                            return;
                                        }

                                        int iFront = cbFrontPoint.SelectedIndex;
                                        // The front index is clamped to 0–2 within seven items for
                                        // a VT4886 first box, and to 0–5 within six items for
                                        // other boxes. A refill resets it to 0.
                                        if (_dataTM[0] == BoxTypes.VT4886)
                                        {
                                            if (iFront < 0)
                                            {
                                                iFront = 0;
                                            }
                                            else if (iFront > 2)
                                            {
                                                iFront = 2;
                                            }
                                            if (cbFrontPoint.Items.Count != 7)
                                            {
                                                cbFrontPoint.Items.Clear();
                                                for (int i = 1; i <= 7; ++i)
                                                {
                                                    cbFrontPoint.Items.Add(i.ToString());
                                                }
                                                iFront = 0;
                                            }
                                        }
                                        else
                                        {
                                            if (iFront < 0)
                                            {
                                                iFront = 0;
                                            }
                                            else if (iFront > 5)
                                            {
                                                iFront = 5;
                                            }
                                            if (cbFrontPoint.Items.Count != 6)
                                            {
                                                cbFrontPoint.Items.Clear();
                                                for (int i = 1; i <= 6; ++i)
                                                {
                                                    cbFrontPoint.Items.Add(i.ToString());
                                                }
                                                iFront = 0;
                                            }
                                        }
                                        // This is the same nine-item rear list as the AF-bottom
                                        // branch, so the rear stays at "Lo Frame", index 8, with
                                        // RearRigPoint 15.
                                        if (cbRearPoint.Items.Count != 9)
                                        {
                                            cbRearPoint.Items.Clear();
                                            for (int i = 1; i <= 8; ++i)
                                            {
                                                cbRearPoint.Items.Add(i.ToString());
                                            }
                                            cbRearPoint.Items.Add("Lo Frame");
                                        }
                                        cbFrontPoint.SelectedIndex = iFront;
                                        cbRearPoint.SelectedIndex = 8;
                                        FrontRigPoint = cbFrontPoint.SelectedIndex + 1;
                                        RearRigPoint = 15;
                                        if (rbSinglePointNo.Checked)
                                        {
                                            cbFrontPoint.Enabled = true;
                                        }
                                        cbRearPoint.Enabled = false;
                                        break;
                                    }
                            }
                            break;
                        }
                    // For a VTX_V25_AF_I top the front list has nine items, "1" to "9", and the
                    // index is clamped to 0–8. The rear depends only on whether a bottom frame is
                    // present.
                    case Rigging.VTX_V25_AF_I:
                        {
                            int iFront = cbFrontPoint.SelectedIndex;
                            if (iFront < 0)
                            {
                                iFront = 0;
                            }
                            else if (iFront > 8)
                            {
                                iFront = 8;
                            }
                            if (cbFrontPoint.Items.Count != 9)
                            {
                                cbFrontPoint.Items.Clear();
                                for (int i = 1; i < 10; ++i)
                                {
                                    cbFrontPoint.Items.Add(i.ToString());
                                }
                                iFront = 0;
                            }
                            // Without a bottom frame the rear point is free: nine items "2" to
                            // "10", index clamped to 0–8 and reset to 8 (label "10") on a refill.
                            // Both rig points are then read back from the selections.
                            if (RiggingBot == Rigging.No_Frame)
                            {
                                int iRear2 = cbRearPoint.SelectedIndex;
                                if (iRear2 < 0)
                                {
                                    iRear2 = 0;
                                }
                                else if (iRear2 > 8)
                                {
                                    iRear2 = 8;
                                }
                                if (cbRearPoint.Items.Count != 9)
                                {
                                    cbRearPoint.Items.Clear();
                                    for (int i = 2; i <= 10; ++i)
                                    {
                                        cbRearPoint.Items.Add(i.ToString());
                                    }
                                    iRear2 = 8;
                                }
                                cbFrontPoint.SelectedIndex = iFront;
                                cbRearPoint.SelectedIndex = iRear2;
                                // Example: front index 1 and rear index 8 give FrontRigPoint 2 and
                                // RearRigPoint 10.
                                FrontRigPoint = cbFrontPoint.SelectedIndex + 1;
                                RearRigPoint = cbRearPoint.SelectedIndex + 2;
                                if (rbSinglePointNo.Checked)
                                {
                                    cbFrontPoint.Enabled = true;
                                    cbRearPoint.Enabled = true;
                                }
                                break;
                            }
                            // With any bottom frame the rear is fixed. The list has eleven items,
                            // "1" to "10" plus "Lo Frame", index 10 is selected and RearRigPoint
                            // is set to 15. Only RearRigPoint is assigned on this path.
                            if (cbRearPoint.Items.Count != 11)
                            {
                                cbRearPoint.Items.Clear();
                                for (int i = 1; i <= 10; ++i)
                                {
                                    cbRearPoint.Items.Add(i.ToString());
                                }
                                cbRearPoint.Items.Add("Lo Frame");
                            }
                            cbFrontPoint.SelectedIndex = iFront;
                            cbRearPoint.SelectedIndex = 10;
                            RearRigPoint = 15;
                            if (rbSinglePointNo.Checked)
                            {
                                cbFrontPoint.Enabled = true;
                            }
                            cbRearPoint.Enabled = false;
                            break;
                        }
                    // For the VTX_V25_AF family (plain, or with one or two front or rear
                    // extensions), the bottom-frame list is set from the last box type first. The
                    // point lists are then built from RiggingBot and the exact top variant.
                    case Rigging.VTX_V25_AF:
                    case Rigging.VTX_V25_AF_EXT_FRONT:
                    case Rigging.VTX_V25_AF_EXT_REAR:
                    case Rigging.VTX_V25_AF_2_EXT_FRONT:
                    case Rigging.VTX_V25_AF_2_EXT_REAR:
                        {
                            // For a VTX_V25 or VTX_V25_II last box, the list is FramesOptions[0],
                            // FramesOptions[19] and FramesOptions[15], checked by count and by
                            // items 1 and 2. A rebuild selects index 0.
                            if (_dataTM[_nBoxNum - 1] == BoxTypes.VTX_V25 || _dataTM[_nBoxNum - 1] == BoxTypes.VTX_V25_II)
                            {
                                if (RiggingTop == Rigging.No_Frame)
                                {
                                    cbFrameBot.Items.Clear();
                                    cbFrameBot.Items.Add(FramesOptions[0]);
                                }
                                else if (cbFrameBot.Items.Count != 3 || (string)cbFrameBot.Items[1] != FramesOptions[19] || (string)cbFrameBot.Items[2] != FramesOptions[15])
                                {
                                    cbFrameBot.Items.Clear();
                                    cbFrameBot.Items.Add(FramesOptions[0]);
                                    cbFrameBot.Items.Add(FramesOptions[19]);
                                    cbFrameBot.Items.Add(FramesOptions[15]);
                                    cbFrameBot.SelectedIndex = 0;
                                }
                            }
                            else if (_dataTM[_nBoxNum - 1] == BoxTypes.VTX_V25_CS || _dataTM[_nBoxNum - 1] == BoxTypes.VTX_V25_II_CS)
                            {
                                // For a VTX_V25_CS or VTX_V25_II_CS last box the list depends on
                                // the top variant. A plain or front-extension top allows only
                                // FramesOptions[15], and a rear-extension top offers
                                // FramesOptions[15] and FramesOptions[17].
                                if (RiggingTop == Rigging.No_Frame)
                                {
                                    cbFrameBot.Items.Clear();
                                    cbFrameBot.Items.Add(FramesOptions[0]);
                                }
                                else if (RiggingTop == Rigging.VTX_V25_AF || RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT || RiggingTop == Rigging.VTX_V25_AF_2_EXT_FRONT)
                                {
                                    if (cbFrameBot.Items.Count != 1 || (string)cbFrameBot.Items[0] != FramesOptions[15])
                                    {
                                        cbFrameBot.Items.Clear();
                                        cbFrameBot.Items.Add(FramesOptions[15]);
                                        cbFrameBot.SelectedIndex = 0;
                                    }
                                }
                                else if ((RiggingTop == Rigging.VTX_V25_AF_EXT_REAR || RiggingTop == Rigging.VTX_V25_AF_2_EXT_REAR) &&
                                    (cbFrameBot.Items.Count != 2 || (string)cbFrameBot.Items[0] != FramesOptions[15] || (string)cbFrameBot.Items[1] != FramesOptions[17]))
                                {
                                    cbFrameBot.Items.Clear();
                                    cbFrameBot.Items.Add(FramesOptions[15]);
                                    cbFrameBot.Items.Add(FramesOptions[17]);
                                    // On a rebuild, a VTX_V25_PB bottom selects FramesOptions[15]
                                    // at index 0, and any other bottom selects FramesOptions[17]
                                    // at index 1.
                                    if (RiggingBot == Rigging.VTX_V25_PB)
                                    {
                                        cbFrameBot.SelectedIndex = 0;
                                    }
                                    else
                                    {
                                        cbFrameBot.SelectedIndex = 1;
                                    }
                                }
                            }
                            else if (_dataTM[_nBoxNum - 1] == BoxTypes.VTX_V20)
                            {
                                // For a VTX_V20 last box, the choices depend on whether any of the
                                // first _nBoxNum boxes is a VTX_V25_II.
                                if (RiggingTop == Rigging.No_Frame)
                                {
                                    cbFrameBot.Items.Clear();
                                    cbFrameBot.Items.Add(FramesOptions[0]);
                                }
                                else if (RiggingTop == Rigging.VTX_V25_AF || RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT || RiggingTop == Rigging.VTX_V25_AF_2_EXT_FRONT)
                                {
                                    bool bVTX_V25_II_Inside = false;
                                    // This scans the first _nBoxNum entries in order and stops at
                                    // the first VTX_V25_II.
                                    for (int i = 0; i < _nBoxNum; ++i)
                                    {
                                        if (_dataTM[i] == BoxTypes.VTX_V25_II)
                                        {
                                            bVTX_V25_II_Inside = true;
                                            break;
                                        }
                                    }
                                    // With a VTX_V25_II present, the list is FramesOptions[0] and
                                    // FramesOptions[21]. A rebuild selects index 0 and also resets
                                    // RiggingBot to No_Frame, so the checks below see no bottom
                                    // frame. Without one, FramesOptions[21] is the only entry.
                                    if (bVTX_V25_II_Inside)
                                    {
                                        if (cbFrameBot.Items.Count != 2 || (string)cbFrameBot.Items[0] != FramesOptions[0] || (string)cbFrameBot.Items[1] != FramesOptions[21])
                                        {
                                            cbFrameBot.Items.Clear();
                                            cbFrameBot.Items.Add(FramesOptions[0]);
                                            cbFrameBot.Items.Add(FramesOptions[21]);
                                            cbFrameBot.SelectedIndex = 0;
                                            RiggingBot = Rigging.No_Frame;
                                        }
                                    }
                                    else if (cbFrameBot.Items.Count != 1 || (string)cbFrameBot.Items[0] != FramesOptions[21])
                                    {
                                        cbFrameBot.Items.Clear();
                                        cbFrameBot.Items.Add(FramesOptions[21]);
                                        cbFrameBot.SelectedIndex = 0;
                                    }
                                }
                                else if (RiggingTop == Rigging.VTX_V25_AF_EXT_REAR || RiggingTop == Rigging.VTX_V25_AF_2_EXT_REAR)
                                {
                                    bool bVTX_V25_II_Inside = false;
                                    for (int i = 0; i < _nBoxNum; ++i)
                                    {
                                        if (_dataTM[i] == BoxTypes.VTX_V25_II)
                                        {
                                            bVTX_V25_II_Inside = true;
                                            break;
                                        }
                                    }
                                    // Rear-extension tops use the same VTX_V25_II test. Without
                                    // one, the choices are FramesOptions[21] and
                                    // FramesOptions[22], with index 0 selected for a VTX_V20_DF
                                    // bottom and index 1 otherwise.
                                    if (bVTX_V25_II_Inside)
                                    {
                                        if (cbFrameBot.Items.Count != 2 || (string)cbFrameBot.Items[0] != FramesOptions[0] || (string)cbFrameBot.Items[1] != FramesOptions[21])
                                        {
                                            cbFrameBot.Items.Clear();
                                            cbFrameBot.Items.Add(FramesOptions[0]);
                                            cbFrameBot.Items.Add(FramesOptions[21]);
                                            cbFrameBot.SelectedIndex = 0;
                                            RiggingBot = Rigging.No_Frame;
                                        }
                                    }
                                    else if (cbFrameBot.Items.Count != 2 || (string)cbFrameBot.Items[0] != FramesOptions[21] || (string)cbFrameBot.Items[1] != FramesOptions[22])
                                    {
                                        cbFrameBot.Items.Clear();
                                        cbFrameBot.Items.Add(FramesOptions[21]);
                                        cbFrameBot.Items.Add(FramesOptions[22]);
                                        if (RiggingBot == Rigging.VTX_V20_DF)
                                        {
                                            cbFrameBot.SelectedIndex = 0;
                                        }
                                        else
                                        {
                                            cbFrameBot.SelectedIndex = 1;
                                        }
                                    }
                                }
                            }

                            // No_Frame, VTX_V25_PB_EB and VTX_V20_DF_EB bottoms leave both points
                            // free. Any other bottom fixes the rear at "Lo Frame" in the else
                            // branch. RiggingBot may have been reset to No_Frame just above, which
                            // routes control here.
                            if (RiggingBot == Rigging.No_Frame || RiggingBot == Rigging.VTX_V25_PB_EB || RiggingBot == Rigging.VTX_V20_DF_EB)
                            {
                                // For plain VTX_V25_AF both lists are rebuilt on every call, after
                                // the old indexes are read. The front has eight items, "1" to "8",
                                // and the rear eight items, "2" to "9".
                                if (RiggingTop == Rigging.VTX_V25_AF)
                                {
                                    int iFront = cbFrontPoint.SelectedIndex;
                                    int iRear2 = cbRearPoint.SelectedIndex;
                                    cbFrontPoint.Items.Clear();
                                    for (int i = 1; i <= 8; ++i)
                                    {
                                        cbFrontPoint.Items.Add(i.ToString());
                                    }
                                    cbRearPoint.Items.Clear();
                                    for (int i = 2; i <= 9; ++i)
                                    {
                                        cbRearPoint.Items.Add(i.ToString());
                                    }
                                    // Both indexes are clamped to 0–7 before the spacing rule
                                    // below is applied.
                                    if (iFront < 0)
                                    {
                                        iFront = 0;
                                    }
                                    else if (iFront > 7)
                                    {
                                        iFront = 7;
                                    }
                                    if (iRear2 < 0)
                                    {
                                        iRear2 = 0;
                                    }
                                    else if (iRear2 > 7)
                                    {
                                        iRear2 = 7;
                                    }
                                    // Keeps the front point at least three positions below the
                                    // rear point; the gap is measured as iRear2 - iFront ≥ 3 on
                                    // the indexes. When the front index is 0–3, the rear is pushed
                                    // to front + 4, for example front 2 → rear 6. Otherwise the
                                    // front is pulled to rear - 4, for example rear 7 → front 3;
                                    // a rear below 4 gives front 0 and rear 4.
                                    if (iFront > iRear2 - 3)
                                    {
                                        if (iFront < 4)
                                        {
                                            iRear2 = iFront + 4;
                                        }
                                        else
                                        {
                                            iFront = iRear2 < 4 ? 0 : iRear2 - 4;
                                            iRear2 = iFront + 4;
                                        }
                                    }
                                    // The spaced indexes are applied to both combos. This branch
                                    // does not assign FrontRigPoint or RearRigPoint.
                                    cbFrontPoint.SelectedIndex = iFront;
                                    cbRearPoint.SelectedIndex = iRear2;
                                    if (rbSinglePointNo.Checked)
                                    {
                                        cbFrontPoint.Enabled = true;
                                        cbRearPoint.Enabled = true;
                                    }
                                }
                                else if (RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT || RiggingTop == Rigging.VTX_V25_AF_2_EXT_FRONT)
                                {
                                    // The front-extension variants rebuild both lists on every
                                    // call: front items "1" and "2", and rear items "3" to "11".
                                    // The front index is clamped to 0–1 and the rear to 0–8.
                                    int iFront = cbFrontPoint.SelectedIndex;
                                    int iRear2 = cbRearPoint.SelectedIndex;
                                    cbFrontPoint.Items.Clear();
                                    for (int i = 1; i <= 2; ++i)
                                    {
                                        cbFrontPoint.Items.Add(i.ToString());
                                    }
                                    cbRearPoint.Items.Clear();
                                    for (int i = 3; i <= 11; ++i)
                                    {
                                        cbRearPoint.Items.Add(i.ToString());
                                    }
                                    if (iFront < 0)
                                    {
                                        iFront = 0;
                                    }
                                    else if (iFront > 1)
                                    {
                                        iFront = 1;
                                    }
                                    if (iRear2 < 0)
                                    {
                                        iRear2 = 0;
                                    }
                                    else if (iRear2 > 8)
                                    {
                                        iRear2 = 8;
                                    }
                                    // With the front index at most 1, a rear index fewer than
                                    // three above it is raised to front + 4. For example, front 1
                                    // with rear 2 gives rear 5, label "8".
                                    if (iFront > iRear2 - 3)
                                    {
                                        if (iFront < 4)
                                        {
                                            iRear2 = iFront + 4;
                                        }
                                        else
                                        {
                                            iFront = iRear2 - 4;
                                        }
                                    }
                                    cbFrontPoint.SelectedIndex = iFront;
                                    // An existing RearRigPoint from 3 to 11 takes precedence over
                                    // the computed index. It is mapped back to the index of the
                                    // same label, RearRigPoint - 3, so 11 selects index 8. Outside
                                    // that range, for example the 15 left by a "Lo Frame" state,
                                    // the computed index is used and RearRigPoint is set to 11.
                                    if (RearRigPoint > 2 && RearRigPoint <= 11)
                                    {
                                        cbRearPoint.SelectedIndex = RearRigPoint - 3;
                                    }
                                    else
                                    {
                                        cbRearPoint.SelectedIndex = iRear2;
                                        RearRigPoint = 11;
                                    }
                                    if (rbSinglePointNo.Checked)
                                    {
                                        cbFrontPoint.Enabled = true;
                                        cbRearPoint.Enabled = true;
                                    }
                                }
                                else if (RiggingTop == Rigging.VTX_V25_AF_EXT_REAR || RiggingTop == Rigging.VTX_V25_AF_2_EXT_REAR)
                                {
                                    // The rear-extension variants get nine front items, "1" to
                                    // "9", with the index clamped to 0–8, and only two rear items,
                                    // "10" and "11".
                                    int iFront = cbFrontPoint.SelectedIndex;
                                    cbFrontPoint.Items.Clear();
                                    for (int i = 1; i <= 9; ++i)
                                    {
                                        cbFrontPoint.Items.Add(i.ToString());
                                    }
                                    if (iFront < 0)
                                    {
                                        iFront = 0;
                                    }
                                    else if (iFront > 8)
                                    {
                                        iFront = 8;
                                    }
                                    int iRear2 = cbRearPoint.SelectedIndex;
                                    cbRearPoint.Items.Clear();
                                    for (int i = 10; i <= 11; ++i)
                                    {
                                        cbRearPoint.Items.Add(i.ToString());
                                    }
                                    if (iRear2 < 0)
                                    {
                                        iRear2 = 0;
                                    }
                                    else if (iRear2 > 1)
                                    {
                                        iRear2 = 1;
                                    }
                                    cbFrontPoint.SelectedIndex = iFront;
                                    cbRearPoint.SelectedIndex = iRear2;
                                    // RearRigPoint follows the rear label directly: index 0 gives
                                    // 10 and index 1 gives 11.
                                    RearRigPoint = iRear2 == 0 ? 10 : 11;
                                    if (rbSinglePointNo.Checked)
                                    {
                                        cbFrontPoint.Enabled = true;
                                        cbRearPoint.Enabled = true;
                                    }
                                }
                            }
                            else
                            {
                                // For any other bottom frame the front list is refilled on every
                                // call, with nine items for plain VTX_V25_AF and eleven for the
                                // extension variants. The rear is fixed at "Lo Frame".
                                int iFront = cbFrontPoint.SelectedIndex;
                                int iRear2 = cbRearPoint.SelectedIndex;
                                cbFrontPoint.Items.Clear();
                                if (RiggingTop == Rigging.VTX_V25_AF)
                                {
                                    for (int i = 1; i <= 9; ++i)
                                    {
                                        cbFrontPoint.Items.Add(i.ToString());
                                    }
                                    if (iFront < 0)
                                    {
                                        iFront = 0;
                                    }
                                    else if (iFront > 8)
                                    {
                                        iFront = 8;
                                    }
                                }
                                else
                                {
                                    for (int i = 1; i <= 11; ++i)
                                    {
                                        cbFrontPoint.Items.Add(i.ToString());
                                    }
                                    if (iFront < 0)
                                    {
                                        iFront = 0;
                                    }
                                    else if (iFront > 10)
                                    {
                                        iFront = 10;
                                    }
                                }
                                // The rear list has eleven items, "1" to "10" and "Lo Frame".
                                // Index 10 is "Lo Frame", and RearRigPoint becomes 15.
                                if (cbRearPoint.Items.Count != 11)
                                {
                                    cbRearPoint.Items.Clear();
                                    for (int i = 1; i <= 10; ++i)
                                    {
                                        cbRearPoint.Items.Add(i.ToString());
                                    }
                                    cbRearPoint.Items.Add("Lo Frame");
                                }
                                cbFrontPoint.SelectedIndex = iFront;
                                cbRearPoint.SelectedIndex = 10;
                                RearRigPoint = 15;
                                if (rbSinglePointNo.Checked)
                                {
                                    cbFrontPoint.Enabled = true;
                                }
                                cbRearPoint.Enabled = false;
                            }
                            break;
                        }
                    // For a VTX_V25_AF_EXT_FRONT_REAR top, a VTX_S28 last box leaves the switch
                    // without changing any list. The final default-selection and Recalculate steps
                    // still run.
                    case Rigging.VTX_V25_AF_EXT_FRONT_REAR:
                        {
                            if (_dataTM[_nBoxNum - 1] == BoxTypes.VTX_S28)
                            {
                                break;
                            }
                            // A VTX_V20 last box gets FramesOptions[22] as its only bottom choice,
                            // and any other last box gets FramesOptions[17]. Each single-item list
                            // is rebuilt only if it differs.
                            if (_dataTM[_nBoxNum - 1] == BoxTypes.VTX_V20)
                            {
                                if (cbFrameBot.Items.Count != 1 || (string)cbFrameBot.Items[0] != FramesOptions[22])
                                {
                                    cbFrameBot.Items.Clear();
                                    cbFrameBot.Items.Add(FramesOptions[22]);
                                    cbFrameBot.SelectedIndex = 0;
                                }
                            }
                            else if (cbFrameBot.Items.Count != 1 || (string)cbFrameBot.Items[0] != FramesOptions[17])
                            {
                                cbFrameBot.Items.Clear();
                                cbFrameBot.Items.Add(FramesOptions[17]);
                                cbFrameBot.SelectedIndex = 0;
                            }

                            // Both point lists are rebuilt and reset on every call, which discards
                            // any earlier selection. The front is "1" or "2" and starts at "1";
                            // the rear is "3" to "11" and starts at index 8, label "11". Both
                            // combos are enabled whatever the single-point option, and no
                            // rig-point field is assigned.
                            cbFrontPoint.Items.Clear();
                            cbFrontPoint.Items.Add("1");
                            cbFrontPoint.Items.Add("2");
                            cbFrontPoint.SelectedIndex = 0;
                            cbFrontPoint.Enabled = true;
                            cbRearPoint.Items.Clear();
                            for (int i = 3; i <= 11; ++i)
                            {
                                cbRearPoint.Items.Add(i.ToString());
                            }
                            cbRearPoint.SelectedIndex = 8;
                            cbRearPoint.Enabled = true;
                            break;
                        }
                    // For the VTX_V20_FT family the bottom-frame list is set from the last box
                    // first. A rebuild there resets RiggingBot to No_Frame, which sends control
                    // into the free-rear branch below.
                    case Rigging.VTX_V20_FT:
                    case Rigging.VTX_V20_FT_EXT_FRONT:
                    case Rigging.VTX_V20_FT_EXT_REAR:
                    case Rigging.VTX_V20_FT_2_EXT_FRONT:
                    case Rigging.VTX_V20_FT_2_EXT_REAR:
                        {
                            if (_dataTM[_nBoxNum - 1] == BoxTypes.VTX_V20)
                            {
                                // For a VTX_V20 last box the list is FramesOptions[0],
                                // FramesOptions[13] and FramesOptions[14], checked by count and by
                                // item 1 only. On a rebuild the combo is enabled and index 0 is
                                // selected.
                                if (cbFrameBot.Items.Count != 3 || (string)cbFrameBot.Items[1] != FramesOptions[13])
                                {
                                    cbFrameBot.Items.Clear();
                                    cbFrameBot.Items.Add(FramesOptions[0]);
                                    cbFrameBot.Items.Add(FramesOptions[13]);
                                    cbFrameBot.Items.Add(FramesOptions[14]);
                                    cbFrameBot.SelectedIndex = 0;
                                    cbFrameBot.Enabled = true;
                                    RiggingBot = Rigging.No_Frame;
                                }
                            }
                            else if (_dataTM[_nBoxNum - 1] == BoxTypes.VTX_S25 && cbFrameBot.Items.Count != 1)
                            {
                                // A VTX_S25 last box whose list does not hold exactly one item
                                // gets FramesOptions[0] alone. The combo is disabled and
                                // RiggingBot is reset to No_Frame.
                                cbFrameBot.Items.Clear();
                                cbFrameBot.Items.Add(FramesOptions[0]);
                                cbFrameBot.SelectedIndex = 0;
                                cbFrameBot.Enabled = false;
                                RiggingBot = Rigging.No_Frame;
                            }

                            // Without a bottom frame both points are free, and the list lengths
                            // depend on the top variant. The lists are rebuilt on every call after
                            // the old indexes are read. These branches assign no rig-point field
                            // and apply no spacing rule.
                            if (RiggingBot == Rigging.No_Frame)
                            {
                                // Plain VTX_V20_FT: front "1" to "5" and rear "2" to "6", with
                                // both indexes clamped to 0–4.
                                if (RiggingTop == Rigging.VTX_V20_FT)
                                {
                                    int iFront = cbFrontPoint.SelectedIndex;
                                    int iRear2 = cbRearPoint.SelectedIndex;
                                    cbFrontPoint.Items.Clear();
                                    for (int i = 1; i <= 5; ++i)
                                    {
                                        cbFrontPoint.Items.Add(i.ToString());
                                    }
                                    cbRearPoint.Items.Clear();
                                    for (int i = 2; i <= 6; ++i)
                                    {
                                        cbRearPoint.Items.Add(i.ToString());
                                    }
                                    if (iFront < 0)
                                    {
                                        iFront = 0;
                                    }
                                    else if (iFront > 4)
                                    {
                                        iFront = 4;
                                    }
                                    if (iRear2 < 0)
                                    {
                                        iRear2 = 0;
                                    }
                                    else if (iRear2 > 4)
                                    {
                                        iRear2 = 4;
                                    }
                                    cbFrontPoint.SelectedIndex = iFront;
                                    cbRearPoint.SelectedIndex = iRear2;
                                    if (rbSinglePointNo.Checked)
                                    {
                                        cbFrontPoint.Enabled = true;
                                        cbRearPoint.Enabled = true;
                                    }
                                }
                                else if (RiggingTop == Rigging.VTX_V20_FT_EXT_FRONT || RiggingTop == Rigging.VTX_V20_FT_2_EXT_FRONT)
                                {
                                    // Front-extension variants: front "1" and "2" (clamped to 0–1)
                                    // and rear "3" to "8" (clamped to 0–5).
                                    int iFront = cbFrontPoint.SelectedIndex;
                                    int iRear2 = cbRearPoint.SelectedIndex;
                                    cbFrontPoint.Items.Clear();
                                    for (int i = 1; i <= 2; ++i)
                                    {
                                        cbFrontPoint.Items.Add(i.ToString());
                                    }
                                    cbRearPoint.Items.Clear();
                                    for (int i = 3; i <= 8; ++i)
                                    {
                                        cbRearPoint.Items.Add(i.ToString());
                                    }
                                    if (iFront < 0)
                                    {
                                        iFront = 0;
                                    }
                                    else if (iFront > 1)
                                    {
                                        iFront = 1;
                                    }
                                    if (iRear2 < 0)
                                    {
                                        iRear2 = 0;
                                    }
                                    else if (iRear2 > 5)
                                    {
                                        iRear2 = 5;
                                    }
                                    cbFrontPoint.SelectedIndex = iFront;
                                    cbRearPoint.SelectedIndex = iRear2;
                                    if (rbSinglePointNo.Checked)
                                    {
                                        cbFrontPoint.Enabled = true;
                                        cbRearPoint.Enabled = true;
                                    }
                                }
                                else if (RiggingTop == Rigging.VTX_V20_FT_EXT_REAR || RiggingTop == Rigging.VTX_V20_FT_2_EXT_REAR)
                                {
                                    // Rear-extension variants: front "1" to "6" (clamped to 0–5)
                                    // and rear "7" and "8" (clamped to 0–1).
                                    int iFront = cbFrontPoint.SelectedIndex;
                                    int iRear2 = cbRearPoint.SelectedIndex;
                                    cbFrontPoint.Items.Clear();
                                    for (int i = 1; i <= 6; ++i)
                                    {
                                        cbFrontPoint.Items.Add(i.ToString());
                                    }
                                    cbRearPoint.Items.Clear();
                                    for (int i = 7; i <= 8; ++i)
                                    {
                                        cbRearPoint.Items.Add(i.ToString());
                                    }
                                    if (iFront < 0)
                                    {
                                        iFront = 0;
                                    }
                                    else if (iFront > 5)
                                    {
                                        iFront = 5;
                                    }
                                    if (iRear2 < 0)
                                    {
                                        iRear2 = 0;
                                    }
                                    else if (iRear2 > 1)
                                    {
                                        iRear2 = 1;
                                    }
                                    cbFrontPoint.SelectedIndex = iFront;
                                    cbRearPoint.SelectedIndex = iRear2;
                                    if (rbSinglePointNo.Checked)
                                    {
                                        cbFrontPoint.Enabled = true;
                                        cbRearPoint.Enabled = true;
                                    }
                                }
                            }
                            else
                            {
                                // With a bottom frame, the front list has six items for plain
                                // VTX_V20_FT and eight for the extension variants, clamped to 0–5
                                // and 0–6. For example, an index of 7 becomes 6. The rear is fixed
                                // at "Lo Frame" with RearRigPoint 15.
                                int iFront = cbFrontPoint.SelectedIndex;
                                cbFrontPoint.Items.Clear();
                                if (RiggingTop == Rigging.VTX_V20_FT)
                                {
                                    for (int i = 1; i <= 6; ++i)
                                    {
                                        cbFrontPoint.Items.Add(i.ToString());
                                    }
                                    if (iFront < 0)
                                    {
                                        iFront = 0;
                                    }
                                    else if (iFront > 5)
                                    {
                                        iFront = 5;
                                    }
                                }
                                else
                                {
                                    for (int i = 1; i <= 8; ++i)
                                    {
                                        cbFrontPoint.Items.Add(i.ToString());
                                    }
                                    if (iFront < 0)
                                    {
                                        iFront = 0;
                                    }
                                    else if (iFront > 6)
                                    {
                                        iFront = 6;
                                    }
                                }
                                if (cbRearPoint.Items.Count != 11)
                                {
                                    cbRearPoint.Items.Clear();
                                    for (int i = 1; i <= 10; ++i)
                                    {
                                        cbRearPoint.Items.Add(i.ToString());
                                    }
                                    cbRearPoint.Items.Add("Lo Frame");
                                }
                                cbFrontPoint.SelectedIndex = iFront;
                                cbRearPoint.SelectedIndex = 10;
                                RearRigPoint = 15;
                                if (rbSinglePointNo.Checked)
                                {
                                    cbFrontPoint.Enabled = true;
                                }
                                cbRearPoint.Enabled = false;
                            }
                            break;
                        }

                    // The VTX_V20_AF family follows the same layout as the VTX_V20_FT family, with
                    // longer lists, its own bottom-frame setup and a RearRigPoint that depends on
                    // the bottom.
                    case Rigging.VTX_V20_AF:
                    case Rigging.VTX_V20_AF_EXT_FRONT:
                    case Rigging.VTX_V20_AF_EXT_REAR:
                    case Rigging.VTX_V20_AF_2_EXT_FRONT:
                    case Rigging.VTX_V20_AF_2_EXT_REAR:
                        {
                            if (_dataTM[_nBoxNum - 1] == BoxTypes.VTX_V20)
                            {
                                // For a VTX_V20 last box, plain and front-extension tops get
                                // FramesOptions[0] and FramesOptions[13], with index 1 selected on
                                // a rebuild. Rear-extension tops get the three-item list, with
                                // index 2 selected and the combo enabled. RiggingBot is not
                                // changed on this path.
                                if (RiggingTop == Rigging.No_Frame)
                                {
                                    cbFrameBot.Items.Clear();
                                    cbFrameBot.Items.Add(FramesOptions[0]);
                                }
                                else if (RiggingTop == Rigging.VTX_V20_AF || RiggingTop == Rigging.VTX_V20_AF_EXT_FRONT || RiggingTop == Rigging.VTX_V20_AF_2_EXT_FRONT)
                                {
                                    if (cbFrameBot.Items.Count != 2 || (string)cbFrameBot.Items[1] != FramesOptions[13])
                                    {
                                        cbFrameBot.Items.Clear();
                                        cbFrameBot.Items.Add(FramesOptions[0]);
                                        cbFrameBot.Items.Add(FramesOptions[13]);
                                        cbFrameBot.SelectedIndex = 1;
                                    }
                                }
                                else if (cbFrameBot.Items.Count != 3 || (string)cbFrameBot.Items[1] != FramesOptions[13])
                                {
                                    cbFrameBot.Items.Clear();
                                    cbFrameBot.Items.Add(FramesOptions[0]);
                                    cbFrameBot.Items.Add(FramesOptions[13]);
                                    cbFrameBot.Items.Add(FramesOptions[14]);
                                    cbFrameBot.SelectedIndex = 2;
                                    cbFrameBot.Enabled = true;
                                }
                            }
                            else if (_dataTM[_nBoxNum - 1] == BoxTypes.VTX_S25 && cbFrameBot.Items.Count != 1)
                            {
                                // A VTX_S25 last box is handled as in the VTX_V20_FT case: one
                                // disabled entry, FramesOptions[0], and RiggingBot reset to
                                // No_Frame.
                                cbFrameBot.Items.Clear();
                                cbFrameBot.Items.Add(FramesOptions[0]);
                                cbFrameBot.SelectedIndex = 0;
                                cbFrameBot.Enabled = false;
                                RiggingBot = Rigging.No_Frame;
                            }

                            // No_Frame and VTX_V20_PB_EB bottoms leave both points free. The lists
                            // are rebuilt on every call after the old indexes are read.
                            if (RiggingBot == Rigging.No_Frame || RiggingBot == Rigging.VTX_V20_PB_EB)
                            {
                                // Plain VTX_V20_AF: ten front items, "1" to "10", and ten rear
                                // items, "2" to "11", with both indexes clamped to 0–9.
                                if (RiggingTop == Rigging.VTX_V20_AF)
                                {
                                    int iFront = cbFrontPoint.SelectedIndex;
                                    int iRear2 = cbRearPoint.SelectedIndex;
                                    cbFrontPoint.Items.Clear();
                                    for (int i = 1; i <= 10; ++i)
                                    {
                                        cbFrontPoint.Items.Add(i.ToString());
                                    }
                                    cbRearPoint.Items.Clear();
                                    for (int i = 2; i <= 11; ++i)
                                    {
                                        cbRearPoint.Items.Add(i.ToString());
                                    }
                                    if (iFront < 0)
                                    {
                                        iFront = 0;
                                    }
                                    else if (iFront > 9)
                                    {
                                        iFront = 9;
                                    }
                                    if (iRear2 < 0)
                                    {
                                        iRear2 = 0;
                                    }
                                    else if (iRear2 > 9)
                                    {
                                        iRear2 = 9;
                                    }
                                    cbFrontPoint.SelectedIndex = iFront;
                                    cbRearPoint.SelectedIndex = iRear2;
                                    if (rbSinglePointNo.Checked)
                                    {
                                        cbFrontPoint.Enabled = true;
                                        cbRearPoint.Enabled = true;
                                    }
                                }
                                else if (RiggingTop == Rigging.VTX_V20_AF_EXT_FRONT || RiggingTop == Rigging.VTX_V20_AF_2_EXT_FRONT)
                                {
                                    // Front-extension variants: front "1" to "3" (clamped to 0–2)
                                    // and rear "4" to "14" (clamped to 0–10).
                                    int iFront = cbFrontPoint.SelectedIndex;
                                    int iRear2 = cbRearPoint.SelectedIndex;
                                    cbFrontPoint.Items.Clear();
                                    for (int i = 1; i <= 3; ++i)
                                    {
                                        cbFrontPoint.Items.Add(i.ToString());
                                    }
                                    cbRearPoint.Items.Clear();
                                    for (int i = 4; i <= 14; ++i)
                                    {
                                        cbRearPoint.Items.Add(i.ToString());
                                    }
                                    if (iFront < 0)
                                    {
                                        iFront = 0;
                                    }
                                    else if (iFront > 2)
                                    {
                                        iFront = 2;
                                    }
                                    if (iRear2 < 0)
                                    {
                                        iRear2 = 0;
                                    }
                                    else if (iRear2 > 10)
                                    {
                                        iRear2 = 10;
                                    }
                                    cbFrontPoint.SelectedIndex = iFront;
                                    cbRearPoint.SelectedIndex = iRear2;
                                    if (rbSinglePointNo.Checked)
                                    {
                                        cbFrontPoint.Enabled = true;
                                        cbRearPoint.Enabled = true;
                                    }
                                }
                                else if (RiggingTop == Rigging.VTX_V20_AF_EXT_REAR || RiggingTop == Rigging.VTX_V20_AF_2_EXT_REAR)
                                {
                                    // Rear-extension variants: front "1" to "11" (clamped to 0–10)
                                    // and rear "12" to "14" (clamped to 0–2).
                                    int iFront = cbFrontPoint.SelectedIndex;
                                    int iRear2 = cbRearPoint.SelectedIndex;
                                    cbFrontPoint.Items.Clear();
                                    for (int i = 1; i <= 11; ++i)
                                    {
                                        cbFrontPoint.Items.Add(i.ToString());
                                    }
                                    cbRearPoint.Items.Clear();
                                    for (int i = 12; i <= 14; ++i)
                                    {
                                        cbRearPoint.Items.Add(i.ToString());
                                    }
                                    if (iFront < 0)
                                    {
                                        iFront = 0;
                                    }
                                    else if (iFront > 10)
                                    {
                                        iFront = 10;
                                    }
                                    if (iRear2 < 0)
                                    {
                                        iRear2 = 0;
                                    }
                                    else if (iRear2 > 2)
                                    {
                                        iRear2 = 2;
                                    }
                                    cbFrontPoint.SelectedIndex = iFront;
                                    cbRearPoint.SelectedIndex = iRear2;
                                    if (rbSinglePointNo.Checked)
                                    {
                                        cbFrontPoint.Enabled = true;
                                        cbRearPoint.Enabled = true;
                                    }
                                }
                            }
                            else
                            {
                                // With another bottom, the front list has eleven items for plain
                                // VTX_V20_AF, clamped to 0–5, or fourteen for the extension
                                // variants, clamped to 0–6. For example, an earlier index of 9
                                // becomes 5 or 6.
                                int iFront = cbFrontPoint.SelectedIndex;
                                cbFrontPoint.Items.Clear();
                                if (RiggingTop == Rigging.VTX_V20_AF)
                                {
                                    for (int i = 1; i <= 11; ++i)
                                    {
                                        cbFrontPoint.Items.Add(i.ToString());
                                    }
                                    if (iFront < 0)
                                    {
                                        iFront = 0;
                                    }
                                    else if (iFront > 5)
                                    {
                                        iFront = 5;
                                    }
                                }
                                else
                                {
                                    for (int i = 1; i <= 14; ++i)
                                    {
                                        cbFrontPoint.Items.Add(i.ToString());
                                    }
                                    if (iFront < 0)
                                    {
                                        iFront = 0;
                                    }
                                    else if (iFront > 6)
                                    {
                                        iFront = 6;
                                    }
                                }
                                if (cbRearPoint.Items.Count != 11)
                                {
                                    cbRearPoint.Items.Clear();
                                    for (int i = 1; i <= 10; ++i)
                                    {
                                        cbRearPoint.Items.Add(i.ToString());
                                    }
                                    cbRearPoint.Items.Add("Lo Frame");
                                }
                                cbFrontPoint.SelectedIndex = iFront;
                                cbRearPoint.SelectedIndex = 10;
                                // RearRigPoint depends on the pairing. Plain VTX_V20_AF with a
                                // VTX_V20_PB bottom gives 15, and with any other fixed bottom
                                // gives 11. Every extension variant on this path gives 15.
                                if (RiggingTop == Rigging.VTX_V20_AF)
                                {
                                    if (RiggingBot == Rigging.VTX_V20_PB)
                                    {
                                        RearRigPoint = 15;
                                    }
                                    else
                                    {
                                        RearRigPoint = 11;
                                    }
                                }
                                else
                                {
                                    RearRigPoint = 15;
                                }
                                if (rbSinglePointNo.Checked)
                                {
                                    cbFrontPoint.Enabled = true;
                                }
                                cbRearPoint.Enabled = false;
                            }
                            break;
                        }
                }
            }
            else
            {
                // For a ground-stack cluster, the two tbSA1 text boxes are enabled once the
                // numeric value of RiggingBot is 5 or more. Other non-flown cluster types change
                // no control here, and nothing on this path disables the boxes.
                if (_clusterType == ClusterType.GroundStack && (int)RiggingBot >= 5)
                {
                    tbSA1.Enabled = true;
                    tbSA1A.Enabled = true;
                }

            }

            // bRecalc is restored only when it was true on entry. If it was false, it stays false
            // for the steps below.
            if (bRecalcVar)
            {
                bRecalc = true;
            }

            // A combo left with items but no selection, such as the untouched lists under a
            // VTX_S28 last box or an unlisted frame type, gets its first item selected. Empty
            // lists are skipped because setting index 0 on an empty ComboBox throws
            // ArgumentOutOfRangeException.
            if (cbFrontPoint.SelectedIndex < 0 && cbFrontPoint.Items.Count > 0)
            {
                cbFrontPoint.SelectedIndex = 0;
            }
            if (cbRearPoint.SelectedIndex < 0 && cbRearPoint.Items.Count > 0)
            {
                cbRearPoint.SelectedIndex = 0;
            }

            // Recalculate runs on every path that gets this far, non-flown clusters included, with
            // the combos and rig-point fields as the branches above left them.
            Recalculate();

            // The panel is repainted only when bRecalc is true after Recalculate. From this
            // method's own steps, that means it was true on entry.
            if (bRecalc)
            {
                panelTextA.Refresh();
            }
        }
        #endregion
    }
}
