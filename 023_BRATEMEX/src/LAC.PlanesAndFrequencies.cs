/*
 * Handles the form's events for measurement planes, frequency choices, box type combos, cable
 * weight, the equalizer dialog, printing, the colour legend, zoom and smoothing, and clicks in the
 * room view. Planes live in four slots of PlaneCoords, indexed x1, x2, y1, y2. bDrawPL marks the
 * used slots, packed from slot 0, and up to six markers (_bFR, nNumPlane) attach to planes by slot
 * index. Many handlers act only while bRecalc is set: they clear the validity flags bIsoDataGood,
 * bSPLDataGood or bCalcIsoGL, start the recalculation for the active view and end with
 * DataChanged. The box combos come in two arrays, cbBoxArr and cbBoxArrA, whose handlers copy each
 * choice to the other and stop when both indexes already match.
 */
namespace BRATEMEX
{
    using System;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Linq;
    using System.Windows.Forms;

    public partial class LAC : Form
    {
        /// <summary>
        /// Copies the selected plane nSelPlane into the first free slot, shifted a small step along
        /// its normal so the copy sits beside it. The new text boxes and centre point are filled in
        /// and the acoustic result is restarted. DataChanged runs whether or not a slot was free.
        /// </summary>
        private void addPlaneToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            double offsetAngle;
            int plane;
            int coord;
            // Equal x ends mean a vertical plane. Testing this first avoids dividing by zero in
            // the slope, and the angle of 0 then offsets the copy along x only.
            if (this.PlaneCoords[this.nSelPlane, 1] == this.PlaneCoords[this.nSelPlane, 0])
            {
                offsetAngle = 0.0;
            }
            else
            {
                // Subtracting pi/2 turns the plane's direction angle into its normal. Example: a
                // level plane with y ends equal and x ends 0 and 10 gives atan(0) - pi/2 = -pi/2,
                // so dx = 0 and dy = -offset.
                offsetAngle = Math.Atan((double)((this.PlaneCoords[this.nSelPlane, 3] - this.PlaneCoords[this.nSelPlane, 2]) / (this.PlaneCoords[this.nSelPlane, 1] - this.PlaneCoords[this.nSelPlane, 0]))) - 1.5707963267948966;
            }
            // The shift is one sixty-fourth of _rw: with _rw of 32 the copy sits 0.5 away before
            // any unit scaling.
            float offset = this._rw / 64f;
            float dx = (float)(offset * Math.Cos(offsetAngle));
            float dy = (float)(offset * Math.Sin(offsetAngle));
            // With _nUnits equal to 2 the shift is scaled by M2Ft, the same factor the display
            // divides by below.
            if (this._nUnits == 2)
            {
                dx *= this.M2Ft;
                dy *= this.M2Ft;
            }
            // Only the first slot whose bDrawPL is false receives the copy. When all four slots
            // are taken, nothing is added.
            for (plane = 0; plane < 4; plane++)
            {
                if (!this.bDrawPL[plane])
                {
                    // Both x ends move by dx and both y ends by dy, so the copy keeps the selected
                    // plane's length and direction.
                    this.PlaneCoords[plane, 0] = this.PlaneCoords[this.nSelPlane, 0] + dx;
                    this.PlaneCoords[plane, 1] = this.PlaneCoords[this.nSelPlane, 1] + dx;
                    this.PlaneCoords[plane, 2] = this.PlaneCoords[this.nSelPlane, 2] + dy;
                    this.PlaneCoords[plane, 3] = this.PlaneCoords[this.nSelPlane, 3] + dy;
                    coord = 0;
                    while (coord < 4)
                    {
                        float shown;
                        // Values are shown as stored when UnitsFeet is set, otherwise divided by
                        // M2Ft.
                        if (this.UnitsFeet)
                        {
                            shown = this.PlaneCoords[plane, coord];
                        }
                        else
                        {
                            shown = this.PlaneCoords[plane, coord] / this.M2Ft;
                        }
                        // Whole values print plainly, so 12 shows as 12; values with a fraction
                        // use the Form01 format.
                        this.tbPlArr[plane, coord].Text = (int)shown == shown ? shown.ToString() : shown.ToString(this.Form01);
                        coord++;
                    }
                    // Midpoint of the two ends: (x1 - x2) / 2 + x2 equals (x1 + x2) / 2. For
                    // example, ends 10 and 4 give 3 + 4 = 7.
                    this.CntrPlX[plane] = (this.PlaneCoords[plane, 0] - this.PlaneCoords[plane, 1]) / 2f + this.PlaneCoords[plane, 1];
                    this.CntrPlY[plane] = (this.PlaneCoords[plane, 2] - this.PlaneCoords[plane, 3]) / 2f + this.PlaneCoords[plane, 3];
                    // AcousticRestart runs once for the new plane, and the break stops the search
                    // so one add fills exactly one slot.
                    this.AcousticRestart();
                    break;
                }
            }
            this.DataChanged();
        }

        /// <summary>
        /// Removes the selected plane and keeps the used slots packed from slot 0. Markers on that
        /// plane are dropped first, later planes and their markers move down one slot, and the
        /// view's cached results are rebuilt.
        /// </summary>
        private void deletePlaneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int index;
            int plane;
            int planesInUse = 0;
            // The change is recorded at the start; the method has no early exit after it.
            this.DataChanged();
            index = 0;
            // Any of the six markers placed on the plane being deleted is switched off, and the
            // marker text panel is redrawn.
            while (index < 6)
            {
                if (this._bFR[index] && (this.nNumPlane[index] == this.nSelPlane))
                {
                    this._bFR[index] = false;
                    this.panFRtxt.Refresh();
                }
                index++;
            }
            index = 0;
            // Counts the used slots; with planes packed from slot 0, planesInUse - 1 is the last
            // used index.
            while (index < 4)
            {
                if (this.bDrawPL[index])
                {
                    planesInUse++;
                }
                index++;
            }
            // Planes in use are packed at the start, so planesInUse - 1 is the last one. Deleting any
            // earlier plane needs the higher slots shifted down.
            if (this.nSelPlane < (planesInUse - 1))
            {
                // Example: with three planes, deleting slot 0 moves slot 1 to 0 and slot 2 to 1,
                // then slot 2 is cleared. Text boxes are copied along with the coordinates so the
                // display matches the data.
                for (plane = this.nSelPlane; plane < (planesInUse - 1); plane++)
                {
                    index = 0;
                    while (index < 4)
                    {
                        this.PlaneCoords[plane, index] = this.PlaneCoords[plane + 1, index];
                        this.tbPlArr[plane, index].Text = this.tbPlArr[plane + 1, index].Text;
                        index++;
                    }
                    index = 0;
                    // Markers on the moved plane follow it to its new index. Markers on the
                    // deleted plane were already switched off, so none end up sharing an index by
                    // mistake.
                    while (index < 6)
                    {
                        if (this._bFR[index] && (this.nNumPlane[index] == (plane + 1)))
                        {
                            this.nNumPlane[index] = plane;
                        }
                        index++;
                    }
                }
                // The former last slot now duplicates the one below it, so it is zeroed and marked
                // unused.
                plane = planesInUse - 1;
                index = 0;
                while (index < 4)
                {
                    this.PlaneCoords[plane, index] = 0f;
                    this.tbPlArr[plane, index].Text = "0";
                    index++;
                }
                this.bDrawPL[plane] = false;
            }
            else
            {
                // Deleting the last used plane needs no shifting, only clearing its slot.
                this.bDrawPL[this.nSelPlane] = false;
                index = 0;
                while (index < 4)
                {
                    this.PlaneCoords[this.nSelPlane, index] = 0f;
                    this.tbPlArr[this.nSelPlane, index].Text = "0";
                    index++;
                }
            }
            // The active view decides the rebuild. ISO and SPL views drop all four frequency
            // results and restart. The colour map sets restartWorker and nCalcNum to 2 before
            // ColMapCalc(false). Any other view only redraws its text panel.
            if (this.rbISO.Checked)
            {
                index = 0;
                while (index < 4)
                {
                    this.bIsoDataGood[index] = false;
                    index++;
                }
                this.AcousticRestart();
            }
            else if (this.rbSPL1.Checked)
            {
                index = 0;
                while (index < 4)
                {
                    this.bSPLDataGood[index] = false;
                    index++;
                }
                this.AcousticRestart();
            }
            else if (this.rbColMap.Checked)
            {
                this.restartWorker = true;
                this.nCalcNum = 2;
                this.ColMapCalc(false);
            }
            else
            {
                this.panelText.Refresh();
            }
        }

        /// <summary>
        /// Validates the cable weight typed into tbCableWeight. Each _ngs character is replaced
        /// with chBad, and the text is parsed with float.Parse, which follows the current culture.
        /// A parse failure shows the reason, returns focus with the text selected and leaves
        /// CableWeight as it was. An accepted value triggers DataChanged, Recalculate and a redraw
        /// of panelTextA.
        /// </summary>
        private void tbCableWeight_Leave(object sender, EventArgs e)
        {
            this.strBuf = this.tbCableWeight.Text;
            if (this.strBuf.Contains<char>(this._ngs))
            {
                this.strBuf = this.strBuf.Replace(this._ngs, this.chBad);
            }
            float weight;
            try
            {
                weight = float.Parse(this.strBuf);
            }
            catch (Exception exception)
            {
                MessageBox.Show("Wrong input data. Reason: " + exception.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.tbCableWeight.Focus();
                this.tbCableWeight.SelectAll();
                return;
            }
            // Adding 0.5 and truncating rounds positive input to the nearest whole number: 12.4
            // gives 12 and 12.6 gives 13. Truncation is toward zero, so -0.3 becomes (int)0.2 = 0
            // and passes, while -2 becomes (int)-1.5 = -1 and is rejected below.
            this.CableWeight = (int)(weight + 0.5f);
            if (this.CableWeight < 0.0)
            {
                MessageBox.Show("Wrong input data. Cable Weight can not be negative.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.tbCableWeight.Focus();
                this.tbCableWeight.SelectAll();
            }
            else
            {
                this.DataChanged();
                this.Recalculate();
                this.panelTextA.Refresh();
            }
        }

        /// <summary>
        /// Enter runs the same validation as leaving the box. Setting Handled keeps the key from
        /// reaching the text box.
        /// </summary>
        private void tbCableWeight_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this.tbCableWeight_Leave(sender, new EventArgs());
                e.Handled = true;
            }
        }

        /// <summary>
        /// Acts only when three things hold. bRecalc must allow updates, this radio must have just
        /// become checked (the event also fires on unchecking), and its combo must name a different
        /// index than iFr0. The three bCalcIsoGL results are then dropped, iFr0 takes the combo
        /// index and StartCalc(true) recomputes.
        /// </summary>
        private void rbFreq1_CheckedChanged(object sender, EventArgs e)
        {
            if (this.bRecalc)
            {
                int num;
                if (!this.rbFreq1.Checked)
                {
                    return;
                }
                if (this.iFr0 == this.cbFreq1.SelectedIndex)
                {
                    return;
                }
                for (num = 0; num < 3; num++)
                {
                    this.bCalcIsoGL[num] = false;
                }
                this.iFr0 = this.cbFreq1.SelectedIndex;
                this.StartCalc(true);
            }
        }

        /// <summary>
        /// Same rule as the first frequency radio, with cbFreq2 as the source of iFr0.
        /// </summary>
        private void rbFreq2_CheckedChanged(object sender, EventArgs e)
        {
            if (this.bRecalc)
            {
                int num;
                if (!this.rbFreq2.Checked)
                {
                    return;
                }
                if (this.iFr0 == this.cbFreq2.SelectedIndex)
                {
                    return;
                }
                for (num = 0; num < 3; num++)
                {
                    this.bCalcIsoGL[num] = false;
                }
                this.iFr0 = this.cbFreq2.SelectedIndex;
                this.StartCalc(true);
            }
        }

        /// <summary>
        /// Same rule, with cbFreq3 as the source of iFr0.
        /// </summary>
        private void rbFreq3_CheckedChanged(object sender, EventArgs e)
        {
            if (this.bRecalc)
            {
                int num;
                if (!this.rbFreq3.Checked)
                {
                    return;
                }
                if (this.iFr0 == this.cbFreq3.SelectedIndex)
                {
                    return;
                }
                for (num = 0; num < 3; num++)
                {
                    this.bCalcIsoGL[num] = false;
                }
                this.iFr0 = this.cbFreq3.SelectedIndex;
                this.StartCalc(true);
            }
        }

        /// <summary>
        /// Same rule, with cbFreq4 as the source of iFr0.
        /// </summary>
        private void rbFreq4_CheckedChanged(object sender, EventArgs e)
        {
            if (this.bRecalc)
            {
                int num;
                if (!this.rbFreq4.Checked)
                {
                    return;
                }
                if (this.iFr0 == this.cbFreq4.SelectedIndex)
                {
                    return;
                }
                for (num = 0; num < 3; num++)
                {
                    this.bCalcIsoGL[num] = false;
                }
                this.iFr0 = this.cbFreq4.SelectedIndex;
                this.StartCalc(true);
            }
        }

        /// <summary>
        /// Undoes the equalizer dialog's edits. Each box's enable flag and each filter are restored
        /// from the saved copies bEnableAllBtn0 and Flts0, and AllFiltersReset listeners are
        /// notified. The gains for box nDlgEq are then rebuilt from the restored curve.
        /// </summary>
        private void eqgraph_CloseCancel(object sender, EventArgs e)
        {
            for (int i = 0; i < this._nBoxNum; i++)
            {
                this.bEnableAllBtn[i] = this.bEnableAllBtn0[i];
                for (int j = 0; j < this.FilterCount; j++)
                {
                    this.Flts[i, j] = this.Flts0[i, j];
                }
            }
            // The event is null when nothing has subscribed, so it is raised only after this
            // check.
            if (this.AllFiltersReset != null)
            {
                this.AllFiltersReset(this, new EventArgs());
            }
            // GetGain fills Dat48 at the _frequency points, and the first 27 of those values are
            // copied below.
            this._eqgraph.GetGain(this._frequency, this.Dat48);
            for (int k = 0; k < 0x1b; k++)
            {
                // When the equalizer for this box is disabled, every point counts as flat, with a
                // gain of 0.
                float gain = this.bEnableAllBtn[this.nDlgEq] ? this.Dat48[k] : 0f;
                this.GainEQ[this.nDlgEq, k] = gain;
                // Rounding is half away from zero because the sbyte cast truncates toward zero.
                // For example, 2.5 gives 3, -2.5 gives -3, and -2.4 gives (sbyte)-2.9 = -2.
                if (gain >= 0f)
                {
                    this.nEqAttFr[this.nDlgEq, k] = (sbyte)(gain + 0.5f);
                }
                else
                {
                    this.nEqAttFr[this.nDlgEq, k] = (sbyte)(gain - 0.5f);
                }
            }
            // Only the equalizer part of the acoustic result is restarted.
            this.AcousticRestartGEQ();
        }

        /// <summary>
        /// Accepting the dialog keeps the edited filters; only the reset notification is raised.
        /// </summary>
        private void eqgraph_CloseOK(object sender, EventArgs e)
        {
            if (this.AllFiltersReset != null)
            {
                this.AllFiltersReset(this, new EventArgs());
            }
        }

        /// <summary>
        /// Takes the project name and the file-name and date flags from the print settings dialog
        /// and shows the name in both project boxes. It rebuilds the printout with PrintOutReload,
        /// then shows the print dialog. The document name is a fixed title with the current
        /// FileName appended when there is one. Printing happens only when the dialog returns OK.
        /// </summary>
        private void printButton_Click(object sender, EventArgs e)
        {
            this.stProject = this._dlgPrn.strProject;
            this.tbProjectA.Text = this.stProject;
            this.tbProjectM.Text = this.stProject;
            this.bPrFileName = this._dlgPrn.bPrFileName;
            this.bPrDate = this._dlgPrn.bPrDate;
            this.PrintOutReload();
            this._prnDlg.Document = this._prnDoc;
            if (this.FileName.Length == 0)
            {
                this._prnDlg.Document.DocumentName = "DRADETIA Line Array Calculator";
            }
            else
            {
                this._prnDlg.Document.DocumentName = "DRADETIA Line Array Calculator - " + this.FileName;
            }
            if (this._prnDlg.ShowDialog() == DialogResult.OK)
            {
                this._prnDoc.Print();
            }
        }

        /// <summary>
        /// Index 0, 1 and 2 map to SetFlown, SetGroundStack and SetGroundStackOnEnd. Any other
        /// index, such as -1 when nothing is chosen, changes nothing.
        /// </summary>
        private void cbClusterType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbClusterType.SelectedIndex == 0)
            {
                this.SetFlown();
            }
            else if (this.cbClusterType.SelectedIndex == 1)
            {
                this.SetGroundStack();
            }
            else if (this.cbClusterType.SelectedIndex == 2)
            {
                this.SetGroundStackOnEnd();
            }
        }

        /// <summary>
        /// Handles a user's choice in a main box combo; WinForms does not raise
        /// SelectionChangeCommitted for the programmatic SelectedIndex assignments made here. The
        /// combo's Tag carries the box index.
        /// </summary>
        private void cbBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            int tag = (int)((ComboBox)sender).Tag;
            // Combos past the current box count must stay empty, so both copies are cleared.
            if (tag >= this._nBoxNum)
            {
                this.cbBoxArrA[tag].SelectedIndex = -1;
                this.cbBoxArr[tag].SelectedIndex = -1;
            }
            else if (this.cbBoxArrA[tag].SelectedIndex != this.cbBoxArr[tag].SelectedIndex)
            {
                // The matching cbBoxArrA combo is brought into line first, then CBBoxChanged reads
                // the change from cbBoxArr.
                this.cbBoxArrA[tag].SelectedIndex = this.cbBoxArr[tag].SelectedIndex;
                this.CBBoxChanged(tag, this.cbBoxArr);
                if (tag == 0)
                {
                    // For the first box, the VT4883 type with SF top rigging is switched to AF on
                    // top and SF at the bottom before FrameTypeChanged applies the frame.
                    if ((this._dataTM[0] == BoxTypes.VT4883) && (this.RiggingTop == Rigging.SF))
                    {
                        this.RiggingTop = Rigging.AF;
                        this.RiggingBot = Rigging.SF;
                    }
                    this.FrameTypeChanged();
                }
                this.panelTopFrame.Refresh();
            }
        }

        /// <summary>
        /// _bSetAll suspends this handler while the combos are filled in bulk. For a valid index, a
        /// top box type in the GSoE cluster is refused and the previous choice is restored from
        /// cbBoxArrA. Otherwise the new choice is copied to the paired combo and list, and the
        /// recalculation chain from CheckGroups to FiltersInitInd runs.
        /// </summary>
        private void cbBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int boxIdx;
            BoxTypes selectedItem;
            if (!this._bSetAll)
            {
                boxIdx = (int)((ComboBox)sender).Tag;
                if (boxIdx >= this._nBoxNum)
                {
                    this.cbBoxArrA[boxIdx].SelectedIndex = -1;
                    this.cbBoxArr[boxIdx].SelectedIndex = -1;
                }
                else
                {
                    this._boxN = boxIdx;
                    selectedItem = this.GetBT((string)this.cbBoxArr[boxIdx].SelectedItem);
                    if (boxIdx == 0)
                    {
                        // For the first box, lbBox selects the entry for the type held in
                        // _dataTM[0].
                        this.lbBox.SelectedItem = this.lbBox.Items[this.GetItemNum(this._dataTM[0])];
                    }
                    if ((this._clusterType == ClusterType.GSoE) && this.IsTopBox(selectedItem))
                    {
                        // _bMessOnEnd toggles on each refusal, so the warning appears on alternate
                        // refusals rather than on every one.
                        if (this._bMessOnEnd)
                        {
                            MessageBox.Show(BRATEMEX.Properties.Resources.WarningOnEnd, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            this._bMessOnEnd = false;
                        }
                        else
                        {
                            this._bMessOnEnd = true;
                        }
                        // The list and this combo take back the cbBoxArrA selection, and _dataTM
                        // records that type again.
                        this.lbBox.SelectedItem = this.cbBoxArrA[boxIdx].SelectedItem;
                        this.cbBoxArr[boxIdx].SelectedIndex = this.cbBoxArrA[boxIdx].SelectedIndex;
                        this._dataTM[boxIdx] = this.GetBT((string)this.cbBoxArrA[boxIdx].SelectedItem);
                    }
                    else
                    {
                        // Matching indexes mean the pair is already in step, for instance when the
                        // paired handler has just set this combo, so nothing is recalculated
                        // twice.
                        if (this.cbBoxArrA[boxIdx].SelectedIndex == this.cbBoxArr[boxIdx].SelectedIndex)
                        {
                            return;
                        }
                        // The type warnings and the Torbevel check apply only outside the GSoE
                        // cluster.
                        if (this._clusterType != ClusterType.GSoE)
                        {
                            this.WarningVTX(boxIdx, selectedItem);
                            if (this.bPM_IsInTorbevelMode)
                            {
                                this.CheckTorbevelMode(boxIdx, selectedItem);
                            }
                        }
                        int selectedIndex = this.cbBoxArr[boxIdx].SelectedIndex;
                        if (selectedIndex >= 0)
                        {
                            // The list item at the chosen index is copied from lbBox to lbBoxA, so
                            // both lists hold the same entry there.
                            this.lbBoxA.Items[selectedIndex] = this.lbBox.Items[selectedIndex];
                        }
                        this.cbBoxArrA[boxIdx].SelectedIndex = this.cbBoxArr[boxIdx].SelectedIndex;
                        this.CBBoxChanged(boxIdx, this.cbBoxArr);
                        if (boxIdx == 0)
                        {
                            // In GSoE with bSetAllSubs, a choice for the first box sets every
                            // other box below _nBoxNum to the same index.
                            if ((this._clusterType == ClusterType.GSoE) && this.bSetAllSubs)
                            {
                                for (int i = 1; i < this._nBoxNum; i++)
                                {
                                    this.cbBoxArr[i].SelectedIndex = this.cbBoxArr[0].SelectedIndex;
                                    this.cbBoxArrA[i].SelectedIndex = this.cbBoxArr[0].SelectedIndex;
                                }
                            }
                            if ((this._dataTM[0] == BoxTypes.VT4883) && (this.RiggingTop == Rigging.SF))
                            {
                                this.RiggingTop = Rigging.AF;
                                this.RiggingBot = Rigging.SF;
                            }
                            this.FrameTypeChanged();
                        }
                        // With the type stored, the steps run in this order: group check, FR
                        // check, box setup and box calculation. The top frame panel is then
                        // redrawn and FiltersInitInd sets up this box's filters.
                        this.CheckGroups(boxIdx);
                        this.FRcheck();
                        this.BoxesInit();
                        this.CalcBoxes();
                        this.CheckSubs();
                        this.panelTopFrame.Refresh();
                        this.FiltersInitInd(boxIdx);
                        // DataChanged is raised only while bRecalc is set.
                        if (this.bRecalc)
                        {
                            this.DataChanged();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Counterpart for the cbBoxArrA combos. The main combo is synced, and for the first box
        /// FrameTypeChanged runs before CBBoxChanged. The room, the acoustic result and the FR text
        /// are then refreshed; no rigging adjustment is made on this path.
        /// </summary>
        private void cbBoxA_SelectionChangeCommitted(object sender, EventArgs e)
        {
            int tag = (int)((ComboBox)sender).Tag;
            if (tag >= this._nBoxNum)
            {
                this.cbBoxArrA[tag].SelectedIndex = -1;
                this.cbBoxArr[tag].SelectedIndex = -1;
            }
            else if (this.cbBoxArr[tag].SelectedIndex != this.cbBoxArrA[tag].SelectedIndex)
            {
                this.cbBoxArr[tag].SelectedIndex = this.cbBoxArrA[tag].SelectedIndex;
                if (tag == 0)
                {
                    this.FrameTypeChanged();
                }
                this.CBBoxChanged(tag, this.cbBoxArrA);
                this.CalcBoxes();
                this.CheckSubs();
                this.panelRoom.Refresh();
                this.AcousticRestart();
                this.panFRtxt.Refresh();
            }
        }

        /// <summary>
        /// Counterpart of cbBox_SelectedIndexChanged for the cbBoxArrA combos. It adds GSoE rules
        /// on which boxes may be edited, and its refresh waits until the form is visible.
        /// </summary>
        private void cbBoxA_SelectedIndexChanged(object sender, EventArgs e)
        {
            int otherBox;
            int lowerBox;
            int boxIdx;
            BoxTypes selectedItem;
            if (!this._bSetAll)
            {
                boxIdx = (int)((ComboBox)sender).Tag;
                if (boxIdx >= this._nBoxNum)
                {
                    this.cbBoxArrA[boxIdx].SelectedIndex = -1;
                    this.cbBoxArr[boxIdx].SelectedIndex = -1;
                }
                else
                {
                    this._boxN = boxIdx;
                    selectedItem = this.GetBT((string)this.cbBoxArrA[boxIdx].SelectedItem);
                    if (boxIdx == 0)
                    {
                        this.lbBoxA.SelectedItem = this.lbBoxA.Items[this.GetItemNum(this._dataTM[0])];
                    }
                    if (this._clusterType == ClusterType.GSoE)
                    {
                        if (boxIdx == 0)
                        {
                            // In GSoE, the first box decides whether boxes 1 to 23 may be edited.
                            // The three listed types enable them: fully when LAC_OpensBy differs
                            // from StrPM, and otherwise only when _bTMIsBoxTypeFixed is false. Any
                            // other type disables them. The loop always covers 23 combos, whatever
                            // _nBoxNum is.
                            switch (selectedItem)
                            {
                                case BoxTypes.VT4880:
                                case BoxTypes.VT4880A:
                                case BoxTypes.VTX_S28:
                                    if (this.LAC_OpensBy != this.StrPM)
                                    {
                                        for (otherBox = 1; otherBox < 0x18; otherBox++)
                                        {
                                            this.cbBoxArr[otherBox].Enabled = true;
                                            this.cbBoxArrA[otherBox].Enabled = true;
                                        }
                                        break;
                                    }
                                    for (otherBox = 1; otherBox < 0x18; otherBox++)
                                    {
                                        this.cbBoxArr[otherBox].Enabled = !this._bTMIsBoxTypeFixed;
                                        this.cbBoxArrA[otherBox].Enabled = !this._bTMIsBoxTypeFixed;
                                    }
                                    break;

                                default:
                                    for (otherBox = 1; otherBox < 0x18; otherBox++)
                                    {
                                        this.cbBoxArr[otherBox].Enabled = false;
                                        this.cbBoxArrA[otherBox].Enabled = false;
                                    }
                                    break;
                            }
                        }
                        // A top box type is refused in GSoE. The warning shows on alternate
                        // refusals, the selection is restored from cbBoxArr and the method
                        // returns.
                        if (this.IsTopBox(selectedItem))
                        {
                            if (this._bMessOnEnd)
                            {
                                MessageBox.Show(BRATEMEX.Properties.Resources.WarningOnEnd, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                this._bMessOnEnd = false;
                            }
                            else
                            {
                                this._bMessOnEnd = true;
                            }
                            this.lbBoxA.SelectedItem = this.cbBoxArr[boxIdx].SelectedItem;
                            this.cbBoxArrA[boxIdx].SelectedIndex = this.cbBoxArr[boxIdx].SelectedIndex;
                            this._dataTM[boxIdx] = this.GetBT((string)this.cbBoxArrA[boxIdx].SelectedItem);
                            return;
                        }
                        // Any accepted choice sets the flag again, so the next refusal shows the
                        // warning.
                        this._bMessOnEnd = true;
                    }
                    // Equal indexes leave nothing to sync, which is also the case when the paired
                    // handler has just set this combo.
                    if (this.cbBoxArr[boxIdx].SelectedIndex == this.cbBoxArrA[boxIdx].SelectedIndex)
                    {
                        return;
                    }
                    if (this._clusterType != ClusterType.GSoE)
                    {
                        this.WarningVTX(boxIdx, selectedItem);
                        if (this.bPM_IsInTorbevelMode)
                        {
                            this.CheckTorbevelMode(boxIdx, selectedItem);
                        }
                    }
                    int selectedIndex = this.cbBoxArrA[boxIdx].SelectedIndex;
                    if (selectedIndex >= 0)
                    {
                        this.lbBox.Items[selectedIndex] = this.lbBoxA.Items[selectedIndex];
                    }
                    this.cbBoxArr[boxIdx].SelectedIndex = this.cbBoxArrA[boxIdx].SelectedIndex;
                    this.CBBoxChanged(boxIdx, this.cbBoxArrA);
                    if (boxIdx == 0)
                    {
                        if ((this._clusterType == ClusterType.GSoE) && this.bSetAllSubs)
                        {
                            for (lowerBox = 1; lowerBox < this._nBoxNum; lowerBox++)
                            {
                                this.cbBoxArr[lowerBox].SelectedIndex = this.cbBoxArrA[0].SelectedIndex;
                                this.cbBoxArrA[lowerBox].SelectedIndex = this.cbBoxArrA[0].SelectedIndex;
                            }
                        }
                        // The first box's type adjusts the rigging. VT4883 changes an SF top
                        // rigging to AF on top and SF at the bottom, as on the main path. VTX_V20
                        // or VTX_S25 with a top rigging whose numeric value lies from 2 to 10
                        // switches to frame item 1 and VTX_V20_AF, provided the frame combo has
                        // items.
                        if (this._dataTM[0] == BoxTypes.VT4883)
                        {
                            if (this.RiggingTop == Rigging.SF)
                            {
                                this.RiggingTop = Rigging.AF;
                                this.RiggingBot = Rigging.SF;
                            }
                        }
                        else if (((this._dataTM[0] == BoxTypes.VTX_V20) || (this._dataTM[0] == BoxTypes.VTX_S25)) && ((((int)this.RiggingTop > 1) && ((int)this.RiggingTop < 11)) && (this.cbFrameTop.Items.Count > 0)))
                        {
                            this.cbFrameTop.SelectedIndex = 1;
                            this.RiggingTop = Rigging.VTX_V20_AF;
                        }
                        this.FrameTypeChanged();
                    }
                    this.CheckGroups(boxIdx);
                    this.FRcheck();
                    this.BoxesInit();
                    this.CalcBoxes();
                    this.CheckSubs();
                    // Without subs (bSub false), the polar and FR views are left for the Att view.
                    if (!this.bSub && (this.rbPolar.Checked || this.rbFR.Checked))
                    {
                        this.rbAtt.Checked = true;
                    }
                    // The redraw, filter setup, acoustic restart and DataChanged run only while
                    // the form is visible, so choices made before it shows skip them.
                    if (this.Visible)
                    {
                        this.panelRoom.Refresh();
                        this.FiltersInitInd(boxIdx);
                        this.AcousticRestart();
                        this.panFRtxt.Refresh();
                        if (this.bRecalc)
                        {
                            this.DataChanged();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws a vertical colour scale for the colour map, one pixel row per level, from Pmax at
        /// the top down to Pmin at the bottom.
        /// </summary>
        private void panelLegend_Paint(object sender, PaintEventArgs e)
        {
            // Drawing is skipped in other views, when Pmax is 0, and when Pmax equals Pmin, which
            // would make every row the same colour.
            if (this.rbColMap.Checked && ((this.Pmax != 0f) && (this.Pmax != this.Pmin)))
            {
                float red;
                float green;
                float blue;
                int y;
                int height = this.panelLegend.Height;
                int width = this.panelLegend.Width;
                // Example: Pmax 100, Pmin 40 and height 300 give 0.2 per row, so row 150 shows
                // level 70 and row 300 shows 40.
                float levelStep = (this.Pmax - this.Pmin) / ((float)height);
                float pw = this.Pmax;
                Graphics graphics = e.Graphics;
                using (Pen pen = new Pen(Color.Blue))
                {
                    y = 0;
                    // Rows run from 0 to height inclusive, height + 1 lines in all. The one pen is
                    // recoloured for each row and disposed by the using block.
                    while (y <= height)
                    {
                        this.GetFillColor(pw, out red, out green, out blue);
                        // GetFillColor returns channels from 0 to 1, which are scaled to bytes.
                        pen.Color = Color.FromArgb((int)(red * 255f), (int)(green * 255f), (int)(blue * 255f));
                        graphics.DrawLine(pen, 0, y, width, y);
                        pw -= levelStep;
                        y++;
                    }
                }
            }
        }

        /// <summary>
        /// Toggling this option only redraws the text panel.
        /// </summary>
        private void chbRel_CheckedChanged(object sender, EventArgs e)
        {
            this.panelText.Refresh();
        }

        /// <summary>
        /// Checking the first frequency in the ISO view computes coverage only if bIsoDataGood[0]
        /// is false; otherwise it redraws the kept result. In the SPL view, CalcSPL1 always runs.
        /// Unchecking only redraws. DataChanged follows whenever bRecalc is set.
        /// </summary>
        private void chbFreq1_CheckedChanged(object sender, EventArgs e)
        {
            if (this.bRecalc)
            {
                if (this.chbFreq1.Checked)
                {
                    if (this.rbISO.Checked)
                    {
                        if (!this.bIsoDataGood[0])
                        {
                            this.CalcCover();
                        }
                        else
                        {
                            this.panelRoom.Refresh();
                        }
                    }
                    else if (this.rbSPL1.Checked)
                    {
                        this.CalcSPL1();
                    }
                }
                else
                {
                    this.panelRoom.Refresh();
                }
                this.DataChanged();
            }
        }

        /// <summary>
        /// Same as the first checkbox, with bIsoDataGood[1].
        /// </summary>
        private void chbFreq2_CheckedChanged(object sender, EventArgs e)
        {
            if (this.bRecalc)
            {
                if (this.chbFreq2.Checked)
                {
                    if (this.rbISO.Checked)
                    {
                        if (!this.bIsoDataGood[1])
                        {
                            this.CalcCover();
                        }
                        else
                        {
                            this.panelRoom.Refresh();
                        }
                    }
                    else if (this.rbSPL1.Checked)
                    {
                        this.CalcSPL1();
                    }
                }
                else
                {
                    this.panelRoom.Refresh();
                }
                this.DataChanged();
            }
        }

        /// <summary>
        /// Same as the first checkbox, with bIsoDataGood[2].
        /// </summary>
        private void chbFreq3_CheckedChanged(object sender, EventArgs e)
        {
            if (this.bRecalc)
            {
                if (this.chbFreq3.Checked)
                {
                    if (this.rbISO.Checked)
                    {
                        if (!this.bIsoDataGood[2])
                        {
                            this.CalcCover();
                        }
                        else
                        {
                            this.panelRoom.Refresh();
                        }
                    }
                    else if (this.rbSPL1.Checked)
                    {
                        this.CalcSPL1();
                    }
                }
                else
                {
                    this.panelRoom.Refresh();
                }
                this.DataChanged();
            }
        }

        /// <summary>
        /// Same as the first checkbox, with bIsoDataGood[3].
        /// </summary>
        private void chbFreq4_CheckedChanged(object sender, EventArgs e)
        {
            if (this.bRecalc)
            {
                if (this.chbFreq4.Checked)
                {
                    if (this.rbISO.Checked)
                    {
                        if (!this.bIsoDataGood[3])
                        {
                            this.CalcCover();
                        }
                        else
                        {
                            this.panelRoom.Refresh();
                        }
                    }
                    else if (this.rbSPL1.Checked)
                    {
                        this.CalcSPL1();
                    }
                }
                else
                {
                    this.panelRoom.Refresh();
                }
                this.DataChanged();
            }
        }

        /// <summary>
        /// Before the zoom changes, an open lbBoxA list and cntMenuA menu are hidden and focus
        /// moves to the scroll bar.
        /// </summary>
        private void hsbZoom_Scroll(object sender, ScrollEventArgs e)
        {
            if (this.lbBoxA.Visible)
            {
                this.lbBoxA.Enabled = false;
                this.lbBoxA.Visible = false;
                if (this.cntMenuA.Visible)
                {
                    this.cntMenuA.Enabled = false;
                    this.cntMenuA.Visible = false;
                }
                ((HScrollBar)sender).Focus();
            }
            if (this.bRecalc)
            {
                // Zoom is a tenth of the scroll value, so 25 gives 2.5. nSm is read from the
                // smoothing bar at the same time.
                this.Zoom = 0.1f * e.NewValue;
                this.nSm = this.hsbSmooth.Value;
                // In the SPL view the curves are re-smoothed before the redraw.
                if (this.rbSPL1.Checked)
                {
                    this.SmoothSPLs();
                    this.panelRoom.Refresh();
                }
                this.panelRoom.Refresh();
                this.DataChanged();
            }
        }

        /// <summary>
        /// Hides an open lbBoxA list and cntMenuA menu the same way as the zoom bar, then applies
        /// the new smoothing value to the results of the active view.
        /// </summary>
        private void hsbSmooth_Scroll(object sender, ScrollEventArgs e)
        {
            if (this.lbBoxA.Visible)
            {
                this.lbBoxA.Enabled = false;
                this.lbBoxA.Visible = false;
                if (this.cntMenuA.Visible)
                {
                    this.cntMenuA.Enabled = false;
                    this.cntMenuA.Visible = false;
                }
                ((HScrollBar)sender).Focus();
            }
            if (this.bRecalc)
            {
                int index;
                // Each view re-smooths only its own results and remembers the value in nSmIso,
                // nSmSPL or nSmMap.
                this.nSm = e.NewValue;
                if (this.rbISO.Checked)
                {
                    // ISO: each of the four frequencies with valid data is smoothed from R1 into
                    // R1sm and R1smMax.
                    index = 0;
                    while (index < 4)
                    {
                        if (this.bIsoDataGood[index])
                        {
                            this.SmoothISO(this.R1, this.R1sm, this.R1smMax, index);
                        }
                        index++;
                    }
                    this.nSmIso = this.nSm;
                    this.panelRoom.Refresh();
                }
                if (this.rbSPL1.Checked)
                {
                    this.SmoothSPLs();
                    this.nSmSPL = this.nSm;
                    this.panelRoom.Refresh();
                }
                if (this.rbColMap.Checked)
                {
                    // Colour map: each computed bCalcIsoGL result of the three is smoothed from
                    // R2, and the GL window is redrawn.
                    index = 0;
                    while (index < 3)
                    {
                        if (this.bCalcIsoGL[index])
                        {
                            this.SmoothISO(this.R2, this.R2sm, this.R2smMax, index);
                        }
                        index++;
                    }
                    this.nSmMap = this.nSm;
                    this.GLwin.Refresh();
                }
                this.DataChanged();
            }
        }

        /// <summary>
        /// A new first frequency invalidates its SPL and ISO results and clears _bRedraw.
        /// </summary>
        private void cbFreq1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.bRecalc)
            {
                int index;
                this._bRedraw = false;
                this.bSPLDataGood[0] = false;
                this.bIsoDataGood[0] = false;
                // In the colour map view the change counts only when rbFreq1 is active and the
                // index differs from iFr0. Otherwise the method returns before DataChanged.
                if (this.rbColMap.Checked)
                {
                    if (!this.rbFreq1.Checked || (this.iFr0 == this.cbFreq1.SelectedIndex))
                    {
                        return;
                    }
                    index = 0;
                    while (index < 3)
                    {
                        this.bCalcIsoGL[index] = false;
                        index++;
                    }
                    this.iFr0 = this.cbFreq1.SelectedIndex;
                    this.StartCalc(true);
                }
                else
                {
                    // Other views drop the colour map results so they are recomputed later, then
                    // rebuild SPL or coverage for the active view.
                    index = 0;
                    while (index < 3)
                    {
                        this.bCalcIsoGL[index] = false;
                        index++;
                    }
                    if (this.rbSPL1.Checked)
                    {
                        this.CalcSPL1();
                    }
                    else if (this.rbISO.Checked)
                    {
                        this.CalcCover();
                    }
                }
                this.DataChanged();
            }
        }

        /// <summary>
        /// Same as the first frequency combo, for slot 1 with rbFreq2.
        /// </summary>
        private void cbFreq2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.bRecalc)
            {
                int index;
                this._bRedraw = false;
                this.bSPLDataGood[1] = false;
                this.bIsoDataGood[1] = false;
                if (this.rbColMap.Checked)
                {
                    if (!this.rbFreq2.Checked || (this.iFr0 == this.cbFreq2.SelectedIndex))
                    {
                        return;
                    }
                    index = 0;
                    while (index < 3)
                    {
                        this.bCalcIsoGL[index] = false;
                        index++;
                    }
                    this.iFr0 = this.cbFreq2.SelectedIndex;
                    this.StartCalc(true);
                }
                else
                {
                    index = 0;
                    while (index < 3)
                    {
                        this.bCalcIsoGL[index] = false;
                        index++;
                    }
                    if (this.rbSPL1.Checked)
                    {
                        this.CalcSPL1();
                    }
                    else if (this.rbISO.Checked)
                    {
                        this.CalcCover();
                    }
                }
                this.DataChanged();
            }
        }

        /// <summary>
        /// Same as the first frequency combo, for slot 2 with rbFreq3.
        /// </summary>
        private void cbFreq3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.bRecalc)
            {
                int index;
                this._bRedraw = false;
                this.bSPLDataGood[2] = false;
                this.bIsoDataGood[2] = false;
                if (this.rbColMap.Checked)
                {
                    if (!this.rbFreq3.Checked || (this.iFr0 == this.cbFreq3.SelectedIndex))
                    {
                        return;
                    }
                    index = 0;
                    while (index < 3)
                    {
                        this.bCalcIsoGL[index] = false;
                        index++;
                    }
                    this.iFr0 = this.cbFreq3.SelectedIndex;
                    this.StartCalc(true);
                }
                else
                {
                    index = 0;
                    while (index < 3)
                    {
                        this.bCalcIsoGL[index] = false;
                        index++;
                    }
                    if (this.rbSPL1.Checked)
                    {
                        this.CalcSPL1();
                    }
                    else if (this.rbISO.Checked)
                    {
                        this.CalcCover();
                    }
                }
                this.DataChanged();
            }
        }

        /// <summary>
        /// Same as the first frequency combo, for slot 3 with rbFreq4.
        /// </summary>
        private void cbFreq4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.bRecalc)
            {
                int index;
                this._bRedraw = false;
                this.bSPLDataGood[3] = false;
                this.bIsoDataGood[3] = false;
                if (this.rbColMap.Checked)
                {
                    if (!this.rbFreq4.Checked || (this.iFr0 == this.cbFreq4.SelectedIndex))
                    {
                        return;
                    }
                    index = 0;
                    while (index < 3)
                    {
                        this.bCalcIsoGL[index] = false;
                        index++;
                    }
                    this.iFr0 = this.cbFreq4.SelectedIndex;
                    this.StartCalc(true);
                }
                else
                {
                    index = 0;
                    while (index < 3)
                    {
                        this.bCalcIsoGL[index] = false;
                        index++;
                    }
                    if (this.rbSPL1.Checked)
                    {
                        this.CalcSPL1();
                    }
                    else if (this.rbISO.Checked)
                    {
                        this.CalcCover();
                    }
                }
                this.DataChanged();
            }
        }

        /// <summary>
        /// Turns a click in the room view into a selection. The click is mapped to model
        /// coordinates and tested against each used plane. A left click on a marker picks it for
        /// moving, a right click on a plane opens the plane and marker menu, and a right click
        /// elsewhere opens the planes menu.
        /// </summary>
        private void panelRoom_MouseDown(object sender, MouseEventArgs e)
        {
            int plane;
            int planesInUse;
            float clickX;
            float clickY;
            // XYCoords writes the model position of the click into mX0 and mY0.
            this.XYCoords(e.X, e.Y, out this.mX0, out this.mY0);
            plane = 0;
            // Slots are checked in order and the first flag found decides. bCntrPl copies that
            // plane's ends into PlX1, PlY1, PlX2 and PlY2 and returns; bFrPl or bRrPl returns at
            // once.
            while (plane < 4)
            {
                if (this.bCntrPl[plane])
                {
                    this.PlX1 = this.PlaneCoords[plane, 0];
                    this.PlY1 = this.PlaneCoords[plane, 2];
                    this.PlX2 = this.PlaneCoords[plane, 1];
                    this.PlY2 = this.PlaneCoords[plane, 3];
                    return;
                }
                if (this.bFrPl[plane] || this.bRrPl[plane])
                {
                    return;
                }
                plane++;
            }
            // The hit tolerance is _rw / 100, for example 0.5 for an _rw of 50, scaled by M2Ft
            // when _nUnits is 2.
            float tolerance = this._rw / 100f;
            if (this._nUnits == 2)
            {
                tolerance *= this.M2Ft;
            }
            // nNmove stays -1, meaning no marker is picked, unless a left click finds one.
            this.nNmove = -1;
            planesInUse = 0;
            plane = 0;
            while (plane < 4)
            {
                if (this.bDrawPL[plane])
                {
                    planesInUse++;
                }
                plane++;
            }
            for (plane = 0; plane < 4; plane++)
            {
                float dy;
                if (!this.bDrawPL[plane])
                {
                    continue;
                }
                // Without UnitsFeet, the click is multiplied by M2Ft to match the scale of
                // PlaneCoords, the inverse of the division used for display.
                if (this.UnitsFeet)
                {
                    clickX = this.mX0;
                    clickY = this.mY0;
                }
                else
                {
                    clickX = this.mX0 * this.M2Ft;
                    clickY = this.mY0 * this.M2Ft;
                }
                // Planes farther than the tolerance from the click are skipped. The first plane
                // within it handles the click, and each branch below returns.
                if (this.PntToSegmentDistance(clickX, clickY, this.PlaneCoords[plane, 0], this.PlaneCoords[plane, 2], this.PlaneCoords[plane, 1], this.PlaneCoords[plane, 3]) >= tolerance)
                {
                    continue;
                }
                // The click is projected onto the plane's line as mXw0, mYw0. A vertical plane
                // fixes x. A signed slope above 1 keeps the click's y and solves x with GetXcoord.
                // Any other slope, including steep falling ones, keeps x and solves y with
                // GetYcoord.
                this.mXw0 = clickX;
                if (this.PlaneCoords[plane, 0] == this.PlaneCoords[plane, 1])
                {
                    this.mXw0 = this.PlaneCoords[plane, 0];
                    this.mYw0 = clickY;
                }
                else if (((this.PlaneCoords[plane, 2] - this.PlaneCoords[plane, 3]) / (this.PlaneCoords[plane, 0] - this.PlaneCoords[plane, 1])) > 1f)
                {
                    this.mYw0 = clickY;
                    this.mXw0 = this.GetXcoord(plane, clickY);
                }
                else
                {
                    this.mYw0 = this.GetYcoord(plane, clickX);
                }
                int index;
                int markersInUse;
                if (e.Button != MouseButtons.Right)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        // A marker's position is its plane's first end plus its offsets _mXw and
                        // _mYw. The first marker within tolerance of the projected point is
                        // picked.
                        for (index = 0; index < 6; index++)
                        {
                            if (this._bFR[index])
                            {
                                float dx = (this._mXw[index] + this.PlaneCoords[this.nNumPlane[index], 0]) - this.mXw0;
                                dy = (this._mYw[index] + this.PlaneCoords[this.nNumPlane[index], 2]) - this.mYw0;
                                if (((float)Math.Sqrt((double)((dx * dx) + (dy * dy)))) < tolerance)
                                {
                                    this.nNmove = index;
                                    this.nSelPlane = this.nNumPlane[index];
                                    // PlaneAng is the plane's normal, atan(slope) + pi/2, and a
                                    // vertical plane gets pi. Example: a level plane gives atan(0)
                                    // + pi/2 = pi/2.
                                    if (this.PlaneCoords[this.nSelPlane, 1] == this.PlaneCoords[this.nSelPlane, 0])
                                    {
                                        this.PlaneAng = Math.PI;
                                    }
                                    else
                                    {
                                        this.PlaneAng = Math.Atan((double)((this.PlaneCoords[this.nSelPlane, 3] - this.PlaneCoords[this.nSelPlane, 2]) / (this.PlaneCoords[this.nSelPlane, 1] - this.PlaneCoords[this.nSelPlane, 0]))) + 1.5707963267948966;
                                    }
                                    return;
                                }
                            }
                        }
                    }
                    // A left click on a plane away from every marker, or a middle click, does
                    // nothing further.
                    return;
                }
                // Right click: nNrem records the first marker within tolerance of the click, or -1
                // when there is none.
                bool hitMarker = false;
                this.nNrem = -1;
                for (index = 0; index < 6; index++)
                {
                    if (this._bFR[index])
                    {
                        float dx = (this._mXw[index] + this.PlaneCoords[this.nNumPlane[index], 0]) - this.mXw0;
                        dy = (this._mYw[index] + this.PlaneCoords[this.nNumPlane[index], 2]) - this.mYw0;
                        if (((float)Math.Sqrt((double)((dx * dx) + (dy * dy)))) < tolerance)
                        {
                            hitMarker = true;
                            this.nNrem = index;
                            break;
                        }
                    }
                }
                this.nSelPlane = plane;
                markersInUse = 0;
                for (index = 0; index < 6; index++)
                {
                    if (this._bFR[index])
                    {
                        markersInUse++;
                    }
                }
                // Menu item 0 needs a free slot among the six markers, item 5 needs more than one
                // plane, item 4 needs a free plane slot, and item 1 needs a marker under the
                // click.
                this.contMenuFR1.Items[0].Enabled = markersInUse != 6;
                this.contMenuFR1.Items[5].Enabled = planesInUse != 1;
                this.contMenuFR1.Items[4].Enabled = planesInUse != 4;
                this.contMenuFR1.Items[1].Enabled = hitMarker;
                this.contMenuFR1.Show(this.panelRoom, e.Location);
                return;
            }
            // A right click away from every plane opens the planes menu. Item 0 is disabled when
            // all four slots are used, and the last item needs at least one box.
            if (e.Button == MouseButtons.Right)
            {
                if (planesInUse == 4)
                {
                    this.contMenuPlanes.Items[0].Enabled = false;
                }
                int lastItem = this.contMenuPlanes.Items.Count - 1;
                this.contMenuPlanes.Items[lastItem].Enabled = this._nBoxNum != 0;
                this.contMenuPlanes.Show(this.panelRoom, e.Location);
            }
        }
    }
}
