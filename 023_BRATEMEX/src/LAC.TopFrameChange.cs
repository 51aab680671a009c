/*
 * Reacts to the two combo boxes that pick the top frame and the extension-bar position for the
 * cluster of boxes held in _dataTM. A top-frame change is first checked against the cluster type
 * and the first and last box types, then turned into RiggingTop. The bottom-frame list, the
 * reverse or extension-bar group box and the position list cbExtBar are then reshaped to match.
 * Both handlers rebuild the boxes with BoxesInit, with CalcSA1 in between for ground stacks,
 * recalculate, refresh the panels and report the change through DataChanged. They share
 * _extBarPos, RiggingTop, RiggingBot and the combo contents, and setting SelectedIndex from code
 * raises SelectedIndexChanged, so several steps re-enter these or other handlers.
 */
using System;
using System.Windows.Forms;

using System.Drawing.Drawing2D;

using System.Collections.Generic;

namespace BRATEMEX
{
    public partial class LAC : Form
    {
        #region Input

        /// <summary>
        /// Runs on every top-frame selection, including ones made from code; the first block may
        /// undo or ignore the choice, and the rest applies it.
        /// </summary>
        private void cbFrameTop_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no boxes there is no first or last box to read, and _dataTM[_nBoxNum - 1] below
            // would index -1.
            if (_nBoxNum == 0)
                return;
            // cbExtBar_SelectedIndexChanged stores SelectedIndex + 1, which is 0 when cbExtBar has
            // no selection; positions used here start at 1.
            if (_extBarPos < 1)
                _extBarPos = 1;

            if (_clusterType == ClusterType.Flown)
            {
                // A VT4886 first box accepts every entry at this stage.
                if (_dataTM[0] == BoxTypes.VT4886)
                {
                    //just do nothing
                }
                else if (_dataTM[0] == BoxTypes.VT4883)
                {
                    // With a VT4883 first box and a VT4886 last box, entry 3 is refused. The combo
                    // goes back to the entry that matches the current RiggingTop: index 0 for
                    // No_Frame or 1 for AF. That assignment re-runs this handler with the restored
                    // index before this call goes on. If RiggingTop is anything else, entry 3
                    // stays selected.
                    if (_dataTM[_nBoxNum - 1] == BoxTypes.VT4886)
                    {
                        if (cbFrameTop.SelectedIndex == 3)
                        {
                            if (RiggingTop == Rigging.No_Frame)
                                cbFrameTop.SelectedIndex = 0;
                            else if (RiggingTop == Rigging.AF)
                                cbFrameTop.SelectedIndex = 1;
                        }
                    }
                }
                else if (_dataTM[0] == BoxTypes.VTX_V20 || _dataTM[0] == BoxTypes.VTX_S25)
                {
                    // Picking the no-frame entry again while the cluster is already frameless ends
                    // here, so nothing is rebuilt.
                    if (RiggingTop == Rigging.No_Frame && cbFrameTop.SelectedIndex == 0)
                        return;
                }
                else //V-25S
                {
                    //nothing to do
                }
            }
            else //Stack
            {
                // In a stack with a VT4886 last box, entry 1 is refused: the combo goes back to 0,
                // which re-runs this handler, and the bottom rigging becomes AF.
                if (_dataTM[_nBoxNum - 1] == BoxTypes.VT4886 && cbFrameTop.SelectedIndex == 1) //limit on options
                {
                    cbFrameTop.SelectedIndex = 0;
                    RiggingBot = Rigging.AF;
                    return;
                }
                // Entry i stands for the Rigging value i + 1, so re-selecting the entry that
                // already matches RiggingTop (for example index 1 against value 2) does no work.
                // Past this check a stack keeps its RiggingTop, because the assignment below is
                // for flown clusters only. It then goes straight to FrameTypeChanged and the
                // rebuild.
                if ((int) RiggingTop == cbFrameTop.SelectedIndex + 1)
                    return;
            }

            if (_clusterType == ClusterType.Flown)
            {
                // Default mapping by index; the V25/S28 branch below replaces it by matching item
                // text, and the V20/S25 branch replaces it through a switch.
                RiggingTop = (Rigging) (cbFrameTop.SelectedIndex + 1);

                // A frameless top forces a frameless, locked bottom combo; any top frame unlocks
                // it.
                if (RiggingTop == Rigging.No_Frame)
                {
                    RiggingBot = Rigging.No_Frame;
                    cbFrameBot.SelectedIndex = 0;
                    cbFrameBot.Enabled = false;
                }
                else
                    cbFrameBot.Enabled = true;

                if (_dataTM[0] == BoxTypes.VT4886)
                {
                    // A VT4886 cluster does not keep an SF top over an AF bottom; the bottom is
                    // switched to SF, entry 2 of cbFrameBot.
                    if (RiggingTop == Rigging.SF && RiggingBot == Rigging.AF)
                    {
                        RiggingBot = Rigging.SF;
                        cbFrameBot.SelectedIndex = 2;
                    }
                }
                else if (_dataTM[0] == BoxTypes.VT4883)
                {
                    // A VT4883 cluster stores an SF top as AF. The group box also drops its
                    // extension-bar title, returns to the reverse-top-frame text and is reset to
                    // No.
                    if (RiggingTop == Rigging.SF)
                        RiggingTop = Rigging.AF;

                    if (grbRevTopFr.Text == StrRevExtBar)
                    {
                        grbRevTopFr.Text = StrRevTopFr;
                        rbRevTopFrNo.Checked = true;
                    }
                }
                else if (_dataTM[0] == BoxTypes.VTX_V25 || _dataTM[0] == BoxTypes.VTX_V25_CS || _dataTM[0] == BoxTypes.VTX_V25_II ||
                         _dataTM[0] == BoxTypes.VTX_V25_II_CS || _dataTM[0] == BoxTypes.VTX_S28)
                {
                    // For these first boxes the selection is matched by item text, not by index.
                    // Only the listed FramesOptions entries set RiggingTop here; any other text
                    // keeps the index-based value until the extension-bar step below. Entry 20
                    // also fixes the bar position at 1.
                    string s = (string)cbFrameTop.SelectedItem;

                    if (s == FramesOptions[0])
                        RiggingTop = Rigging.No_Frame;
                    else if (s == FramesOptions[18])
                        RiggingTop = Rigging.AF;
                    else if (s == FramesOptions[19])
                        RiggingTop = Rigging.SF;
                    else if (s == FramesOptions[3])
                        RiggingTop = Rigging.VTX_V25_AF_I;
                    else if (s == FramesOptions[4])
                        RiggingTop = Rigging.VTX_V25_AF;
                    else if (s == FramesOptions[20])
                    {
                        RiggingTop=Rigging.VTX_V25_AF_EXT_FRONT_REAR;
                        _extBarPos = 1;
                    }

                    // Entries 5 and 6 are extension-bar frames. The group box is enabled and
                    // retitled from the reverse-frame text to the extension-bar text, and it is
                    // reset to No when the title changes. Its radio button then picks the single
                    // or the _2_ variant: front for entry 5, rear for entry 6.
                    if (s == FramesOptions[5] || s == FramesOptions[6])
                    {
                        if (!grbRevTopFr.Enabled)
                        {
                            grbRevTopFr.Enabled = true;
                        }
                        if (grbRevTopFr.Text == StrRevTopFr)
                        {
                            grbRevTopFr.Text = StrRevExtBar;
                            rbRevTopFrNo.Checked = true;
                        }
                        if (((string)cbFrameTop.SelectedItem) == FramesOptions[5])
                        {
                            RiggingTop = rbRevTopFrNo.Checked
                                             ? Rigging.VTX_V25_AF_EXT_FRONT
                                             : Rigging.VTX_V25_AF_2_EXT_FRONT;
                        }
                        else
                        {
                            RiggingTop = rbRevTopFrNo.Checked
                                             ? Rigging.VTX_V25_AF_EXT_REAR
                                             : Rigging.VTX_V25_AF_2_EXT_REAR;
                        }
                    }
                    else if (grbRevTopFr.Text == StrRevExtBar)
                    {
                        grbRevTopFr.Text = StrRevTopFr;
                        rbRevTopFrNo.Checked = true;
                    }

                    // Only VTX_V25_CS, VTX_V25_II and VTX_V25_II_CS boxes count here; a plain
                    // VTX_V25 or VTX_S28 does not. The scan stops at the first hit.
                    bool bInlineBoxPresent = false;
                    for (int i = 0; i < _nBoxNum; i++)
                    {
                        if (_dataTM[i] == BoxTypes.VTX_V25_CS || _dataTM[i] == BoxTypes.VTX_V25_II || _dataTM[i] == BoxTypes.VTX_V25_II_CS)
                        {
                            bInlineBoxPresent = true;
                            break;
                        }
                    }
                    // When one of these boxes is present, the bottom list depends on the last box.
                    // Each list is rebuilt only when its count or item texts differ, so a bottom
                    // choice already made survives a top-frame change that keeps the same list.
                    // Setting SelectedIndex raises cbFrameBot's SelectedIndexChanged event.
                    if (bInlineBoxPresent)
                    {
                        // An S28 last box offers only entry 0.
                        if(_dataTM[_nBoxNum-1] == BoxTypes.VTX_S28)
                        {
                            cbFrameBot.Items.Clear();
                            cbFrameBot.Items.Add(FramesOptions[0]);
                            cbFrameBot.SelectedIndex = 0;
                        }
                        else if (_dataTM[_nBoxNum - 1] == BoxTypes.VTX_V20)
                        {
                            // With a VTX_V20 last box, a front-type top allows only entry 21, and
                            // a rear-type top offers 21 and 22 with 22 chosen. AF_I, AF or SF
                            // offer 0 and 21 with 21 chosen. Any other top rigging, such as
                            // No_Frame, leaves the bottom list as it is.
                            if (RiggingTop == Rigging.VTX_V25_AF ||
                                RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT ||
                                RiggingTop == Rigging.VTX_V25_AF_2_EXT_FRONT)
                            {
                                if (cbFrameBot.Items.Count != 1 ||
                                    (string) cbFrameBot.Items[0] != FramesOptions[21])
                                {
                                    cbFrameBot.Items.Clear();
                                    cbFrameBot.Items.Add(FramesOptions[21]);
                                    cbFrameBot.SelectedIndex = 0;
                                    cbFrameBot.Enabled = true;
                                }
                            }
                            else if (RiggingTop == Rigging.VTX_V25_AF_EXT_REAR ||
                                     RiggingTop == Rigging.VTX_V25_AF_2_EXT_REAR)
                            {
                                if (cbFrameBot.Items.Count != 2 ||
                                    (string) cbFrameBot.Items[0] != FramesOptions[21] ||
                                    (string) cbFrameBot.Items[1] != FramesOptions[22])
                                {
                                    cbFrameBot.Items.Clear();
                                    cbFrameBot.Items.Add(FramesOptions[21]);
                                    cbFrameBot.Items.Add(FramesOptions[22]);
                                    cbFrameBot.SelectedIndex = 1;
                                    cbFrameBot.Enabled = true;
                                }
                            }
                            else if (RiggingTop == Rigging.VTX_V25_AF_I || RiggingTop == Rigging.AF ||
                                     RiggingTop == Rigging.SF)
                            {
                                if (cbFrameBot.Items.Count != 2 ||
                                    (string) cbFrameBot.Items[0] != FramesOptions[0] ||
                                    (string) cbFrameBot.Items[1] != FramesOptions[21])
                                {
                                    cbFrameBot.Items.Clear();
                                    cbFrameBot.Items.Add(FramesOptions[0]);
                                    cbFrameBot.Items.Add(FramesOptions[21]);
                                    cbFrameBot.SelectedIndex = 1;
                                    cbFrameBot.Enabled = true;
                                }
                            }
                        }
                        else
                        {
                            // For any other last box, a front-type top allows only entry 15, and a
                            // rear-type top offers 15 and 17 with 17 chosen; other top riggings
                            // leave the list alone.
                            if (RiggingTop == Rigging.VTX_V25_AF ||
                                RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT ||
                                RiggingTop == Rigging.VTX_V25_AF_2_EXT_FRONT)
                            {
                                if (cbFrameBot.Items.Count != 1 ||
                                    (string) cbFrameBot.Items[0] != FramesOptions[15])
                                {
                                    cbFrameBot.Items.Clear();
                                    cbFrameBot.Items.Add(FramesOptions[15]);
                                    cbFrameBot.SelectedIndex = 0;
                                    cbFrameBot.Enabled = true;
                                }
                            }
                            else if (RiggingTop == Rigging.VTX_V25_AF_EXT_REAR ||
                                     RiggingTop == Rigging.VTX_V25_AF_2_EXT_REAR)
                            {
                                if (cbFrameBot.Items.Count != 2 ||
                                    (string) cbFrameBot.Items[0] != FramesOptions[15] ||
                                    (string) cbFrameBot.Items[1] != FramesOptions[17])
                                {
                                    cbFrameBot.Items.Clear();
                                    cbFrameBot.Items.Add(FramesOptions[15]);
                                    cbFrameBot.Items.Add(FramesOptions[17]);
                                    cbFrameBot.SelectedIndex = 1;
                                    cbFrameBot.Enabled = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without those boxes, a frameless top forces a single, locked no-frame
                        // bottom.
                        if (RiggingTop == Rigging.No_Frame)
                        {
                            cbFrameBot.Items.Clear();
                            cbFrameBot.Items.Add(FramesOptions[0]);
                            cbFrameBot.SelectedIndex = 0;
                            cbFrameBot.Enabled = false;
                            RiggingBot = Rigging.No_Frame;
                        }
                        else
                        {
                            // An S28 last box gets only entry 0 and keeps the enabled state set
                            // earlier from RiggingTop. The three-entry list is checked by its
                            // count and its last two items only, and rebuilding it resets the
                            // bottom to no frame.
                            if (_dataTM[_nBoxNum-1] == BoxTypes.VTX_S28)
                            {
                                cbFrameBot.Items.Clear();
                                cbFrameBot.Items.Add(FramesOptions[0]);
                                cbFrameBot.SelectedIndex = 0;
                            }
                            else if (cbFrameBot.Items.Count != 3 ||
                                (string) cbFrameBot.Items[1] != FramesOptions[19] ||
                                (string) cbFrameBot.Items[2] != FramesOptions[15])
                            {
                                cbFrameBot.Items.Clear();
                                cbFrameBot.Items.Add(FramesOptions[0]);
                                cbFrameBot.Items.Add(FramesOptions[19]);
                                cbFrameBot.Items.Add(FramesOptions[15]);
                                cbFrameBot.SelectedIndex = 0;
                                cbFrameBot.Enabled = true;
                                RiggingBot = Rigging.No_Frame;
                            }
                        }
                    }
                }
                else if (_dataTM[0] == BoxTypes.VTX_V20 || _dataTM[0] == BoxTypes.VTX_S25)
                {
                    // Here the combo index goes through a fixed table; index 0, -1 and any index
                    // above 6 fall to default and mean no frame.
                    switch (cbFrameTop.SelectedIndex)
                    {
                        default:
                            RiggingTop = Rigging.No_Frame;
                            break;
                        case 1:
                            RiggingTop = Rigging.VTX_V20_AF;
                            break;
                        case 2:
                        case 3:
                        case 5:
                        case 6:
                            // Indices 2 and 3 are AF frames and 5 and 6 are FT frames, front for 2
                            // and 5 and rear for 3 and 6. The group box takes the extension-bar
                            // role as in the V25 branch, and its radio button picks the single or
                            // the _2_ variant.
                            if (!grbRevTopFr.Enabled)
                            {
                                grbRevTopFr.Enabled = true;
                            }
                            if (grbRevTopFr.Text == StrRevTopFr)
                            {
                                grbRevTopFr.Text = StrRevExtBar;
                                rbRevTopFrNo.Checked = true;
                            }
                            if (cbFrameTop.SelectedIndex == 2)
                                RiggingTop = rbRevTopFrNo.Checked ? Rigging.VTX_V20_AF_EXT_FRONT
                                                                    : Rigging.VTX_V20_AF_2_EXT_FRONT;
                            else if (cbFrameTop.SelectedIndex == 3)
                                RiggingTop = rbRevTopFrNo.Checked ? Rigging.VTX_V20_AF_EXT_REAR
                                                                    : Rigging.VTX_V20_AF_2_EXT_REAR;
                            else 
                            if (cbFrameTop.SelectedIndex == 5)
                                RiggingTop = rbRevTopFrNo.Checked ? Rigging.VTX_V20_FT_EXT_FRONT
                                                                    : Rigging.VTX_V20_FT_2_EXT_FRONT;
                            else if (cbFrameTop.SelectedIndex == 6)
                                RiggingTop = rbRevTopFrNo.Checked ? Rigging.VTX_V20_FT_EXT_REAR
                                                                    : Rigging.VTX_V20_FT_2_EXT_REAR;

                            break;
                        case 4:
                            RiggingTop = Rigging.VTX_V20_FT;
                            break;
                    }
                    // The bottom rigging VTX_V20_PB_EB is kept only under a VTX_V20_AF_EXT_REAR or
                    // VTX_V20_FT_EXT_REAR top. With any other top, including the _2_ rear
                    // variants, it falls back to VTX_V20_PB, and the bottom combo is selected by
                    // the text of entry 13.
                    if (RiggingTop != Rigging.VTX_V20_AF_EXT_REAR && RiggingTop != Rigging.VTX_V20_FT_EXT_REAR && RiggingBot == Rigging.VTX_V20_PB_EB)
                    {
                        RiggingBot = Rigging.VTX_V20_PB;
                        cbFrameBot.SelectedItem = FramesOptions[13];
                    }
                }
                else // Not Inline
                {
                    // Other first-box types only get the group box title restored, and only when
                    // it still shows the extension-bar text.
                    if (grbRevTopFr.Text == StrRevExtBar)
                    {
                        grbRevTopFr.Text = StrRevTopFr;
                        rbRevTopFrNo.Checked = true;
                    }
                }
            }
            // Runs once RiggingTop is final for flown clusters, and with the unchanged value for
            // stacks.
            FrameTypeChanged();

            // RiggingTop0 receives a copy of the final top rigging, since Rigging is an enum
            // value.
            RiggingTop0 = RiggingTop;

            // For VT4886 clusters, the first box's frame offset is the model's AFOffsetDepth,
            // reduced by 0.075 under an SF frame; for example, a depth of 0.30 gives 0.225. The
            // last box gets the same rule from RiggingBot, but only when the top is AF or SF. With
            // one box both indices are 0, so the bottom rule overwrites the top one.
            if (_dataTM[0] == BoxTypes.VT4886)
            {
                int nM = GetBoxModelNum(_dataTM[0]);
                if (RiggingTop == Rigging.SF)
                {
                    AFFrameOffset[0] = _data.AFOffsetDepth[nM] - 0.075f;
                }
                else
                {
                    AFFrameOffset[0] = _data.AFOffsetDepth[nM];
                }
                if (RiggingTop == Rigging.AF || RiggingTop == Rigging.SF)
                {
                    if (RiggingBot == Rigging.SF)
                    {
                        AFFrameOffset[_nBoxNum - 1] = _data.AFOffsetDepth[nM] - 0.075f;
                    }
                    else
                    {
                        AFFrameOffset[_nBoxNum - 1] = _data.AFOffsetDepth[nM];   
                    }
                }
            }
                // These tests rely on the declared order of Rigging. Values strictly between
                // No_Frame and VTX_V25_AF enable the group box, VTX_V25_AF and the two plain V20
                // frames disable it, and the rest leave it as it was.
                if (RiggingTop > Rigging.No_Frame && RiggingTop < Rigging.VTX_V25_AF)
                    grbRevTopFr.Enabled = true;
                else if (RiggingTop == Rigging.VTX_V25_AF || RiggingTop == Rigging.VTX_V20_AF || RiggingTop == Rigging.VTX_V20_FT)
                    grbRevTopFr.Enabled = false;

                // Rigging values up to VTX_V25_AF, plus the plain V20 AF and FT frames, get no bar
                // position, so the position controls are disabled and emptied.
                if (RiggingTop <= Rigging.VTX_V25_AF || RiggingTop == Rigging.VTX_V20_AF || RiggingTop == Rigging.VTX_V20_FT)
                {
                    lblExtBar.Enabled = false;
                    cbExtBar.Enabled = false;
                    if (cbExtBar.Items.Count > 0)
                    {
                        cbExtBar.Items.Clear();
                        cbExtBar.Text = "";
                    }
                }
                else
                {
                    // The front-and-rear frame has one fixed position: "1" is selected and both
                    // controls are locked. Selecting index 0 raises cbExtBar_SelectedIndexChanged
                    // when the index changes, which stores _extBarPos = 1.
                    if (RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT_REAR)
                    {
                        lblExtBar.Enabled = false;
                        if (cbExtBar.Items.Count == 0)
                            cbExtBar.Items.Add("1");
                        cbExtBar.SelectedIndex = 0;
                        cbExtBar.Enabled = false;
                    }
                    else
                    {
                        lblExtBar.Enabled = true;
                        cbExtBar.Enabled = true;
                    }
                    // V25 front and rear frames both offer six positions. A five-position V20
                    // list, for example, fails the count test and is refilled, starting at
                    // position 1.
                    if (RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT || RiggingTop == Rigging.VTX_V25_AF_2_EXT_FRONT)
                    {
                        // The list is refilled only when it does not hold this frame's positions,
                        // so a chosen position survives switching between front and rear.
                        if (cbExtBar.Items.Count != 6 || (cbExtBar.Items.Count > 0 && !(cbExtBar.Items[0].Equals("1"))))
                        {
                            cbExtBar.Items.Clear();
                            cbExtBar.Items.Add("1");
                            cbExtBar.Items.Add("2");
                            cbExtBar.Items.Add("3");
                            cbExtBar.Items.Add("4");
                            cbExtBar.Items.Add("5");
                            cbExtBar.Items.Add("6");
                            cbExtBar.SelectedIndex = 0;
                        }
                    }
                    else if (RiggingTop == Rigging.VTX_V25_AF_EXT_REAR || RiggingTop == Rigging.VTX_V25_AF_2_EXT_REAR)
                    {
                        if (cbExtBar.Items.Count != 6 || (cbExtBar.Items.Count > 0 && !(cbExtBar.Items[0].Equals("1"))))
                        {
                            cbExtBar.Items.Clear();
                            cbExtBar.Items.Add("1");
                            cbExtBar.Items.Add("2");
                            cbExtBar.Items.Add("3");
                            cbExtBar.Items.Add("4");
                            cbExtBar.Items.Add("5");
                            cbExtBar.Items.Add("6");
                            cbExtBar.SelectedIndex = 0;
                        }
                    }
                    else if (RiggingTop == Rigging.VTX_V20_AF_EXT_FRONT || RiggingTop == Rigging.VTX_V20_AF_2_EXT_FRONT ||
                        RiggingTop == Rigging.VTX_V20_FT_EXT_FRONT || RiggingTop == Rigging.VTX_V20_FT_2_EXT_FRONT)
                    {
                        lblExtBar.Enabled = true;
                        cbExtBar.Enabled = true;
                        if (cbExtBar.Items.Count != 5 || (cbExtBar.Items.Count > 0 && !(cbExtBar.Items[0].Equals("1"))))
                        {
                            cbExtBar.Items.Clear();
                            cbExtBar.Items.Add("1");
                            cbExtBar.Items.Add("2");
                            cbExtBar.Items.Add("3");
                            cbExtBar.Items.Add("4");
                            cbExtBar.Items.Add("5");
                            cbExtBar.SelectedIndex = 0;
                        }
                    }
                    else if (RiggingTop == Rigging.VTX_V20_AF_EXT_REAR || RiggingTop == Rigging.VTX_V20_AF_2_EXT_REAR ||
                         RiggingTop == Rigging.VTX_V20_FT_EXT_REAR || RiggingTop == Rigging.VTX_V20_FT_2_EXT_REAR)
                    {
                        lblExtBar.Enabled = true;
                        cbExtBar.Enabled = true;
                        if (cbExtBar.Items.Count != 5 || (cbExtBar.Items.Count > 0 && !(cbExtBar.Items[0].Equals("1"))))
                        {
                            cbExtBar.Items.Clear();
                            cbExtBar.Items.Add("1");
                            cbExtBar.Items.Add("2");
                            cbExtBar.Items.Add("3");
                            cbExtBar.Items.Add("4");
                            cbExtBar.Items.Add("5");
                            cbExtBar.SelectedIndex = 0;
                        }
                    }
                }
                // Boxes are rebuilt for the new frame; ground stacks run CalcSA1 between two
                // BoxesInit calls, so the second call sees whatever CalcSA1 set.
                BoxesInit();
                if (_clusterType == ClusterType.GroundStack)
                {
                    CalcSA1();  
                    BoxesInit();
                }
                // bAutoZoom is set before Recalculate runs.
                bAutoZoom = true;
                Recalculate();

                // When bRecalc is false, the handler stops after the recalculation, without
                // refreshing the panels or calling DataChanged.
                if (!bRecalc)
                    return;

                panelTextA.Refresh();
                panelTopFrame.Refresh();

                DataChanged();
        }

        /// <summary>
        /// Stores the chosen bar position as a 1-based number: index 0 gives 1, and no selection
        /// gives 0. For ground stacks it also resets the range of the sbSA1 scroll bar, then runs
        /// the same rebuild, refresh and DataChanged sequence as the top-frame handler.
        /// </summary>
        private void cbExtBar_SelectedIndexChanged(object sender, EventArgs e)
        {
            _extBarPos = cbExtBar.SelectedIndex + 1;
            // For ground stacks the bottom rigging, not the top, picks the pair of angle tables,
            // each indexed directly by _extBarPos. A front bar takes the upper limit from table 1
            // and the negated lower limit from table 2; a rear bar swaps them. The scroll bar runs
            // from 0 to the sum plus 2, and the (int) casts drop fractions. For values 10 and 5,
            // the maximum is 17, GSFrAngMax is 10, GSFrAngMin is -5, and the thumb starts at 11.
            if (_clusterType == ClusterType.GroundStack)
            {
                if (RiggingBot == Rigging.VTX_V25_AF_EXT_FRONT || RiggingBot == Rigging.VTX_V25_AF_2_EXT_FRONT)
                {
                    sbSA1.Minimum = 0;
                    sbSA1.LargeChange = 1;
                    sbSA1.SmallChange = 1;
                    GSFrAng = 0;
                    sbSA1.Maximum = (int)_data.GSAngMaxV25Ext1[_extBarPos] + (int)_data.GSAngMaxV25Ext2[_extBarPos] + 2;
                    GSFrAngMax = _data.GSAngMaxV25Ext1[_extBarPos];
                    GSFrAngMin = -_data.GSAngMaxV25Ext2[_extBarPos];
                }
                else if (RiggingBot == Rigging.VTX_V25_AF_EXT_REAR || RiggingBot == Rigging.VTX_V25_AF_2_EXT_REAR)
                {
                    sbSA1.Minimum = 0;
                    sbSA1.LargeChange = 1;
                    sbSA1.SmallChange = 1;
                    GSFrAng = 0;
                    sbSA1.Maximum = (int)_data.GSAngMaxV25Ext2[_extBarPos] + (int)_data.GSAngMaxV25Ext1[_extBarPos] + 2;
                    GSFrAngMax = _data.GSAngMaxV25Ext2[_extBarPos];
                    GSFrAngMin = -_data.GSAngMaxV25Ext1[_extBarPos];
                }
                else if (RiggingBot == Rigging.VTX_V20_AF_EXT_FRONT || RiggingBot == Rigging.VTX_V20_AF_2_EXT_FRONT)
                {
                    sbSA1.Minimum = 0;
                    sbSA1.LargeChange = 1;
                    sbSA1.SmallChange = 1;
                    GSFrAng = 0;
                    sbSA1.Maximum = (int)_data.GSAngMaxV20Ext1[_extBarPos] + (int)_data.GSAngMaxV20Ext2[_extBarPos] + 2;
                    GSFrAngMax = _data.GSAngMaxV20Ext1[_extBarPos];
                    GSFrAngMin = -_data.GSAngMaxV20Ext2[_extBarPos];
                }
                else if (RiggingBot == Rigging.VTX_V20_AF_EXT_REAR || RiggingBot == Rigging.VTX_V20_AF_2_EXT_REAR)
                {
                    sbSA1.Minimum = 0;
                    sbSA1.LargeChange = 1;
                    sbSA1.SmallChange = 1;
                    GSFrAng = 0;
                    sbSA1.Maximum = (int)_data.GSAngMaxV20Ext2[_extBarPos] + (int)_data.GSAngMaxV20Ext1[_extBarPos] + 2;
                    GSFrAngMax = _data.GSAngMaxV20Ext2[_extBarPos];
                    GSFrAngMin = -_data.GSAngMaxV20Ext1[_extBarPos];
                }
                else if (RiggingBot == Rigging.VTX_V20_FT_EXT_FRONT || RiggingBot == Rigging.VTX_V20_FT_2_EXT_FRONT)
                {
                    sbSA1.Minimum = 0;
                    sbSA1.LargeChange = 1;
                    sbSA1.SmallChange = 1;
                    GSFrAng = 0;
                    sbSA1.Maximum = (int)_data.GSAngMaxV20Ext_FT1[_extBarPos] + (int)_data.GSAngMaxV20Ext_FT2[_extBarPos] + 2;
                    GSFrAngMax = _data.GSAngMaxV20Ext_FT1[_extBarPos];
                    GSFrAngMin = -_data.GSAngMaxV20Ext_FT2[_extBarPos];
                }
                else if (RiggingBot == Rigging.VTX_V20_FT_EXT_REAR || RiggingBot == Rigging.VTX_V20_FT_2_EXT_REAR)
                {
                    sbSA1.Minimum = 0;
                    sbSA1.LargeChange = 1;
                    sbSA1.SmallChange = 1;
                    GSFrAng = 0;
                    sbSA1.Maximum = (int)_data.GSAngMaxV20Ext_FT2[_extBarPos] + (int)_data.GSAngMaxV20Ext_FT1[_extBarPos] + 2;
                    GSFrAngMax = _data.GSAngMaxV20Ext_FT2[_extBarPos];
                    GSFrAngMin = -_data.GSAngMaxV20Ext_FT1[_extBarPos];
                }
                // Value is set after Maximum because ScrollBar rejects a Value outside Minimum to
                // Maximum; GSFrAngMax + 1 fits whenever the lower-limit table value is not
                // negative. If RiggingBot matched none of the branches, the range is unchanged,
                // but Value and GSMidValue are still reset from the current GSFrAngMax.
                sbSA1.Value = (int)GSFrAngMax + 1;
                GSMidValue = (int)GSFrAngMax + 1;
            }
            // Same rebuild order as the top-frame handler: CalcSA1 runs between two BoxesInit
            // calls for ground stacks.
            BoxesInit();
            if (_clusterType == ClusterType.GroundStack)
            {
                CalcSA1();
                BoxesInit();
            }

            // Unlike the top-frame handler, Recalculate here runs only when bRecalc is true,
            // between two refreshes of panelTextA.
            if (!bRecalc)
                return;

            panelTextA.Refresh();
            panelTopFrame.Refresh();

            Recalculate();
            panelTextA.Refresh();

            DataChanged();
        }

        #endregion
    }
}
