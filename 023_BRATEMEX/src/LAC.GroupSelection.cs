/*
 * Handles the LAC form's box type menus, master delay entry, frequency response marker, box
 * grouping, type picker lists and the SA1 angle scroll bars. Label clicks build a selection in
 * bGrNum, with bold fonts and the anchor _n1ST tracking it. Adding a group turns that selection
 * into a new colGroups entry of 1-based box numbers and colors its members. A right-click on a
 * grouped label or group panel stores the found group in _nGr, which removing a group then uses.
 * The lbBox and lbBoxA pickers act on the box in _boxN, which cbBox_MouseClick sets. Changes call
 * DataChanged or Recalculate and raise MasterDelReset, GroupsReset or ArrayAngleReset for
 * subscribers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices.ComTypes;
using System.ServiceModel.Configuration;
using System.ServiceModel;
using System.Linq;

namespace BRATEMEX
{
    /// <summary>
    /// <see cref="LAC"/>Class
    /// </summary>
    public partial class LAC : Form
    {
        #region Private handlers
        /// <summary>
        /// Handler for ItemClicked Event.
        /// </summary>
        /// <param name="sender"><see cref="ToolStripItem"/></param>
        /// <param name="e"><see cref="ToolStripItemClickedEventArgs"/></param>
        private void STtoolStripMenuItem_Click(object sender, EventArgs e)
        {
            
            // The clicked item reaches the combo box its menu was opened on through the owning
            // ContextMenuStrip's SourceControl. If any link in that chain is missing, the handler
            // returns without changing anything.
            ToolStripItem itemTSMI = sender as ToolStripItem;
            if (itemTSMI == null) { return; }
            ContextMenuStrip menuCMS = itemTSMI.Owner as ContextMenuStrip;
            if (menuCMS == null) { return; }
            Control ctrlCMS = menuCMS.SourceControl;
            if (ctrlCMS == null) { return; }
            // The combo's Tag holds its box index into cbBoxArr, cbBoxArrA, _dataTM and
            // nPreset87Num. The cast throws if Tag is not a boxed int.
            int i1 = (int)ctrlCMS.Tag;
            // A box whose nPreset87Num entry is 2 is left as it is by this menu item.
            if (nPreset87Num[i1] == 2) { return; }
            // The selected index is used both to look up the type name in strBoxTypes and as the
            // position of the entry to replace. It must therefore name an existing item.
            int i = ((ComboBox)ctrlCMS).SelectedIndex;

            string text;
            // _bDspSplSt chooses the suffix added to the type name: StrST when it is set, StrLT
            // when it is not.
            if (_bDspSplSt)
            {
                text = strBoxTypes[i] + StrST;
            }
            else
            {
                text = strBoxTypes[i] + StrLT;
            }
            
            // The entry is replaced by removing it and inserting the new text at the same
            // position, in both combo arrays, so both tabs show the same text. The index is
            // selected again afterwards because removing the selected item clears the selection.
            cbBoxArr[i1].Items.RemoveAt(i);
            cbBoxArrA[i1].Items.RemoveAt(i);
            cbBoxArr[i1].Items.Insert(i, text);
            cbBoxArrA[i1].Items.Insert(i, text);
            cbBoxArr[i1].SelectedIndex = i;
            cbBoxArrA[i1].SelectedIndex = i;

            // Every other box of the same BoxTypes gets its own selected entry rewritten the same
            // way. The clicked box matches too, so it is written a second time with the same text.
            BoxTypes bt = _dataTM[i1];
            for (int j = 0; j < _nBoxNum; j++)
            {
                // Boxes whose preset value is 2 are skipped here as well.
                if (nPreset87Num[j] == 2) { continue; }
                
                
                if (_dataTM[j] == bt)
                {
                    // Each matching box's index is read from its cbBoxArrA combo, and that index
                    // is used for both of its combos.
                    i = cbBoxArrA[j].SelectedIndex;
                    if (_bDspSplSt)
                    {
                        text = strBoxTypes[i] + StrST;
                    }
                    else
                    {
                        text = strBoxTypes[i] + StrLT;
                    }
                    cbBoxArr[j].Items.RemoveAt(i);
                    cbBoxArrA[j].Items.RemoveAt(i);
                    cbBoxArr[j].Items.Insert(i, text);
                    cbBoxArrA[j].Items.Insert(i, text);
                    cbBoxArr[j].SelectedIndex = i;
                    cbBoxArrA[j].SelectedIndex = i;
                }
            }

        }

        /// <summary>
        /// handler for ItemClicked Event
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">ItemClickedEventArgs</param>
        private void v5ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The source combo is found through the same chain as in the ST handler, with nested
            // checks in place of early returns.
            ToolStripItem itemTSMI = sender as ToolStripItem;
            if (itemTSMI != null)
            {
                ContextMenuStrip menuCMS = itemTSMI.Owner as ContextMenuStrip;
                if (menuCMS != null)
                {
                    Control ctrlCMS = menuCMS.SourceControl;
                    if (ctrlCMS != null)
                    {
                        // This handler does not check nPreset87Num for the clicked box.
                        int i1 = (int)ctrlCMS.Tag;
                        int i = ((ComboBox)ctrlCMS).SelectedIndex;

                        // The StrV5 suffix is used whatever _bDspSplSt holds.
                        string text = strBoxTypes[i] + StrV5;
                        cbBoxArr[i1].Items.RemoveAt(i);
                        cbBoxArrA[i1].Items.RemoveAt(i);
                        cbBoxArr[i1].Items.Insert(i, text);
                        cbBoxArrA[i1].Items.Insert(i, text);
                        cbBoxArr[i1].SelectedIndex = i;
                        cbBoxArrA[i1].SelectedIndex = i;

                        // During propagation this loop skips boxes whose preset value is 3, where
                        // the ST handler skips 2.
                        BoxTypes bt = _dataTM[i1];
                        for (int j = 0; j < _nBoxNum; j++)
                        {
                            if (nPreset87Num[j] == 3) { continue; }
                            if (_dataTM[j] == bt)
                            {
                                i = cbBoxArrA[j].SelectedIndex;
                                text = strBoxTypes[i] + StrV5;
                                cbBoxArr[j].Items.RemoveAt(i);
                                cbBoxArrA[j].Items.RemoveAt(i);
                                cbBoxArr[j].Items.Insert(i, text);
                                cbBoxArrA[j].Items.Insert(i, text);
                                cbBoxArr[j].SelectedIndex = i;
                                cbBoxArrA[j].SelectedIndex = i;

                                
                            }
                        }
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// Handler for Opening contMenu87Presets event.
        /// </summary>
        /// <param name="sender"><see cref="ContextMenuStrip"/></param>
        /// <param name="e"><see cref="CancelEventArgs"/></param>
        private void contMenu87Presets_Opening(object sender, CancelEventArgs e)
        {
            // Opening the preset menu closes whichever type picker list is showing, together with
            // its cntMenu, and gives focus to the menu. Each of the two pickers is checked on its
            // own.
            if (lbBoxA.Visible)
            {
                lbBoxA.Enabled = false;
                lbBoxA.Visible = false;
                if (cntMenuA.Visible)
                {
                    cntMenuA.Enabled = false;
                    cntMenuA.Visible = false;
                }
                ((ContextMenuStrip)sender).Focus();
            }
            if (lbBox.Visible)
            {
                lbBox.Enabled = false;
                lbBox.Visible = false;
                if (cntMenu.Visible)
                {
                    cntMenu.Enabled = false;
                    cntMenu.Visible = false;
                }
                ((ContextMenuStrip)sender).Focus();
            }

        }

        #region SA1 handlers

        #region MasterDel
        /// <summary>
        /// Handler for KeyPress event for tbMasterDel.
        /// </summary>
        /// <param name="sender"><see cref="TextBox"/></param>
        /// <param name="e"><see cref="KeyPressEventArgs"/></param>
        private void tbMasterDel_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter commits the text the same way leaving the box does. Handled marks the key as
            // processed so the TextBox does not act on the carriage return itself.
            if (e.KeyChar == '\r')
            {
                tbMasterDel_Leave(sender, new EventArgs());
                e.Handled = true;
            }
        }
        /// <summary>
        /// Handler for Leave event for tbMasterDel.
        /// </summary>
        /// <param name="sender"><see cref="TextBox"/></param>
        /// <param name="e"><see cref="EventArgs"/></param>
        private void tbMasterDel_Leave(object sender, EventArgs e)
        {
            // Every occurrence of _ngs is replaced with chBad before parsing, so input typed with
            // that character is parsed as if chBad had been typed.
            strBuf = tbMasterDel.Text;
            if (strBuf.Contains(_ngs))
            {
                strBuf = strBuf.Replace(_ngs, chBad);
            }
            // Empty text sets the delay to zero and returns at once, without reformatting the box,
            // calling DataChanged or raising MasterDelReset.
            if (strBuf == String.Empty)
            {
                MasterDel = 0.0f;
                return;
            }
            float fBuf;

            // On a parse failure the exception text is shown, MasterDel keeps its old value, and
            // the box is focused with its text selected so it can be retyped.
            try
            { 
                fBuf = float.Parse(strBuf); 
            }
            catch (Exception e2)
            {
                MessageBox.Show("Wrong input data. Reason: " + e2.Message, "ERROR",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbMasterDel.Focus();
                tbMasterDel.SelectAll(); return;
            }
            // When the value is unchanged the handler returns before reformatting, so neither
            // DataChanged nor MasterDelReset runs.
            if (MasterDel == fBuf) { return; }
            // A negative value is rejected the same way as unparsable text, and MasterDel is left
            // unchanged.
            if (fBuf < 0)
            {
                MessageBox.Show("Delay value can not be negative", "ERROR",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbMasterDel.Focus(); tbMasterDel.SelectAll(); return;
            }
            MasterDel = fBuf;
            // Zero is shown as "0"; any other value uses the Form03 format string, so the text box
            // shows the normalized form of what was typed.
            tbMasterDel.Text = MasterDel.ToString(MasterDel == 0.0f ? "0" : Form03);
            DataChanged();
            // Subscribers are notified only after DataChanged has run.
            if (MasterDelReset != null)
            {
                MasterDelReset(this, new EventArgs());
            }
        }
        /// <summary>
        /// Handler for Scroll event for vsbMasterDel.
        /// </summary>
        /// <param name="sender"><see cref="VScrollBar"/></param>
        /// <param name="e"><see cref="ScrollEventArgs"/></param>
        private void vsbMasterDel_Scroll(object sender, ScrollEventArgs e)
        {
            // EndScroll comes after each scroll action. Returning here stops that one event from
            // raising MasterDelReset again.
            if (e.Type == ScrollEventType.EndScroll)
            {
                return;
            }
            // On this vertical bar, SmallDecrement raises the delay by DelStep and SmallIncrement
            // lowers it, with no upper bound. For example, with DelStep 0.1, a delay of 0.05
            // lowered gives -0.05, which is clamped to 0.
            if (e.Type == ScrollEventType.SmallDecrement)
            {
                MasterDel += DelStep;
                tbMasterDel.Text = MasterDel.ToString(MasterDel == 0.0f ? "0" : Form03);
                DataChanged();
            }
            else if (e.Type == ScrollEventType.SmallIncrement)
            {
                MasterDel -= DelStep;
                if (MasterDel < 0.0f)
                {
                    MasterDel = 0.0f;
                }
                tbMasterDel.Text = MasterDel.ToString(MasterDel == 0.0f ? "0" : Form03);
                DataChanged();
            }
            // This is reached for every scroll type except EndScroll, including large steps and
            // thumb moves that changed nothing above.
            if (MasterDelReset != null)
            {
                MasterDelReset(this, new EventArgs());
            }
        }
        #endregion
        /// <summary>
        /// Handler for Leave event for tbPF <see cref="TextBox"/>.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e"><see cref="EventArgs"/></param>
        private void tbPF_Leave(object sender, EventArgs e)
        {
            // TryParse stores 0 in _pushF when the text does not parse, and the text box keeps the
            // text as typed.
            float.TryParse(tbPF.Text, out _pushF);
            // The recalculated values are shown by refreshing panelTextA right after Recalculate.
            Recalculate(); panelTextA.Refresh();
        }
        /// <summary>
        /// Handler for KeyPress event for tbPF <see cref="TextBox"/>.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e"><see cref="KeyPressEventArgs"/></param>
        private void tbPF_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter commits the push value the same way leaving the box does.
            if (e.KeyChar == '\r')
            {
                tbPF_Leave(sender, new EventArgs());
                e.Handled = true;
            }
        }
        #endregion
        #region Freq Response handlers
        /// <summary>
        /// Handler for MouseDown event on panFR <see cref="Control"/>.
        /// </summary>
        /// <param name="sender"><see cref="object"/></param>
        /// <param name="e"><see cref="MouseEventArgs"/></param>
        private void panFR_MouseDown(object sender, MouseEventArgs e)
        {
            // A right-click moves the marker to the click and picks the nearest visible curve. The
            // first item of contMenuFrResp is enabled only if at least one curve is shown.
            if (e.Button == MouseButtons.Right)
            {
                // Xmark is set before GetMarkFreq runs, and the level lookups that follow read
                // _levFR at Nmark.
                Xmark = e.X;
                bool bFlag = false;
                GetMarkFreq();
                // The plot height is split into 40 level units, and the click's pixel Y is turned
                // into a level counted down from PmaxFR. Example: Yh 400 gives yDelta 10, and e.Y
                // 150 gives PmaxFR - 15. The division is a float division because yDelta is a
                // float.
                float yDelta = Yh / 40;
                float curPosYLev = PmaxFR - e.Y / yDelta;
                // Only a curve strictly less than 40 units from the click can be picked. If none
                // is that close, NumCurve keeps its previous value.
                float fBuf0 = 40;
                // Up to six curves are checked, and _bFR marks which ones take part.
                for (int i = 0; i < 6; i++)
                {
                    if (!_bFR[i])
                    {
                        continue;
                    }
                    bFlag = true;
                    if (fBuf0 > Math.Abs(curPosYLev - _levFR[i, Nmark]))
                    {
                        fBuf0 = Math.Abs(curPosYLev - _levFR[i, Nmark]);
                        NumCurve = i;
                    }
                }
                contMenuFrResp.Items[0].Enabled = bFlag;
            }
            else if (e.Button == MouseButtons.Left)
            {
                // A left click moves the marker and picks the nearest curve only while bShowMarker
                // is set. It updates panFRtxt and leaves the context menu alone.
                if (bShowMarker)
                {
                    Xmark = e.X;
                    GetMarkFreq();
                    float yDelta = Yh / 40;
                    float curPosYLev = PmaxFR - e.Y / yDelta;
                    float fBuf0 = 40;
                    for (int i = 0; i < 6; i++)
                    {
                        if (!_bFR[i])
                        {
                            continue;
                        }
                        if (fBuf0 > Math.Abs(curPosYLev - _levFR[i, Nmark]))
                        {
                            fBuf0 = Math.Abs(curPosYLev - _levFR[i, Nmark]);
                            NumCurve = i;
                        }
                    }
                    panFRtxt.Refresh();
                }
            }
        }
        /// <summary>
        /// Handler for MouseMove event on panFR <see cref="Control"/>.
        /// </summary>
        /// <param name="sender"><see cref="object"/></param>
        /// <param name="e"><see cref="MouseEventArgs"/></param>
        private void panFR_MouseMove(object sender, MouseEventArgs e)
        {
            // Only a drag with the left button held moves the marker. Dragging does not pick a
            // different curve.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            if (bShowMarker)
            {
                Xmark = e.X;
                GetMarkFreq();
                panFRtxt.Refresh();
            }
        }
        #endregion
        #region Label Handlers for Grouping
        #region MouseClick
        /// <summary>
        /// Handler for MouseClick event for lblBoxA <see cref="Label"/>.
        /// </summary>
        /// <param name="sender"><see cref="Label"/></param>
        /// <param name="e"><see cref="MouseEventArgs"/></param>
        private void lblBoxA_MouseClick(object sender, MouseEventArgs e)
        {
            // The label's Tag holds its box index. No range check is made here, while the shared
            // handler still checks bTM_IsGroupingFixed.
            Label lbl = (Label)sender;
            int n = (int)lbl.Tag;
            lblBox_MouseClick(n, lblBoxA_Arr, e);
        }
        /// <summary>
        /// Handler for MouseClick event for lblBoxM.
        /// </summary>
        /// <param name="sender"><see cref="Label"/></param>
        /// <param name="e"><see cref="MouseEventArgs"/></param>
        private void lblBoxM_MouseClick(object sender, MouseEventArgs e)
        {
            // Grouping is locked while bTM_IsGroupingFixed is set.
            if (bTM_IsGroupingFixed)
            {
                return;
            }
            Label lbl = (Label)sender;
            int n = (int)lbl.Tag;
            // Labels whose index is not below the current box count are ignored.
            if (n >= _nBoxNum)
            {
                return;
            }
            lblBox_MouseClick(n, lblBoxM_Arr, e);
        }
        /// <summary>
        /// Handler for MouseClick event for lblBox.
        /// </summary>
        /// <param name="n">int</param>
        /// <param name="lblArr">Label[]</param>
        /// <param name="e"><see cref="MouseEventArgs"/></param>
        private void lblBox_MouseClick(int n, Label[] lblArr, MouseEventArgs e)
        {
            // A box counts as selected when bGrNum[n] is true and its label is bold; both are kept
            // in step. _n1ST is the anchor used for Shift ranges, and -1 means no anchor.
            if (bTM_IsGroupingFixed)
            {
                return;
            }
            if (e.Button == MouseButtons.Left)
            {
                // ModifierKeys is compared for equality, so only Ctrl alone matches here.
                // Ctrl+Shift matches none of the branches, and the click does nothing.
                if (Control.ModifierKeys == Keys.Control)
                {
                    // Ctrl toggles one box. Selecting sets the anchor only when none exists yet.
                    // Deselecting leaves the anchor where it is, even if it is this box.
                    if (lblArr[n].Font.Style == FontStyle.Bold)
                    {
                        lblArr[n].Font = new Font(lblArr[n].Font,
                            FontStyle.Regular);
                        bGrNum[n] = false;
                    }
                    else
                    {
                        lblArr[n].Font = new Font(lblArr[n].Font,
                            FontStyle.Bold);
                        bGrNum[n] = true;
                        if (_n1ST == -1)
                        {
                            _n1ST = n;
                        }
                    }
                }
                else if (Control.ModifierKeys == Keys.Shift)
                {
                    // A Shift-click with no anchor selects just this box and makes it the anchor.
                    if (_n1ST == -1)
                    {
                        _n1ST = n;
                        lblArr[n].Font =
                            new Font(lblArr[n].Font, FontStyle.Bold);
                        bGrNum[n] = true;
                        return;
                    }
                    // Above the anchor, the boxes from anchor+1 to n are selected and all others
                    // are cleared, except the anchor, which stays as it was. Example: anchor 2, n
                    // 5 selects 3 to 5 and clears 0, 1 and 6 onward.
                    if (n > _n1ST)
                    {
                        for (int i = _n1ST + 1; i <= n; i++)
                        {
                            // The break stops the range at the last box so the label array is not
                            // read past the box count.
                            if (i == _nBoxNum)
                            {
                                break;
                            }
                            lblArr[i].Font =
                                new Font(lblArr[i].Font, FontStyle.Bold);
                            bGrNum[i] = true;

                        }
                        if (_nBoxNum > n + 1)
                        {
                            for (int i = n + 1; i < _nBoxNum; i++)
                            {
                                if (lblArr[i].Font.Style == FontStyle.Bold)
                                {
                                    lblArr[i].Font =
                                        new Font(lblArr[i].Font, FontStyle.Regular);
                                    bGrNum[i] = false;
                                }
                            }
                        }
                        if (_n1ST > 0)
                        {
                            for (int i = _n1ST - 1; i >= 0; i--)
                            {
                                if (lblArr[i].Font.Style == FontStyle.Bold)
                                {
                                    lblArr[i].Font =
                                        new Font(lblArr[i].Font, FontStyle.Regular);
                                    bGrNum[i] = false;
                                }
                            }
                        }
                    }
                    else if (n < _n1ST)
                    {
                        // Below the anchor, the boxes from n to anchor-1 are selected and the
                        // boxes above the anchor and below n are cleared, again leaving the anchor
                        // alone. Example: anchor 5, n 2 selects 2, 3 and 4. Shift-clicking the
                        // anchor itself changes nothing.
                        for (int i = n; i < _n1ST; i++)
                        {
                            if (i == _nBoxNum)
                            {
                                break;
                            }
                            lblArr[i].Font =
                                new Font(lblArr[i].Font, FontStyle.Bold);
                            bGrNum[i] = true;
                        }
                        if (_nBoxNum > _n1ST + 1)
                        {
                            for (int i = _n1ST + 1; i < _nBoxNum; i++)
                            {
                                if (lblArr[i].Font.Style == FontStyle.Bold)
                                {
                                    lblArr[i].Font =
                                    new Font(lblArr[i].Font, FontStyle.Regular);
                                    bGrNum[i] = false;
                                }
                            }
                        }
                        if (n > 0)
                        {
                            for (int i = n - 1; i >= 0; i--)
                            {
                                if (lblArr[i].Font.Style == FontStyle.Bold)
                                {
                                    lblArr[i].Font =
                                        new Font(lblArr[i].Font, FontStyle.Regular);
                                    bGrNum[i] = false;
                                }
                            }
                        }
                    }
                }
                else if (Control.ModifierKeys == Keys.None)
                {
                    // A plain click clears every bold label and selection flag, then selects only
                    // the clicked box and makes it the anchor.
                    for (int i = 0; i < _nBoxNum; i++)
                    {
                        if (lblArr[i].Font.Style == FontStyle.Bold)
                        {
                            lblArr[i].Font =
                                new Font(lblArr[i].Font, FontStyle.Regular);
                        }
                    }
                    // Exactly 24 selection flags are cleared whatever the box count, so bGrNum
                    // must hold at least 24 entries.
                    for (int i = 0; i < 24; i++)
                    {
                        bGrNum[i] = false;
                    }

                    // The range check keeps a click on a label beyond the box count from selecting
                    // anything, so the selection simply stays empty.
                    if (n < _nBoxNum)
                    {
                        lblArr[n].Font =
                            new Font(lblArr[n].Font, FontStyle.Bold);
                        _n1ST = n;
                        bGrNum[n] = true;
                    }
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                // A right-click on a selected label opens the group menu. The first item (add) is
                // enabled only when at least two labels are bold, the second (remove) is disabled
                // and the third is enabled. Bold fonts are counted here, not bGrNum flags.
                if (lblArr[n].Font.Style == FontStyle.Bold)
                {
                    int nIndex = 0;
                    for (int i = 0; i < _nBoxNum; i++)
                    {
                        if (lblArr[i].Font.Style == FontStyle.Bold)
                        {
                            nIndex++;
                        }
                    }
                    contMenuGroup.Items[0].Enabled = nIndex >= 2;
                    contMenuGroup.Items[1].Enabled = false;
                    contMenuGroup.Items[2].Enabled = true;
                    contMenuGroup.Show(lblArr[n],e.Location);
                }
                else
                {
                    // A right-click on an unselected label looks for the group holding this box.
                    // Groups store 1-based numbers, hence the -1. The first match wins and is kept
                    // in _nGr for the remove handler. If no group holds the box, no menu opens.
                    _nGr = -1;
                    if (colGroups.Count > 0)
                    {
                        for (int i = 0; i < colGroups.Count; i++)
                        {
                            for (int j = 0; j < colGroups[i].Count; j++)
                            {
                                if (n == colGroups[i][j] - 1)
                                {
                                    _nGr = i; break;
                                }
                            }
                            if (_nGr != -1) { break; }
                        }
                        if (_nGr != -1)
                        {
                            contMenuGroup.Items[0].Enabled = false;
                            contMenuGroup.Items[1].Enabled = true;
                            contMenuGroup.Items[2].Enabled = false;
                            contMenuGroup.Show(lblArr[n],e.Location);
                        }
                        
                        
                    }
                    
                }
            }
        }
        #endregion

        /// <summary>
        /// Handler for Click event for addGroupToolStripMenuItem  
        /// ToolStripMenuItem.
        /// </summary>
        /// <param name="sender"><see cref="ToolStripMenuItem"/></param>
        /// <param name="e"><see cref="EventArgs"/></param>
        private void addGroupToolStripMenuItem_Click(object sender,
            EventArgs e)
        {
            // Adding a group always drops the Shift anchor, even if the group is then refused.
            _n1ST = -1;
            int i;
            BoxTypes bt = BoxTypes.None;
            bool bFlag = true;
            // All selected boxes must share one BoxTypes. While bt is still None, the next
            // selected box's type is taken, so a box of type None does not fix the group's type.
            for (i = 0; i < _nBoxNum; i++)
            {
                if (bGrNum[i])
                {
                    if (bt == BoxTypes.None)
                    {
                        bt = _dataTM[i];
                    }
                    else if (bt != _dataTM[i])
                    {
                        bFlag = false; break;
                    }
                }
            }
            // When types differ, the handler returns with the selection flags and bold labels left
            // as they were.
            if (!bFlag)
            {
                MessageBox.Show("Cannot group unlike boxes", "ERROR",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The new group is appended at the end, and its index is colGroups.Count - 1. If no
            // flag is set, the group added is empty.
            colGroups.Add(new Collection<int>());
            int nIndex = colGroups.Count - 1;
            for (i = 0; i < _nBoxNum; i++)
            {
                if (bGrNum[i])
                {
                    // Box numbers are stored 1-based, so box index 0 is stored as 1.
                    colGroups[nIndex].Add(i + 1);

                    // Group colors cycle through eight ClrLines entries by group index, so group
                    // index 8 reuses the color of index 0. Indexes 0 and 7 also get white text on
                    // the EQ button.
                    int c0 = nIndex % 8;
                    btnBoxEQ_Arr[i].BackColor = ClrLines[c0];
                    if (c0 == 0 || c0 == 7)
                    {
                        btnBoxEQ_Arr[i].ForeColor = Color.White;
                    }

                    // Each member's label on the array tab is reset to its box number and drawn in
                    // the group color.
                    lblBoxA_Arr[i].Text = (i + 1).ToString();
                    lblBoxA_Arr[i].ForeColor = ClrLines[c0];

                }
            }
            // Only the label row of the current tab is un-bolded, and CheckGroup runs only on the
            // mapping tab. Bold labels on the other tab stay bold even though every flag is
            // cleared below.
            if (tabCntrMain.SelectedTab == tabMapping)
            {
                for (i = 0; i < _nBoxNum; i++)
                {
                    if (lblBoxM_Arr[i].Font.Style == FontStyle.Bold)
                    {
                        lblBoxM_Arr[i].Font =
                            new Font(lblBoxM_Arr[i].Font, FontStyle.Regular);
                    }
                }
                CheckGroup(nIndex, bUseGroupMsgs);
            }
            else
            {
                for (i = 0; i < _nBoxNum; i++)
                {
                    if (lblBoxA_Arr[i].Font.Style == FontStyle.Bold)
                    {
                        lblBoxA_Arr[i].Font =
                            new Font(lblBoxA_Arr[i].Font, FontStyle.Regular);
                    }
                }
            }
            // Every selection flag is cleared so the next selection starts empty. GroupsReset is
            // raised only after the new group is in place.
            for (i = 0; i < _nBoxNum; i++)
            {
                bGrNum[i] = false;
            }
            if (GroupsReset != null)
            {
                GroupsReset(this, new EventArgs());
            }

        }

        /// <summary>
        /// Handler for Click event for removeGroupToolStripMenuItem  
        /// ToolStripMenuItem.
        /// </summary>
        /// <param name="sender"><see cref="ToolStripMenuItem"/></param>
        /// <param name="e"><see cref="EventArgs"/></param>
        private void removeGroupToolStripMenuItem_Click(object sender,
            EventArgs e)
        {
            // _nGr holds the group found by the last right-click on an unselected grouped label or
            // a group panel. -1 means that click found no group.
            if (_nGr == -1)
            {
                return;
            }
            for (int i = 0; i < colGroups[_nGr].Count; i++)
            { 
                // The stored 1-based box number is turned back into an array index.
                int c0 = colGroups[_nGr][i] - 1;
                // Each member's EQ button and array label go back to the system default colors and
                // the box number as text.
                btnBoxEQ_Arr[c0].BackColor = SystemColors.Control;
                btnBoxEQ_Arr[c0].ForeColor = SystemColors.ControlText;

                lblBoxA_Arr[c0].Text = (c0 + 1).ToString();
                lblBoxA_Arr[c0].ForeColor = SystemColors.ControlText;
                lblBoxA_Arr[c0].BackColor = SystemColors.Control;

            }
            // Removing the group moves every later group down one index. Their buttons and labels
            // keep the colors they were given when they were added.
            colGroups.RemoveAt(_nGr);
            if (GroupsReset != null)
            {
                GroupsReset(this, new EventArgs());
            }
        }

        /// <summary>
        /// Handler for Click event for clearSelectionToolStripMenuItem  
        /// ToolStripMenuItem.
        /// </summary>
        /// <param name="sender"><see cref="ToolStripMenuItem"/></param>
        /// <param name="e"><see cref="EventArgs"/></param>
        private void clearSelectionToolStripMenuItem_Click(object sender,
            EventArgs e)
        {
            // The bold font and bGrNum are both reset here.
            if (tabCntrMain.SelectedTab == tabMapping)
            {
                // The Shift anchor _n1ST is not reset here, so a later Shift-click still measures
                // its range from the old anchor.
                for (int i = 0; i < _nBoxNum; i++)
                {
                    if (lblBoxM_Arr[i].Font.Style == FontStyle.Bold)
                    {
                        lblBoxM_Arr[i].Font =
                            new Font(lblBoxM_Arr[i].Font, FontStyle.Regular);
                    }
                }
            }
            else
            {
                for (int i = 0; i < _nBoxNum; i++)
                {
                    if (lblBoxA_Arr[i].Font.Style == FontStyle.Bold)
                    {
                        lblBoxA_Arr[i].Font =
                            new Font(lblBoxA_Arr[i].Font, FontStyle.Regular);
                    }
                }
            }
            for (int i = 0; i < _nBoxNum; i++)
            {
                bGrNum[i] = false;
            }
        }
        #endregion
        /// <summary>
        /// Handler for MouseClick event on panelGroupM <see cref="Control"/>.
        /// </summary>
        /// <param name="sender"><see cref="object"/></param>
        /// <param name="e"><see cref="MouseEventArgs"/></param>
        private void panelGroupM_MouseClick(object sender, MouseEventArgs e)
        {
            // The second label is passed first, so the spacing computed in PanelGroupMouseClick
            // comes out positive when labels run downward.
            PanelGroupMouseClick(e, lblBoxM2, lblBoxM1);
        }

        /// <summary>
        /// Handler for MouseClick event on panelGroup <see cref="Control"/>.
        /// </summary>
        /// <param name="sender"><see cref="object"/></param>
        /// <param name="e"><see cref="MouseEventArgs"/></param>
        private void panelGroup_MouseClick(object sender, MouseEventArgs e)
        {
            PanelGroupMouseClick(e, lblBoxA2, lblBoxA1);
        }

        /// <summary>
        /// Common MouseClick event handler for both panelGroupM and panelGroup 
        /// panels.
        /// </summary>
        /// <param name="e"><see cref="MouseEventArgs"/></param>
        /// <param name="lbl1"><see cref="Label"/></param>
        /// <param name="lbl2"><see cref="Label"/></param>
        void PanelGroupMouseClick(MouseEventArgs e, Label lbl1, Label lbl2)
        {
            if (e.Button != MouseButtons.Right) { return; }
            if (bTM_IsGroupingFixed) { return; }
            // The row pitch is the vertical distance between the two labels, and the clicked box
            // number is Y / pitch + 1, which is 1-based like colGroups. Example: pitch 20 and Y 45
            // give 45 / 20 = 2, then 3. The labels must sit at different heights, because equal Y
            // values would divide by zero.
            int annoyingPixels = lbl1.Location.Y - lbl2.Location.Y;
            int nBoxNum = e.Location.Y / annoyingPixels + 1;

            // _nGr is reset before the search, so with no groups it stays -1 and a later remove
            // does nothing.
            _nGr = -1;
            if (colGroups.Count <= 0) { return; }
            for (int i = 0; i < colGroups.Count; i++)
            {
                for (int j = 0; j < colGroups[i].Count; j++)
                {
                    if (nBoxNum == colGroups[i][j])
                    {
                        _nGr = i; break;
                    }
                }
                if (_nGr != -1) { break; }
            }
            if (_nGr == -1) { return; }
            // Only the remove item is enabled, and the menu is placed at the click location
            // relative to panelGroup.
            contMenuGroup.Items[0].Enabled = false;
            contMenuGroup.Items[1].Enabled = true;
            contMenuGroup.Items[2].Enabled = false;

            contMenuGroup.Show(panelGroup,e.Location);
        }

        #region Types handlers

        #region lbBox
        /// <summary>
        /// MouseMove handler for lbBox <see cref="Control"/>.
        /// </summary>
        /// <param name="sender"><see cref="object"/></param>
        /// <param name="e"><see cref="MouseEventArgs"/></param>
        private void lbBox_MouseMove(object sender, MouseEventArgs e)
        {
            // Hovering highlights the item under the pointer: Y divided by ItemHeight. Example:
            // ItemHeight 16 and Y 40 select item 2.
            int tmp0 = e.Y / lbBox.ItemHeight;
            lbBox.SelectedIndex = tmp0;
        }
        /// <summary>
        /// MouseClick handler for lbBox <see cref="Control"/>.
        /// </summary>
        /// <param name="sender"><see cref="object"/></param>
        /// <param name="e"><see cref="MouseEventArgs"/></param>
        private void lbBox_MouseClick(object sender, MouseEventArgs e)
        {
            // _boxN is the box whose combo opened the picker, as set by cbBox_MouseClick.
            int n = _boxN;
            // In a Flown cluster one type name cannot be chosen. The click is ignored and the
            // picker stays open.
            if (_clusterType == ClusterType.Flown && (string)lbBox.SelectedItem == "VTX G28")
            { return; }
            string btStr = (string)lbBox.SelectedItem;
            // In a GSoE cluster every box after the first is limited to the three listed type
            // names, while box 0 may take any type. A refused click leaves the picker open.
            if (_clusterType == ClusterType.GSoE && n > 0 &&
                !(btStr == "VTX S28" || btStr == "VT4880" || btStr == "VT4880A"))
            {
                return;
            }
            // The type is stored in _dataTM before the combo's index is set. Picker item positions
            // must match the combo's item positions for the two to agree.
            _dataTM[n] = GetBT(btStr);
            cbBoxArr[n].SelectedIndex = lbBox.SelectedIndex;

            // Focus goes back to the combo before the picker is hidden, so the picker's Leave
            // handler sees the combo as focused and leaves the list alone.
            cbBoxArr[n].Focus();
            lbBox.Enabled = false;
            lbBox.Visible = false;
            if (cntMenu.Visible)
            {
                cntMenu.Enabled = false;
                cntMenu.Visible = false;
            }
        }
        #endregion

        #region lbBoxA
        /// <summary>
        /// MouseClick handler for lbBoxA <see cref="Control"/>.
        /// </summary>
        /// <param name="sender"><see cref="object"/></param>
        /// <param name="e"><see cref="MouseEventArgs"/></param>
        private void lbBoxA_MouseClick(object sender, MouseEventArgs e)
        {
            // The mapping-tab picker follows the same rules, but it updates cbBoxArrA and closes
            // cntMenuA.
            int n = _boxN;
            if (_clusterType == ClusterType.Flown && (string)lbBoxA.SelectedItem == "VTX G28")
            { return; }
            string btStr = (string)lbBoxA.SelectedItem;
            if (_clusterType == ClusterType.GSoE && n > 0 &&
                !(btStr == "VTX S28" || btStr == "VT4880" || btStr == "VT4880A"))
            {
                return;
            }
            _dataTM[n] = GetBT(btStr);
            cbBoxArrA[n].SelectedIndex = lbBoxA.SelectedIndex;

            cbBoxArrA[n].Focus();
            lbBoxA.Enabled = false;
            lbBoxA.Visible = false;
            if (cntMenuA.Visible)
            {
                cntMenuA.Enabled = false;
                cntMenuA.Visible = false;
            }
        }
        /// <summary>
        /// MouseMove handler for lbBoxA <see cref="Control"/>.
        /// </summary>
        /// <param name="sender"><see cref="object"/></param>
        /// <param name="e"><see cref="MouseEventArgs"/></param>
        private void lbBoxA_MouseMove(object sender, MouseEventArgs e)
        {
            int tmp0 = e.Y / lbBoxA.ItemHeight;
            lbBoxA.SelectedIndex = tmp0;
        }
        #endregion

        #region KeyDown
        /// <summary>
        /// Handler for KeyPress event for lbBoxA <see cref="Control"/>.
        /// </summary>
        /// <param name="sender"><see cref="object"/></param>
        /// <param name="e"><see cref="KeyPressEventArgs"/></param>
        private void lbBoxA_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Key code 27 is Escape, which closes the picker without changing the type and returns
            // focus to the box's combo.
            if (e.KeyChar != 27) { return; }
            int n = _boxN;
            lbBoxA.Enabled = false;
            lbBoxA.Visible = false;
            if (cntMenuA.Visible)
            {
                cntMenuA.Enabled = false;
                cntMenuA.Visible = false;
            }
            cbBoxArrA[n].Focus();
        }
        /// <summary>
        /// Handler for KeyPress event for lbBox <see cref="Control"/>.
        /// </summary>
        /// <param name="sender"><see cref="object"/></param>
        /// <param name="e"><see cref="KeyPressEventArgs"/></param>
        private void lbBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Escape closes the array-tab picker the same way, leaving the box's type unchanged.
            if (e.KeyChar != 27) { return; }
            int n = _boxN;
            lbBox.Enabled = false;
            lbBox.Visible = false;
            if (cntMenu.Visible)
            {
                cntMenu.Enabled = false;
                cntMenu.Visible = false;
            }
            cbBoxArr[n].Focus();
        }
        #endregion

        #region Paint handlers
        /// <summary>
        /// Paint Handler for panelGroup <see cref="Control"/>.
        /// </summary>
        /// <param name="sender"><see cref="object"/></param>
        /// <param name="e"><see cref="PaintEventArgs"/></param>
        private void panelGroup_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Paint Handler for panelGroupM <see cref="Control"/>.
        /// </summary>
        /// <param name="sender"><see cref="object"/></param>
        /// <param name="e"><see cref="PaintEventArgs"/></param>
        private void panelGroupM_Paint(object sender, PaintEventArgs e)
        {
            
        }
        #endregion

        #region Leave handlers
        /// <summary>
        /// Handler for Leave event for lbBox <see cref="Control"/>.
        /// </summary>
        /// <param name="sender"><see cref="object"/></param>
        /// <param name="e"><see cref="EventArgs"/></param>
        private void lbBox_Leave(object sender, EventArgs e)
        {
            // If focus has moved to the box's own combo, the picker stays open so the combo's
            // click handler can decide whether to close it. Any other focus change hides it.
            int n = _boxN;
            if (cbBoxArr[n].Focused) { return; }

            lbBox.Enabled = false;
            lbBox.Visible = false;
            if (cntMenu.Visible)
            {
                cntMenu.Enabled = false;
                cntMenu.Visible = false;
            }
        }

        /// <summary>
        /// Handler for Leave event for lbBoxA <see cref="Control"/>.
        /// </summary>
        /// <param name="sender"><see cref="object"/></param>
        /// <param name="e"><see cref="EventArgs"/></param>
        private void lbBoxA_Leave(object sender, EventArgs e)
        {
            // As with lbBox, the picker stays open when focus went to the box's own combo in
            // cbBoxArrA.
            int n = _boxN;
            if (cbBoxArrA[n].Focused) { return; }

            lbBoxA.Enabled = false;
            lbBoxA.Visible = false;
            if (cntMenuA.Visible)
            {
                cntMenuA.Enabled = false;
                cntMenuA.Visible = false;
            }
        }
        #endregion

        #region MouseClick handlers
        /// <summary>
        /// Handler for MouseClick on tabMapping <see cref="TabPage"/>.
        /// </summary>
        /// <param name="sender"><see cref="TabPage"/></param>
        /// <param name="e"><see cref="MouseEventArgs"/></param>
        private void tabMapping_MouseClick(object sender, MouseEventArgs e)
        {
            // A click on an empty part of the tab closes the picker only if it holds focus. The
            // combo is focused first so the picker's Leave handler does not act on it.
            if (lbBoxA.ContainsFocus)
            {
                int n = _boxN;
                cbBoxArrA[n].Focus();

                lbBoxA.Enabled = false;
                lbBoxA.Visible = false;
                if (cntMenuA.Visible)
                {
                    cntMenuA.Enabled = false;
                    cntMenuA.Visible = false;
                }
            }
        }
        /// <summary>
        /// Handler for MouseClick on tabArrayConf <see cref="TabPage"/>.
        /// </summary>
        /// <param name="sender"><see cref="TabPage"/></param>
        /// <param name="e"><see cref="MouseEventArgs"/></param>
        private void tabArrayConf_MouseClick(object sender, MouseEventArgs e)
        {
            // The array-tab picker is closed the same way, focusing the combo before hiding the
            // list.
            if (lbBox.ContainsFocus)
            {
                int n = _boxN;
                cbBoxArr[n].Focus();

                lbBox.Enabled = false;
                lbBox.Visible = false;
                if (cntMenu.Visible)
                {
                    cntMenu.Enabled = false;
                    cntMenu.Visible = false;
                }
            }
        }
        #endregion

        #region Scroll handler for SA1

        /// <summary>
        /// Scroll handler for hsbSA1 <see cref="HScrollBar"/>.
        /// </summary>
        /// <param name="sender"><see cref="HScrollBar"/></param>
        /// <param name="e"><see cref="ScrollEventArgs"/></param>
        private void hsbSA1_Scroll(object sender, ScrollEventArgs e)
        {
            // A scroll closes any open picker and moves focus to the scroll bar. DataChanged runs
            // before the limit checks, so it runs even when SA1 is already at a limit.
            if (lbBox.Visible)
            {
                lbBox.Enabled = false;
                lbBox.Visible = false;
                if (cntMenu.Visible)
                {
                    cntMenu.Enabled = false;
                    cntMenu.Visible = false;
                }
                ((HScrollBar)sender).Focus();
            }
            DataChanged();
            // Each small step moves SA1 by 0.1 within -90 to 90, with a clamp. Example: 89.95 +
            // 0.1 is clamped to 90. Other scroll types leave SA1 unchanged but still refresh
            // everything below.
            if (e.Type == ScrollEventType.SmallIncrement)
            {
                if (SA1 == 90.0f) { return; }                
                SA1 = Math.Min(SA1 + 0.1f, 90.0f);
            }
            else if (e.Type == ScrollEventType.SmallDecrement)
            {
                if (SA1 == -90.0f) { return; }
                SA1 = Math.Max(SA1 - 0.1f, -90.0f);
            }
            // Both text boxes get the same text. sbSA1 maps -90 to 90 onto 0 to 360 in half-degree
            // steps, and the cast truncates toward zero. Example: SA1 10.3 gives 20.6, then 20,
            // then 200; SA1 -10.3 gives -20, then 160.
            tbSA1.Text = SA1.ToString(Form01);
            tbSA1A.Text = tbSA1.Text;
            sbSA1.Value = (int)(SA1 * 2) + 180;

            // For a GroundStack cluster, CalcSA1 runs between two BoxesInit calls so the boxes are
            // rebuilt with the recalculated angle.
            BoxesInit();
            if (_clusterType == ClusterType.GroundStack)
            {
                CalcSA1();
                BoxesInit();
            }
            // The first box's angle label, when it exists, mirrors the array angle text.
            if (lblBoxAngles[0] != null)
            {
                lblBoxAngles[0].Text = tbSA1.Text;

            }
            Recalculate(); panelTextA.Refresh();
            panelTopFrame.Refresh();
            // ArrayAngleReset is raised only when the form was opened by StrPM and no project is
            // being opened.
            if (LAC_OpensBy == StrPM && !_bOpenProj && ArrayAngleReset != null)
            {
                ArrayAngleReset(this, new EventArgs());
            }
        }
        /// <summary>
        /// Scroll handler for hsbSA1A <see cref="HScrollBar"/>.
        /// </summary>
        /// <param name="sender"><see cref="HScrollBar"/></param>
        /// <param name="e"><see cref="ScrollEventArgs"/></param>
        private void hsbSA1A_Scroll(object sender, ScrollEventArgs e)
        {
            if (lbBoxA.Visible)
            {
                lbBoxA.Enabled = false;
                lbBoxA.Visible = false;
                if (cntMenuA.Visible)
                {
                    cntMenuA.Enabled = false;
                    cntMenuA.Visible = false;
                }
                ((HScrollBar)sender).Focus();
            }

            // In a GroundStack cluster this bar only closes the picker and changes nothing else.
            if (_clusterType == ClusterType.GroundStack) { return; }

            if (e.Type == ScrollEventType.SmallIncrement)
            {
                if (SA1 == 90.0f) { return; }
                SA1 = Math.Min(SA1 + 0.1f, 90.0f);
            }
            else if (e.Type == ScrollEventType.SmallDecrement)
            {
                if (SA1 == -90.0f) { return; }
                SA1 = Math.Max(SA1 - 0.1f, -90.0f);
            }
            tbSA1A.Text = SA1.ToString(Form01);
            tbSA1.Text = tbSA1A.Text;
            sbSA1.Value = (int)(SA1 * 2) + 180;

            BoxesInit();
            if (_clusterType == ClusterType.GroundStack)
            {
                CalcSA1();
                BoxesInit();
            }
            // Unlike the array-tab bar, this one recalculates the boxes and marks the four iso and
            // SPL data slots as stale. It then restarts the acoustic calculation and refreshes
            // panFRtxt.
            CalcBoxes();
            for (int j = 0; j < 4; j++) { bIsoDataGood[j] = false; bSPLDataGood[j] = false; }
            DataChanged();
            if (lblBoxAngles[0] != null)
            {
                lblBoxAngles[0].Text = tbSA1.Text;
            }
            Recalculate(); AcousticRestart(); panFRtxt.Refresh();
            if (LAC_OpensBy == StrPM && !_bOpenProj && ArrayAngleReset != null)
            {
                ArrayAngleReset(this, new EventArgs());
            }
            
        }

        #endregion

        /// <summary>
        /// The click handler for cbBox <see cref="ComboBox"/>.
        /// </summary>
        /// <param name="sender"><see cref="ComboBox"/></param>
        /// <param name="e"><see cref="MouseEventArgs"/></param>
        private void cbBox_MouseClick(object sender, MouseEventArgs e)
        {
            // The combo's Tag holds its box index. A negative index, or one not below the box
            // count, is ignored, and _boxN is left unchanged.
            ComboBox cb = (ComboBox)sender;
            int n = (int)cb.Tag;
            if (n >= _nBoxNum)
            {
                return;
            }
            if (n < 0)
            {
                return;
            }
            // _boxN tells the picker handlers which box's combo and type to update.
            _boxN = n;

            int selInd = cb.SelectedIndex;
            // close dropped down box if this cb is dropped down
            if (cbBoxArr[n].DroppedDown)
            {
                cbBoxArr[n].DroppedDown = false;
            }
            // A box keeps its own entry; only a box after the first with no entry yet takes the
            // previous box's type and entry text, so a new box starts as a copy of the one above it.
            if (n == 0 || selInd >= 0)
            {
                cb.SelectedIndex = selInd;
            }
            else
            {
                // The new box takes the previous box's index, and the entry at that index is
                // overwritten with the previous combo's text, so a suffix such as StrST carries
                // over. _dataTM is not updated here.
                cb.SelectedIndex = cbBoxArr[n - 1].SelectedIndex;
                cb.Items[cb.SelectedIndex] = cbBoxArr[n - 1].Items[cb.SelectedIndex];
            }
            // A click toggles the picker. If it is visible, it is hidden; otherwise CheckLB gets
            // lbBox and this combo. lbBox is used whichever tab the combo belongs to.
            if (lbBox.Visible)
            {
                lbBox.Enabled = false;
                lbBox.Visible = false;
                if (cntMenu.Visible)
                {
                    cntMenu.Enabled = false;
                    cntMenu.Visible = false;
                    return;
                }
            }
            else
            {
                CheckLB(lbBox,cb);
            }
        }
        #endregion
    }
}
