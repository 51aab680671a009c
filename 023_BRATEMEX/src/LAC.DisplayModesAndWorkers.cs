/*
 * Event handlers for the LAC form: they step box delays, switch among the ISO, SPL and colour map
 * views, and drive three BackgroundWorker pipelines (IPC, FR and the main 3D/mesh worker). The
 * mode handlers do nothing while bRecalc is false. They re-smooth cached data only when the
 * smoothing count differs from the one last used for that view, and they cancel that view's worker
 * when the view is left. The DoWork methods check CancellationPending between stages and report a
 * stop through e.Cancel. The completion handlers then log errors to Error.log, restart the worker
 * once when a cancelled run has its restart flag set, and otherwise refresh the display. nCalcNum
 * selects which stages the main worker runs, and at value 2 its completion also starts the FR
 * calculation.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EQGraphControl2;

namespace BRATEMEX
{
    public partial class LAC : Form
    {
        /// <summary>
        /// Steps box n's delay by one DelStep. A box that is not a top box changes only itself; a
        /// top box moves every top box, or in trim mode with _bVTX every box of the same _dataTM
        /// type. Example with a step of 0.05: Del[n] = 0.02 decremented gives -0.03, so d is stored
        /// as 0.
        /// </summary>
        private void HandleDelayChange(int n, bool increment)
        {
            // A single box's delay is clamped at 0, and so is each top box's outside the trim
            // modes; only the VTX trim loop below leaves Del unclamped.
            var d = _bdat.Del[n] + (increment ? DelStep : -DelStep);

            if (d < 0.0f)
                d = 0.0f;

            // Handle Single Box Delay Change
            if (!IsTopBox(_dataTM[n]))
            {
                // For a single box Del and DelDisp are kept equal, and the text box shows "0" for
                // zero and the Form03 format otherwise.
                _bdat.DelDisp[n] = _bdat.Del[n] = d;
                _tbBoxAttEdArr[n].Text = d.ToString(d == 0.0f ? "0" : Form03);
                return;
            }

            // Handle Topset Box Delay Change
            // Perform Trim when in Topset Trim Mode
            if (_b86 || _b87 || _b87A)
            {
                // Here the step goes to every box whose _dataTM equals box n's type, whether or
                // not it is a top box, and the clamped d computed above is not used.
                if (_bVTX)
                {
                    var typ = _dataTM[n];
                    // Search for All Boxes with same Type
                    for (var i = 0; i < _nBoxNum; i++)
                    {
                        if (_dataTM[i] != typ) continue;
                        // Example with step s: starting from Del = DelDisp = 0, two decrements
                        // leave Del at -2s while DelDisp and the text stay at 0; two increments
                        // bring both back to 0.
                        _bdat.Del[i] += increment ? DelStep : -DelStep;
                        _bdat.DelDisp[i] += increment ? DelStep : -DelStep;
                        if (_bdat.DelDisp[i] < 0.0f) _bdat.DelDisp[i] = 0.0f;
                        _tbBoxAttEdArr[i].Text = _bdat.DelDisp[i] == 0.0f ? "0" : _bdat.DelDisp[i].ToString(Form03);
                    }
                    // Returning skips the general top-box loop below, so no box is stepped twice;
                    // trim mode without _bVTX falls through to that loop.
                    return;
                }
            }

            // Do Topset Trim in Permanently Trim Mode or
            // If not in Topset Trim Mode
            for (var i = 0; i < _nBoxNum; i++)
            {
                // In any other case every top box shifts by one step together, held at 0 like a
                // single box, and the displayed value follows Del.
                if (!IsTopBox(_dataTM[i])) continue;
                // Each top box steps from its own Del rather than from d, so their offsets are
                // kept until one reaches the floor. Example: delays 0.1 and 0.0 decremented by
                // 0.05 become 0.05 and 0.0.
                _bdat.Del[i] += increment ? DelStep : -DelStep;
                if (_bdat.Del[i] < 0.0f) _bdat.Del[i] = 0.0f;
                _bdat.DelDisp[i] = _bdat.Del[i];
                _tbBoxAttEdArr[i].Text = _bdat.Del[i].ToString(_bdat.Del[i] == 0.0f ? "0" : Form03);
            }
        }

        /// <summary>
        /// Update paints any invalidated areas of the form before CheckUpdates(true) runs.
        /// </summary>
        private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Update();
            CheckUpdates(true);
        }

        /// <summary>
        /// Runs both when ISO is checked and when it is unchecked; each branch is needed because
        /// leaving the view must stop its worker.
        /// </summary>
        private void rbISO_CheckedChanged(object sender, EventArgs e)
        {
            if (!bRecalc)
                return;

            // The ISO view uses the frequency check boxes, so the single-choice frequency radio
            // buttons are disabled and hidden, and the room panel replaces the GL window.
            if (rbISO.Checked)
            {
                // Prepare Visually
                rbFreq1.Enabled = false;
                rbFreq2.Enabled = false;
                rbFreq3.Enabled = false;
                rbFreq4.Enabled = false;
                rbFreq1.Visible = false;
                rbFreq2.Visible = false;
                rbFreq3.Visible = false;
                rbFreq4.Visible = false;
                grbFreq.Refresh();

                panelRoom.Visible = true;
                GLwin.Visible = false;
                panelLegendText.Visible = false;

                // Workaround for old Files, which assumes that rbFreq1 was checked at first start
                if (chbFreq1.Checked == false && 
                    chbFreq2.Checked == false &&
                    chbFreq3.Checked == false &&
                    chbFreq4.Checked == false)
                  chbFreq1.Checked = true;

                lblSPLzoom.Enabled = false;
                hsbZoom.Enabled = false;

                // R1 is smoothed into R1sm only when the smoothing count changed since the last
                // ISO smoothing, and only for frequency slots whose data is marked good. nSm is
                // used as it stands here, not re-read from hsbSmooth as the SPL handler does.
                if (nSmIso != nSm)
                {
                    for (var i = 0; i < 4; i++)
                    {
                        if (bIsoDataGood[i])
                            SmoothISO(R1, R1sm, R1smMax, i);
                    }
                    nSmIso = nSm;
                }

                CalcCover();
            }
            else
            {
                // restartWorkerIso is cleared before cancelling, so the cancelled run is not
                // started again when it completes.
                if (bgWorkerIso.IsBusy)
                {
                    restartWorkerIso = false;
                    bgWorkerIso.CancelAsync();
                }
            }
        }

        /// <summary>
        /// Same pattern as the ISO handler, but the SPL view also enables zoom and re-reads the
        /// smoothing value from hsbSmooth before comparing it with nSmSPL.
        /// </summary>
        private void rbSPL1_CheckedChanged(object sender, EventArgs e)
        {
            if (!bRecalc)
                return;

            if (rbSPL1.Checked)
            {
                // Prepare Visually
                rbFreq1.Enabled = false;
                rbFreq2.Enabled = false;
                rbFreq3.Enabled = false;
                rbFreq4.Enabled = false;
                rbFreq1.Visible = false;
                rbFreq2.Visible = false;
                rbFreq3.Visible = false;
                rbFreq4.Visible = false;
                grbFreq.Refresh();

                panelRoom.Visible = true;
                GLwin.Visible = false;
                panelLegendText.Visible = false;

                // Workaround for old Files, which assumes that rbFreq1 was checked at first start
                if (chbFreq1.Checked == false &&
                    chbFreq2.Checked == false &&
                    chbFreq3.Checked == false &&
                    chbFreq4.Checked == false)
                    chbFreq1.Checked = true;

                nSm = hsbSmooth.Value;
                lblSPLzoom.Enabled = true;
                hsbZoom.Enabled = true;
                if (nSmSPL != nSm)
                {
                    SmoothSPLs();
                    nSmSPL = nSm;
                }

                // With bRestartAcoust false the view is prepared and smoothed, but CalcSPL1 is not
                // started.
                if (!bRestartAcoust)
                    return;

                CalcSPL1();
            }
            else
            {
                // Zoom belongs only to the SPL view, so it is disabled when leaving, and a running
                // SPL worker is cancelled without restart.
                lblSPLzoom.Enabled = false;
                hsbZoom.Enabled = false;
                if (bgWorkerSPL.IsBusy)
                {
                    restartWorkerSPL = false;
                    bgWorkerSPL.CancelAsync();
                }
            }
        }

        /// <summary>
        /// The colour map shows one frequency at a time, so the radio buttons take over the check
        /// boxes' places and the check boxes and their panels are hidden; the else branch swaps
        /// them back.
        /// </summary>
        private void rbColMap_CheckedChanged(object sender, EventArgs e)
        {
            if (!bRecalc)
                return;

            if (rbColMap.Checked)
            {
                rbFreq1.Location = new Point(chbFreq1.Location.X, chbFreq1.Location.Y);
                rbFreq2.Location = new Point(chbFreq2.Location.X, chbFreq2.Location.Y);
                rbFreq3.Location = new Point(chbFreq3.Location.X, chbFreq3.Location.Y);
                rbFreq4.Location = new Point(chbFreq4.Location.X, chbFreq4.Location.Y);
                chbFreq1.Enabled = false;
                chbFreq2.Enabled = false;
                chbFreq3.Enabled = false;
                chbFreq4.Enabled = false;
                chbFreq1.Visible = false;
                chbFreq2.Visible = false;
                chbFreq3.Visible = false;
                chbFreq4.Visible = false;
                panelFrq1.Visible = false;
                panelFrq2.Visible = false;
                panelFrq3.Visible = false;
                panelFrq4.Visible = false;
                rbFreq1.Enabled = true;
                rbFreq2.Enabled = true;
                rbFreq3.Enabled = true;
                rbFreq4.Enabled = true;
                rbFreq1.Visible = true;
                rbFreq2.Visible = true;
                rbFreq3.Visible = true;
                rbFreq4.Visible = true;
                grbFreq.Refresh();

                // Select Freq No.1 if No Freq Number was Selected
                bRecalc = false;
                if (!rbFreq1.Checked && !rbFreq2.Checked && !rbFreq3.Checked && !rbFreq4.Checked)
                    rbFreq1.Checked = true;
                bRecalc = true;

                lblSPLzoom.Enabled = false;
                hsbZoom.Enabled = false;

                // Only three planes of R2 are re-smoothed, matching the three CalcCoverGL passes
                // of the main worker, while the ISO view handles four slots.
                if (nSmMap != nSm)
                {
                    for (var i = 0; i < 3; i++)
                    {
                        if (bCalcIsoGL[i])
                            SmoothISO(R2, R2sm, R2smMax, i);
                    }
                    nSmMap = nSm;
                }
                chbRel.Enabled = true;
            }
            else
            {
                rbFreq1.Enabled = false;
                rbFreq2.Enabled = false;
                rbFreq3.Enabled = false;
                rbFreq4.Enabled = false;
                rbFreq1.Visible = false;
                rbFreq2.Visible = false;
                rbFreq3.Visible = false;
                rbFreq4.Visible = false;
                chbFreq1.Enabled = true;
                chbFreq2.Enabled = true;
                chbFreq3.Enabled = true;
                chbFreq4.Enabled = true;
                chbFreq1.Visible = true;
                chbFreq2.Visible = true;
                chbFreq3.Visible = true;
                chbFreq4.Visible = true;
                panelFrq1.Visible = true;
                panelFrq2.Visible = true;
                panelFrq3.Visible = true;
                panelFrq4.Visible = true;
                chbRel.Enabled = false;
            }

            // Called in both branches, so the colour map is recalculated or released whenever the
            // mode changes.
            ColMapCalc(true);
        }

        private void printPreviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With no boxes there is nothing to preview.
            if (_nBoxNum == 0)
                return;

            PrintPrev();
            panelTextA.Refresh();
        }

        private void contactToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A new Contact dialog is made on each click and shown modally.
            DlgContact = new Contact();
            DlgContact.ShowDialog();
        }

        private void showMarkerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu check mark is the source of truth; bShowMarker copies it, and marker
            // frequencies are fetched only when turning on.
            showMarkerToolStripMenuItem.Checked = !showMarkerToolStripMenuItem.Checked;
            bShowMarker = showMarkerToolStripMenuItem.Checked;
            if (bShowMarker)
                GetMarkFreq();
            panFRtxt.Refresh();
        }

        private void bgWorkerIPC_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // When a restart was requested and CheckNewSet reports new input, the IPC worker is
            // run again and all recalculation below is skipped; clearing the flag first limits
            // this to one rerun per request.
            if (_bIPCreStart)
            {
                _bIPCreStart = false;
                if (CheckNewSet())
                {
                    bgWorkerIPC.RunWorkerAsync();
                    return;
                }
            }
            
            Recalculate();
            CalcBoxes();
            CheckSubs();

            AcousticRestart();
            
            panFRtxt.Refresh();
            panelTextA.Refresh();
            panelPlotA.Refresh();
            panelTopFrame.Refresh();

            // bIsArrayConfigValid holds the last reported state, so ArrayErrorReset fires only on
            // a change: valid to invalid when any error flag or message is present, and invalid to
            // valid when all are clear.
            if (bBoxError || bErr86 || ErrMessage.Length > 0)
            {
                if (bIsArrayConfigValid)
                {
                    bIsArrayConfigValid = false;
                    ArrayErrorReset?.Invoke(this, new EventArgs());
                }
            }
            else if (!bIsArrayConfigValid)
            {
                bIsArrayConfigValid = true;
                ArrayErrorReset?.Invoke(this, new EventArgs());
            }
        }

        private void LAC_Shown(object sender, EventArgs e)
        {
            // Ensure that the Window is on the Forground
            BringToFront();
            Focus();
            tbBoxNumA.Focus();
            Activate();
        }

        /// <summary>
        /// Computes frequency responses for six seat positions when any _bFR entry is set, checking
        /// for cancellation before each costly step. For each seat, 27 values from _lev are copied
        /// into _levFR row i while the overall maximum is tracked in PmaxFR.
        /// </summary>
        public void bgWorkerFR_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            if (bgWorkerFR.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            if (_bFR.Any(c => c == true))
            {
                DLLInit(true);
                SetRoom();
                SetSpPosition0();
                PmaxFR = 0.0f;
                SetFreqs?.Invoke(0, iFrSub, iFrTop);

                if (bgWorkerFR.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                SetDSP_dll();

                for (var i = 0; i < 6; i++)
                {
                    if (bgWorkerFR.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    InitSeatPosition(i);

                    if (bgWorkerFR.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    float fMax;
                    // The delegate fills _lev and _pha for the current seat; fMax is not read
                    // afterwards.
                    GetCompFR?.Invoke(1, _lev, _pha, out fMax);
                    for (var j = 0; j < 27; j++)
                    {
                        _levFR[i, j] = _lev[j];
                        if (PmaxFR < _lev[j])
                            PmaxFR = _lev[j];
                    }
                }
                // A maximum of 0 leaves PminFR unchanged and skips the final cancellation check.
                if (PmaxFR == 0.0f)
                    return;

                // PmaxFR is raised to the next multiple of 5 above it, plus 5 more if that leaves
                // less than 1 of headroom, and PminFR is set 40 below. Example: 87.3 gives 18*5 =
                // 90 and 2.7 of headroom, so 90 and 50; 89.5 gives 90 with 0.5 of headroom, so 95
                // and 55.
                var b = (int)(PmaxFR / 5.0f) + 1;
                b *= 5;
                if (b - PmaxFR < 1.0f)
                    PmaxFR = b + 5;
                else
                    PmaxFR = b;
                PminFR = PmaxFR - (5 * 8);
            }

            if (bgWorkerFR.CancellationPending)
                e.Cancel = true;
        }

        private void bgWorkerFR_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
        }

        private void bgWorkerFR_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // On error the message is shown and appended with a timestamp to Error.log beside the
            // executable; any failure while writing the log is ignored and no restart follows.
            if (e.Error != null)
            {
                MessageBox.Show("BGW FR ERROR: " + e.Error.Message);
                var fn = Application.StartupPath + "\\Error.log";
                var info = "BGW ERROR\n";
                info += "Exception Name: " + e.Error.GetType().Name + "\n";
                info += "Message: " + e.Error.Message + "\n";
                info += "Call Stack: " + e.Error.StackTrace + "\n";
                info += "Source: ";
                if (e.Error.Source == null)
                    info += "null\n";
                else
                    info += e.Error.Source + "\n";
                info += "Method: ";
                if (e.Error.TargetSite == null)
                    info += "null\n";
                else
                    info += e.Error.TargetSite.Name + "\n";
                try
                {
                    var writer = new System.IO.StreamWriter(fn, true);
                    writer.WriteLine(Convert.ToString(DateTime.Now));
                    writer.WriteLine(info);
                    writer.Close();
                }
                catch
                {
                }

                return;
            }

            // A cancelled run is restarted once when restartWorkerFR is set; the flag is cleared
            // first so a second cancellation does not loop.
            if ((e.Cancelled == true) && restartWorkerFR)
            {
                restartWorkerFR = false;
                bgWorkerFR.RunWorkerAsync();
                return;
            }

            if (!e.Cancelled)
                panFRtxt.Refresh();
        }

        private void cbRays_CheckedChanged(object sender, EventArgs e)
        {
            // Repaints whichever view is active so the rays setting takes effect.
            if (rbColMap.Checked)
                GLwin.Refresh();
            else
                panelRoom.Refresh();
        }

        /// <summary>
        /// Runs the main calculation in stages. With nCalcNum 2 or more it computes three coverage
        /// planes, and with 3 it stops there. With any other value it goes on to CalcMesh and
        /// Calculate. A false result from any stage is reported as a cancellation.
        /// </summary>
        private void bgWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            //--- 3D ---
            if (bgWorker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            if (nCalcNum >= 2)
            {
                // R2 and R2sm are reallocated only when too small; Length counts every element of
                // the 2D array, so _nAng = 100 needs at least 300. Larger existing arrays are
                // kept.
                _nAng = CalcBoxAngs();
                if ((R2 == null) || (R2sm == null) || (R2.Length < _nAng * 3))
                {
                    R2 = new float[_nAng, 3];
                    R2sm = new float[_nAng, 3];
                }

                for (var k = 0; k < 3; k++)
                {
                    // This path sets e.Cancel, so RunWorkerCompleted sees a cancelled run and can
                    // trigger the restart path when restartWorker is set.
                    if (bgWorker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    if (!CalcCoverGL(k))
                    {
                        e.Cancel = true;
                        return;
                    }
                }

                if (nCalcNum == 3)
                    return;
            }

            //------------
            if (bgWorker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            if (!CalcMesh())
            {
                e.Cancel = true;
                return;
            }
        
            //------------
            if (bgWorker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            // The argument must be a BGWargs; the restart path passes _prm.
            if (!Calculate((BGWargs)e.Argument))
                e.Cancel = true;
        }

        private void bgWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // Negative percentages are signals rather than progress: -1 to -3 only set bIsoDraw,
            // and -4 also repaints the GL window, but only when nCalcNum is 2.
            switch (e.ProgressPercentage)
            {
                case -1:
                case -2:
                case -3:
                    bIsoDraw = true;
                    return;

                case -4:
                    if (nCalcNum != 2)
                        return;
                    bIsoDraw = true;
                    GLwin.Refresh();
                    break;

                default:
                    UpdateProgressBar(e);
                    break;
            }
        }

        private void bgWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
        
            if (e.Error != null)
            {
                MessageBox.Show("BGW ERROR: " + e.Error.Message);
                var fn = Application.StartupPath + "\\Error.log";
                var info = "BGW ERROR\n";
                info += "Exception Name: " + e.Error.GetType().Name + "\n";
                info += "Message: " + e.Error.Message + "\n";
                info += "Call Stack: " + e.Error.StackTrace + "\n";
                info += "Source: ";
                if (e.Error.Source == null)
                    info += "null\n";
                else
                    info += e.Error.Source + "\n";
                info += "Method: ";
                if (e.Error.TargetSite == null)
                    info += "null\n";
                else
                    info += e.Error.TargetSite.Name + "\n";
                try
                {
                    var writer = new System.IO.StreamWriter(fn, true);
                    writer.WriteLine(Convert.ToString(DateTime.Now));
                    writer.WriteLine(info);
                    writer.Close();
                }
                catch
                {
                }

                return;
            }

            // The restart rebuilds _prm from the current scale and the selected sub and top
            // frequency indices, so the new run uses the latest settings.
            if ((e.Cancelled == true) && restartWorker)
            {
                lblProgress.Text = "Progress:";
                pbProgress.Value = 0;

                restartWorker = false;
                _prm.Scale = ScaleD;
                _prm.Ind1 = cbFreqSub.SelectedIndex;
                _prm.Ind2 = cbFreqTop.SelectedIndex;
                if (bgWorker.IsBusy)
                {
                    // Wait for Background-worker to cancel
                    bgWorker.CancelAsync();
                    while (bgWorker.IsBusy)
                        System.Windows.Forms.Application.DoEvents();
                }
                bgWorker.RunWorkerAsync(_prm);
                return;
            }

            // -------------------------------------------
            // ----------- PART 2 -------------------------
            // -------------------------------------------
            if (nCalcNum == 2)
                StartFRcalc();

            // -------------------------------------------
            // ----------- PART 1 -------------------------
            // -------------------------------------------
            _bRedraw = true;

            // --- Recalc of ColorValues only ---
            if (bReColor)
            {
                // A colour-only recalculation just repaints and clears the flag, skipping the
                // resizing and progress reset below.
                GLwin.Refresh();
                bReColor = false;
                return;
            }

            GLwin.Width = nPlaneWidth;
            GLwin.Height = nPlaneHeight;
            // The GL window replaces the room panel only in colour map mode.
            if (!GLwin.Visible && rbColMap.Checked)
            {
                panelRoom.Visible = false;
                GLwin.Visible = true;
            }
            lblProgress.Text = "Progress:";
            lblProgress.Refresh();
            pbProgress.Value = 0;

            if (nCalcNum == 1)
            {
                // The drawing origin comes from the horizontal and vertical distances, used as
                // they are when UnitsFeet is set and divided by M2Ft otherwise.
                if (!e.Cancelled)
                {
                    CalcDrawCoords();

                    if (UnitsFeet)
                    {
                        _x0 = _horDist;
                        _y0 = _verDist;
                    }
                    else
                    {
                        _x0 = _horDist / M2Ft;
                        _y0 = _verDist / M2Ft;
                    }

                    panelText.Refresh();
                    CalcLevelsDLL();
                }

                // The visibility check is repeated after CalcLevelsDLL for this calculation type,
                // whether or not the run was cancelled.
                if (!GLwin.Visible && rbColMap.Checked)
                {
                    GLwin.Width = nPlaneWidth;
                    GLwin.Height = nPlaneHeight;
                    panelRoom.Visible = false;
                    GLwin.Visible = true;
                }
            }
            // --- 3D calc only ---
            else if (nCalcNum == 2)
            {
                // The 3D-only types only repaint, and only for a run that finished without
                // cancelling.
                if (!e.Cancelled)
                    GLwin.Refresh();
            }
            else if (nCalcNum == 3)
            {
                if (!e.Cancelled)
                    GLwin.Refresh();
            }
        }
    }
}
