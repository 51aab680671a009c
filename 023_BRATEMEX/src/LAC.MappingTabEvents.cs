/*
 * Handles the mapping tab's controls. These cover top and sub crossover choices, each box's EQ
 * editor (a parametric graph window or a slot dialog), drawing of the box list, DSP mode and
 * display radio buttons, the attenuation, delay and polarity grid, frequency-response marker menus
 * and printing. Most handlers call DataChanged, update shared per-box arrays such as Flts,
 * nEqAttFr, GainEQ and _bdat, then call Recalculate or AcousticRestart and repaint panels. The
 * combo and several radio handlers return at once while bRecalc is false. Listener events such as
 * FiltersReset, DSPModeReset and CrossOverReset are raised so other parts of the program can
 * follow these changes.
 */
using EQGraphControl2;
using System;
using System.Data.OleDb;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Printing;

using System.Resources;
using System.Diagnostics.PerformanceData;
using FormsKeyEventArgs = System.Windows.Forms.KeyEventArgs;


namespace BRATEMEX
{
    public partial class LAC : System.Windows.Forms.Form
    {
        //==============================================================================
        #region  Slot Event Handlers/////////////////////////////////////////////////////
        //==============================================================================
        //____________________________________________________________FrequencyResponse____________________________________________________
        private void vsbFreqTop_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            // If the box-type list is open, it and its context menu are hidden and disabled, and
            // focus goes back to the scroll bar before the frequency step is applied.
            if (lbBoxA.Visible)
            {
                lbBoxA.Enabled = false;
                lbBoxA.Visible = false;

                if (cntMenuA.Visible)
                {
                    cntMenuA.Enabled = false;
                    cntMenuA.Visible = false;
                }
                ((VScrollBar)sender).Focus();
            }
            DataChanged();
            // Cleared before the index changes below, because each change raises
            // cbFreqTop_SelectedIndexChanged.
            _bRedraw = false;

            // Direction is inverted against list order: SmallDecrement (the up arrow of a vertical
            // bar) raises the index and SmallIncrement lowers it. In StrLAC mode index 3 is
            // skipped, so 2 goes to 4 and 4 goes back to 2, and the top limit is 13 (12 to 13, 13
            // stays). In other modes the bound is the last item.
            if (e.Type == ScrollEventType.SmallDecrement)
            {
                if (LAC_LastOpensBy == StrLAC)
                {
                    if (cbFreqTop.SelectedIndex == 2)
                    {
                        cbFreqTop.SelectedIndex += 2; return;
                    }
                    if (cbFreqTop.SelectedIndex < 13)
                    {
                        cbFreqTop.SelectedIndex++; return;
                    }
                }
                else if (cbFreqTop.SelectedIndex < cbFreqTop.Items.Count - 1) cbFreqTop.SelectedIndex++;
            }
            else if (e.Type == ScrollEventType.SmallIncrement)
            {
                if (LAC_LastOpensBy == StrLAC)
                {
                    if (cbFreqTop.SelectedIndex == 4)
                    {
                        cbFreqTop.SelectedIndex -= 2; return;
                    }
                    if (cbFreqTop.SelectedIndex > 0)
                    {
                        cbFreqTop.SelectedIndex--; return;
                    }
                }
                else if (cbFreqTop.SelectedIndex > 0) cbFreqTop.SelectedIndex--;
            }
        }


        /// <summary>
        /// While linked, the top combo copies the sub index and its combo and scroll bar are
        /// disabled, so the top crossover follows the sub choice until the box is unchecked.
        /// </summary>
        private void cbLink_CheckedChanged(object sender, EventArgs e)
        {
            DataChanged();
            if (cbLink.Checked)
            {
                cbFreqTop.SelectedIndex = cbFreqSub.SelectedIndex;
                cbFreqTop.Enabled = false;
                vsbFreqTop.Enabled = false;
            }
            else
            {
                cbFreqTop.Enabled = true;
                vsbFreqTop.Enabled = true;
            }


        }

        //____________________________________________________________Box EQ____________________________________________________
        private void btnBoxEQ_Click(object sender, System.EventArgs e)
        {
            // Tag holds the zero-based box index, used as the row into Flts, bEnableAllBtn,
            // nEqAttFr and _nEqSlGroup.
            int nBox = (int)((Button)sender).Tag;

            // Two editors exist: the parametric graph window when bUseParamEQ is set, otherwise
            // the slot dialog DlgEq further down.
            if (bUseParamEQ)
            {
                // While set, eqgraph_UpdateGraph only syncs the enable-all flags and returns.
                // Events raised while the controls are loaded below therefore neither read gains
                // nor restart the calculation.
                _bEQclick = true;
                // The graph window is created once and reused. Handlers are attached only on
                // creation, so reopening it adds no second subscription.
                if (_eqgraph == null || _eqgraph.IsDisposed)
                {
                    _eqgraph = new EQGraphControl2.EQGraphControl(FilterCount, bEnableAllBtn[nBox]) { Owner = this, ShowInTaskbar = false, MinimizeBox = false };
                    _eqgraph.CurveChanged += new EQGraphControl2.EQGraphControl.CurveUpdateEventHandler(eqgraph_CurveChanged);
                    _eqgraph.UpdateGraph += new System.EventHandler(eqgraph_UpdateGraph);
                    _eqgraph.LMouseDown += new System.EventHandler(eqgraph_MouseDown);
                    _eqgraph.CloseOK += new System.EventHandler(eqgraph_CloseOK);
                    _eqgraph.CloseCancel += new System.EventHandler(eqgraph_CloseCancel);
                }
                nDlgEq = nBox;
                try
                {
                    // If every filter of every box still has frequency 1000 and gain 0,
                    // FiltersInit is called. Any differing filter leaves bDefault false; the break
                    // only ends the inner loop.
                    bool bDefault = true;
                    for (int i = 0; i < _nBoxNum; i++)
                    {
                        for (int j = 0; j < FilterCount; j++)
                        {
                            if (Flts[i, j].freq != 1000 || Flts[i, j].gain != 0d)
                            {
                                bDefault = false;
                                break;
                            }
                        }
                    }
                    if (bDefault) FiltersInit();

                    // Loads the chosen box's FilterCount filters into the graph, one per index.
                    for (int j = 0; j < FilterCount; j++)
                    {
                        _eqgraph.updateControls(j, Flts[nBox, j]);
                    }
                    _eqgraph.SetTitle("EQ - Box " + (nBox + 1).ToString());
                    _eqgraph.SetEnableAll(bEnableAllBtn[nBox]);
                    // Only when the window is first shown, every box's filters and enable flag are
                    // copied into Flts0 and bEnableAllBtn0. Switching boxes while it is open keeps
                    // the earlier copy.
                    if (!_eqgraph.Visible)
                    {
                        for (int i = 0; i < _nBoxNum; i++)
                        {
                            bEnableAllBtn0[i] = bEnableAllBtn[i];
                            for (int j = 0; j < FilterCount; j++)
                            {
                                Flts0[i, j] = Flts[i, j];
                            }
                        }
                        _eqgraph.Show();
                    }
                }
                catch (Exception ex)
                {
                    // Any exception is shown in a message box, and _bEQclick is still cleared
                    // after it.
                    MessageBox.Show(ex.ToString());
                }
                _bEQclick = false;
                return;
            }

            // Slot dialog path. When the dialog is hidden, it is created if needed. With bEQgroup,
            // the box's 8 slot groups (27 slot flags each) are loaded into it and the Apply flag
            // is reset.
            if (!EqDlg.Visible)
            {
                if (EqDlg == null || EqDlg.IsDisposed)
                {
                    EqDlg = new DlgEq() { Owner = this };
                    EqDlg.OK += new System.EventHandler(EqDlg_OK);
                    EqDlg.Apply += new System.EventHandler(EqDlg_Apply);
                    EqDlg.Cancel += new System.EventHandler(EqDlg_Cancel);
                    EqDlg.EqCopy += new System.EventHandler(EqDlg_Copy);
                    EqDlg.EqPaste += new System.EventHandler(EqDlg_EqPaste);
                }
                if (bEQgroup)
                {
                    for (int i = 0; i < 8; i++)
                    {
                        EqDlg.SlGroup[i].bGroup = _nEqSlGroup[nBox, i].bGroup;
                        for (int j = 0; j < 27; j++)
                        {
                            EqDlg.SlGroup[i].bSlNum[j] = _nEqSlGroup[nBox, i].bSlNum[j];
                        }
                    }
                }
                bEqDlgApply = false;
            }
            else
            {
                // The dialog is already open for box nDlgEq. Its 27 attenuations and 8 groups are
                // written back to that box before switching to the clicked one.
                for (int j = 0; j < 27; j++)
                {
                    nEqAttFr[nDlgEq, j] = EqDlg.NAttFr[j];
                }
                for (int i = 0; i < 8; i++)
                {
                    _nEqSlGroup[nDlgEq, i].bGroup = EqDlg.SlGroup[i].bGroup;
                    for (int j = 0; j < 27; j++)
                    {
                        _nEqSlGroup[nDlgEq, i].bSlNum[j] = EqDlg.SlGroup[i].bSlNum[j];
                    }
                }
            }

            // Attenuations are clamped to the dialog's range of -18 to 6 only in the dialog's
            // copy. For example 9 shows as 6 and -20 as -18, while nEqAttFr keeps the raw value.
            nDlgEq = nBox;
            for (int j = 0; j < 27; j++)
            {
                if (nEqAttFr[nBox, j] > 6) EqDlg.NAttFr[j] = 6;
                else if (nEqAttFr[nBox, j] < -18) EqDlg.NAttFr[j] = -18;
                else EqDlg.NAttFr[j] = nEqAttFr[nBox, j];
            }

            // With bEQgroup, groups flow from the dialog into the new box, so a dialog that was
            // already open carries the previous box's groups over. Otherwise the new box's own
            // groups are loaded into the dialog.
            if (bEQgroup)
            {
                for (int i = 0; i < 8; i++)
                {
                    _nEqSlGroup[nBox, i].bGroup = EqDlg.SlGroup[i].bGroup;
                    for (int j = 0; j < 27; j++)
                    {
                        _nEqSlGroup[nBox, i].bSlNum[j] = EqDlg.SlGroup[i].bSlNum[j];
                    }
                }
            }
            else
            {
                for (int i = 0; i < 8; i++)
                {
                    EqDlg.SlGroup[i].bGroup = _nEqSlGroup[nBox, i].bGroup;
                    for (int j = 0; j < 27; j++)
                    {
                        EqDlg.SlGroup[i].bSlNum[j] = _nEqSlGroup[nBox, i].bSlNum[j];
                    }
                }
            }
            EqDlg.BCopy = bCopyEq;
            EqDlg.BoxIndex = nBox;

            // Before the first Show, the attenuations and groups of all 24 box rows are copied
            // into nEqAttFr0 and _nEqSlGroup0, whatever _nBoxNum is.
            if (!EqDlg.Visible)
            {
                for (int i = 0; i < 24; i++)
                {
                    for (int j = 0; j < 27; j++)
                    {
                        nEqAttFr0[i, j] = nEqAttFr[i, j];
                    }
                    for (int j = 0; j < 8; j++)
                    {
                        _nEqSlGroup0[i, j].bGroup = _nEqSlGroup[i, j].bGroup;
                        for (int k = 0; k < 27; k++)
                        {
                            _nEqSlGroup0[i, j].bSlNum[k] = _nEqSlGroup[i, j].bSlNum[k];
                        }
                    }
                }
                EqDlg.Show();
                return;
            }
            // An open dialog is reset with the new box's data instead of shown again.
            EqDlg.Reset();
        }

        private void eqgraph_MouseDown(object sender, System.EventArgs e)
        {
            // Read and cleared by eqgraph_CurveChanged. The first curve change after a press in
            // the graph stops the running background calculations.
            bEQctrlMouseDown = true;
        }

        private void eqgraph_UpdateGraph(object sender, System.EventArgs e)
        {
            // A negative nDlgEq means no box is bound to the graph.
            if (nDlgEq < 0) return;

            // The graph's enable-all state goes to the edited box and then to every other box in
            // its group. colGroups holds 1-based box numbers, hence the -1: with group {2, 5} and
            // nDlgEq 1, box row 4 gets the same flag.
            bEnableAllBtn[nDlgEq] = _eqgraph.GetEnableAll();
            if (colGroups.Count > 0)
            {
                int nGroup = -1;
                for (int i = 0; i < colGroups.Count; i++)
                {
                    for (int j = 0; j < colGroups[i].Count; j++)
                    {
                        if (nDlgEq == colGroups[i][j] - 1)
                        {
                            nGroup = i;
                            break;
                        }
                    }
                    if (nGroup != -1) break;
                }
                if (nGroup != -1)
                {
                    for (int j = 0; j < colGroups[nGroup].Count; j++)
                    {
                        int n = colGroups[nGroup][j] - 1;
                        if (n != nDlgEq) bEnableAllBtn[n] = bEnableAllBtn[nDlgEq];
                    }
                }
            }
            // Stops here while btnBoxEQ_Click is loading the graph, after the flags above are
            // synced.
            if (_bEQclick) return;

            // Listeners are told the filters changed, unless _bSetDataloc is set.
            if (!_bSetDataloc && FiltersReset != null) FiltersReset(this, new System.EventArgs());

            // Reads the graph's gain at the 27 points in _frequency into Dat48. With enable-all
            // off, every gain becomes 0.
            _eqgraph.GetGain(_frequency, Dat48);
            for (int i = 0; i < 27; i++)
            {
                float gain = bEnableAllBtn[nDlgEq] ? Dat48[i] : 0f;
                GainEQ[nDlgEq, i] = gain;
                // Rounds half away from zero, since the sbyte cast truncates toward zero: 2.5
                // gives 3, -2.5 gives -3, 1.4 gives 1.
                nEqAttFr[nDlgEq, i] = (gain >= 0f) ? (sbyte)(gain + 0.5f) : (sbyte)(gain - 0.5f);
            }
            AcousticRestartGEQ();
        }

        private void eqgraph_CurveChanged(object sender, CurveUpdateEventArgs args)
        {
            if (nDlgEq < 0) return;

            filter flt = args.curve;
            // args.index is 1-based; nFlt is the row into Flts.
            int nFlt = args.index - 1;
            // Curves with no type are ignored, and so is a curve equal to the stored one, so
            // nothing is recalculated without a real change.
            if (flt.type == null) return;
            if (flt.Equals(Flts[nDlgEq, nFlt])) return;
            Flts[nDlgEq, nFlt] = flt;

            // Filters 0 and 3 are common to all boxes, so every field is copied to each other box.
            // Filter 4 shares only frequency, Q, slope and type; each box keeps its own gain and
            // enable flag.
            if (nFlt == 0 || nFlt == 3)
            {
                for (int i = 0; i < _nBoxNum; i++)
                {
                    if (i == nDlgEq) continue;
                    Flts[i, nFlt].freq = Flts[nDlgEq, nFlt].freq;
                    Flts[i, nFlt].q = Flts[nDlgEq, nFlt].q;
                    Flts[i, nFlt].slope = Flts[nDlgEq, nFlt].slope;
                    Flts[i, nFlt].enable = Flts[nDlgEq, nFlt].enable;
                    Flts[i, nFlt].gain = Flts[nDlgEq, nFlt].gain;
                    Flts[i, nFlt].type = Flts[nDlgEq, nFlt].type;
                }
            }
            else if (nFlt == 4)
            {
                for (int i = 0; i < _nBoxNum; i++)
                {
                    if (i == nDlgEq) continue;
                    Flts[i, nFlt].freq = Flts[nDlgEq, nFlt].freq;
                    Flts[i, nFlt].q = Flts[nDlgEq, nFlt].q;
                    Flts[i, nFlt].slope = Flts[nDlgEq, nFlt].slope;
                    Flts[i, nFlt].type = Flts[nDlgEq, nFlt].type;
                }
            }

            // On the first change after a mouse press, the worker for the active view (colour map,
            // ISO or SPL) and the frequency-response worker are cancelled. Each is then waited on
            // while Application.DoEvents keeps the UI thread handling messages until the worker
            // stops.
            if (bEQctrlMouseDown)
            {
                bEQctrlMouseDown = false;
                if (rbColMap.Checked && bgWorker.IsBusy)
                {
                    bgWorker.CancelAsync();
                    while (bgWorker.IsBusy) Application.DoEvents();
                }
                if (rbISO.Checked && bgWorkerIso.IsBusy)
                {
                    bgWorkerIso.CancelAsync();
                    while (bgWorkerIso.IsBusy) Application.DoEvents();
                }
                if (rbSPL1.Checked && bgWorkerSPL.IsBusy)
                {
                    bgWorkerSPL.CancelAsync();
                    while (bgWorkerSPL.IsBusy) Application.DoEvents();
                }
                if (bgWorkerFR.IsBusy)
                {
                    bgWorkerFR.CancelAsync();
                    while (bgWorkerFR.IsBusy) Application.DoEvents();
                }
            }

            // Boxes grouped with the edited one (1-based numbers in colGroups) get its changed
            // filter, its 27 attenuation and gain values and its enable flag.
            if (colGroups.Count > 0)
            {
                int nGroup = -1;
                for (int i = 0; i < colGroups.Count; i++)
                {
                    for (int j = 0; j < colGroups[i].Count; j++)
                    {
                        if (nDlgEq == colGroups[i][j] - 1)
                        {
                            nGroup = i;
                            break;
                        }
                    }
                    if (nGroup != -1) break;
                }
                if (nGroup != -1)
                {
                    for (int j = 0; j < colGroups[nGroup].Count; j++)
                    {
                        int n = colGroups[nGroup][j] - 1;
                        if (n == nDlgEq) continue;
                        Flts[n, args.index - 1] = Flts[nDlgEq, args.index - 1];
                        for (int k = 0; k < 27; k++)
                        {
                            nEqAttFr[n, k] = nEqAttFr[nDlgEq, k];
                            GainEQ[n, k] = GainEQ[nDlgEq, k];
                        }
                        bEnableAllBtn[n] = bEnableAllBtn[nDlgEq];
                    }
                }
            }

            // Every box's gain curve is rebuilt by loading its filters into eqgraphCalc in turn
            // and reading 27 gains. Each box's GainEQ and rounded nEqAttFr are refilled with the
            // same rounding as in eqgraph_UpdateGraph.
            for (int i = 0; i < _nBoxNum; i++)
            {
                for (int j = 0; j < FilterCount; j++)
                {
                    eqgraphCalc.updateControls(j, Flts[i, j]);
                }
                eqgraphCalc.GetGain(_frequency, Dat48);
                for (int k = 0; k < 27; k++)
                {
                    float gain = Dat48[k];
                    GainEQ[i, k] = gain;
                    nEqAttFr[i, k] = (gain >= 0f) ? (sbyte)(gain + 0.5f) : (sbyte)(gain - 0.5f);
                }
            }

            // After all boxes are updated, listeners are notified (unless _bSetDataloc is set) and
            // the acoustic calculation restarts.
            if (!_bSetDataloc && FiltersReset != null) FiltersReset(this, new System.EventArgs());
            AcousticRestartGEQ();
        }

        //____________________________________________________________Box Text____________________________________________________
        private void lbBox_MouseEnter(object sender, EventArgs e)
        {
            // Hovering makes the list box the active, focused control, so it gets keyboard and
            // wheel input without a click.
            this.ActiveControl = (ListBox)sender;
            ((ListBox)sender).Focus();
        }

        private void tb_TextChanged(object sender, EventArgs e)
        {

        }



        //____________________________________________________________ListBoxAdd指3838 DrawItem_________________________________________________
        private void lbBox_DrawItem(object sender,
            DrawItemEventArgs e)
        {
            // Owner draw for the box list: fills the background, draws the item text, then the
            // focus rectangle. Only the text colour changes, to grey for items not offered in the
            // current cluster type. Text is read from lbBoxA whichever list raised the event.
            bool b = false;

            // Index is -1 when the list has no items, and then nothing is drawn.
            if (e.Index < 0) return;

            using (SolidBrush b1 = new SolidBrush(e.BackColor))
            {
                e.Graphics.FillRectangle(b1, e.Bounds);
            }
            Color c = e.ForeColor;
            // Flown clusters grey one named model. GSoE clusters with _boxN above 0 grey every
            // item except three named models.
            if (_clusterType == ClusterType.Flown && ((string)lbBoxA.Items[e.Index] == "VTX G28"))
                c = SystemColors.GrayText;
            else if (_clusterType == ClusterType.GSoE && _boxN > 0)
            {
                b = true;
                if ((string)lbBoxA.Items[e.Index] == "VTX S28" || (string)lbBoxA.Items[e.Index] == "VT4880" || (string)lbBoxA.Items[e.Index] == "VT4880A")
                    b = false;

                if (b)
                    c = SystemColors.GrayText;
            }

            using (SolidBrush b1 = new SolidBrush(c))
            {
                e.Graphics.DrawString((string)lbBoxA.Items[e.Index],
                e.Font, b1, e.Bounds, StringFormat.GenericDefault);
            }

            e.DrawFocusRectangle();
        }

        //____________________________________________________________ radio button____________________________________________________
        private void rbMaxSPL_CheckedChanged(object sender, EventArgs e)
        {
            // The label is set on every change, checked or not. Only the newly checked button
            // restarts the calculation and raises DSPModeReset.
            lblFR.Text = "Maximum SPL for rated power at each frequency";

            if (rbMaxSPL.Checked)
            {
                AcousticRestart();
                if (DSPModeReset != null) DSPModeReset(this, new System.EventArgs());
            }
        }

        private void rbDSPSPL_LT_CheckedChanged(object sender, EventArgs e)
        {
            lblFR.Text = "Frequency Response with DRADETIA V5 LT signal processing";

            // LT mode clears _bDspSplSt. Boxes of the three BoxTypes listed with nPreset87Num
            // equal to 2 get the selected item in both cbBoxArr and cbBoxArrA replaced by
            // strBoxTypes[k] plus the LT suffix. Removing the selected item clears the selection,
            // so index k is selected again in both combos. The index from cbBoxArrA is used for
            // both lists.
            if (!rbDSPSPL_LT.Checked) return;

            _bDspSplSt = false;
            for (int i = 0; i < _nBoxNum; i++)
            {
                if (_dataTM[i] == BoxTypes.VT4887 || _dataTM[i] == BoxTypes.VT4887A || _dataTM[i] == BoxTypes.VT4887ADP_DA)
                {
                    if (_dataTM[i] == BoxTypes.VT4887 || _dataTM[i] == BoxTypes.VT4887A || _dataTM[i] == BoxTypes.VT4887ADP_DA)
                    {
                        if (nPreset87Num[i] == 2)
                        {
                            int k = cbBoxArrA[i].SelectedIndex;

                            string str = strBoxTypes[k] + StrLT;
                            cbBoxArr[i].Items.RemoveAt(k);
                            cbBoxArrA[i].Items.RemoveAt(k);
                            cbBoxArr[i].Items.Insert(k, str);
                            cbBoxArrA[i].Items.Insert(k, str);
                            cbBoxArr[i].SelectedIndex = k;
                            cbBoxArrA[i].SelectedIndex = k;
                        }
                    }
                }
            }
            AcousticRestart();
            if (DSPModeReset != null) DSPModeReset(this, new System.EventArgs());
        }

        private void rbDSPSPL_ST_CheckedChanged(object sender, EventArgs e)
        {
            lblFR.Text = "Frequency Response with DRADETIA V5 ST signal processing";

            if (rbDSPSPL_ST.Checked)
            {
                // ST mode sets _bDspSplSt and renames the same boxes' selected items with the ST
                // suffix, in the same remove, insert and reselect steps as the LT handler.
                _bDspSplSt = true;
                for (int i = 0; i < _nBoxNum; i++)
                {
                    if (_dataTM[i] == BoxTypes.VT4887 || _dataTM[i] == BoxTypes.VT4887A || _dataTM[i] == BoxTypes.VT4887ADP_DA)
                    {
                        if (nPreset87Num[i] == 2)
                        {
                            int k = cbBoxArrA[i].SelectedIndex;

                            string str = strBoxTypes[k] + StrST;
                            cbBoxArr[i].Items.RemoveAt(k);
                            cbBoxArrA[i].Items.RemoveAt(k);
                            cbBoxArr[i].Items.Insert(k, str);
                            cbBoxArrA[i].Items.Insert(k, str);
                            cbBoxArr[i].SelectedIndex = k;
                            cbBoxArrA[i].SelectedIndex = k;
                        }
                    }
                }
                AcousticRestart();
                if (DSPModeReset != null) DSPModeReset(this, new System.EventArgs());
            }
        }

        #endregion Slot Event Handlers/////////////////////////////////////////////////////


        //___________________________________________________________________Pop up menu_____________________
        private void copyToClipboardToolStripMenuItem_Click(object sender, System.EventArgs e)
        {

            // Only sets bClipboard and repaints panelText at once.
            bClipboard = true;
            panelText.Refresh();
        }

        private void rbCoords_CheckedChanged(object sender, EventArgs e)
        {
            // The four plane labels lblPl1 to lblPl4 are shown only while coordinates are
            // selected.
            DataChanged();
            SetCoords();
            panelText.Refresh();
            if (rbCoords.Checked)
            {
                lblPl1.Visible = true;
                lblPl2.Visible = true;
                lblPl3.Visible = true;
                lblPl4.Visible = true;
            }
            else
            {
                lblPl1.Visible = false;
                lblPl2.Visible = false;
                lblPl3.Visible = false;
                lblPl4.Visible = false;
            }
        }

        private void tbProjectM_Leave(object sender, EventArgs e)
        {
            // The two project name boxes mirror each other when either loses focus. stProject
            // keeps the name, which print preview passes to _dlgPrn.
            tbProjectA.Text = tbProjectM.Text;
            stProject = tbProjectM.Text;
        }

        private void tbProjectA_Leave(object sender, EventArgs e)
        {
            tbProjectM.Text = tbProjectA.Text;
            stProject = tbProjectA.Text;
        }

        #region ???
        private void rbAtt_CheckedChanged(object sender, System.EventArgs e)
        {
            // Attenuation mode shows each of the 24 rows as the negated stored value, so an Att of
            // 3 shows as "-3".
            if (!rbAtt.Checked) return;

            for (int i = 0; i < 24; i++)
            {
                 _tbBoxAttEdArr[i].Text = (-_bdat.Att[i]).ToString();
            }

            // All rows are locked while bTM_IsGainFixed is set and editable otherwise.
            if (bTM_IsGainFixed)
            {
                for (int i = 0; i < 24; i++)
                {
                    _tbBoxAttEdArr[i].Enabled = false;
                    vsbBoxAttArr[i].Enabled = false;
                }
            }
            else
            {
                for (int i = 0; i < 24; i++)
                {
                    _tbBoxAttEdArr[i].Enabled = true;
                    vsbBoxAttArr[i].Enabled = true;
                }
            }

        }

        private void rbDel_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rbDel.Checked)
            {
                for (int i = 0; i < _nBoxNum; i++)
                {
                    // Boxes use DelDisp when _b86, _b87 or _b87A is set, otherwise Del. Zero shows
                    // as "0" and other values use the Form03 format.
                    if (_b86 || _b87 || _b87A)
                    {
                        _tbBoxAttEdArr[i].Text = (_bdat.DelDisp[i] == 0f) ? "0" : _bdat.DelDisp[i].ToString(Form03);
                    }
                    else _tbBoxAttEdArr[i].Text = (_bdat.Del[i] == 0f) ? "0" : _bdat.Del[i].ToString(Form03);
                }




                // Rows past the last box always show "0".
                for (int i = _nBoxNum; i < 24; i++)
                {
                    _tbBoxAttEdArr[i].Text = "0";
                }


                if (_bTMIsDelayFixed)
                {

                    for (int i = 0; i < 24; i++)
                    {
                        _tbBoxAttEdArr[i].Enabled = false;
                        vsbBoxAttArr[i].Enabled = false;
                    }
                }
                else
                {
                    // Row 0 is enabled first, but the loop can lock it again if box 0 is a top
                    // box. Unused rows and non-top boxes are editable; top box rows are locked.
                    _tbBoxAttEdArr[0].Enabled = true;
                    vsbBoxAttArr[0].Enabled = true;

                    for (int i = 0; i < 24; i++)
                    {
                        if (i >= _nBoxNum)
                        {
                            _tbBoxAttEdArr[i].Enabled = true;
                            vsbBoxAttArr[i].Enabled = true;
                        }

                        else if (IsTopBox(_dataTM[i]))
                        {
                            _tbBoxAttEdArr[i].Enabled = false;
                            vsbBoxAttArr[i].Enabled = false;
                        }
                        else
                        {
                            _tbBoxAttEdArr[i].Enabled = true;
                            vsbBoxAttArr[i].Enabled = true;
                        }

                    }
                }
                // The master delay controls are active only in delay mode and are disabled when it
                // is left.
                tbMasterDel.Enabled = true;
                vsbMasterDel.Enabled = true;
                tbMasterDel.Text = (MasterDel == 0f) ? "0" : MasterDel.ToString(Form03);
            }
            else
            {
                tbMasterDel.Enabled = false;
                vsbMasterDel.Enabled = false;
            }
        }


        private void rbPolar_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!rbPolar.Checked) return;
            for (int i = 0; i < 24; i++)
            {
                // Polarity shows "+" for true and "-" for false, and all 24 rows are editable
                // whatever the box count.
                _tbBoxAttEdArr[i].Text = (_bdat.bPolarity[i]) ? "+" : "-";
                vsbBoxAttArr[i].Enabled = true;
                _tbBoxAttEdArr[i].Enabled = true;
            }
            FRcheck();
        }

        private void rbFR_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!rbFR.Checked) return;
            FRcheck();
        }
        #endregion ???
        //=================================================================================
        #region MenuItem/////////////////////////////////////////////////////////////////
        //========================================================================
        #region File Menu//////////////////////////////////////////////////////////

        private void printToolStripButton_Click(object sender, System.EventArgs e)
        {
            // Printing does nothing while no boxes exist.
            if (_nBoxNum == 0) return;

            Printout();

        }
        private void printToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (_nBoxNum == 0) return;
            // The menu item prints only while the File menu is enabled.
            if (fileToolStripMenuItem.Enabled)
            {
                Printout();
            }
        }


        private void printPreviewToolStripButton_Click(object sender, System.EventArgs e)
        {
            if (_nBoxNum == 0) return;
            // bBusyOP stops a second preview from starting while one runs. The project name and
            // the file-name and date print options are handed to the print dialog first.
            if (bBusyOP) return;
            bBusyOP = true;
            _dlgPrn.strProject = stProject;
            _dlgPrn.bPrFileName = bPrFileName;
            _dlgPrn.bPrDate = bPrDate;
            PrintPrev();
            panelTextA.Refresh();
            bBusyOP = false;
        }
        #endregion File Menu
        #endregion Menu事////////////////////////////////////////////////////////////////////

        private void cbFreqSub_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Returns at once while bRecalc is false, so setting combos in code does no
            // recalculation.
            if (bRecalc == false) return;
            _bRedraw = false;
            if (LAC_OpensBy == StrLAC)
            {
                // In StrLAC mode, indices 0 to 2 are mirrored to the top combo. Index 3 is never
                // kept: picking it moves to 4, which raises this handler again.
                if (cbFreqSub.SelectedIndex < 3)
                {
                    cbFreqTop.SelectedIndex = cbFreqSub.SelectedIndex;
                }
                else if (cbFreqSub.SelectedIndex == 3) cbFreqSub.SelectedIndex = 4;

                _subMode = (string)cbFreqSub.SelectedItem;
                if (bTop)
                {
                    // With bTop set, the handler returns if the index equals iFrSub0, and
                    // otherwise records it.
                    if (iFrSub0 == cbFreqSub.SelectedIndex) return;
                    iFrSub0 = cbFreqSub.SelectedIndex;
                }
                else
                {
                    int fr;

                    // Maps the sub mode to iFrSub: "X" and "80" give 5, "60" gives 4, "120" gives
                    // 7, any other label gives index minus 4 (index 9 gives 5).
                    if (_subMode == "X")
                    {
                        fr = 5;
                    }
                    else if (_subMode == "60")
                    {
                        fr = 4;
                    }
                    else if (_subMode == "80")
                    {
                        fr = 5;
                    }
                    else if (_subMode == "120")
                    {
                        fr = 7;
                    }
                    else fr = cbFreqSub.SelectedIndex - 4;
                    iFrSub0 = cbFreqSub.SelectedIndex;
                    iFrSub = fr;
                }
            }
            else
            {
                // Outside StrLAC mode, CheckCrossFreq runs first. The enabled top combo then takes
                // the sub index if that index exists in its list.
                CheckCrossFreq();
                if (cbFreqTop.Enabled)
                {
                    if (cbFreqSub.SelectedIndex < cbFreqTop.Items.Count)
                        cbFreqTop.SelectedIndex = cbFreqSub.SelectedIndex;
                }
            }



            // With the link on, the top combo follows the sub index whenever the top list is long
            // enough.
            if (cbLink.Checked && cbFreqSub.SelectedIndex < cbFreqTop.Items.Count)
                cbFreqTop.SelectedIndex = cbFreqSub.SelectedIndex;

            _topMode = (string)cbFreqTop.SelectedItem;
            _subMode = (string)cbFreqSub.SelectedItem;

            // Non-top boxes get polarity from orientation. In "X" mode polarity is the inverse of
            // bOrientation; in any other mode it equals it. Top boxes keep their polarity. The
            // grid text follows if polarity is on show.
            for (int i = 0; i < _nBoxNum; i++)
            {
                if (_subMode == "X")
                {

                    if (!IsTopBox(_dataTM[i]))
                    {
                        if (_bdat.bOrientation[i]) _bdat.bPolarity[i] = false;
                        else _bdat.bPolarity[i] = true;
                    }
                }
                else
                {
                    if (!IsTopBox(_dataTM[i]))
                    {
                        if (_bdat.bOrientation[i]) _bdat.bPolarity[i] = true;
                        else _bdat.bPolarity[i] = false;
                    }
                }
                if (rbPolar.Checked) _tbBoxAttEdArr[i].Text = (_bdat.bPolarity[i]) ? "+" : "-";
            }

            // Ground stacks run BoxesInit, then CalcSA1, then BoxesInit again before
            // recalculating.
            BoxesInit();
            if(_clusterType == ClusterType.GroundStack)
            {
                CalcSA1();
                BoxesInit();
            }
            Recalculate();
            DataChanged();
            AcousticRestart();
            panFRtxt.Refresh();

            // Crossover, polarity and orientation listeners are told only when opened by StrPM and
            // not while a project is being opened.
            if(LAC_OpensBy == StrPM && ! _bOpenProj)
            {
                if (CrossOverReset != null) CrossOverReset(this, new System.EventArgs());
                if (BoxPolarityReset != null) BoxPolarityReset(this, new System.EventArgs());
                if (BoxOrientationReset != null) BoxOrientationReset(this, new System.EventArgs());
            }
        }

        private void cbFreqTop_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Mirrors the sub handler: returns while bRecalc is false, mirrors indices 0 to 2 to
            // the sub combo in StrLAC mode, and moves index 3 to 4.
            if (bRecalc == false) return;
            _bRedraw = false;
            if (LAC_OpensBy == StrLAC)
            {
                if (cbFreqTop.SelectedIndex < 3)
                {
                    cbFreqSub.SelectedIndex = cbFreqTop.SelectedIndex;
                }
                else if (cbFreqTop.SelectedIndex == 3) cbFreqTop.SelectedIndex = 4;
                _topMode = (string)cbFreqTop.SelectedItem;
                _subMode = (string)cbFreqSub.SelectedItem;
                if (bSub)
                {
                    if (iFrTop0 == cbFreqTop.SelectedIndex) return;
                    iFrTop0 = cbFreqTop.SelectedIndex;
                }
                else
                {
                    // Maps the top mode to iFrTop: "X" gives 1 (the sub handler uses 5), "60"
                    // gives 4, "80" gives 5, "120" gives 7, other labels give index minus 4. An
                    // unchanged iFrTop returns early; iFrTop0 is recorded only in "X" mode.
                    int fr;

                    if (_topMode == "X")
                    {
                        fr = 1;
                    }
                    else if (_topMode == "60")
                    {
                        fr = 4;
                    }
                    else if (_topMode == "80")
                    {
                        fr = 5;
                    }
                    else if (_topMode == "120")
                    {
                        fr = 7;
                    }
                    else fr = cbFreqTop.SelectedIndex - 4;
                    if (iFrTop == fr) return;
                    iFrTop = fr;
                    if (_topMode == "X") iFrTop0 = cbFreqTop.SelectedIndex;
                }
            }
            else
            {
                // Outside StrLAC mode, CheckCrossFreq runs and an enabled sub combo takes the top
                // index if it exists there.
                CheckCrossFreq();
                if (cbFreqSub.Enabled)
                {
                    if (cbFreqTop.SelectedIndex < cbFreqSub.Items.Count)
                        cbFreqSub.SelectedIndex = cbFreqTop.SelectedIndex;
                    _topMode = (string)cbFreqTop.SelectedItem;
                    _subMode = (string)cbFreqSub.SelectedItem;
                }
            }
            if (cbLink.Checked)
            {
                if (cbFreqTop.SelectedIndex < cbFreqSub.Items.Count)
                    cbFreqSub.SelectedIndex = cbFreqTop.SelectedIndex;
                _topMode = (string)cbFreqTop.SelectedItem;
                _subMode = (string)cbFreqSub.SelectedItem;
            }
            // Both mode strings are read again after all mirroring above, so they match the
            // combos' final state.
            _topMode = (string)cbFreqTop.SelectedItem;
            _subMode = (string)cbFreqSub.SelectedItem;
            BoxesInit();
            if(_clusterType == ClusterType.GroundStack)
            {
                CalcSA1();
                BoxesInit();
            }
            Recalculate();
            DataChanged();
            AcousticRestart();
            panFRtxt.Refresh();

            if (LAC_OpensBy == StrPM && ! _bOpenProj)
            {
                if (CrossOverReset != null) CrossOverReset(this, new System.EventArgs());
                if (BoxPolarityReset != null) BoxPolarityReset(this, new System.EventArgs());
                if (BoxOrientationReset != null) BoxOrientationReset(this, new System.EventArgs());
            }
        }


        private void showFRToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            int i, j = -1;
            // Uses the first of the 6 marker slots not in use. With all 6 used, nothing is stored,
            // but CalcFR and the repaint still run.
            for (i = 0; i < 6; i++)
            {
                if (!_bFR[i])
                {
                    j = i;
                    break;
                }
            }
            if (j != -1)
            {
                // The marker is stored relative to the selected plane: with mXw0 10 and a plane x
                // of 4, _mXw is 6. The plane's third coordinate is used for the y offset.
                _mXw[j] = mXw0 - PlaneCoords[nSelPlane, 0];
                _mYw[j] = mYw0 - PlaneCoords[nSelPlane, 2];
                _bFR[j] = true;
                nNumPlane[j] = nSelPlane;
            }

            CalcFR();

            if (rbColMap.Checked)
            {
                GLwin.Refresh();
            }
            else
            {
                panelRoom.Refresh();
            }

        }
        private void hideFRToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // nNrem is the marker chosen for removal; -1 means none, and then nothing changes.
            if (nNrem == -1) return;
            _bFR[nNrem] = false;
            if (rbColMap.Checked)
            {
                GLwin.Refresh();
            }
            else
            {
                panelRoom.Refresh();
            }
            panFRtxt.Refresh();
        }

        private void hideAllFRToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Clears all 6 markers and the pending removal index, then repaints the room view in
            // use and the frequency-response text.
            for (int i = 0; i < 6; i++)
            {
                _bFR[i] = false;
            }
            nNrem = -1;
            if (rbColMap.Checked)
            {
                GLwin.Refresh();
            }
            else
            {
                panelRoom.Refresh();
            }
            panFRtxt.Refresh();
        }


        private void rbDF5_1_CheckedChanged(object sender, System.EventArgs e)
        {
            // This handler and the two below are the same: returns while bRecalc is false,
            // otherwise marks data changed, recalculates and repaints both panels.
            if (!bRecalc) return;
            DataChanged();
            Recalculate();
            panelTopFrame.Refresh();
            panelTextA.Refresh();
        }

        private void rbDF7_1_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!bRecalc) return;
            DataChanged();
            Recalculate();
            panelTopFrame.Refresh();
            panelTextA.Refresh();
        }

        private void rbDF10_1_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!bRecalc) return;
            DataChanged();
            Recalculate();
            panelTopFrame.Refresh();
            panelTextA.Refresh();
        }
    }
}
