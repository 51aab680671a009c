/*
 * Holds the LAC form's handlers and helpers for the equaliser dialog, front/rear orientation and
 * polarity controls, plane-coordinate display, the frequency-response worker, update checks, data
 * exchange with the PM host, and box-name parsing. The equaliser handlers read from the shared
 * EqDlg object and keep a one-slot buffer in nAttFr0 and _slGroup0: Apply and Copy fill it, and
 * EqPaste writes it back into the dialog. FRcheck walks the box list and decides, box by box,
 * which attenuation text boxes and scroll bars may be edited and what they show. SetData runs the
 * full recalculation chain in a fixed order and raises ArrayErrorReset only when the array's
 * validity flips.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace BRATEMEX
{
    public partial class LAC : Form, IDisposable
    {
        /// <summary>
        /// Commits the equaliser dialog's values to the box that raised the event, then spreads
        /// them to every other box in that box's linked group, and restarts the acoustic
        /// calculation. The values are read from the EqDlg object, while the target row comes from
        /// the sender's BoxIndex.
        /// </summary>
        private void EqDlg_Apply(
            object sender,
            EventArgs e)
        {
            // Row index into the per-box tables nEqAttFr, GainEQ and _nEqSlGroup.
            int key = ((DlgEq)sender).BoxIndex;
            // Each box row has 27 attenuation slots, and the same 27-slot layout is used by the
            // copy buffer nAttFr0.
            for (int index = 0; index < 27; ++index)
            {
                this.nEqAttFr[key, index] = EqDlg.NAttFr[index];
                // nAttFr0 is the shared copy buffer that EqDlg_EqPaste later reads, so an Apply
                // also acts as a Copy.
                this.nAttFr0[index] = EqDlg.NAttFr0[index];
                // An attenuation of -19 is stored in GainEQ as -200 rather than -19; every other
                // integer attenuation is stored unchanged as a float gain.
                if (this.nEqAttFr[key, index] == -19)
                    this.GainEQ[key, index] = -200f;
                else
                    this.GainEQ[key, index] = (float)this.nEqAttFr[key, index];
            }
            // Eight slider groups, each with one bGroup flag and 27 per-slot bSlNum flags, are
            // copied element by element into both the box row and the copy buffer.
            for (int index1 = 0; index1 < 8; ++index1)
            {
                this._nEqSlGroup[key, index1].bGroup =
                    EqDlg.SlGroup[index1].bGroup;
                this._slGroup0[index1].bGroup =
                    EqDlg.SlGroup[index1].bGroup;
                for (int index2 = 0; index2 < 27; ++index2)
                {
                    this._nEqSlGroup[key, index1].bSlNum[index2] =
                        EqDlg.SlGroup[index1].bSlNum[index2];
                    this._slGroup0[index1].bSlNum[index2] =
                        EqDlg.SlGroup[index1].bSlNum[index2];
                }
            }
            // colGroups is a list of groups, each holding 1-based box numbers. When there are no
            // groups, only the sender's own row is updated.
            if (this.colGroups.Count > 0)
            {
                // Stays -1 unless some group contains the box whose dialog is open; -1 means there
                // is nothing to propagate.
                int index1 = -1;
                for (int index2 = 0; index2 < this.colGroups.Count; ++index2)
                {
                    for (int index3 = 0;
                         index3 < this.colGroups[index2].Count;
                         ++index3)
                    {
                        // Group entries are 1-based, so nDlgEq is compared with the entry minus
                        // one. Example: with colGroups [[2,5,7]] and nDlgEq 4, entry 5 matches and
                        // group 0 is chosen.
                        if (this.nDlgEq == this.colGroups[index2][index3] - 1)
                        {
                            index1 = index2;
                            break;
                        }
                    }
                    // The inner break only leaves the inner loop, so this second check is needed
                    // to stop scanning the remaining groups once a match is found.
                    if (index1 != -1)
                        break;
                }
                if (index1 != -1)
                {
                    for (int index2 = 0;
                         index2 < this.colGroups[index1].Count;
                         ++index2)
                    {
                        // Turns the 1-based group entry back into a row index. Continuing the
                        // example, entries 2, 5 and 7 become rows 1, 4 and 6.
                        int index3 = this.colGroups[index1][index2] - 1;
                        // The source row is skipped; with key 4, rows 1 and 6 receive row 4's
                        // attenuations, gains and slider groups.
                        if (index3 != key)
                        {
                            for (int index4 = 0; index4 < 27; ++index4)
                            {
                                this.nEqAttFr[index3, index4] =
                                    this.nEqAttFr[key, index4];
                                this.GainEQ[index3, index4] =
                                    this.GainEQ[key, index4];
                            }
                            // The slider-group flags are copied as well, so linked boxes end up
                            // with identical equaliser state and not only identical gains.
                            for (int index4 = 0; index4 < 8; ++index4)
                            {
                                this._nEqSlGroup[index3, index4].bGroup =
                                    this._nEqSlGroup[key, index4].bGroup;
                                for (int index5 = 0; index5 < 27; ++index5)
                                    this._nEqSlGroup[index3, index4].bSlNum[index5] =
                                        this._nEqSlGroup[key, index4].bSlNum[index5];
                            }
                        }
                    }
                }
            }
            // The copy flag is taken over from the dialog so a later paste knows whether the
            // buffer was filled.
            this.bCopyEq = EqDlg.BCopy;
            // The acoustic calculation is restarted only after every linked row is updated, so it
            // never sees a half-propagated group; the text panel is then repainted and bEqDlgApply
            // is set last.
            this.AcousticRestart();
            this.panFRtxt.Refresh();
            this.bEqDlgApply = true;
        }

        /// <summary>
        /// Stores the dialog's values into the sender's row and into the copy buffer, like the
        /// first half of EqDlg_Apply. GainEQ is not touched, no group propagation happens and no
        /// recalculation is started, so the box's gains stay as they were until an Apply.
        /// </summary>
        private void EqDlg_Copy(
            object sender,
            EventArgs e)
        {
            int boxIndex = ((DlgEq)sender).BoxIndex;
            for (int index = 0; index < 27; ++index)
            {
                // The row and the copy buffer get the same 27 values, so a later paste into
                // another box reproduces this box.
                this.nEqAttFr[boxIndex, index] = EqDlg.NAttFr[index];
                this.nAttFr0[index] = EqDlg.NAttFr0[index];
            }
            for (int index1 = 0; index1 < 8; ++index1)
            {
                this._nEqSlGroup[boxIndex, index1].bGroup =
                    EqDlg.SlGroup[index1].bGroup;
                this._slGroup0[index1].bGroup =
                    EqDlg.SlGroup[index1].bGroup;
                for (int index2 = 0; index2 < 27; ++index2)
                {
                    this._nEqSlGroup[boxIndex, index1].bSlNum[index2] =
                        EqDlg.SlGroup[index1].bSlNum[index2];
                    this._slGroup0[index1].bSlNum[index2] =
                        EqDlg.SlGroup[index1].bSlNum[index2];
                }
            }
            // Records whether the dialog's copy state is set; EqDlg_EqPaste itself does not read
            // this flag.
            this.bCopyEq = EqDlg.BCopy;
        }

        /// <summary>
        /// Works in the reverse direction to Copy: it writes the buffer held in nAttFr0 and
        /// _slGroup0 back into the dialog's arrays. No box row changes until the dialog is applied.
        /// </summary>
        private void EqDlg_EqPaste(
            object sender,
            EventArgs e)
        {
            for (int index = 0; index < 27; ++index)
                EqDlg.NAttFr[index] = this.nAttFr0[index];
            for (int index1 = 0; index1 < 8; ++index1)
            {
                // Both the group flag and all 27 slot flags of each of the eight groups are
                // restored, so the dialog shows exactly what was last copied or applied.
                EqDlg.SlGroup[index1].bGroup = this._slGroup0[index1].bGroup;
                for (int index2 = 0; index2 < 27; ++index2)
                    EqDlg.SlGroup[index1].bSlNum[index2] =
                        this._slGroup0[index1].bSlNum[index2];
            }
        }

        /// <summary>
        /// Sets, for up to 24 box slots, the orientation and polarity flags in _bdat and the
        /// enabled state and text of each slot's attenuation text box and scroll bar. rbFR shows
        /// orientation as F or R, and rbPolar shows polarity as + or -. Only boxes between
        /// firstEditable and lastEditable can become editable. Boxes outside that span are forced
        /// to F and +.
        /// </summary>
        private void FRcheck()
        {
            // With no boxes there is nothing to scan, and the index arithmetic below would start
            // from -1.
            if (this._nBoxNum == 0)
                return;
            // Returns at once while _bSetDataPM is set, leaving every control and flag as it was.
            if (this._bSetDataPM)
                return;
            // firstEditable and lastEditable bound the span of boxes whose orientation and polarity may be
            // edited. firstEditable = -1 means no such box exists. lastEditable defaults to the last box.
            int firstEditable = -1;
            int lastEditable = this._nBoxNum - 1;
            // In a GSoE cluster the span starts at the first box whatever its type. lastEditable then
            // stays at the last box, because the backward scan is skipped.
            if (this._clusterType == ClusterType.GSoE)
            {
                firstEditable = 0;
            }
            else
            {
                // Forward scan for the first box of the four types that allow an orientation or
                // polarity choice.
                for (int box = 0; box < this._nBoxNum; ++box)
                {
                    if (this._dataTM[box] == BoxTypes.VT4883 ||
                        this._dataTM[box] == BoxTypes.VTX_S28 ||
                        this._dataTM[box] == BoxTypes.VTX_G28 ||
                        this._dataTM[box] == BoxTypes.VTX_S25)
                    {
                        firstEditable = box;
                        break;
                    }
                }
                // Scans backward for the last box of the same four types, but never below the
                // first one found. If none was found, firstEditable is -1 and the loop is stopped by the
                // -1 guard below, so lastEditable keeps its default of the last box.
                for (int box = this._nBoxNum - 1;
                     box >= firstEditable;
                     --box)
                {
                    // Guards the loop when no matching box exists, because the lower bound firstEditable
                    // is then -1 and the index would otherwise reach -1.
                    if (box == -1)
                        break;
                    if (this._dataTM[box] == BoxTypes.VT4883 ||
                        this._dataTM[box] == BoxTypes.VTX_S28 ||
                        this._dataTM[box] == BoxTypes.VTX_G28 ||
                        this._dataTM[box] == BoxTypes.VTX_S25)
                    {
                        lastEditable = box;
                        break;
                    }
                }
            }

            // No box of those types exists, so every box gets forward orientation and positive
            // polarity. Only the rbFR view also disables the controls; the rbPolar view just sets
            // the text to "+".
            if (firstEditable == -1)
            {
                for (int box = 0; box < this._nBoxNum; ++box)
                {
                    this._bdat.bOrientation[box] = true;
                    this._bdat.bPolarity[box] = true;
                    if (this.rbFR.Checked)
                    { 
                        this._tbBoxAttEdArr[box].Text = "F";
                        this._tbBoxAttEdArr[box].Enabled = false;
                        this.vsbBoxAttArr[box].Enabled = false;
                    }
                    else if (this.rbPolar.Checked)
                    {
                        this._tbBoxAttEdArr[box].Text = "+";
                    }
                }
            }
            else
            {
                // Boxes ahead of the first editable one are forced to F and + and locked in either
                // view.
                if (firstEditable > 0)
                {
                    for (int box = 0; box < firstEditable; ++box)
                    {
                        this._bdat.bOrientation[box] = true;
                        this._bdat.bPolarity[box] = true;
                        if (this.rbFR.Checked)
                        {
                            this._tbBoxAttEdArr[box].Text = "F";
                            this._tbBoxAttEdArr[box].Enabled = false;
                            this.vsbBoxAttArr[box].Enabled = false;
                        }
                        else if (this.rbPolar.Checked)
                        {
                            this._tbBoxAttEdArr[box].Text = "+";
                            this._tbBoxAttEdArr[box].Enabled = false;
                            this.vsbBoxAttArr[box].Enabled = false;
                        }
                    }
                }
                // A span of a single box is shown as F or + and locked, without reading its stored
                // flags.
                if (firstEditable == lastEditable)
                {
                    if (this.rbFR.Checked)
                    {
                        this._tbBoxAttEdArr[firstEditable].Text = "F";
                        this._tbBoxAttEdArr[firstEditable].Enabled = false;
                        this.vsbBoxAttArr[firstEditable].Enabled = false;
                    }
                    else if (this.rbPolar.Checked)
                    {
                        this._tbBoxAttEdArr[firstEditable].Text = "+";
                        this._tbBoxAttEdArr[firstEditable].Enabled = false;
                        this.vsbBoxAttArr[firstEditable].Enabled = false;
                    }
                }
                else
                {
                    // Walks the span inclusively. Example: with five boxes where only boxes 1 and
                    // 3 match, firstEditable is 1 and lastEditable is 3, so boxes 1, 2 and 3 are
                    // visited.
                    for (int box = firstEditable; box <= lastEditable; ++box)
                    {
                        // Boxes for which IsTopBox is true are skipped entirely, so their flags,
                        // text and enabled state keep whatever they held before.
                        if (!this.IsTopBox(this._dataTM[box]))
                        {
                            if (this._dataTM[box] == BoxTypes.VT4883 ||
                                this._dataTM[box] == BoxTypes.VTX_S28 ||
                                this._dataTM[box] == BoxTypes.VTX_G28 ||
                                this._dataTM[box] == BoxTypes.VTX_S25 ||
                                this._clusterType == ClusterType.GSoE)
                            {
                                // The first box of the span normally keeps forward orientation and
                                // stays locked.
                                if (box == firstEditable)
                                {
                                    // The one exception is a VTX_S28 that follows a box whose enum
                                    // value is 18 to 22, in a span longer than one box. Example:
                                    // with firstEditable 2, box 2 a VTX_S28 and box 1 of enum
                                    // value 20, box 2 is unlocked instead of forced.
                                    if (box > 0 &&
                                        this._dataTM[box] ==
                                        BoxTypes.VTX_S28 &&
                                        (int) this._dataTM[box - 1] >= 18 &&
                                        (int) this._dataTM[box - 1] <= 22 &&
                                        lastEditable > firstEditable)
                                    {
                                        if (this.rbFR.Checked ||
                                            this.rbPolar.Checked)
                                        {
                                            this._tbBoxAttEdArr[box]
                                                .Enabled = true;
                                            this.vsbBoxAttArr[box]
                                                .Enabled = true;
                                        }
                                    }
                                    else
                                    {
                                        // Forced forward orientation is written to _bdat before
                                        // the text is built below, so the F/R text for this box
                                        // comes out as F.
                                        this._bdat.bOrientation[box] = true;
                                        if (this.rbFR.Checked ||
                                            this.rbPolar.Checked)
                                        {
                                            this._tbBoxAttEdArr[box]
                                                .Enabled = false;
                                            this.vsbBoxAttArr[box]
                                                .Enabled = false;
                                        }
                                    }
                                }
                                // Boxes after the first are unlocked only when the PM host has not
                                // fixed orientation; with bPM_IsOrientationFixed set, the enabled
                                // state chosen earlier stays.
                                if (this.rbFR.Checked)
                                {
                                    if (box > firstEditable &&
                                        !this.bPM_IsOrientationFixed)
                                    {
                                        this._tbBoxAttEdArr[box].Enabled =
                                            true;
                                        this.vsbBoxAttArr[box]
                                            .Enabled = true;
                                    }
                                    // The text always mirrors the stored flag, so a box unlocked
                                    // here shows its current choice.
                                    this._tbBoxAttEdArr[box]
                                        .Text = this._bdat.bOrientation[box]
                                        ? "F"
                                        : "R";
                                }
                                else if (this.rbPolar.Checked)
                                {
                                    // Same rule as the orientation view, controlled by
                                    // bPM_IsPolarityFixed.
                                    if (box > firstEditable &&
                                        !this.bPM_IsPolarityFixed)
                                    {
                                        this._tbBoxAttEdArr[box].Enabled =
                                            true;
                                        this.vsbBoxAttArr[box]
                                            .Enabled = true;
                                    }
                                    this._tbBoxAttEdArr[box]
                                        .Text = this._bdat.bPolarity[box]
                                        ? "+"
                                        : "-";
                                }
                            }
                            else
                            {
                                // A box inside the span that is not of the four types gets forward
                                // orientation. Its polarity depends on the sub crossover mode: "X"
                                // gives negative, any other mode positive. It is always locked.
                                this._bdat.bOrientation[box] = true;
                                if (this._subMode == "X")
                                    this._bdat.bPolarity[box] = false;
                                else
                                    this._bdat.bPolarity[box] = true;

                                if (this.rbFR.Checked)
                                {
                                    this._tbBoxAttEdArr[box].Text = "F";
                                    this._tbBoxAttEdArr[box]
                                        .Enabled = false;
                                    this.vsbBoxAttArr[box]
                                        .Enabled = false;
                                }
                                else if (this.rbPolar.Checked)
                                {
                                    this._tbBoxAttEdArr[box]
                                        .Text = this._bdat.bPolarity[box]
                                        ? "+"
                                        : "-";
                                    this._tbBoxAttEdArr[box]
                                        .Enabled = false;
                                    this.vsbBoxAttArr[box]
                                        .Enabled = false;
                                }
                            }
                            // The last box of the span gets a second pass, which can override the
                            // enabled state set above. It runs for any non-top box that is the
                            // last one.
                            if (box == lastEditable)
                            {
                                // In a ground stack the last box's editability depends on where it
                                // sits in the whole array and on its type.
                                if (this._clusterType == ClusterType.GroundStack
                                )
                                {
                                    if (this.rbFR.Checked)
                                    {
                                        this._tbBoxAttEdArr[box]
                                            .Text = this._bdat
                                                .bOrientation[box]
                                            ? "F"
                                            : "R";
                                        if (!this.bPM_IsOrientationFixed)
                                        {
                                            // The last box stays editable only if it is the last
                                            // box overall, there is more than one box, and its
                                            // type's enum value is outside 18 to 22. Example: with
                                            // 6 boxes and lastEditable 5 of enum value 20, it is
                                            // locked; with lastEditable 4 it is locked whatever
                                            // its type.
                                            if (lastEditable == this._nBoxNum - 1 &&
                                                this._nBoxNum > 1)
                                            {
                                                if ((int) this._dataTM[lastEditable] >=
                                                    18 &&
                                                    (int) this._dataTM[lastEditable] <=
                                                    22)
                                                {
                                                    this._tbBoxAttEdArr[box]
                                                        .Enabled = false;
                                                    this.vsbBoxAttArr[box]
                                                        .Enabled = false;
                                                }
                                                else
                                                {
                                                    this._tbBoxAttEdArr[box]
                                                        .Enabled = true;
                                                    this.vsbBoxAttArr[box]
                                                        .Enabled = true;
                                                }
                                            }
                                            else
                                            {
                                                this._tbBoxAttEdArr[box]
                                                    .Enabled = false;
                                                this.vsbBoxAttArr[box]
                                                    .Enabled = false;
                                            }
                                        }
                                        else
                                        {
                                            this._tbBoxAttEdArr[box]
                                                .Enabled = false;
                                            this.vsbBoxAttArr[box]
                                                .Enabled = false;
                                        }
                                    }
                                    else if (this.rbPolar.Checked)
                                    {
                                        this._tbBoxAttEdArr[box]
                                            .Text = this._bdat.bPolarity[box]
                                            ? "+"
                                            : "-";
                                        if (!this.bPM_IsPolarityFixed)
                                        {
                                            if (lastEditable == this._nBoxNum - 1 &&
                                                this._nBoxNum > 1)
                                            {
                                                if ((int) this._dataTM[lastEditable] >=
                                                    18 &&
                                                    (int) this._dataTM[lastEditable] <=
                                                    22)
                                                {
                                                    this._tbBoxAttEdArr[box]
                                                        .Enabled = false;
                                                    this.vsbBoxAttArr[box]
                                                        .Enabled = false;
                                                }
                                                else
                                                {
                                                    this._tbBoxAttEdArr[box]
                                                        .Enabled = true;
                                                    this.vsbBoxAttArr[box]
                                                        .Enabled = true;
                                                }
                                            }
                                            else
                                            {
                                                this._tbBoxAttEdArr[box]
                                                    .Enabled = false;
                                                this.vsbBoxAttArr[box]
                                                    .Enabled = false;
                                            }
                                        }
                                        else
                                        {
                                            this._tbBoxAttEdArr[box]
                                                .Enabled = false;
                                            this.vsbBoxAttArr[box]
                                                .Enabled = false;
                                        }
                                    }
                                    // A VTX_S28 last box followed by a box of enum value 18 to 22
                                    // is unlocked again, overriding the result above. This only
                                    // happens when the span has more than one box and one of the
                                    // two views is selected.
                                    if (box < this._nBoxNum - 1 &&
                                        this._dataTM[box] ==
                                        BoxTypes.VTX_S28 &&
                                        (int) this._dataTM[box + 1] >= 18 &&
                                        (int) this._dataTM[box + 1] <= 22 &&
                                        lastEditable > firstEditable &&
                                        (this.rbFR.Checked ||
                                         this.rbPolar.Checked))
                                    {
                                        this._tbBoxAttEdArr[box]
                                            .Enabled = true;
                                        this.vsbBoxAttArr[box]
                                            .Enabled = true;
                                    }
                                }
                                else if (this._dataTM[box] ==
                                         BoxTypes.VT4883 ||
                                         this._dataTM[box] ==
                                         BoxTypes.VTX_S28 ||
                                         this._dataTM[box] ==
                                         BoxTypes.VTX_G28 ||
                                         this._dataTM[box] ==
                                         BoxTypes.VTX_S25 ||
                                         this._clusterType == ClusterType.GSoE)
                                {
                                    // This condition mirrors the one used for the first box, but
                                    // looks at the following box instead of the preceding one.
                                    if (box < this._nBoxNum - 1 &&
                                        this._dataTM[box] ==
                                        BoxTypes.VTX_S28 &&
                                        (int) this._dataTM[box + 1] >= 18 &&
                                        (int) this._dataTM[box + 1] <= 22 &&
                                        lastEditable > firstEditable)
                                    {
                                        if (this.rbFR.Checked ||
                                            this.rbPolar.Checked)
                                        {
                                            this._tbBoxAttEdArr[box]
                                                .Enabled = true;
                                            this.vsbBoxAttArr[box]
                                                .Enabled = true;
                                        }
                                    }
                                    else
                                    {
                                        // Orientation is reset to forward in both views, and
                                        // polarity keeps its stored value for display in the
                                        // polarity view.
                                        this._bdat.bOrientation[box] = true;
                                        if (this.rbFR.Checked)
                                        {
                                            this._tbBoxAttEdArr[box]
                                                .Text = "F";
                                            this._tbBoxAttEdArr[box]
                                                .Enabled = false;
                                            this.vsbBoxAttArr[box]
                                                .Enabled = false;
                                        }
                                        else if (this.rbPolar.Checked)
                                        {
                                            this._tbBoxAttEdArr[box]
                                                .Text = this._bdat
                                                    .bPolarity[box]
                                                ? "+"
                                                : "-";
                                            this._tbBoxAttEdArr[box]
                                                .Enabled = false;
                                            this.vsbBoxAttArr[box]
                                                .Enabled = false;
                                        }
                                    }
                                }
                                else if (this.rbFR.Checked)
                                {
                                    this._tbBoxAttEdArr[box]
                                        .Text = this._bdat.bOrientation[box]
                                        ? "F"
                                        : "R";
                                    if (!this.bPM_IsOrientationFixed)
                                    {
                                        this._tbBoxAttEdArr[box]
                                            .Enabled = false;
                                        this.vsbBoxAttArr[box]
                                            .Enabled = false;
                                    }
                                }
                                else if (this.rbPolar.Checked)
                                {
                                    this._tbBoxAttEdArr[box]
                                        .Text = this._bdat.bPolarity[box]
                                        ? "+"
                                        : "-";
                                    if (!this.bPM_IsPolarityFixed)
                                    {
                                        this._tbBoxAttEdArr[box]
                                            .Enabled = false;
                                        this.vsbBoxAttArr[box]
                                            .Enabled = false;
                                    }
                                }
                            }
                        }
                    }
                }
                // Slots after the span, up to the fixed 24, are reset to F and +. The 23 bound
                // means no trailing slots remain when the span already ends at slot 23.
                if (lastEditable < 23)
                {
                    for (int box = lastEditable + 1; box < 24; ++box)
                    {
                        this._bdat.bOrientation[box] = true;
                        this._bdat.bPolarity[box] = true;
                        if (this.rbFR.Checked)
                        {
                            this._tbBoxAttEdArr[box].Text = "F";
                        }
                        else if (this.rbPolar.Checked)
                        {
                            this._tbBoxAttEdArr[box].Text = "+";
                        }
                        if (this.rbFR.Checked)
                        {
                            // Slots past the actual box count are enabled unless the host fixes
                            // orientation, while real boxes after the span are locked. Example:
                            // with 10 boxes and lastEditable 7, boxes 8 and 9 are locked and slots
                            // 10 to 23 are enabled.
                            if (box >= this._nBoxNum)
                            {
                                if (!this.bPM_IsOrientationFixed)
                                {
                                    this._tbBoxAttEdArr[box]
                                        .Enabled = true;
                                    this.vsbBoxAttArr[box].Enabled = true;
                                }
                            }
                            else
                            {
                                this._tbBoxAttEdArr[box].Enabled = false;
                                this.vsbBoxAttArr[box].Enabled = false;
                            }
                        }
                        else if (this.rbPolar.Checked)
                        {
                            if (box >= this._nBoxNum)
                            {
                                if (!this.bPM_IsPolarityFixed)
                                {
                                    this._tbBoxAttEdArr[box]
                                        .Enabled = true;
                                    this.vsbBoxAttArr[box].Enabled = true;
                                }
                            }
                            else
                            {
                                this._tbBoxAttEdArr[box].Enabled = false;
                                this.vsbBoxAttArr[box].Enabled = false;
                            }
                        }
                    }
                }
            }
        } 
       
        /// <summary>
        /// Switches the plane-coordinate table between two displays. The coordinate view shows raw
        /// X/Y values from PlaneCoords. The other view shows distance and angle measured from the
        /// SLock point, computed by SLockRecalc. The SLock inputs are enabled only in that second
        /// view.
        /// </summary>
        private void SetCoords()
        {
            if (this.rbCoords.Checked)
            {
                // The SLock point is irrelevant to raw coordinates, so its inputs and labels are
                // disabled.
                this.tbSLockX.Enabled = false;
                this.tbSLockY.Enabled = false;
                this.lblSLock.Enabled = false;
                this.lblSLockMes.Enabled = false;
                this.lblFrontX.Text = "Horiz.(X)";
                this.lblFrontY.Text = "Vert.(Y)";
                this.lblRearX.Text = "Horiz.(X)";
                this.lblRearY.Text = "Vert.(Y)";
                // Four planes with four values each. The table is filled for every plane, whether
                // or not it is drawn.
                for (int plane = 0; plane < 4; ++plane)
                {
                    for (int coord = 0; coord < 4; ++coord)
                    {
                        // Zero is written as "0" directly, avoiding the unit division and the
                        // format path.
                        if ((double) this.PlaneCoords[plane, coord] ==
                            0.0)
                        {
                            this.tbPlArr[plane, coord].Text = "0";
                        }
                        else
                        {
                            float shown;
                            // With UnitsFeet the stored value is shown as is; otherwise it is
                            // divided by M2Ft first.
                            if (this.UnitsFeet)
                                shown = this.PlaneCoords[plane, coord];
                            else
                                shown = this.PlaneCoords[plane, coord] /
                                      this.M2Ft;
                            // Whole values are printed without a format and fractional ones with
                            // Form01. Example: 3.0 prints as "3", while 2.5 goes through Form01.
                            this.tbPlArr[plane, coord]
                                    .Text = (int) (double) shown == (double) shown
                                    ? shown.ToString()
                                    : shown.ToString(this.Form01);
                        }
                    }
                }
            }
            else
            {
                // The X column now holds a distance, with the unit label chosen from UnitsFeet,
                // and the Y column holds an angle. The values are recomputed at once so the text
                // boxes match the new labels.
                this.tbSLockX.Enabled = true;
                this.tbSLockY.Enabled = true;
                this.lblSLock.Enabled = true;
                this.lblSLockMes.Enabled = true;
                if (this.UnitsFeet)
                {
                    this.lblFrontX.Text = "Dist.(ft)";
                    this.lblRearX.Text = "Dist.(ft)";
                }
                else
                {
                    this.lblFrontX.Text = "Dist.(m)";
                    this.lblRearX.Text = "Dist.(m)";
                }
                this.lblFrontY.Text = "Angle(°)";
                this.lblRearY.Text = "Angle(°)";
                this.SLockRecalc();
            }
        }

        /// <summary>
        /// For each drawn plane, fills the four text boxes with two distances and two angles
        /// measured from the SLock point. Planes with bDrawPL false keep their previous text.
        /// </summary>
        private void SLockRecalc()
        {
            for (int index = 0; index < 4; ++index)
            {
                if (this.bDrawPL[index])
                {
                    // The first distance uses the plane's columns 0 and 2 together with SLockX and
                    // SLockY; the second uses columns 1 and 3.
                    float distance = this.Distance(this.SLockX, this.SLockY,
                        this.PlaneCoords[index, 0],
                        this.PlaneCoords[index, 2]);
                    // The unit test here uses _nUnits, where SetCoords uses UnitsFeet; only
                    // _nUnits equal to 1 leaves the distance undivided.
                    if (this._nUnits != 1)
                        distance /= this.M2Ft;
                    this.tbPlArr[index, 0].Text = (int) (double) distance == (double) distance
                        ? distance.ToString()
                        : distance.ToString(this.Form01);
                    distance = this.Distance(this.SLockX, this.SLockY,
                        this.PlaneCoords[index, 1],
                        this.PlaneCoords[index, 3]);
                    if (this._nUnits != 1)
                        distance /= this.M2Ft;
                    this.tbPlArr[index, 1].Text = (int) (double) distance == (double) distance
                        ? distance.ToString()
                        : distance.ToString(this.Form01);
                    // Atan2 takes the Y difference (column 2 minus SLockY) and the X difference
                    // (column 0 minus SLockX), and the radian result is scaled by RadDeg. The
                    // result lies within ±180 when RadDeg converts to degrees, matching the
                    // Angle(°) label.
                    float angle1 = (float) Math.Atan2(
                                     (double) (this.PlaneCoords[index, 2] -
                                     this.SLockY),
                                     (double) (this.PlaneCoords[index, 0] -
                                     this.SLockX)) *
                                 this._data.RadDeg;
                    // Same whole-number test as the distances, so an angle of exactly 90 prints as
                    // "90".
                    this.tbPlArr[index, 2].Text = (int) (double) angle1 == (double) angle1
                        ? angle1.ToString()
                        : angle1.ToString(this.Form01);
                    float angle2 = (float) Math.Atan2(
                                     (double) (this.PlaneCoords[index, 3] -
                                     this.SLockY),
                                     (double) (this.PlaneCoords[index, 1] -
                                     this.SLockX)) *
                                 this._data.RadDeg;
                    this.tbPlArr[index, 3].Text = (int) (double) angle2 == (double) angle2
                        ? angle2.ToString()
                        : angle2.ToString(this.Form01);
                }
            }
        }

        /// <summary>
        /// Starts the frequency-response background worker, or asks a running one to stop and
        /// remembers to restart. Before starting, it turns the two crossover combo selections into
        /// iFrSub and iFrTop.
        /// </summary>
        private void StartFRcalc()
        {
            // A busy worker cannot be started again, so it is cancelled and restartWorkerFR is
            // set. The starting itself is then handled elsewhere when restartWorkerFR is seen.
            if (this.bgWorkerFR.IsBusy)
            {
                this.restartWorkerFR = true;
                this.bgWorkerFR.CancelAsync();
            }
            else
            {
                int subFreq;
                int topFreq;
                // The first box's type selects one of two index tables. Only indexes 0 to 2 differ
                // between them; from index 3 both compute index minus 4.
                if (this._dataTM[0] == BoxTypes.VTX_V20 ||
                    this._dataTM[0] == BoxTypes.VTX_S25)
                {
                    // Example for this table: index 1 gives 5 and index 7 gives 3. Index 3 gives
                    // -1, since every index from 3 up is shifted down by 4.
                    if (this.cbFreqSub.SelectedIndex == 0)
                        subFreq = 4;
                    else if (this.cbFreqSub.SelectedIndex == 1)
                        subFreq = 5;
                    else if (this.cbFreqSub.SelectedIndex == 2)
                        subFreq = 7;
                    else
                        subFreq = this.cbFreqSub.SelectedIndex - 4;
                    if (this.cbFreqTop.SelectedIndex == 0)
                        topFreq = 4;
                    else if (this.cbFreqTop.SelectedIndex == 1)
                        topFreq = 5;
                    else if (this.cbFreqTop.SelectedIndex == 2)
                        topFreq = 7;
                    else
                        topFreq = this.cbFreqTop.SelectedIndex - 4;
                }
                else
                {
                    // The other table maps sub indexes 0, 1, 2 to 5, 4, 5 and top indexes 0, 1, 2
                    // to 1, 4, 5.
                    if (this.cbFreqSub.SelectedIndex == 0)
                        subFreq = 5;
                    else if (this.cbFreqSub.SelectedIndex == 1)
                        subFreq = 4;
                    else if (this.cbFreqSub.SelectedIndex == 2)
                        subFreq = 5;
                    else
                        subFreq = this.cbFreqSub.SelectedIndex - 4;
                    if (this.cbFreqTop.SelectedIndex == 0)
                        topFreq = 1;
                    else if (this.cbFreqTop.SelectedIndex == 1)
                        topFreq = 4;
                    else if (this.cbFreqTop.SelectedIndex == 2)
                        topFreq = 5;
                    else
                        topFreq = this.cbFreqTop.SelectedIndex - 4;
                }
                // Stored in fields because the background worker reads them instead of the combo
                // boxes.
                this.iFrSub = subFreq;
                this.iFrTop = topFreq;
                // Only when the form was opened by the PM host is CheckCrossFreq run, before the
                // worker starts.
                if (this.LAC_OpensBy == this.StrPM)
                    this.CheckCrossFreq();
                this.bgWorkerFR.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Marks unsaved changes once by appending "*" to the window title; later calls return
        /// early so the marker is never doubled.
        /// </summary>
        private void DataChanged()
        {
            if (this.bFileChange)
                return;
            this.bFileChange = true;
            Text = Text + "*";
        }

        /// <summary>
        /// Owner-draws a frame combo item, greying out items that do not fit the current boxes. The
        /// item text is always taken from cbFrameTop, whichever combo raised the event.
        /// </summary>
        private void cbFrame_DrawItem(
            object sender,
            DrawItemEventArgs e)
        {
            // Index -1 means there is no item to draw, so background and focus are skipped as
            // well.
            if (e.Index == -1)
                return;
            e.DrawBackground();
            e.DrawFocusRectangle();
            // The brush is created per item from the item's own foreground colour and disposed
            // when the using block ends.
            using (SolidBrush solidBrush = new SolidBrush(e.ForeColor))
            {
                // For a flown cluster the first box's type decides what is greyed: for VT4886,
                // items 2, 3, 4 and 6; for VT4883, item 3; for other types nothing.
                if (this._clusterType == ClusterType.Flown)
                {
                    if (this._dataTM[0] == BoxTypes.VT4886)
                    {
                        if (e.Index == 2 || e.Index == 3 ||
                            e.Index == 4 || e.Index == 6)
                            e.Graphics.DrawString(
                                (string) this.cbFrameTop.Items[e.Index],
                                this.cbFrameTop.Font, Brushes.LightGray,
                                e.Bounds, StringFormat.GenericDefault);
                        else
                            e.Graphics.DrawString(
                                (string) this.cbFrameTop.Items[e.Index],
                                this.cbFrameTop.Font, solidBrush, e.Bounds,
                                StringFormat.GenericDefault);
                    }
                    else if (this._dataTM[0] == BoxTypes.VT4883)
                    {
                        e.Graphics.DrawString(
                            (string) this.cbFrameTop.Items[e.Index],
                            this.cbFrameTop.Font,
                            e.Index == 3 ? Brushes.LightGray : solidBrush,
                            e.Bounds, StringFormat.GenericDefault);
                    }
                    else
                    {
                        e.Graphics.DrawString(
                            (string) this.cbFrameTop.Items[e.Index],
                            this.cbFrameTop.Font, solidBrush, e.Bounds,
                            StringFormat.GenericDefault);
                    }
                }
                else if (this._nBoxNum > 0)
                {
                    if (this._dataTM[this._nBoxNum - 1] == BoxTypes.VT4886)
                        e.Graphics.DrawString(
                            (string) this.cbFrameTop.Items[e.Index],
                            this.cbFrameTop.Font,
                            e.Index == 1 ? Brushes.LightGray : solidBrush,
                            e.Bounds, StringFormat.GenericDefault);
                    else
                        e.Graphics.DrawString(
                            (string) this.cbFrameTop.Items[e.Index],
                            this.cbFrameTop.Font, solidBrush, e.Bounds,
                            StringFormat.GenericDefault);
                }
            }
        }

        /// <summary>
        /// Checks for a newer release and returns false when the check fails, the version text is
        /// bad or the user cancels the download. bMess marks a check the user asked for: it
        /// bypasses bAutoUpdate and shows a message when already current. Each outcome reschedules
        /// the next check by writing check_for_updates through WriteData.
        /// </summary>
        private bool CheckUpdates(bool bMess)
        {
            // Repaints the form and loads the configuration first, so bAutoUpdate holds the stored
            // setting before it is tested.
            this.Update();
            this.GetConfigData();
            if (!this.bAutoUpdate && !bMess)
                return true;
            // Shows the progress form centred on this form's size; the repeated Update calls make
            // it paint before the lookup blocks the UI thread.
            Frm = new Update();
            Frm.Location = new Point((this.Width - Frm.Width) / 2,
                (this.Height - Frm.Height) / 2);
            Frm.Show();
            Frm.bShown = true;
            Frm.Update();
            Frm.Update();
            bool flag = false;
            // After a failed lookup it keeps retrying while _sql.bRetry stays true. flag ends true
            // only if every attempt failed.
            if (!this._sql.GetName(bMess))
            {
                this.Update();
                flag = true;
                while (this._sql.bRetry)
                {
                    if (this._sql.GetName(bMess))
                    {
                        flag = false;
                        break;
                    }
                    this.Update();
                }
            }
            DateTime now = DateTime.Now;
            // On failure an automatic check is pushed back two days; a check the user asked for
            // leaves the schedule alone.
            if (flag)
            {
                Frm.Close();
                Frm.bShown = false;
                if (!bMess)
                {
                    this._dtUpdateCheck = now.Add(new TimeSpan(2, 0, 0, 0));
                    this.check_for_updates =
                        this._dtUpdateCheck.ToString("d");
                    this.WriteData();
                }
                return false;
            }
            Frm.Update();
            string strName = this._sql.strName;
            // A missing or non-numeric day count from the server falls back to 5 days, used as the
            // remind-later interval.
            if (!int.TryParse(this._sql.strNumDays, out int result))
                result = 5;
            Frm.Update();
            TimeSpan dt = new TimeSpan(result, 0, 0, 0);
            Version version;
            // A version string that Version cannot parse closes the progress form and aborts the
            // check with a message box.
            try
            {
                version = new Version(this._sql.strVersion);
            }
            catch (Exception)
            {
                MessageBox.Show("Error: Incorrect new version number");
                Frm.Close();
                Frm.bShown = false;
                return false;
            }
            Frm.Close();
            Frm.bShown = false;
            // A newer version opens the download dialog only when a name was returned; with a null
            // name nothing is shown, the schedule is left alone and true is returned.
            if (version > this._verCurrentVersion)
            {
                if (strName != null)
                {
                    DlgDownload dlgDownload = new DlgDownload {Owner = this};
                    dlgDownload.strMessage = strName;
                    dlgDownload.sql = this._sql;
                    dlgDownload.Vers = version;
                    // The handler is attached only while the modal dialog is open, so Dlg_DL_OK
                    // runs only for downloads confirmed in this dialog.
                    dlgDownload.DL_OK += this.Dlg_DL_OK;
                    DialogResult dialogResult = dlgDownload.ShowDialog();
                    dlgDownload.DL_OK -= this.Dlg_DL_OK;
                    // On Cancel, the next check is pushed back by the server's day count only if
                    // the user chose to be reminded.
                    if (dialogResult == DialogResult.Cancel)
                    {
                        if (dlgDownload.bRemind)
                        {
                            this._dtUpdateCheck = now.Add(dt);
                            this.check_for_updates =
                                this._dtUpdateCheck.ToString("d");
                            this.WriteData();
                        }
                        return false;
                    }
                    // After a finished download with exit requested, the download folder is opened
                    // in Explorer and the application quits.
                    if (dlgDownload.bExit)
                    {
                        Process.Start("explorer", this._sql.filePath);
                        Application.Exit();
                    }
                }
            }
            else
            {
                // An up-to-date result sets the next check _interval7 ahead of now, whether the
                // check was automatic or requested.
                if (bMess)
                    MessageBox.Show("LAC software is up-to-date", "",
                        MessageBoxButtons.OK);
                this._dtUpdateCheck = now.Add(this._interval7);
                this.check_for_updates =
                    this._dtUpdateCheck.ToString("d");
                this.WriteData();
            }
            return true;
        }

        /// <summary>
        /// Runs when the download dialog reports success: records that a new version was downloaded
        /// and moves the next check _interval7 ahead.
        /// </summary>
        private void Dlg_DL_OK(object sender, EventArgs e)
        {
            this.downloaded_new_version = "True";
            this._dtUpdateCheck = DateTime.Now.Add(this._interval7);
            this.check_for_updates =
                this._dtUpdateCheck.ToString("d");
            this.WriteData();
        }

        /// <summary>
        /// Rebuilds the whole array calculation from the current inputs and refreshes the panels.
        /// It then tells listeners when the configuration changes between valid and invalid. The
        /// order matters: box count, initialisation, ground-stack angle, recalculation, box
        /// calculation and sub checks each rely on the state left by the step before.
        /// </summary>
        private void SetData()
        {
            // When opened by the PM host, the calculation runs only while bCalcNow is set.
            if ((this.LAC_OpensBy == this.StrPM) && !this.bCalcNow)
                return;
            // The box count is read from the text box on whichever tab is shown, so both tabs stay
            // in step.
            this.NumBoxChange(this.tabCntrMain.SelectedTab == this.tabArrayConf
                ? this.tbBoxNum
                : this.tbBoxNumA);
            this.BoxesInit();
            // Ground stacks need CalcSA1 and a second BoxesInit so the boxes pick up the new
            // angle.
            if (this._clusterType == ClusterType.GroundStack)
            {
                this.CalcSA1();
                this.BoxesInit();
            }
            this.Recalculate();
            // bRecalc is raised only around this BoxesInit call when it was false; if it was
            // already true, this step is skipped and the three panels below are repainted.
            if (!this.bRecalc)
            {
                this.bRecalc = true;
                this.BoxesInit();
                this.bRecalc = false;
            }
            this.CalcBoxes();
            this.CheckSubs();
            this.AcousticRestart();
            this.panFRtxt.Refresh();
            if (this.bRecalc)
            {
                this.panelTextA.Refresh();
                this.panelPlotA.Refresh();
                this.panelTopFrame.Refresh();
            }
            // ArrayErrorReset fires only on a change of validity. Example: two invalid results in
            // a row raise it once, on the first; the second returns at the bIsArrayConfigValid
            // check.
            if (this.bBoxError || this.bErr86 || this.ErrMessage.Length > 0)
            {
                if (!this.bIsArrayConfigValid)
                    return;
                this.bIsArrayConfigValid = false;
                if (this.ArrayErrorReset == null)
                    return;
                this.ArrayErrorReset(this, new EventArgs());
            }
            else
            {
                if (this.bIsArrayConfigValid)
                    return;
                this.bIsArrayConfigValid = true;
                if (this.ArrayErrorReset == null)
                    return;
                this.ArrayErrorReset(this, new EventArgs());
            }
        }

        /// <summary>
        /// Reports whether the settings differ from those of the last calculation. It compares box
        /// count, SA1 and, for all 24 slots, box selection, angle, attenuation and delay, returning
        /// true at the first difference.
        /// </summary>
        private bool CheckNewSet()
        {
            if (this.NumberOfBoxesCalc != this.NumberOfBoxes)
                return true;
            if (this.SA1Calc != this.SA1)
                return true;
            for (int index = 0; index < 24; ++index)
            {
                if (this.BoxSelCalc[index] != this.BoxSelSet[index])
                    return true;
                if (this.BoxAngCalc[index] != this.SA_Arr[index])
                    return true;
                if (this.BoxAttCalc[index] != this._bdat.Att[index])
                    return true;
                if (this.BoxDelCalc[index] != this._bdat.Del[index])
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Sets LACdataReady and calls SaveProject with a blank name, discarding its out result.
        /// </summary>
        public void GetLACdata()
        {
            this.LACdataReady = true;
            this.SaveProject(" ", false, out bool _);
        }

        /// <summary>
        /// Keeps its own copy of the host's bytes so later changes to the caller's array do not
        /// reach this form, then opens the project in PM mode. The cluster type found while opening
        /// is stored for the host.
        /// </summary>
        public void SetLACdata(byte[] byteData)
        {
            this.byteLACdata = new byte[byteData.Length];
            byteData.CopyTo(this.byteLACdata, 0);
            this.LACdataReady = true;
            this.OpenProject(this.StrPM, null);
            this.ClusterTypePM = this._clusterType;
        }

        /// <summary>
        /// Selects the crossover combo entries whose text matches the given frequencies. It records
        /// their indexes as iFrSub0 and iFrTop0 and the selected texts as the mode strings. A value
        /// with no matching entry leaves that combo's selection unchanged.
        /// </summary>
        public void SetCrossFreqsPM(int subFr, int topFr)
        {
            string subText;
            string topText;
            // The pair 80 and 31 together selects the "X" entry in both combos; either value alone
            // is shown as its number.
            if (subFr == 80 && topFr == 31)
            {
                subText = "X";
                topText = "X";
            }
            else
            {
                subText = subFr.ToString();
                topText = topFr.ToString();
            }
            // 63 is looked up as "60"; this is checked after the "X" case, which cannot involve
            // 63.
            if (subFr == 63)
                subText = "60";
            if (topFr == 63)
                topText = "60";
            for (int index = 0; index < this.cbFreqSub.Items.Count; ++index)
            {
                if (subText == this.cbFreqSub.Items[index].ToString())
                {
                    this.cbFreqSub.SelectedIndex = index;
                    this.iFrSub0 = index;
                    break;
                }
            }
           
            for (int index = 0; index < this.cbFreqTop.Items.Count; ++index)
            {
                if (topText == this.cbFreqTop.Items[index].ToString())
                {
                    this.cbFreqTop.SelectedIndex = index;
                    this.iFrTop0 = index;
                    break;
                }
            }
           
            // The mode strings are taken from the selected items, so they hold whatever was
            // selected before when no entry matched.
            this._topMode = (string) this.cbFreqTop.SelectedItem;
            this._subMode = (string) this.cbFreqSub.SelectedItem;
        }

        /// <summary>
        /// Pops a list box over a combo box as a drop-down, positioned in form coordinates and
        /// preselected to the combo's item.
        /// </summary>
        private void CheckLB(ListBox lb, ComboBox cb)
        {
            // _bWarnVTX suppresses exactly one pop-up and clears itself.
            if (this._bWarnVTX)
            {
                this._bWarnVTX = false;
            }
            else
            {
                if (this._nBoxNum == 0)
                    return;
                // The combo's location is relative to its parent, so it is mapped through screen
                // coordinates into the form's client area.
                Point point = cb.FindForm().PointToClient(
                    cb.Parent.PointToScreen(cb.Location));                          
                // The list opens below the combo, or above it when combo top plus combo height
                // plus list height exceeds tabMapping's height. This test uses the combo's
                // parent-relative Y, while the placement uses the form-relative point.
                lb.Location = cb.Location.Y + cb.Height + lb.Height >
                              this.tabMapping.Height
                    ? new Point(point.X, point.Y - lb.Height)
                    : new Point(point.X, point.Y + cb.Height);
                lb.Enabled = true;
                lb.Visible = true;
                lb.Focus();
                // Focus is given before the selection is copied, so the pop-up opens on the
                // combo's current item.
                lb.SelectedIndex = cb.SelectedIndex;
            }
        }

        /// <summary>
        /// Maps a box display name to its BoxTypes value; null, empty and unknown names give
        /// BoxTypes.None. A trailing parenthesised suffix is stripped first.
        /// </summary>
        private BoxTypes GetBT(string strBox)
        {
            if (string.IsNullOrEmpty(strBox))
                return BoxTypes.None;
            string strBox1 = strBox;
            // Searches backward for '(' and keeps the text before the character that precedes it.
            // Example: "VT4883 (x)" has '(' at index 7, Substring(0, 6) gives "VT4883". A '(' at
            // index 0 or 1 is not searched.
            if (strBox[strBox.Length - 1] == ')')
            {
                for (int index = strBox.Length - 1; index > 1; --index)
                {
                    if (strBox[index] == '(')
                    {
                        strBox1 = strBox.Substring(0, index - 1);
                        break;
                    }
                }
            }
            switch (strBox1)
            {

                case "VTX V25-II-CS":
                    return BoxTypes.VTX_V25_II_CS;
                case "VTX V25-II":
                    return BoxTypes.VTX_V25_II;
                case "VTX V25-CS":
                    return BoxTypes.VTX_V25_CS;
                case "VTX V25":
                    return BoxTypes.VTX_V25;
                case "VTX V20":
                    return BoxTypes.VTX_V20;
                case "VTX S28":
                    return BoxTypes.VTX_S28;
                case "VTX G28":
                    return BoxTypes.VTX_G28;
                case "VTX S25":
                    return BoxTypes.VTX_S25;
                case "VT4880":
                    return BoxTypes.VT4880;
                case "VT4880A":
                    return BoxTypes.VT4880A;
                // Both spellings give the same type, so names with and without the A are treated
                // as one box.
                case "VT4881":
                case "VT4881A":
                    return BoxTypes.VT4881A;
                case "VT4882":
                    return BoxTypes.VT4882;
                case "VT4883":
                    return BoxTypes.VT4883;
                case "VT4886":
                    return BoxTypes.VT4886;
                case "VT4887":
                    return BoxTypes.VT4887;
                case "VT4887A":
                    return BoxTypes.VT4887A;
                case "VT4888":
                    return BoxTypes.VT4888;
                case "VT4889":
                    return BoxTypes.VT4889;
                case "VT4889-M4":
                    return BoxTypes.VT4889_M4;
                case "VT4889-1":
                    return BoxTypes.VT4889_1;
                case "VT4889ADP-AN":
                    return BoxTypes.VT4889ADP_AN;
                case "VT4889ADP-CN":
                    return BoxTypes.VT4889ADP_CN;
                case "VT4889ADP-DA":
                    return BoxTypes.VT4889ADP_DA;
                case "VT4888DP-AN":
                    return BoxTypes.VT4888DP_AN;
                case "VT4888DP-CN":
                    return BoxTypes.VT4888DP_CN;
                case "VT4888DP-DA":
                    return BoxTypes.VT4888DP_DA;
                case "VT4887ADP-AN":
                    return BoxTypes.VT4887ADP_AN;
                case "VT4887ADP-CN":
                    return BoxTypes.VT4887ADP_CN;
                case "VT4887ADP-DA":
                    return BoxTypes.VT4887ADP_DA;
                case "VT4880ADP-AN":
                    return BoxTypes.VT4880ADP_AN;
                case "VT4880ADP-CN":
                    return BoxTypes.VT4880ADP_CN;
                case "VT4880ADP-DA":
                    return BoxTypes.VT4880ADP_DA;
                case "VT4882DP-AN":
                    return BoxTypes.VT4882DP_AN;
                case "VT4882DP-CN":
                    return BoxTypes.VT4882DP_CN;
                case "VT4882DP-DA":
                    return BoxTypes.VT4882DP_DA;
                case "VT4881ADP-AN":
                    return BoxTypes.VT4881ADP_AN;
                case "VT4881ADP-CN":
                    return BoxTypes.VT4881ADP_CN;
                case "VT4881ADP-DA":
                    return BoxTypes.VT4881ADP_DA;
                // Matching is exact and case-sensitive, so any other spelling or extra spacing
                // returns None.
                default:
                    return BoxTypes.None;
               
            }
        }
    }
}
