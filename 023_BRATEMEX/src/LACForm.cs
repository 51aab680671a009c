/*
 * Shuts the LAC form down and handles a set of its input, menu and plotting events. On close it
 * first stops any busy background worker, then offers to save a changed project, stores the
 * current options in application settings, detaches event handlers, drops references and ends
 * either the process with ProcID or the current process. The other handlers do several jobs. Some
 * select a text box's contents on entry. Some parse sight-lock coordinates with unit conversion.
 * Some set clipboard flags before forcing a repaint, and one shows a tooltip with the coordinates
 * of the rigging point under the mouse. One adds a plane by shifting a copy of the nearest visible
 * plane to the last mouse position. They share _nBoxNum as the bound on box indices, DataChanged
 * as the change marker, and the M2Ft factor for unit conversion.
 */
using System;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Windows.Forms;

namespace BRATEMEX
{
    public partial class LAC : Form
    {
       

        // --- LACForm
        private void LAC_FormClosing(object sender, FormClosingEventArgs e)
        {

            // When the form was opened by StrPM and the user closes it without having clicked OK,
            // LACbtnCancel listeners are told first, before any worker is stopped or any save
            // prompt appears.
            if (LAC_OpensBy == StrPM)
            {
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    if (!bBtnOKclicked)
                    {
                        if (LACbtnCancel != null)
                            LACbtnCancel(this, new EventArgs());
                    }
                }
            }
             
            // Each busy worker is asked to cancel, then the UI thread pumps messages until it
            // stops. The DoEvents loop lets the worker's completion callbacks, which run on the UI
            // thread, finish, so shutdown goes on only once that worker is idle. This worker and
            // the next two are checked only while their mode's radio button is selected.
            if(rbColMap.Checked)
            {
                if(bgWorker.IsBusy)
                {
                    this.bgWorker.CancelAsync();
                    while (bgWorker.IsBusy) Application.DoEvents();
                }
            }

            if (rbISO.Checked)
            {
                if (bgWorkerIso.IsBusy)
                {
                    this.bgWorkerIso.CancelAsync();
                    while (bgWorkerIso.IsBusy) Application.DoEvents();
                }
            }

            if (rbSPL1.Checked)
            {
                if (bgWorkerSPL.IsBusy)
                {
                    this.bgWorkerSPL.CancelAsync();
                    while (bgWorkerSPL.IsBusy) Application.DoEvents();
                }
            }

            // bgWorkerFR is stopped whatever mode is selected.
            if(bgWorkerFR.IsBusy)
            {
                this.bgWorkerFR.CancelAsync();
                while (bgWorkerFR.IsBusy) Application.DoEvents();

            }
 

 

            // The save prompt appears only for changed data when the form was not opened by StrPM;
            // in the StrPM case unsaved changes are not offered for saving here.
            if (bFileChange)
            {
                if (LAC_OpensBy != StrPM)
                {
                    // An empty FileName means the project has never been saved, so the prompt
                    // names it "Untitled" and SaveProject gets null instead of a path.
                    if (FileName.Length == 0)
                    {
                        DialogResult dr = MessageBox.Show("Do you want to save the changes to \"Untitled\"", "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                        if (dr == DialogResult.Yes)
                        {
                            // bP reports whether the save completed; when it is false, e.Cancel
                            // keeps the form open and the return skips everything below, so
                            // settings are not stored and no process is ended.
                            SaveProject(null, false, out bool bP);
                            if (!bP)
                            {
                                e.Cancel = true;
                                return;
                            }
                        }
                        else if (dr == DialogResult.Cancel)
                        {
                            // Cancel aborts closing; No falls through and the changes are
                            // discarded.
                            e.Cancel = true;
                            return;
                        }
                    }
                    else
                    {
                        DialogResult dr = MessageBox.Show("Do you want to save the changes to \"" + Path.GetFileName(FileName) + "\"", 
                            "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                        if (dr == DialogResult.Yes)
                        {
                            // Saving to the current file name also uses false as the second
                            // argument; the form stays open if the save did not complete.
                            SaveProject(FileName, false, out bool bP);
                            if (!bP)
                            {
                                e.Cancel = true;
                                return;
                            }
                        }
                        else if (dr == DialogResult.Cancel)
                        {
                            e.Cancel = true;
                            return;
                        }

                    }
                }

            }

            // The current options are copied into the application settings and written by Save, so
            // the next start reads them back. This runs only once no prompt above has cancelled
            // the close.
            Properties.Settings.Default.nDefUnits = nDefUnits;
            Properties.Settings.Default.bEQgroup = bEQgroup;
            Properties.Settings.Default.bSnapGrid = _bSnapGrid;
            Properties.Settings.Default.SnapSize = SnapSize;
            Properties.Settings.Default.nIsoMode = nIsoMode;
            Properties.Settings.Default.bRaysSh = bRaysSh;
            Properties.Settings.Default.bShowErr = bShowErr;
            Properties.Settings.Default.bUpdates = bUpdates;
            Properties.Settings.Default.bUseParamEQ = bUseParamEQ;
            Properties.Settings.Default.bUseGroupMsgs = bUseGroupMsgs;
            Properties.Settings.Default.bAutoUpdate = bAutoUpdate;
 
            Properties.Settings.Default.Save();

            // Handlers this form attached to other objects are removed so those objects' event
            // delegates no longer reference the form.
            if (myPrintButton != null)
                myPrintButton.Click -= new System.EventHandler(this.printButton_Click);
            if (EqDlg != null)
            {
                EqDlg.OK -= new System.EventHandler(this.EqDlg_OK);
                EqDlg.Apply -= new System.EventHandler(this.EqDlg_Apply);
                EqDlg.Cancel -= new System.EventHandler(this.EqDlg_Cancel);
                EqDlg.EqCopy -= new System.EventHandler(this.EqDlg_Copy);
                EqDlg.EqPaste -= new System.EventHandler(this.EqDlg_EqPaste);
            }
            // The EQ graph window is detached, closed, and disposed only if Close did not already
            // dispose it.
            if (_eqgraph != null)
            {
                _eqgraph.CurveChanged -= new EQGraphControl2.EQGraphControl.CurveUpdateEventHandler(
                      this.eqgraph_CurveChanged);
                _eqgraph.UpdateGraph -= new System.EventHandler(this.eqgraph_UpdateGraph);
                _eqgraph.LMouseDown -= new System.EventHandler(this.eqgraph_MouseDown);
                _eqgraph.CloseOK -= new System.EventHandler(this.eqgraph_CloseOK);
                _eqgraph.CloseCancel -= new System.EventHandler(this.eqgraph_CloseCancel);
                _eqgraph.Close();
                if (!_eqgraph.IsDisposed)
                    _eqgraph.Dispose();

            }
            if (_dlgPrn != null)
                _dlgPrn.Preview -= new System.EventHandler(this.DlgPrn_Preview);
            if (_prnDoc != null)
                _prnDoc.PrintPage -= new System.Drawing.Printing.PrintPageEventHandler(this.prnDoc_PrintPage);

            // GLwin loses its Draw handler before it is disposed, so no draw callback reaches the
            // form after disposal.
            if (GLwin != null)
            {
                GLwin.Draw -= new PaintEventHandler(this.GLwin_Draw);
                GLwin.Dispose();
            }

            // hDll is released through FreeLibrary only when it holds a nonzero handle.
            if (hDll != IntPtr.Zero) 
                FreeLibrary(hDll);

            if (DlgOpt != null)
                DlgOpt.Apply -= DlgOpt_Apply;

            if (DlgOptN != null)
                DlgOptN.Apply -= DlgOptN_Apply;


            // References to data arrays, dialogs and helpers are cleared so they become
            // collectable; the forced collection and the wait for finalizers below then run before
            // the process is ended.
            Mesh = null;
            bCalc = null;
            Rp = null;
            Gp = null;
            Bp = null;
            SPL = null;
            _prnDoc = null;
            _prnDlg = null;
            _prevDlg = null;

            PrOut = null;
            _levFR = null;


            myPrintButton = null;

            _data = null;
            _bdat = null;
            SpData = null;
            Boxes = null;
            _nEqSlGroup = null;
            _nEqSlGroup0 = null;
            _slGroup0 = null;


            EqDlg = null;

            _dlgPrn = null;
            _sql = null;
            R1 = null;
            R1sm = null;
            R2 = null;
            R2sm = null;
            BoxPoints = null;
            BoxAngles = null;


            mf = null;

            pntsSPL = null;

            SPLpl0 = null;

            DlgOpt = null;
            DlgOptN = null;

            DlgAbout = null;
            DlgContact = null;

            Frm = null;

            byteLACdata = null;


            md5Hasher = null;


            GC.Collect();
            GC.WaitForPendingFinalizers();

            // For a StrPM session, CloseIPC listeners are told, then the process with ProcID is
            // killed only if its name equals the fixed name in the check. Any exception, for
            // example GetProcessById on a process that no longer runs, is swallowed.
            if (LAC_OpensBy == StrPM)
            {
                if (CloseIPC != null)
                    CloseIPC(this, new EventArgs());
                try
                {
                    Process PM = Process.GetProcessById(ProcID);
                    if (PM.ProcessName == "JBLLACIIs")
                        PM.Kill();
                }
                catch
                {
                }
            }
            else
            {
                // Otherwise the current process is killed, which ends the application at once
                // instead of returning from the closing event.
                try
                {
                    Process.GetCurrentProcess().Kill();
                }
                catch
                {
 
                }

            }        }
        /// <summary>
        /// The combo's Tag holds its box index; clicks on a combo whose index lies outside 0 to
        /// _nBoxNum - 1 are ignored, and a valid one becomes the current box in _boxN.
        /// </summary>
        private void cbBoxA_MouseClick(object sender, MouseEventArgs e)
        {

            ComboBox cb = (ComboBox)sender;
            int index = (int)cb.Tag;
            if (index >= _nBoxNum)
                return;
            if (index < 0)
                return;
            _boxN = index;
            int nn = cb.SelectedIndex;
            if (cbBoxArrA[index].DroppedDown)
                cbBoxArrA[index].DroppedDown = false;
            // A box keeps its own selection; only a later box with none yet is set to match the
            // box above it, item text included.
            if (index == 0 || nn >= 0)
                cb.SelectedIndex = nn;
            else
            {
                // Example: box 2 with no selection under box 1 showing item 4 ends with item 4
                // selected, and its item 4 text replaced by box 1's item 4 text.
                cb.SelectedIndex = cbBoxArrA[index - 1].SelectedIndex;
                cb.Items[cb.SelectedIndex] = cbBoxArrA[index - 1].Items[cb.SelectedIndex];
            }
            // lbBoxA works as a toggle: a click while it shows hides and disables it together with
            // cntMenuA, otherwise CheckLB is called with lbBoxA and this combo.
            if (lbBoxA.Visible)
            {
                lbBoxA.Enabled = false;
                lbBoxA.Visible = false;
                if (cntMenuA.Visible)
                {
                    cntMenuA.Enabled = false;
                    cntMenuA.Visible = false;
                }
            }
            else
                CheckLB(lbBoxA, cb);

        }
        /// <summary>
        /// Double-click applies the same index checks and lbBoxA toggle as a single click, but
        /// leaves the combo's selection untouched.
        /// </summary>
        private void cbBoxA_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            int index = (int)cb.Tag;
            if (index >= _nBoxNum)
                return;
            if (index < 0)
                return;
            _boxN = index;
            if (lbBoxA.Visible)
            {
                lbBoxA.Enabled = false;
                lbBoxA.Visible = false;
                if (cntMenuA.Visible)
                {
                    cntMenuA.Enabled = false;
                    cntMenuA.Visible = false;
                }
            }
            else
                CheckLB(lbBoxA, cb);
        }
        /// <summary>
        /// The flag is set before Refresh, which repaints the panel at once, so that repaint
        /// already sees bClipboard set.
        /// </summary>
        private void copyAcoustMapToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bClipboard = true;
            panelText.Refresh();
        }
        private void copyFrRespToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bClipboardFR = true;
            panFR.Refresh();
        }
        private void copySuspToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bClipboard = true;
            panelPlotA.Refresh();
        }
        /// <summary>
        /// Tag holds the index into tbSA_ArrA; selecting all on entry lets typing replace the whole
        /// value.
        /// </summary>
        private void tbSA2A_Enter(object sender, EventArgs e)
        {
            int index = (int)((TextBox)sender).Tag;
            tbSA_ArrA[index].SelectAll();
        }
        /// <summary>
        /// Tag indexes _tbBoxAttEdArr in the same way as the splay-angle boxes.
        /// </summary>
        private void tbBoxAttEd_Enter(object sender, EventArgs e)
        {
            int index = (int)((TextBox)sender).Tag;
            _tbBoxAttEdArr[index].SelectAll();
        }
        private void tbSA2_Enter(object sender, EventArgs e)
        {
            int index = (int)((TextBox)sender).Tag;
            tbSA_Arr[index].SelectAll();
        }
        /// <summary>
        /// Toggling either lock checkbox only marks the project as changed; no recalculation is
        /// started here.
        /// </summary>
        private void cbLockSp_CheckedChanged(object sender, EventArgs e)
        {
            DataChanged();
        }
        private void cbLockPlanes_CheckedChanged(object sender, EventArgs e)
        {
            DataChanged();
        }
        /// <summary>
        /// The single-field text boxes below select all their text on entry so a new value replaces
        /// the old one.
        /// </summary>
        private void tbBoxNumA_Enter(object sender, EventArgs e)
        {
            tbBoxNumA.SelectAll();
        }
        private void tbSA1A_Enter(object sender, EventArgs e)
        {
            tbSA1A.SelectAll();
        }
        private void tbHorDist_Enter(object sender, EventArgs e)
        {
            tbHorDist.SelectAll();
        }
        private void tbVerDist_Enter(object sender, EventArgs e)
        {
            tbVerDist.SelectAll();

        }
        private void tbHorDistBot_Enter(object sender, EventArgs e)
        {
            tbHorDistBot.SelectAll();

        }
        private void tbVerDistBot_Enter(object sender, EventArgs e)
        {
            tbVerDistBot.SelectAll();

        }
        private void tbSLockX_Enter(object sender, EventArgs e)
        {
            tbSLockX.SelectAll();
        }
        private void tbSLockY_Enter(object sender, EventArgs e)
        {
            tbSLockY.SelectAll();
        }
        /// <summary>
        /// This handler selects the sender's text instead of a fixed box, so it can serve any
        /// distance text box.
        /// </summary>
        private void tbDist_Enter(object sender, EventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }
        private void tbBoxNum_Enter(object sender, EventArgs e)
        {
            tbBoxNum.SelectAll();
        }

 
        private void tbSA1_Enter(object sender, EventArgs e)
        {
            tbSA1.SelectAll();

        }

 
        private void tbCableWeight_Enter(object sender, EventArgs e)
        {
            tbCableWeight.SelectAll();
        }
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (LAC_OpensBy == StrPM)
            {
                if (!bFileChange)
                {
                    this.Close();
                    return;
                }
                if (MessageBox.Show("Do you want to discard all changes and return to Performance Manager?","LAC - Exit",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning) == DialogResult.Yes)
                    this.Close();

                return;
            }
            this.Close();
        }
        /// <summary>
        /// While _bSetDataloc is true, each keystroke is committed at once through the Leave
        /// handler; otherwise the value waits until the box loses focus.
        /// </summary>
        private void tbSA2A_TextChanged(object sender, EventArgs e)
        {
            if (_bSetDataloc)
                tbSA2A_Leave(sender, new EventArgs());
        }
        private void tbSA2_TextChanged(object sender, EventArgs e)
        {
            if (_bSetDataloc)
                tbSA2_Leave(sender, new EventArgs());
        }
        private void tbBoxAttEd_TextChanged(object sender, EventArgs e)
        {
          }

        /// <summary>
        /// Enter (char 13) commits through the Leave handler, and Handled stops the key from being
        /// processed further by the text box.
        /// </summary>
        private void tbSLockX_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                tbSLockX_Leave(sender, new EventArgs());
                e.Handled = true;
            }

        }
        /// <summary>
        /// The text goes through the shared strBuf field, with every _ngs replaced by chBad before
        /// float.Parse, which reads the number with the current culture.
        /// </summary>
        private void tbSLockX_Leave(object sender, EventArgs e)
        {
            strBuf = tbSLockX.Text;
            if (strBuf.Contains(_ngs))
            {
                strBuf = strBuf.Replace(_ngs, chBad);
            }
            float x;
            // On a parse failure the user is told, focus and selection return to the box, and
            // SLockX keeps its old value.
            try
            {
                x = float.Parse(strBuf);
            }
            catch (Exception)
            {
                MessageBox.Show("Wrong value for sight location");
                tbSLockX.Focus();
                tbSLockX.SelectAll();
                return;
            }

            // With _nUnits equal to 2 the entry is multiplied by M2Ft before storing, so an entry
            // of 3 is kept as 3 * M2Ft.
            if (_nUnits == 2)
                x = x * M2Ft;
            // An unchanged value returns early, so merely leaving the box neither marks the
            // project changed nor restarts the acoustic calculation.
            if (SLockX == x)
                return;
            SLockX = x;
            // The lock point is recalculated before CalcAutoSize, then the change is marked, the
            // acoustic calculation restarted, and panFRtxt repainted.
            SLockRecalc();
            CalcAutoSize();
            DataChanged();
            AcousticRestart();
            panFRtxt.Refresh();
        }
        private void tbSLockY_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                tbSLockY_Leave(sender, new EventArgs());
                e.Handled = true;
            }

        }
        /// <summary>
        /// Same parsing, conversion and update sequence as tbSLockX_Leave, applied to SLockY.
        /// </summary>
        private void tbSLockY_Leave(object sender, EventArgs e)
        {
            strBuf = tbSLockY.Text;
            if (strBuf.Contains(_ngs))
            {
                strBuf = strBuf.Replace(_ngs, chBad);
            }
            float y;
            try
            {
                y = float.Parse(strBuf);
            }
            catch (Exception)
            {
                MessageBox.Show("Wrong value for sight location");
                tbSLockY.Focus();
                tbSLockY.SelectAll();
                return;
            }

            if (_nUnits == 2)
                y = y * M2Ft;
            if (SLockY == y)
                return;
            SLockY = y;
            SLockRecalc();
            CalcAutoSize();
            DataChanged();
            AcousticRestart();
            panFRtxt.Refresh();
        }
        #region Set "b" button and CBgain tooltip


        /// <summary>
        /// Records in nFocusedCB which cbBoxArrA combo has focus, or -1 when none does. The search
        /// starts at 1, so box 0 is never recorded. Reading it on MouseEnter captures the combo
        /// before a click can move focus onto the button.
        /// </summary>
        private void btnSetAllM_MouseEnter(object sender, EventArgs e)
        {
            nFocusedCB = -1;
            if (!(this.ActiveControl is ComboBox))
                return;
            for (int i = 1; i < _nBoxNum; i++)
            {
                if ((this.ActiveControl == cbBoxArrA[i]))
                {
                    nFocusedCB = i;
                    break;
                }
            }
        }
        /// <summary>
        /// Same focus capture as btnSetAllM_MouseEnter, but over cbBoxArr.
        /// </summary>
        private void btnSetAll_MouseEnter(object sender, EventArgs e)
        {
            nFocusedCB = -1;
            if (!(this.ActiveControl is ComboBox))
                return;
            for (int i = 1; i < _nBoxNum; i++)
            {
                if ((this.ActiveControl == cbBoxArr[i]))
                {
                    nFocusedCB = i;
                    break;
                }
            }
        }


        #endregion

        private void copyToToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bClipboardFR = true;
            panFR.Refresh();
        }
        private void copyToClipboardToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            bClipboard = true;
            panelPlotA.Refresh();
        }


        #region Menu - About
        /// <summary>
        /// The About dialog shows the revision labels and the activation state. When activated is
        /// not the string "True", Days is the whole number of days until dtActivate, because
        /// TimeSpan.Days truncates: 10.8 days ahead shows 10, and a date already passed shows 0.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {

            DlgAbout = new AboutBox();
            DlgAbout.VersionTxt = lblRev1.Text;
            DlgAbout.DataTxt = lblRev2.Text;

            int nDays = 0;
            if (activated != "True")
            {
                DateTime dt = DateTime.Now;
                if (dtActivate > dt)
                    nDays = (dtActivate - dt).Days;
                
                DlgAbout.bActivate = false;
            
            }
            else
            DlgAbout.bActivate = true;
             
            DlgAbout.Days = nDays;
            DlgAbout.ActKey = activation_key;
            DlgAbout.bLAC_PM = LAC_OpensBy == StrPM;
            // The dialog is modal, so this handler returns only after it closes; the instance
            // stays in DlgAbout until form closing clears it.
            DlgAbout.ShowDialog();
        }
        #endregion



        private void panelPlotA_MouseMove(object sender, MouseEventArgs e)
        {
            // Pixel coordinates are turned into plot coordinates: X is scaled by Wgr and offset by
            // _xminPl, while Y is measured down from _ymaxPl because screen Y grows downward.
            PointF pt = new PointF(e.X / Wgr + _xminPl, _ymaxPl - e.Y / Hgr);

            // The hit tolerance is 5 pixels expressed in plot units; with Wgr at 50 pixels per
            // unit it is 0.1.
            float tol = 5f / Wgr;
            bool bFound = false;
            float x = 0f;
            float y = 0f;

            // Each box is tested at its four corners, and at its two adapter rear corners when
            // nAdapter is at least 1. The first point within tolerance wins and ends the search.
            for (int i = 0; i < _nBoxNum; i++)//angles
            {
                if (Distance(new PointF(_boxTopX[i], _boxTopY[i]), pt) < tol)
                {
                    x = _boxTopX[i];
                    y = _boxTopY[i];
                    bFound = true;
                    break;
                }
                if (Distance(new PointF(_boxBottomX[i], _boxBottomY[i]), pt) < tol)
                {
                    x = _boxBottomX[i];
                    y = _boxBottomY[i];

                    bFound = true;
                    break;
                }
                if (Distance(new PointF(_xb3[i], _yb3[i]), pt) < tol)
                {
                    x = _xb3[i];
                    y = _yb3[i];
                    bFound = true;
                    break;
                }
                if (Distance(new PointF(_xb4[i], _yb4[i]), pt) < tol)
                {
                    x = _xb4[i];
                    y = _yb4[i];
                    bFound = true;
                    break;
                }

                if ((int)nAdapter[i] >= 1) // adapters rear corners
                {
                    if (Distance(new PointF(XbAdFr3[i], YbAdFr3[i]), pt) < tol)
                    {
                        x = XbAdFr3[i];
                        y = YbAdFr3[i];
                        bFound = true;
                        break;
                    }
                    if (Distance(new PointF(XbAdFr4[i], YbAdFr4[i]), pt) < tol)
                    {
                        x = XbAdFr4[i];
                        y = YbAdFr4[i];
                        bFound = true;
                        break;
                    }
                }
            }


            // Candidates are tried in a fixed priority: box corners, then the CG point, then frame
            // points chosen by cluster type. Each hit writes its own prefixed label into tbMess.
            if (bFound)
            {
                tbMess.Text = "X = " + x.ToString(Form02)
                             + ", Y = " + y.ToString(Form02);
            }
            else if (Distance(new PointF(CGXYaxisX1, CGXYaxisY1), pt) < tol)
            {
                x = CGXYaxisX1;
                y = CGXYaxisY1;
                tbMess.Text = "CGX = " + x.ToString(Form02)
                             + ", CGY = " + y.ToString(Form02);
                bFound = true;
            }
            else if (_clusterType == ClusterType.Flown)
            {
                // Top frame points count only for RiggingTop values 2 to 4 as integers.
                if ((int)RiggingTop > 1 && (int)RiggingTop < 5)
                {


                    if (Distance(new PointF(TopFrameX1, TopFrameY1), pt) < tol)
                    {
                        x = TopFrameX1;
                        y = TopFrameY1;
                        bFound = true;
                    }
                    else if (Distance(new PointF(TopFrameX2, TopFrameY2), pt) < tol)
                    {
                        x = TopFrameX2;
                        y = TopFrameY2;
                        bFound = true;
                    }
                    else if (Distance(new PointF(TopFrameX5, TopFrameY5), pt) < tol)
                    {
                        x = TopFrameX5;
                        y = TopFrameY5;
                        bFound = true;
                    }
                    else if (Distance(new PointF(TopFrameX4, TopFrameY4), pt) < tol)
                    {
                        x = TopFrameX4;
                        y = TopFrameY4;
                        bFound = true;
                    }

                    if (bFound)
                    {
                        tbMess.Text = "TFX = " + x.ToString(Form02)
                                     + ", TFY = " + y.ToString(Form02);
                    }
                    
                }
                // The bottom-frame test runs even after a top-frame hit, so a point within
                // tolerance of both ends up labelled as a bottom-frame point.
                if (_clusterType == ClusterType.Flown && (int)RiggingTop > 1 && (int)RiggingTop < 5
                    && (int)RiggingBot > 1 && (int)RiggingBot < 5)
                {
                    if (Distance(new PointF(BottomFrameX1, BottomFrameY1), pt) < tol)
                    {
                        x = BottomFrameX1;
                        y = BottomFrameY1;
                        bFound = true;
                    }
                    else if (Distance(new PointF(BottomFrameX2, BottomFrameY2), pt) < tol)
                    {
                        x = BottomFrameX2;
                        y = BottomFrameY2;
                        bFound = true;
                    }
                    else if (Distance(new PointF(BottomFrameX5, BottomFrameY5), pt) < tol)
                    {
                        x = BottomFrameX5;
                        y = BottomFrameY5;
                        bFound = true;
                    }
                    else if (Distance(new PointF(BottomFrameX4, BottomFrameY4), pt) < tol)
                    {
                        x = BottomFrameX4;
                        y = BottomFrameY4;
                        bFound = true;
                    }

                    if (bFound)
                    {
                        tbMess.Text = "BFX = " + x.ToString(Form02)
                                     + ", BFY = " + y.ToString(Form02);
                    }
                }

            }
            else
            {
                if (Distance(new PointF(GroundFrameX1, GroundFrameY1), pt) < tol)
                {
                    x = GroundFrameX1;
                    y = GroundFrameY1;
                    bFound = true;
                }
                else if (Distance(new PointF(GroundFrameX2, GroundFrameY2), pt) < tol)
                {
                    x = GroundFrameX2;
                    y = GroundFrameY2;
                    bFound = true;

                }
                else if (Distance(new PointF(GroundFrameX3, GroundFrameY3), pt) < tol)
                {
                    x = GroundFrameX3;
                    y = GroundFrameY3;
                    bFound = true;

                }
                else if (Distance(new PointF(GroundFrameX4, GroundFrameY4), pt) < tol)
                {
                    x = GroundFrameX4;
                    y = GroundFrameY4;
                    bFound = true;
                }
                if (bFound)
                {
                    tbMess.Text = "GFX = " + x.ToString(Form02)
                                 + ", GFY = " + y.ToString(Form02);
                }
             }



            // Hanging points THX/THY are tested only when nothing has matched yet and RiggingTop
            // is above 1. How many are tested depends on the first box type and the rigging.
            if (!bFound)
            {


                if ((int)RiggingTop > 1)
                {
                    if (_dataTM[0] == BoxTypes.VT4886 || _dataTM[0] == BoxTypes.VT4883)
                    {
                        // For VT4886 or VT4883 as the first box, 9 points are tested, or 3 with SF
                        // top rigging.
                        int lim = 9;
                        if (RiggingTop == Rigging.SF)
                            lim = 3;
                        for (int i = 0; i < lim; i++)
                        {
                            if (Distance(new PointF(THX[i], THY[i]), pt) < tol)
                            {
                                x = THX[i];
                                y = THY[i];
                                bFound = true;
                                break;
                            }
                        }
                    }
                    else
                    {

                        // For other box types, 11 points are tested, or 6 when top rigging is SF
                        // and bottom rigging is No_Frame or SF.
                        int lim = 11;
                        if (RiggingTop == Rigging.SF)
                        {
                            if (RiggingBot == Rigging.No_Frame || RiggingBot == Rigging.SF)
                                lim = 6;
                        }

                        for (int i = 0; i < lim; i++)
                        {
                            if (Distance(new PointF(THX[i], THY[i]), pt) < tol)
                            {
                                x = THX[i];
                                y = THY[i];
                                bFound = true;
                                break;
                            }
                        }

                    }
                }

                if (bFound)
                {
                    tbMess.Text = "THX = " + x.ToString(Form02)
                                 + ", THY = " + y.ToString(Form02);
                }

                else if (rbSinglePointYes.Checked)
                {
                    if ((int)RiggingTop > 1)
                    {
                        if (Distance(new PointF(SinglePointaxisX1, SinglePointaxisY1), pt) < tol)
                        {
                            tbMess.Text = "X = " + SinglePointaxisX1.ToString(Form02)
                                         + ", Y = " + SinglePointaxisY1.ToString(Form02);
                            bFound = true;
                        }
                    }
                }
                else
                {
                    if (RiggingTop == Rigging.AF || RiggingTop == Rigging.SF)
                        if (RiggingBot == Rigging.SF)
                        {
                            if (Distance(new PointF(RearRigPointaxisX1, RearRigPointaxisY1), pt) < tol)
                            {
                                tbMess.Text = "X = " + RearRigPointaxisX1.ToString(Form02)
                                             + ", Y = " + RearRigPointaxisY1.ToString(Form02);
                                bFound = true;
                            }
                        }
                    
                    if (_dataTM[0] == BoxTypes.VT4886 || _dataTM[0] == BoxTypes.VT4883)
                    {
                        if (RiggingTop == Rigging.AF || RiggingTop == Rigging.SF)
                            if (RiggingBot == Rigging.AF)
                            {
                                if (Distance(new PointF(RearRigPointaxisX1, RearRigPointaxisY1), pt) < tol)
                                {
                                    tbMess.Text = "X = " + RearRigPointaxisX1.ToString(Form02)
                                                 + ", Y = " + RearRigPointaxisY1.ToString(Form02);
                                    bFound = true;
                                }
                            }
                    }
                }
            }
            // Frame centres of gravity come last. A ground-stacked cluster reuses BottomFrameCGX/Y
            // but labels it as the ground frame CG.
            if (!bFound)
            {
                if (_clusterType == ClusterType.Flown)
                {

                    if (Distance(new PointF(TopFrameCGX, TopFrameCGY), pt) < tol)
                    {
                        tbMess.Text = "TFCGX = " + TopFrameCGX.ToString(Form02)
                                         + ", TFCGY = " + TopFrameCGY.ToString(Form02);
                        bFound = true;
                    }
                    else
                    {


                        if (RiggingTop == Rigging.AF || RiggingTop == Rigging.SF)
                            if (RiggingBot == Rigging.SF)
                            {
                                if (Distance(new PointF(BottomFrameCGX, BottomFrameCGY), pt) < tol)
                                {
                                    tbMess.Text = "BFCGX = " + BottomFrameCGX.ToString(Form02)
                                                 + ", BFCGY = " + BottomFrameCGY.ToString(Form02);
                                    bFound = true;
                                }
                            }
                        if (_dataTM[0] == BoxTypes.VT4886 || _dataTM[0] == BoxTypes.VT4883)
                            if (RiggingTop == Rigging.AF || RiggingTop == Rigging.SF)
                                if (RiggingBot == Rigging.AF)
                                    if (Distance(new PointF(BottomFrameCGX, BottomFrameCGY), pt) < tol)
                                    {
                                        tbMess.Text = "BFCGX = " + BottomFrameCGX.ToString(Form02)
                                                     + ", BFCGY = " + BottomFrameCGY.ToString(Form02);
                                        bFound = true;
                                    }

                    }
                }
                else
                {
                    if (Distance(new PointF(BottomFrameCGX, BottomFrameCGY), pt) < tol)
                    {
                        tbMess.Text = "GFCGX = " + BottomFrameCGX.ToString(Form02)
                                         + ", GFCGY = " + BottomFrameCGY.ToString(Form02);
                        bFound = true;
                    }
                }



            }

            if (bFound)
            {
                // The tooltip box is sized to its measured text and placed 5 pixels right of and
                // 20 below the cursor. If it would overflow the right edge it is aligned to that
                // edge: with a panel 400 wide, text 120 wide and the cursor at x 300, 425 exceeds
                // 400, so x becomes 279. If it would overflow the bottom it goes above the cursor.
                SizeF szDepth = grMess.MeasureString(tbMess.Text, tbMess.Font);
                tbMess.Width = (int)szDepth.Width;
                int xl = e.Location.X + 5;
                int yl = e.Location.Y + 20;
                if (e.Location.X + 5 + szDepth.Width > panelPlotA.Width)
                    xl = panelPlotA.Width - (int)szDepth.Width - 1;
                if (e.Location.Y + 20 + tbMess.Height > panelPlotA.Height)
                    yl = e.Location.Y - tbMess.Height;

                tbMess.Location = new Point(xl, yl);
                tbMess.Visible = true;
            }

            else
                tbMess.Visible = false;
        }

        /// <summary>
        /// Both project-name boxes write the same stProject field and mark the project changed.
        /// </summary>
        private void tbProjectA_TextChanged(object sender, EventArgs e)
        {
            stProject = tbProjectA.Text;
            DataChanged();
        }
        private void tbProjectM_TextChanged(object sender, EventArgs e)
        {
            stProject = tbProjectM.Text;
            DataChanged();
        }

        /// <summary>
        /// Adds a plane by copying the nearest existing plane and shifting it to the mouse position
        /// mX0/mY0. Each PlaneCoords row holds a segment whose ends are (column 0, column 2) and
        /// (column 1, column 3).
        /// </summary>
        private void addPlaneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            float minDist = 0f;
            PointF mp = new PointF();
            PointF pt1 = new PointF();
            PointF X1 = new PointF(), X2 = new PointF(), Xden = new PointF();
            float minX = 0f, minY = 0f;
            int nMin = -1;

            // search for a neighbour
            for (int i = 0; i < 4; i++)
            {
                if (!bDrawPL[i])
                    continue;
                double alphaP;
                if (PlaneCoords[i, 1] == PlaneCoords[i, 0])
                    alphaP = Math.PI;
                else
                    alphaP = Math.Atan((PlaneCoords[i, 3] - PlaneCoords[i, 2]) / (PlaneCoords[i, 1] - PlaneCoords[i, 0])) + Math.PI / 2.0;

                X1.X = PlaneCoords[i, 0];
                X1.Y = PlaneCoords[i, 2];
                X2.X = PlaneCoords[i, 1];
                X2.Y = PlaneCoords[i, 3];
                // The mouse point is kept as is when UnitsFeet is set and multiplied by M2Ft
                // otherwise, putting it in the units PlaneCoords uses.
                if (UnitsFeet)
                {
                    mp.X = mX0;
                    mp.Y = mY0;
                }
                else
                {
                    mp.X = mX0 * M2Ft;
                    mp.Y = mY0 * M2Ft;
                }
                pt1.X = (float)(mp.X + 100 * Math.Cos(alphaP));
                pt1.Y = (float)(mp.Y + 100 * Math.Sin(alphaP));
                LineSLineS(X1, X2, mp, pt1, out double mu2);
                // mu2 is used as the crossing's position along X1→X2, 0 at X1 and 1 at X2; only
                // crossings strictly inside the segment count. Xden is that crossing, and dx, dy
                // is the offset from it to the mouse point.
                if (mu2 > 0 && mu2 < 1)
                {

                    Xden.X = (float)(X1.X + mu2 * (X2.X - X1.X));
                    Xden.Y = (float)(X1.Y + mu2 * (X2.Y - X1.Y));
                    float dx = mp.X - Xden.X;
                    float dy = mp.Y - Xden.Y;
                    float minDist1 = (float)Math.Sqrt(dx * dx + dy * dy);
                    // A minDist of 0 stands for no candidate yet; after that a plane replaces the
                    // kept one only when strictly closer, so ties keep the earlier plane.
                    if (minDist == 0)
                    {
                        minDist = minDist1;
                        nMin = i;
                        minX = dx;
                        minY = dy;
                    }
                    else
                    {
                        if (minDist > minDist1)
                        {
                            minDist = minDist1;
                            nMin = i;
                            minX = dx;
                            minY = dy;
                        }
                    }
                }
            }
            // When no perpendicular landed inside a segment, the nearest endpoint over all four
            // rows is used instead, drawn or not, and the offset runs from that endpoint to the
            // mouse point.
            if (nMin == -1)
            {
                // may be, it is too far from each plane through its contours
                minDist = 0f;
                for (int i = 0; i < 4; i++)
                {
                    float minDist1, dx, dy;
                    if (UnitsFeet)
                    {
                        dx = mX0 - PlaneCoords[i, 0];
                        dy = mY0 - PlaneCoords[i, 2];
                    }
                    else
                    {
                        dx = mX0 * M2Ft - PlaneCoords[i, 0];
                        dy = mY0 * M2Ft - PlaneCoords[i, 2];
                    }

                    minDist1 = (float)Math.Sqrt(dx * dx + dy * dy);
                    if (minDist == 0)
                    {
                        minDist = minDist1;
                        nMin = i;
                        minX = dx;
                        minY = dy;
                    }
                    else
                    {
                        if (minDist > minDist1)
                        {
                            minDist = minDist1;
                            nMin = i;
                            minX = dx;
                            minY = dy;
                        }
                    }
                    if (UnitsFeet)
                    {
                        dx = mX0 - PlaneCoords[i, 1];
                        dy = mY0 - PlaneCoords[i, 3];
                    }
                    else
                    {
                        dx = mX0 * M2Ft - PlaneCoords[i, 1];
                        dy = mY0 * M2Ft - PlaneCoords[i, 3];
                    }

                    minDist1 = (float)Math.Sqrt(dx * dx + dy * dy);
                    if (minDist == 0)
                    {
                        minDist = minDist1;
                        nMin = i;
                        minX = dx;
                        minY = dy;
                    }
                    else
                    {
                        if (minDist > minDist1)
                        {
                            minDist = minDist1;
                            nMin = i;
                            minX = dx;
                            minY = dy;
                        }
                    }

                }
            }
            // The first undrawn slot receives the nearest plane moved by (minX, minY), so the
            // crossing point or endpoint found above lands on the mouse position. Only one plane
            // is added, and when all four are drawn nothing changes.
            for (int i = 0; i < 4; i++)
            {
                if (!bDrawPL[i])
                {
                    PlaneCoords[i, 0] = PlaneCoords[nMin, 0] + minX;
                    PlaneCoords[i, 1] = PlaneCoords[nMin, 1] + minX;
                    PlaneCoords[i, 2] = PlaneCoords[nMin, 2] + minY;
                    PlaneCoords[i, 3] = PlaneCoords[nMin, 3] + minY;

                    for (int j = 0; j < 4; j++)
                    {
                        float minDist1;
                        // The text boxes show the new coordinates in display units, divided by
                        // M2Ft when not in feet. Whole values print plainly, so 12.0 shows "12",
                        // while others use Form01.
                        if (UnitsFeet)
                            minDist1 = PlaneCoords[i, j];
                        else
                            minDist1 = PlaneCoords[i, j] / M2Ft;
                        tbPlArr[i, j].Text = ((int)minDist1 == minDist1) ? minDist1.ToString() : minDist1.ToString(Form01);
                    }

                    // The centre is the segment's midpoint, written as half the difference plus
                    // the second end; ends at 2 and 6 give 4.
                    CntrPlX[i] = (float)(PlaneCoords[i, 0] - PlaneCoords[i, 1]) / 2 + PlaneCoords[i, 1];
                    CntrPlY[i] = (float)(PlaneCoords[i, 2] - PlaneCoords[i, 3]) / 2 + PlaneCoords[i, 3];
                    AcousticRestart();
                    return;
                }

            }

        }
    }
}
