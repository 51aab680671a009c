/*
 * Handles user edits on the array layout form: front and rear suspension points, total box count,
 * reversed extension-bar frames, single-point hanging, cable weight, the array splay angle SA1 and
 * per-box splay angles. Each handler validates or clamps its input and stores the result in shared
 * form state, such as FrontRigPoint, RearRigPoint, RiggingTop/RiggingBot, CableWeight, SA1 and
 * SA_Arr. It then calls the form's recalculation, DataChanged and panel refresh routines. Several
 * handlers check bRecalc and skip redraws when it is false. Paired text boxes, with and without
 * the A suffix, are kept in step, and pressing Enter in them goes through the same Leave handlers.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace BRATEMEX
{
    public partial class LAC : Form
    {
        #region Event Handlers

        /// <summary>
        /// The front combo index maps to a 1-based FrontRigPoint, so index 0 is point 1. Only flown
        /// clusters use suspension points. Re-selecting the point already stored returns at once,
        /// before any check or recalculation.
        /// </summary>
        private void cbFrontPoint_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_clusterType != ClusterType.Flown) return;
            if (FrontRigPoint == cbFrontPoint.SelectedIndex + 1) return;

            // With two points on an AF, SF, V25_AF_I or V25_AF top frame and no bottom frame, the
            // front index must be at least 3 below the rear index. Example: with rear index 7 the
            // front may be at most 4, so picking 5 shows the warning and moves the front back to
            // 4.
            if (rbSinglePointNo.Checked)
            {
                if (RiggingTop == Rigging.AF || RiggingTop == Rigging.SF ||
                    RiggingTop == Rigging.VTX_V25_AF_I || RiggingTop == Rigging.VTX_V25_AF)
                {
                    if (RiggingBot == Rigging.No_Frame && cbRearPoint.SelectedIndex != -1 &&
                        cbFrontPoint.SelectedIndex > cbRearPoint.SelectedIndex - 3)
                    {
                        MessageBox.Show("Suspension points must be 4 holes apart!", "WRONG FRONT ATTACH POINT",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // If the rear index is below 3 the front cannot move back, so the rear is
                        // pushed forward to front + 3 instead. RearRigPoint is then stored with
                        // offset 2, the rear handler's default shift for these four frames.
                        if (cbRearPoint.SelectedIndex - 3 >= 0)
                        {
                            cbFrontPoint.SelectedIndex = cbRearPoint.SelectedIndex - 3;
                        }
                        else
                        {
                            cbRearPoint.SelectedIndex = cbFrontPoint.SelectedIndex + 3;
                            RearRigPoint = cbRearPoint.SelectedIndex + 2;
                        }
                    }
                }
            }

            // FrontRigPoint is stored only after the spacing check, so it holds the corrected
            // index. Recalculate always runs, but the redraws and DataChanged are skipped while
            // bRecalc is false.
            FrontRigPoint = cbFrontPoint.SelectedIndex + 1;
            Recalculate();
            if (!bRecalc) return;
            panelTextA.Refresh();
            panelTopFrame.Refresh();
            DataChanged();
        }

        /// <summary>
        /// The rear combo index becomes RearRigPoint by adding a shift that depends on the top
        /// frame. The extension-bar frames listed use their own offsets and every other frame uses
        /// 2. Example: VTX_V20_AF_EXT_REAR at index 5 gives RearRigPoint 17.
        /// </summary>
        private void cbRearPoint_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_clusterType != ClusterType.Flown) return;

            int shift;
            if (RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT || RiggingTop == Rigging.VTX_V25_AF_2_EXT_FRONT ||
                RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT_REAR) shift = 3;
            else if (RiggingTop == Rigging.VTX_V25_AF_EXT_REAR || RiggingTop == Rigging.VTX_V25_AF_2_EXT_REAR) shift = 10;
            else if (RiggingTop == Rigging.VTX_V20_AF_EXT_FRONT || RiggingTop == Rigging.VTX_V20_AF_2_EXT_FRONT) shift = 4;
            else if (RiggingTop == Rigging.VTX_V20_AF_EXT_REAR || RiggingTop == Rigging.VTX_V20_AF_2_EXT_REAR) shift = 12;
            else if (RiggingTop == Rigging.VTX_V20_FT_EXT_FRONT || RiggingTop == Rigging.VTX_V20_FT_2_EXT_FRONT) shift = 3;
            else if (RiggingTop == Rigging.VTX_V20_FT_EXT_REAR || RiggingTop == Rigging.VTX_V20_FT_2_EXT_REAR) shift = 7;
            else shift = 2;

            // The shift is worked out before this test because the comparison is in rig-point
            // units, not combo indices.
            if (RearRigPoint == cbRearPoint.SelectedIndex + shift) return;

            // This is the front handler's spacing rule seen from the rear: the rear index must be
            // at least front index + 3. Example: with the front at 2, picking rear 4 moves the
            // rear to 5, as long as 5 is below the last item index.
            if (rbSinglePointNo.Checked)
            {
                if (RiggingTop == Rigging.AF || RiggingTop == Rigging.SF ||
                    RiggingTop == Rigging.VTX_V25_AF_I || RiggingTop == Rigging.VTX_V25_AF)
                {
                    if (RiggingBot == Rigging.No_Frame && cbFrontPoint.SelectedIndex != -1 &&
                        cbRearPoint.SelectedIndex < cbFrontPoint.SelectedIndex + 3)
                    {
                        MessageBox.Show("Suspension points must be 4 holes apart!", "WRONG FRONT ATTACH POINT",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // When front + 3 would reach the last item, the rear stays and the front
                        // is pulled back to rear − 3. FrontRigPoint is updated with its own offset
                        // of 1.
                        if (cbFrontPoint.SelectedIndex + 3 < cbRearPoint.Items.Count - 1)
                        {
                            cbRearPoint.SelectedIndex = cbFrontPoint.SelectedIndex + 3;
                        }
                        else
                        {
                            cbFrontPoint.SelectedIndex = cbRearPoint.SelectedIndex - 3;
                            FrontRigPoint = cbFrontPoint.SelectedIndex + 1;
                        }
                    }
                }
            }

            // RearRigPoint always uses the shift for the current top frame, so the same combo
            // index gives different rig points on different frames. DataChanged and the redraws
            // need bRecalc set.
            RearRigPoint = cbRearPoint.SelectedIndex + shift;
            Recalculate();

            if (!bRecalc) return;

            DataChanged();
            panelTextA.Refresh();
            panelTopFrame.Refresh();
        }

        /// <summary>
        /// Applies the total box count typed into tbBoxNum. A parse failure leaves the stored count
        /// alone and returns focus to the box with its text selected, so the user must correct it.
        /// </summary>
        private void tbBoxNum_Leave(object sender, EventArgs e)
        {
            // The current count is captured first so that Cancel on the range prompt can restore
            // it.
            int nBoxNumOld = _nBoxNum;
            int i;
            try
            {
                i = int.Parse(tbBoxNum.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Wrong input data. Reason: " + ex.Message, "ERROR", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                tbBoxNum.Focus();
                tbBoxNum.SelectAll();
                return;
            }

            // The lowest accepted count is 0 when the form was opened by StrPM and 1 otherwise.
            // The highest is 24.
            int n1 = 1;
            if (LAC_OpensBy == StrPM) n1 = 0;
            // Retry sends the user back to the box without applying anything. Cancel writes the
            // previous _nBoxNum back into the box and carries on with that value.
            if (i < n1 || i > 24)
            {
                if (MessageBox.Show("You can only use 1 to 24 total boxes!", "WRONG NUMBER OF BOXES!",
                    MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry)
                {
                    tbBoxNum.Focus();
                    tbBoxNum.SelectAll();
                    return;
                }
                tbBoxNum.Text = nBoxNumOld.ToString();
                i = nBoxNumOld;
            }

            // Ground stacks get a tighter cap after the range check. It is 4 for SF or VTX_V25_AF
            // bottom frames, 8 when the first box is VTX_G28, and 6 otherwise. The clamped value
            // is written back to the box.
            if (_clusterType == ClusterType.GroundStack)
            {
                if (RiggingBot == Rigging.SF)
                {
                    if (i > 4)
                    {
                        MessageBox.Show("Sorry, 4 boxes is the maximum for SF ground stack.", "ERROR",
                                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        i = 4;
                        tbBoxNum.Text = i.ToString();
                    }
                }
                else if (RiggingBot == Rigging.VTX_V25_AF)
                {
                    if (i > 4)
                    {
                        MessageBox.Show("Sorry, 4 boxes is the maximum for V25-AF ground stack.", "ERROR",
                                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        i = 4;
                        tbBoxNum.Text = i.ToString();
                    }
                }
                else
                {
                    // Only the first box's type (_dataTM[0]) decides between the 8 and 6 caps.
                    if (_dataTM[0] == BoxTypes.VTX_G28)
                    {
                        if (i > 8)
                        {
                            MessageBox.Show("Sorry, 8 boxes is the maximum for ground stack.", "ERROR", MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning);
                            i = 8;
                            tbBoxNum.Text = i.ToString();
                        }
                    }
                    else
                    {
                        if (i > 6)
                        {
                            MessageBox.Show("Sorry, 6 boxes is the maximum for ground stack.", "ERROR", MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning);
                            i = 6;
                            tbBoxNum.Text = i.ToString();
                        }
                    }
                }
            }

            // NumBoxChange is given the text box, whose text now holds the clamped or restored
            // count. When it returns false, CalcBoxes, DLLInit, CheckSubs and the redraw are all
            // skipped.
            if (!NumBoxChange(tbBoxNum)) return;
            CalcBoxes();
            DLLInit(true);

            CheckSubs();

            panelTopFrame.Refresh();
            DataChanged();
        }

        /// <summary>
        /// Uses the same validation, range prompt and ground-stack caps as tbBoxNum_Leave, applied
        /// to tbBoxNumA. After the count is applied it redraws panFRtxt before CheckSubs, instead
        /// of redrawing panelTopFrame.
        /// </summary>
        private void tbBoxNumA_Leave(object sender, EventArgs e)
        {
            int nBoxNumOld = _nBoxNum;
            int i;
            try
            {
                i = int.Parse(tbBoxNumA.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Wrong input data. Reason: " + ex.Message, "ERROR", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                tbBoxNumA.Focus();
                tbBoxNumA.SelectAll();
                return;
            }

            int n1 = 1;
            if (LAC_OpensBy == StrPM) n1 = 0;
            if (i < n1 || i > 24)
            {
                if (MessageBox.Show("You can only use 1 to 24 total boxes!", "WRONG NUMBER OF BOXES!",
                    MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry)
                {
                    tbBoxNumA.Focus();
                    tbBoxNumA.SelectAll();
                    return;
                }
                // Cancel restores the previous count into this box only; tbBoxNum is not touched
                // here.
                tbBoxNumA.Text = nBoxNumOld.ToString();
                i = nBoxNumOld;
            }

            if (_clusterType == ClusterType.GroundStack)
            {
                if (RiggingBot == Rigging.SF)
                {
                    if (i > 4)
                    {
                        MessageBox.Show("Sorry, 4 boxes is the maximum for SF ground stack.", "ERROR",
                                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        i = 4;
                        tbBoxNumA.Text = i.ToString();
                    }
                }
                else if (RiggingBot == Rigging.VTX_V25_AF)
                {
                    if (i > 4)
                    {
                        MessageBox.Show("Sorry, 4 boxes is the maximum for V25-AF ground stack.", "ERROR",
                                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        i = 4;
                        tbBoxNumA.Text = i.ToString();
                    }
                }
                else
                {
                    if (_dataTM[0] == BoxTypes.VTX_G28)
                    {
                        if (i > 8)
                        {
                            MessageBox.Show("Sorry, 8 boxes is the maximum for ground stack.", "ERROR",
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning);
                            i = 8;
                            tbBoxNumA.Text = i.ToString();
                        }
                    }
                    else
                    {
                        if (i > 6)
                        {
                            MessageBox.Show("Sorry, 6 boxes is the maximum for ground stack.", "ERROR",
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning);
                            i = 6;
                            tbBoxNumA.Text = i.ToString();
                        }
                    }
                }
            }

            if (!NumBoxChange(tbBoxNumA)) return;
            CalcBoxes();
            DLLInit(true);
            panFRtxt.Refresh();

            CheckSubs();
            DataChanged();
        }

        /// <summary>
        /// Does nothing when bRecalc is false. Otherwise it always marks data changed, recalculates
        /// and redraws, whatever the group caption is.
        /// </summary>
        private void rbRevTopFrNo_CheckedChanged(object sender, EventArgs e)
        {
            if (!bRecalc) return;
            // The group caption acts as a mode flag. Only when it equals StrRevExtBar does this
            // choice remap the rigging between front and rear extension-bar variants.
            if (grbRevTopFr.Text == StrRevExtBar)
            {
                if (_clusterType == ClusterType.Flown)
                {
                    // Flown clusters remap RiggingTop from the item chosen in cbFrameTop. The item
                    // is matched against fixed FramesOptions entries, and other items leave
                    // RiggingTop unchanged. When "No" is checked the REAR variant is chosen; for
                    // entry 9 it gives VTX_V25_AF_EXT_FRONT_REAR, otherwise VTX_V25_FT_EXT_FRONT.
                    var rg14 = (cbFrameTop.SelectedItem as string);
                    if (rg14 == FramesOptions[5])
                    {
                        RiggingTop = rbRevTopFrNo.Checked ? Rigging.VTX_V20_AF_EXT_REAR : Rigging.VTX_V20_AF_EXT_FRONT;
                    }
                    else if (rg14 == FramesOptions[6])
                    {
                        RiggingTop = rbRevTopFrNo.Checked ? Rigging.VTX_V20_FT_EXT_REAR : Rigging.VTX_V20_FT_EXT_FRONT;
                    }
                    else if (rg14 == FramesOptions[8])
                    {
                        RiggingTop = rbRevTopFrNo.Checked ? Rigging.VTX_V25_AF_EXT_REAR : Rigging.VTX_V25_AF_EXT_FRONT;
                    }
                    else if (rg14 == FramesOptions[9])
                    {
                        RiggingTop = rbRevTopFrNo.Checked
                                         ? Rigging.VTX_V25_AF_EXT_FRONT_REAR
                                         : Rigging.VTX_V25_FT_EXT_FRONT;
                    }
                    else if (rg14 == FramesOptions[11])
                    {
                        RiggingTop = rbRevTopFrNo.Checked ? Rigging.VTX_V20_AF_2_EXT_REAR : Rigging.VTX_V20_AF_2_EXT_FRONT;
                    }
                    else if (rg14 == FramesOptions[12])
                    {
                        RiggingTop = rbRevTopFrNo.Checked ? Rigging.VTX_V20_FT_2_EXT_REAR : Rigging.VTX_V20_FT_2_EXT_FRONT;
                    }
                    // A VTX_V20_PB_EB bottom is kept only under the V20 AF or FT EXT_REAR tops.
                    // Under any other top it falls back to VTX_V20_PB, and the bottom combo is set
                    // to FramesOptions[13] so both agree.
                    if (RiggingTop != Rigging.VTX_V20_AF_EXT_REAR && RiggingTop != Rigging.VTX_V20_FT_EXT_REAR &&
                        RiggingBot == Rigging.VTX_V20_PB_EB)
                    {
                        RiggingBot = Rigging.VTX_V20_PB;
                        cbFrameBot.SelectedItem = FramesOptions[13];
                    }
                    // In the same way, VTX_V25_PB_EB is kept only under VTX_V25_AF_EXT_REAR.
                    // Otherwise it falls back to VTX_V25_PB, shown as FramesOptions[15].
                    if (RiggingTop != Rigging.VTX_V25_AF_EXT_REAR && RiggingBot == Rigging.VTX_V25_PB_EB)
                    {
                        RiggingBot = Rigging.VTX_V25_PB;
                        cbFrameBot.SelectedItem = FramesOptions[15];
                    }
                }
                else if (_clusterType == ClusterType.GroundStack)
                {
                    // Ground stacks apply the same mapping to RiggingBot, using cbFrameBot's item.
                    // There is no bottom-frame fallback here.
                    var rg14 = (cbFrameBot.SelectedItem as string);
                    if (rg14 == FramesOptions[5])
                    {
                        RiggingBot = rbRevTopFrNo.Checked ? Rigging.VTX_V20_AF_EXT_REAR : Rigging.VTX_V20_AF_EXT_FRONT;
                    }
                    else if (rg14 == FramesOptions[6])
                    {
                        RiggingBot = rbRevTopFrNo.Checked ? Rigging.VTX_V20_FT_EXT_REAR : Rigging.VTX_V20_FT_EXT_FRONT;
                    }
                    else if (rg14 == FramesOptions[8])
                    {
                        RiggingBot = rbRevTopFrNo.Checked ? Rigging.VTX_V25_AF_EXT_REAR : Rigging.VTX_V25_AF_EXT_FRONT;
                    }
                    else if (rg14 == FramesOptions[9])
                    {
                        RiggingBot = rbRevTopFrNo.Checked
                                         ? Rigging.VTX_V25_AF_EXT_FRONT_REAR
                                         : Rigging.VTX_V25_FT_EXT_FRONT;
                    }
                    else if (rg14 == FramesOptions[11])
                    {
                        RiggingBot = rbRevTopFrNo.Checked ? Rigging.VTX_V20_AF_2_EXT_REAR : Rigging.VTX_V20_AF_2_EXT_FRONT;
                    }
                    else if (rg14 == FramesOptions[12])
                    {
                        RiggingBot = rbRevTopFrNo.Checked ? Rigging.VTX_V20_FT_2_EXT_REAR : Rigging.VTX_V20_FT_2_EXT_FRONT;
                    }
                }
                // FrameTypeChanged runs after the rigging fields are set, so it sees the new
                // values. It is skipped when the caption is not StrRevExtBar.
                FrameTypeChanged();
            }
            DataChanged();
            Recalculate();
            panelTopFrame.Refresh();
            panelTextA.Refresh();
        }

        /// <summary>
        /// Selecting two points ("No") enables the front selector and both labels. The rear
        /// selector is enabled only when a bottom frame exists. Single-point hanging disables all
        /// four. Nothing changes while bRecalc is false.
        /// </summary>
        private void rbSinglePointNo_CheckedChanged(object sender, EventArgs e)
        {
            if (!bRecalc) return;
            DataChanged();
            if (rbSinglePointNo.Checked)
            {
                lblFrPnt.Enabled = true;
                lblRrPnt.Enabled = true;
                cbFrontPoint.Enabled = true;
                cbRearPoint.Enabled = (RiggingBot != Rigging.No_Frame);
            }
            else
            {
                lblFrPnt.Enabled = false;
                lblRrPnt.Enabled = false;
                cbFrontPoint.Enabled = false;
                cbRearPoint.Enabled = false;
            }
            Recalculate();
            panelTopFrame.Refresh();
            panelTextA.Refresh();
        }

        /// <summary>
        /// Each small scroll step changes CableWeight by 25 in stored units. SmallDecrement adds
        /// 25; SmallIncrement subtracts 25, with a floor of 0. Other scroll types leave the weight
        /// alone but still go on to the text update and Recalculate.
        /// </summary>
        private void vsbCW_Scroll(object sender, ScrollEventArgs e)
        {
            // An open lbBox list, and cntMenu if shown, are hidden and disabled first. Focus moves
            // to the scroll bar, so scrolling closes any pending in-place edit.
            if (lbBox.Visible)
            {
                lbBox.Enabled = false;
                lbBox.Visible = false;

                if (cntMenu.Visible)
                {
                    cntMenu.Enabled = false;
                    cntMenu.Visible = false;
                }
                (sender as Control).Focus();
            }

            DataChanged();

            if (e.Type == ScrollEventType.SmallDecrement)
            {
                CableWeight += 25.0f;
            }
            else if (e.Type == ScrollEventType.SmallIncrement)
            {
                // At zero, the return skips the text update and Recalculate. DataChanged has
                // already been called by this point.
                if (CableWeight == 0.0f) return;
                CableWeight -= 25.0f;
                if (CableWeight < 0.0f) CableWeight = 0.0f;
            }

            // With _nUnits == 1 the stored weight is shown as is. Otherwise it is divided by
            // kg2lbl. Both are truncated to integers, so 99.9 shows as 99.
            tbCableWeight.Text = (_nUnits == 1 ? ((int)CableWeight).ToString() : ((int)(CableWeight / kg2lbl)).ToString());
            Recalculate();
            panelTextA.Refresh();
        }

        /// <summary>
        /// Reads the array angle SA1 from tbSA1. Any _ngs is replaced by chBad before float.Parse.
        /// A parse error shows a message and returns, leaving SA1 and the box text unchanged.
        /// </summary>
        private void tbSA1_Leave(object sender, EventArgs e)
        {
            strBuf = tbSA1.Text;
            if (strBuf.Contains(_ngs)) strBuf = strBuf.Replace(_ngs, chBad);
            float fval;
            try
            {
                fval = float.Parse(strBuf);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Wrong input data. Reason: " + ex.Message, "ERROR", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            // For flown and GSoE clusters the value is clamped to ±90 and rounded to one decimal,
            // half away from zero. Examples: 12.34 → 123.9 → 123 → 12.3, and −12.36 → −124.1 →
            // −124 → −12.4.
            if (_clusterType == ClusterType.Flown || _clusterType == ClusterType.GSoE)
            {
                if (fval > 90.0f) fval = 90.0f;
                else if (fval < -90.0f) fval = -90.0f;
                else
                {
                    var nf = (fval < 0.0f) ? ((int)(fval * 10.0f - 0.5)) : ((int)(fval * 10.0f + 0.5));
                    fval = nf / 10.0f;
                }
                // Both angle boxes get the formatted value before the equality test. An unchanged
                // angle is therefore still shown normalized, but nothing is recalculated.
                tbSA1.Text = fval.ToString(Form01);
                tbSA1A.Text = tbSA1.Text;
                if (SA1 == fval) return;
                SA1 = fval;
                // The scroll bar position is (angle + 90) truncated to an integer, times 2. So −90
                // → 0, 0 → 180 and 12.3 → 204.
                sbSA1.Value = (((int)(fval + 90.0f)) * 2);
                BoxesInit();
            }
            else
            {
                // Ground stacks do not take SA1 directly. The test relies on the declared order of
                // Rigging: bottom riggings from VTX_V25_FT_REAR onward use SetGSangV25, earlier
                // ones SetGSang, and a false return aborts before DataChanged.
                if (RiggingBot >= Rigging.VTX_V25_FT_REAR)
                {
                    if (!SetGSangV25(fval)) return;
                }
                else
                {
                    if (!SetGSang(fval)) return;
                }

                // CalcSA1 runs between two BoxesInit calls, so the boxes are set up both before
                // and after SA1 is worked out.
                BoxesInit();
                CalcSA1();
                BoxesInit();
            }
            DataChanged();

            CalcBoxes();
            Recalculate();
            panelTextA.Refresh();

            // When opened by StrPM, ArrayAngleReset subscribers are raised last, after
            // recalculation and redraw.
            if (LAC_OpensBy == StrPM)
            {
                if (ArrayAngleReset != null) ArrayAngleReset(this, new EventArgs());
            }
        }

        /// <summary>
        /// Enter commits the angle through the same path as leaving the box. Marking the key
        /// handled stops the text box from processing it.
        /// </summary>
        private void tbSA1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r') return;
            tbSA1_Leave(sender, new EventArgs());
            e.Handled = true;
        }

        private void tbSA1A_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r') return;
            tbSA1A_Leave(sender, new EventArgs());
            e.Handled = true;
        }

        /// <summary>
        /// Mirrors tbSA1_Leave for tbSA1A, with three differences. The equality test uses the raw
        /// parsed value, so it can also end the ground-stack path. An equal value returns before
        /// the text is normalized. Afterwards AcousticRestart runs and panFRtxt is redrawn instead
        /// of panelTextA.
        /// </summary>
        private void tbSA1A_Leave(object sender, EventArgs e)
        {
            strBuf = tbSA1A.Text;
            if (strBuf.Contains(_ngs)) strBuf = strBuf.Replace(_ngs, chBad);
            float fval;
            try
            {
                fval = float.Parse(strBuf);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Wrong input data. Reason: " + ex.Message, "ERROR", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            if (SA1 == fval) return;

            if (_clusterType == ClusterType.Flown || _clusterType == ClusterType.GSoE)
            {
                if (fval > 90.0f) fval = 90.0f;
                else if (fval < -90.0f) fval = -90.0f;
                else
                {
                    // Uses the same ±90 clamp and one-decimal rounding as tbSA1_Leave, so −12.36
                    // becomes −12.4.
                    var nf = (fval < 0.0f) ? ((int)(fval * 10.0f - 0.5)) : ((int)(fval * 10.0f + 0.5));
                    fval = nf / 10.0f;
                }
                tbSA1A.Text = fval.ToString(Form01);
                tbSA1.Text = tbSA1A.Text;
                SA1 = fval;
                // The scroll bar mapping matches tbSA1_Leave: (angle + 90) truncated, times 2.
                sbSA1.Value = (((int)(fval + 90.0f)) * 2);
                BoxesInit();
            }
            else
            {
                if (RiggingBot >= Rigging.VTX_V25_FT_REAR)
                {
                    if (!SetGSangV25(fval)) return;
                }
                else
                {
                    if (!SetGSang(fval)) return;
                }

                BoxesInit();
                CalcSA1();
                BoxesInit();
            }

            CalcBoxes();
            Recalculate();

            DataChanged();
            AcousticRestart();
            panFRtxt.Refresh();

            if (LAC_OpensBy == StrPM)
            {
                if (ArrayAngleReset != null) ArrayAngleReset(this, new EventArgs());
            }
        }

        /// <summary>
        /// Per-box splay angle entry. The sender's Tag holds the box index i into the parallel
        /// arrays tbSA_Arr, tbSA_ArrA, SA_Arr, _dataTM and nAdapter. A box at or beyond _nBoxNum
        /// gets "0" in both views and nothing is stored.
        /// </summary>
        private void tbSA2_Leave(object sender, EventArgs e)
        {
            int i = (int)(sender as TextBox).Tag;

            if (i >= _nBoxNum)
            {
                tbSA_ArrA[i].Text = "0";
                tbSA_Arr[i].Text = "0";
                return;
            }
            // GetSA reads tbSA_Arr[i] into SA_Arr[i]. Its last argument is chosen from the type of
            // box i and, for most types, the previous box _dataTM[i - 1]. A false return aborts
            // before DataChanged and the event. This range test relies on BoxTypes declaration
            // order: every type from Si9_2 to VTXA_SB45 uses 2.
            if (_dataTM[i] >= BoxTypes.Si9_2 && _dataTM[i] <= BoxTypes.VTXA_SB45)
            {
                if (!GetSA(i, tbSA_Arr[i], ref SA_Arr[i], 2)) return;
            }
            else if (_dataTM[i] == BoxTypes.VT4886)
            {
                // A VT4886 box uses 3 after another VT4886, and 6 after VTX_V25, VTX_V25_II or
                // VTX_S28.
                switch (_dataTM[i - 1])
                {
                    case BoxTypes.VT4886:
                        if (!GetSA(i, tbSA_Arr[i], ref SA_Arr[i], 3)) return;
                        break;
                    case BoxTypes.VTX_V25:
                    case BoxTypes.VTX_V25_II:
                    case BoxTypes.VTX_S28:
                        if (!GetSA(i, tbSA_Arr[i], ref SA_Arr[i], 6)) return;
                        break;
                    default:
                        // && binds tighter than ||. So 5 is used when the previous type is at or
                        // before VT4889, or lies between VT4883tp and VT4889tp. Any other previous
                        // type uses 4.
                        if ((int)_dataTM[i - 1] <= (int)BoxTypes.VT4889 || (int)_dataTM[i - 1] >= (int) BoxTypes.VT4883tp &&
                            (int)_dataTM[i - 1] <= (int)BoxTypes.VT4889tp)
                        {
                            if (!GetSA(i, tbSA_Arr[i], ref SA_Arr[i], 5)) return;
                        }
                        else if (!GetSA(i, tbSA_Arr[i], ref SA_Arr[i], 4)) return;
                        break;
                }
            }
            else if (_dataTM[i] == BoxTypes.VT4883)
            {
                // VT4883 calls GetSA only after a VT4886. Otherwise the text is left unparsed and
                // the handler goes straight on to DataChanged and the text copy.
                if (_dataTM[i - 1] == BoxTypes.VT4886)
                {
                    if (!GetSA(i, tbSA_Arr[i], ref SA_Arr[i], 4)) return;
                }
            }
            else if (_dataTM[i] == BoxTypes.VT4886tp || _dataTM[i] == BoxTypes.VTX_V25_II || _dataTM[i] == BoxTypes.VTX_S28)
            {
                // VT4886tp, VTX_V25_II and VTX_S28 use 6 after a VT4886 and 1 after anything else.
                if (_dataTM[i - 1] == BoxTypes.VT4886)
                {
                    if (!GetSA(i, tbSA_Arr[i], ref SA_Arr[i], 6)) return;
                }
                else
                {
                    if (!GetSA(i, tbSA_Arr[i], ref SA_Arr[i], 1)) return;
                }
            }
            else if (_dataTM[i] == BoxTypes.VTX_V25_CS || _dataTM[i] == BoxTypes.VTX_V25_II_CS)
            {
                // The CS variants of V25 always use 9, whatever the previous box is.
                if (!GetSA(i, tbSA_Arr[i], ref SA_Arr[i], 9)) return;
            }
            else if (_dataTM[i] == BoxTypes.VTX_V20)
            {
                // VTX_V20 uses 7 after another V20 and 8 after VTX_S25. The adapter check (10 for
                // V20_DF) is reached only when neither applies. With none of these, no angle is
                // read.
                if (_dataTM[i - 1] == BoxTypes.VTX_V20)
                {
                    if (!GetSA(i, tbSA_Arr[i], ref SA_Arr[i], 7)) return;
                }
                else if (_dataTM[i - 1] == BoxTypes.VTX_S25)
                {
                    if (!GetSA(i, tbSA_Arr[i], ref SA_Arr[i], 8)) return;
                }
                else if (nAdapter[i] == AdapterFrame.V20_DF)
                {
                    if (!GetSA(i, tbSA_Arr[i], ref SA_Arr[i], 10)) return;
                }
            }
            else if (_dataTM[i] == BoxTypes.VTX_S25)
            {
                // VTX_S25 reads an angle only after a VTX_V20, using 8.
                if (_dataTM[i - 1] == BoxTypes.VTX_V20)
                {
                    if (!GetSA(i, tbSA_Arr[i], ref SA_Arr[i], 8)) return;
                }
            }
            else
            {
                // All remaining types take their argument from the previous box alone. It is 2
                // after the Si9_2 family or VTXA_SB45, 5 after VT4886, and 1 otherwise.
                switch (_dataTM[i - 1])
                {
                    case BoxTypes.Si9_2:
                    case BoxTypes.Si9_2_II:
                    case BoxTypes.Si9_2L:
                    case BoxTypes.VTXA_SB45:
                        if (!GetSA(i, tbSA_Arr[i], ref SA_Arr[i], 2)) return;
                        break;
                    case BoxTypes.VT4886:
                        if (!GetSA(i, tbSA_Arr[i], ref SA_Arr[i], 5)) return;
                        break;
                    default:
                        if (!GetSA(i, tbSA_Arr[i], ref SA_Arr[i], 1)) return;
                        break;
                }
            }

            DataChanged();

            // The A view copies tbSA_Arr[i] after GetSA has run, so both boxes show the same text.
            // BoxAngleReset subscribers are then raised after the redraw.
            tbSA_ArrA[i].Text = tbSA_Arr[i].Text;
            panelTextA.Refresh();
            panelTopFrame.Refresh();
            if (BoxAngleReset != null) BoxAngleReset(this, new EventArgs());
        }

        private void tbSA2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r') return;
            tbSA2_Leave(sender, new EventArgs());
            e.Handled = true;
        }

        private void tbSA2A_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r') return;
            tbSA2A_Leave(sender, new EventArgs());
            e.Handled = true;
        }

        /// <summary>
        /// Uses the same type-based choice of GetSA argument as tbSA2_Leave, but reads from
        /// tbSA_ArrA[i]. Any change to that table has to be made in both handlers. Afterwards it
        /// copies the text into tbSA_Arr[i], marks data changed, restarts the acoustic calculation
        /// and redraws panFRtxt.
        /// </summary>
        private void tbSA2A_Leave(object sender, EventArgs e)
        {
            int i = (int)(sender as TextBox).Tag;
            // Boxes beyond the current count are cleared to "0" in both views, exactly as in
            // tbSA2_Leave.
            if (i >= _nBoxNum)
            {
                tbSA_ArrA[i].Text = "0";
                tbSA_Arr[i].Text = "0";
                return;
            }
            if (_dataTM[i] >= BoxTypes.Si9_2 && _dataTM[i] <= BoxTypes.VTXA_SB45)
            {
                if (!GetSA(i, tbSA_ArrA[i], ref SA_Arr[i], 2)) return;
            }
            else if (_dataTM[i] == BoxTypes.VT4886)
            {
                switch (_dataTM[i - 1])
                {
                    case BoxTypes.VT4886:
                        if (!GetSA(i, tbSA_ArrA[i], ref SA_Arr[i], 3)) return;
                        break;
                    case BoxTypes.VTX_V25:
                    case BoxTypes.VTX_V25_II:
                    case BoxTypes.VTX_S28:
                        if (!GetSA(i, tbSA_ArrA[i], ref SA_Arr[i], 6)) return;
                        break;
                    default:
                        if ((int)_dataTM[i - 1] <= (int)BoxTypes.VT4889 || (int)_dataTM[i - 1] >= (int)BoxTypes.VT4883tp &&
                            (int)_dataTM[i - 1] <= (int)BoxTypes.VT4889tp)
                        {
                            if (!GetSA(i, tbSA_ArrA[i], ref SA_Arr[i], 5)) return;
                        }
                        else if (!GetSA(i, tbSA_ArrA[i], ref SA_Arr[i], 4)) return;
                        break;
                }
            }
            else if (_dataTM[i] == BoxTypes.VT4883)
            {
                if (_dataTM[i - 1] == BoxTypes.VT4886)
                {
                    if (!GetSA(i, tbSA_ArrA[i], ref SA_Arr[i], 4)) return;
                }
            }
            else if (_dataTM[i] == BoxTypes.VT4886tp || _dataTM[i] == BoxTypes.VTX_V25_II || _dataTM[i] == BoxTypes.VTX_S28)
            {
                if (_dataTM[i - 1] == BoxTypes.VT4886)
                {
                    if (!GetSA(i, tbSA_ArrA[i], ref SA_Arr[i], 6)) return;
                }
                else
                {
                    if (!GetSA(i, tbSA_ArrA[i], ref SA_Arr[i], 1)) return;
                }
            }
            else if (_dataTM[i] == BoxTypes.VTX_V25_CS || _dataTM[i] == BoxTypes.VTX_V25_II_CS)
            {
                if (!GetSA(i, tbSA_ArrA[i], ref SA_Arr[i], 9)) return;
            }
            else if (_dataTM[i] == BoxTypes.VTX_V20)
            {
                if (_dataTM[i - 1] == BoxTypes.VTX_V20)
                {
                    if (!GetSA(i, tbSA_ArrA[i], ref SA_Arr[i], 7)) return;
                }
                else if (_dataTM[i - 1] == BoxTypes.VTX_S25)
                {
                    if (!GetSA(i, tbSA_ArrA[i], ref SA_Arr[i], 8)) return;
                }
                else if (nAdapter[i] == AdapterFrame.V20_DF)
                {
                    if (!GetSA(i, tbSA_ArrA[i], ref SA_Arr[i], 10)) return;
                }
            }
            else if (_dataTM[i] == BoxTypes.VTX_S25)
            {
                if (_dataTM[i - 1] == BoxTypes.VTX_V20)
                {
                    if (!GetSA(i, tbSA_ArrA[i], ref SA_Arr[i], 8)) return;
                }
            }
            else
            {
                switch (_dataTM[i - 1])
                {
                    case BoxTypes.Si9_2:
                    case BoxTypes.Si9_2_II:
                    case BoxTypes.Si9_2L:
                    case BoxTypes.VTXA_SB45:
                        if (!GetSA(i, tbSA_ArrA[i], ref SA_Arr[i], 2)) return;
                        break;
                    case BoxTypes.VT4886:
                        if (!GetSA(i, tbSA_ArrA[i], ref SA_Arr[i], 5)) return;
                        break;
                    default:
                        if (!GetSA(i, tbSA_ArrA[i], ref SA_Arr[i], 1)) return;
                        break;
                }
            }

            // The copy runs only after GetSA succeeded, or when no angle was read for this box
            // pairing.
            tbSA_Arr[i].Text = tbSA_ArrA[i].Text;
            DataChanged();
            AcousticRestart();
            panFRtxt.Refresh();
            if (BoxAngleReset != null) BoxAngleReset(this, new EventArgs());
        }

        #endregion

        #region Help menu Event Handlers
        /// <summary>
        /// bBusyOP blocks a second entry while the help viewer is opening, and the form is
        /// repainted first. HelpName is appended to the startup folder with no separator added, so
        /// it must carry its own leading one.
        /// </summary>
        private void contentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (bBusyOP) return;
            bBusyOP = true;
            this.Refresh();
            string helpFile = System.Windows.Forms.Application.StartupPath + HelpName;
            Help.ShowHelp(this, helpFile, HelpNavigator.TableOfContents);
            bBusyOP = false;
        }

        /// <summary>
        /// Opens the table of contents like the Contents item, but without the bBusyOP guard or the
        /// repaint.
        /// </summary>
        private void helpToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            string helpFile = System.Windows.Forms.Application.StartupPath + HelpName;
            Help.ShowHelp(this, helpFile, HelpNavigator.TableOfContents);
        }

        /// <summary>
        /// Opens the index page of the same help file.
        /// </summary>
        private void helpIndexToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string helpFile = System.Windows.Forms.Application.StartupPath + HelpName;
            Help.ShowHelpIndex(this, helpFile);
        }

        /// <summary>
        /// Find with an empty keyword opens the help search page.
        /// </summary>
        private void helpSearchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string helpFile = System.Windows.Forms.Application.StartupPath + HelpName;
            Help.ShowHelp(this, helpFile, HelpNavigator.Find, "");
        }

        /// <summary>
        /// The help button opens the same search page as the Search menu item.
        /// </summary>
        private void helpButton_Click(object sender, EventArgs e)
        {
            string helpFile = System.Windows.Forms.Application.StartupPath + HelpName;
            Help.ShowHelp(this, helpFile, HelpNavigator.Find, "");
        }

        #endregion

        /// <summary>
        /// Enter applies the typed count through tbBoxNum_Leave, and the key is marked handled so
        /// the text box does not process it.
        /// </summary>
        private void tbBoxNum_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r') return;
            tbBoxNum_Leave(sender, new EventArgs());
            e.Handled = true;
        }

        /// <summary>
        /// Enter applies the typed count through tbBoxNumA_Leave, with the same validation and
        /// caps.
        /// </summary>
        private void tbBoxNumA_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r') return;
            tbBoxNumA_Leave(sender, new EventArgs());
            e.Handled = true;
        }
    }
}
