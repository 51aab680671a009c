/*
 * Reacts to the form's buttons, menus, scroll bars and tab entry for a stacked array of boxes,
 * using shared state such as _nBoxNum, _dataTM, SA_Arr and _bdat. Two parallel sets of controls
 * (cbBoxArr/tbSA_Arr and their "A" twins cbBoxArrA/tbSA_ArrA) are kept in step, and the handlers
 * change the shared data while bRecalc or _bSetAll is set. After each edit the handlers run the
 * same rebuild order: BoxesInit, then CalcSA1 and a second BoxesInit for ground stacks, then
 * Recalculate and a panel refresh. When the form was opened with LAC_OpensBy equal to StrPM, most
 * handlers also raise reset events so listeners can update.
 */
namespace BRATEMEX
{
  using System;
  using System.Windows.Forms;
  using System.Collections.Generic;
  using System.IO;
  using System.Drawing.Drawing2D;
  using System.Security.Policy;

  public partial class LAC : System.Windows.Forms.Form
  {
    #region Button click events
    /// <summary>
    /// Copies one box type to the boxes after a source box in both combo arrays, then works out
    /// which splay angle controls are enabled and rebuilds the array. The source is box 0 unless a
    /// combo recorded in nFocusedCB qualifies.
    /// </summary>
    private void btnSetAll_Click(System.Object sender, System.EventArgs e)
    {
      // Nothing to copy when there are no boxes.
      if (_nBoxNum == 0)
      // is already UN-SET?
      { return; }

      // Held true for the whole bulk update and cleared only after the angle checks, before
      // TypeBoxReset is raised.
      _bSetAll = true;
      int i = this.cbBox1.SelectedIndex;
      BoxTypes boxType = this._dataTM[0];
      string txtType = ((string)cbBox1A.SelectedItem);

      // Kept false while boxes are being changed one by one, and set back to true just before
      // BoxesInit and Recalculate.
      bRecalc = false;

      if (_nBoxNum > 1)
      {

        int j;
        int Start = 1;

        // A focused combo that is not the last box becomes the source, and copying starts just
        // after it. For example, with _nBoxNum = 5 and nFocusedCB = 2, Start = 3, so only boxes 3
        // and 4 change. If the last box had focus, the source stays box 0 and Start stays 1. In
        // both cases nFocusedCB is reset to -1, so the next click starts from box 0 again.
        if (nFocusedCB != -1)
        {
          if (nFocusedCB < _nBoxNum - 1)
          {
            Start = nFocusedCB + 1;

            i = cbBoxArr[nFocusedCB].SelectedIndex;
            boxType = this._dataTM[nFocusedCB];
            txtType = ((string)cbBoxArr[nFocusedCB].SelectedItem);
          }

          nFocusedCB = -1;
        }

        for (j = Start; j < _nBoxNum; j++)
        {
          // Both arrays get the same index, so the two views show the same type.
          this.cbBoxArr[j].SelectedIndex = i;
          this.cbBoxArrA[j].SelectedIndex = i;

          // Only a box whose type differs is rewritten. The item text at index i in both of its
          // lists is replaced by the source text, and both _dataTM and dataTMprev get the new
          // type.
          if (this._dataTM[j] != boxType)
          {
            // Ok we need to change the box type of box j in the arrays A and B
            this.cbBoxArr[j].Items[i] = txtType;
            this.cbBoxArrA[j].Items[i] = txtType;
            this._dataTM[j] = boxType;
            this.dataTMprev[j] = boxType;
          }

          // A box whose adapter value is Ext or higher has its frame removed through RemoveFrame,
          // which is given the previous index j - 1.
          if (nAdapter[j] >= AdapterFrame.Ext)
          {
            RemoveFrame(j - 1);
          }
        }

        // Here CBBoxChanged runs in a second pass after every box has its final type.
        // btnSetAllA_Click instead calls it inside the copy loop for each box.
        for (j = Start; j < _nBoxNum; j++)
        {
          CBBoxChanged(j, this.cbBoxArr);
        }
      }

      // Check angles
      for (int j = 0; j < _nBoxNum; j++)
      {
        //Changes 06/11/08: instead enabling all angles:
        if (this._bdat.bOrientation[j])
        {
          // re-enable the basic angle but check the angle of the j-1 box
          if (j > 0)
          {
            // The angle controls of box j end up enabled only if both box j and box j - 1 have
            // bOrientation true. A false orientation disables the controls of both j and j + 1,
            // and later iterations override earlier ones. Example with orientations [true, false,
            // true]: j = 0 leaves box 1 alone; j = 1 disables boxes 1 and 2; j = 2 sees box 1
            // false and disables box 2 again. Box 0's angle is never touched by this loop.
            if (this._bdat.bOrientation[j - 1])
            {
              // re-enable the basic angle if this box azimut is < 180 deg 
              this.tbSA_Arr[j].Enabled = true;
              this.tbSA_ArrA[j].Enabled = true;
              this.vsbSA_Arr[j].Enabled = true;
              this.vsbSA_ArrA[j].Enabled = true;
            }
            else
            {
              this.tbSA_Arr[j].Enabled = false;
              this.tbSA_ArrA[j].Enabled = false;
              this.vsbSA_Arr[j].Enabled = false;
              this.vsbSA_ArrA[j].Enabled = false;
            }
          }

          // enable the j+1 angle is necessary
          if (j < _nBoxNum - 1)
          {
            if (this._bdat.bOrientation[j + 1])
            {
              this.tbSA_Arr[j + 1].Enabled = true;
              this.tbSA_ArrA[j + 1].Enabled = true;
              this.vsbSA_Arr[j + 1].Enabled = true;
              this.vsbSA_ArrA[j + 1].Enabled = true;
            }
          }
        }
        else
        {
          // Disable the h1 angle
          if (j > 0)
          {
            this.tbSA_Arr[j].Enabled = false;
            this.tbSA_ArrA[j].Enabled = false;
            this.vsbSA_Arr[j].Enabled = false;
            this.vsbSA_ArrA[j].Enabled = false;
          }
          // Disable the h2
          if (j < _nBoxNum - 1)
          {
            this.tbSA_Arr[j + 1].Enabled = false;
            this.tbSA_ArrA[j + 1].Enabled = false;
            this.vsbSA_Arr[j + 1].Enabled = false;
            this.vsbSA_ArrA[j + 1].Enabled = false;
          }
        }
      }

      //reenable Opposite or Top angles
      for (int j = 0; j < _nBoxNum; j++)
      {
        // Runs after the orientation pass, so what CheckEnableAngle sets for each box is the final
        // enabled state.
        CheckEnableAngle(j);
      }

      _bSetAll = false;

      //Update TypeBox in PM
      if (!_bSetDataloc && (LAC_OpensBy == StrPM) && (this.TypeBoxReset != null)) { this.TypeBoxReset(this, new EventArgs()); }

      bRecalc = true;
      // The first BoxesInit uses the new types. For ground stacks the second call picks up the SA1
      // that CalcSA1 derives from them.
      this.BoxesInit();
      if (_clusterType == ClusterType.GroundStack)
      {
        CalcSA1();
        BoxesInit();//again to recongifure all boxes with new SA1
      }
      // Auto zoom is requested before Recalculate and the refresh of panelTextA and panelTopFrame.
      this.bAutoZoom = true;
      this.CheckSubs();
      this.Recalculate(); //recalculates timeL, lef, efect, er.
      this.panelTextA.Refresh();
      this.panelTopFrame.Refresh();
    }

    /// <summary>
    /// Same type copying and angle enabling as btnSetAll_Click, with three differences. The source
    /// index comes from cbBox1A, CBBoxChanged runs per box with cbBoxArrA, and the rbFR mode also
    /// refreshes each box's orientation field. It finishes with DataChanged, FRcheck,
    /// AcousticRestart and a refresh of panFRtxt.
    /// </summary>
    private void btnSetAllA_Click(System.Object sender, System.EventArgs e)
    {
      if (_nBoxNum == 0) { return; }
      _bSetAll = true;
      int i = this.cbBox1A.SelectedIndex;
      BoxTypes boxType = this._dataTM[0];
      string txtType = (string)cbBox1A.SelectedItem;

      bRecalc = false;

      if (_nBoxNum > 1)
      {
        int j;
        int Start = 1;

        // Same focus rule as btnSetAll_Click: a focused non-last combo becomes the source, and
        // nFocusedCB is always reset to -1.
        if (nFocusedCB != -1)
        {
          if (nFocusedCB < _nBoxNum - 1)
          {
            Start = nFocusedCB + 1;

            i = cbBoxArr[nFocusedCB].SelectedIndex;
            boxType = this._dataTM[nFocusedCB];
            txtType = (string)cbBoxArr[nFocusedCB].SelectedItem;
          }

          nFocusedCB = -1;
        }

        for (j = Start; j < _nBoxNum; j++)
        {
          this.cbBoxArr[j].SelectedIndex = i;
          this.cbBoxArrA[j].SelectedIndex = i;

          if (this._dataTM[j] != boxType)
          {
            // Ok we need to change the box type of box j in the arrays A and B
            this.cbBoxArr[j].Items[i] = txtType;
            this.cbBoxArrA[j].Items[i] = txtType;
            this._dataTM[j] = boxType;
            this.dataTMprev[j] = boxType;
          }

          // Called inside the loop, after box j has its new type and before its adapter frame is
          // checked.
          CBBoxChanged(j, this.cbBoxArrA);

          if (nAdapter[j] >= AdapterFrame.Ext)
          {
            RemoveFrame(j - 1);
          }

          // In rbFR mode each box's text field shows "F" or "R" from bOrientation. A box that
          // IsTopBox accepts is forced to true orientation and true polarity, shown as "F", and
          // its field and scroll bar are disabled so it cannot be flipped.
          if (this.rbFR.Checked)
          {
            if (!IsTopBox(this._dataTM[j]))
            {
              this._tbBoxAttEdArr[j].Text = this._bdat.bOrientation[j] ? "F" : "R";
              this._tbBoxAttEdArr[j].Enabled = true;
              this.vsbBoxAttArr[j].Enabled = true;
            }
            else
            {
              this._bdat.bOrientation[j] = true;
              this._bdat.bPolarity[j] = true;
              this._tbBoxAttEdArr[j].Text = "F";
              this._tbBoxAttEdArr[j].Enabled = false;
              this.vsbBoxAttArr[j].Enabled = false;
            }
          }
        }
      }

      // repicar los angulos
      for (int j = 0; j < _nBoxNum; j++)
      {
        //CHANGED 06/11/08: instead enabling all angles:
        if (this._bdat.bOrientation[j])
        {
          // re-enable the basic angle but check the angle of the j-1 box
          if (j > 0)
          {
            // Same enabling rule as in btnSetAll_Click: a box's angle controls stay enabled only
            // when it and the box before it both have bOrientation true.
            if (this._bdat.bOrientation[j - 1])
            {
              // re-enable the basic angle if this box azimut is < 180 deg 
              this.tbSA_Arr[j].Enabled = true;
              this.tbSA_ArrA[j].Enabled = true;
              this.vsbSA_Arr[j].Enabled = true;
              this.vsbSA_ArrA[j].Enabled = true;
            }
            else
            {
              this.tbSA_Arr[j].Enabled = false;
              this.tbSA_ArrA[j].Enabled = false;
              this.vsbSA_Arr[j].Enabled = false;
              this.vsbSA_ArrA[j].Enabled = false;
            }
          }

          // enable the j+1 angle is necessary
          if (j < _nBoxNum - 1)
          {
            if (this._bdat.bOrientation[j + 1])
            {
              this.tbSA_Arr[j + 1].Enabled = true;
              this.tbSA_ArrA[j + 1].Enabled = true;
              this.vsbSA_Arr[j + 1].Enabled = true;
              this.vsbSA_ArrA[j + 1].Enabled = true;
            }
          }
        }
        else
        {

          // Disable the h1 angle
          if (j > 0)
          {
            this.tbSA_Arr[j].Enabled = false;
            this.tbSA_ArrA[j].Enabled = false;
            this.vsbSA_Arr[j].Enabled = false;
            this.vsbSA_ArrA[j].Enabled = false;
          }
          // Disable the h2
          if (j < _nBoxNum - 1)
          {
            this.tbSA_Arr[j + 1].Enabled = false;
            this.tbSA_ArrA[j + 1].Enabled = false;
            this.vsbSA_Arr[j + 1].Enabled = false;
            this.vsbSA_ArrA[j + 1].Enabled = false;
          }
        }
      }

      //reenable Opposite or Top angles
      for (int j = 0; j < _nBoxNum; j++)
      {
        CheckEnableAngle(j);
      }

      // DataChanged is called while _bSetAll is still true, and the flag is cleared just after.
      DataChanged();
      
      _bSetAll = false;
      bRecalc = true;

      //Update TypeBoxes in PM
      if (!_bSetDataloc && (LAC_OpensBy == StrPM) && (this.TypeBoxReset != null))
      {
        this.TypeBoxReset(this, new EventArgs());
      }

      bRecalc = true;
      this.BoxesInit();
      if (_clusterType == ClusterType.GroundStack)
      {
        CalcSA1();
        BoxesInit();//again to recongifure all boxes with new SA1
      }

      // Unlike btnSetAll_Click, this path also runs FRcheck and AcousticRestart after Recalculate.
      this.CheckSubs();
      this.FRcheck();
      this.Recalculate(); //recalculates timeL, lef, efect, er.
      this.AcousticRestart();
      this.panFRtxt.Refresh();
    }
    #endregion

    #region Controls event
    /// <summary>
    /// An empty FileName, or one equal to the StrPM marker that btnOK_Click saves under, is not
    /// treated as a real path, so SaveProject gets null. Otherwise the stored path is passed back.
    /// The out flag is not used.
    /// </summary>
    private void saveToolStripButton_Click(object sender, EventArgs e)
    {
      if (FileName.Length == 0 || (FileName == StrPM))
      {
        bool boolDummy;
        SaveProject(null, false, out boolDummy);
      }
      else
      {
        bool boolDummy;
        SaveProject(FileName, false, out boolDummy);
      }
    }

    private void saveToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
    {
      // The menu item does nothing while the File menu is disabled. The toolbar button has no such
      // check.
      if (!fileToolStripMenuItem.Enabled) { return; }

      if (FileName.Length == 0 || (FileName == StrPM))
      {
        bool boolDummy;
        SaveProject(null, false, out boolDummy);
      }
      else
      {
        bool boolDummy;
        SaveProject(FileName, false, out boolDummy);
      }
    }

    private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
    {
      bool boolDummy;
      // Passes only the name part of the current path and true as the second argument. The out
      // flag is ignored.
      SaveProject(Path.GetFileName(this.FileName), true, out boolDummy);
    }

    private void tabArrayConf_Enter(object sender, EventArgs e)
    {
      // At most one worker gets a cancel request: the first busy one in the order bgWorker,
      // bgWorkerIso, bgWorkerSPL. CancelAsync only asks for cancellation, so the worker may still
      // be running when this handler continues.
      if (bgWorker.IsBusy) { bgWorker.CancelAsync(); }
      else if (bgWorkerIso.IsBusy) { bgWorkerIso.CancelAsync(); }
      else if (bgWorkerSPL.IsBusy) { bgWorkerSPL.CancelAsync(); }

      // On this tab only the suspension copy command stays available. The acoustic map and
      // frequency response copy commands are turned off.
      copyAcoustMapToClipboardToolStripMenuItem.Enabled = false;
      copyFrRespToClipboardToolStripMenuItem.Enabled = false;
      copySuspToClipboardToolStripMenuItem.Enabled = true;

      // Ground stacks have no top frame, so its list is emptied and disabled. The bottom frame is
      // disabled only when box 0 is VTX_G28.
      if (_clusterType == ClusterType.GroundStack)
      {
        this.cbFrameTop.Items.Clear();
        this.cbFrameTop.Enabled = false;
        if (this._dataTM[0] == BoxTypes.VTX_G28)
        {
          this.cbFrameBot.Items.Clear();
          this.cbFrameBot.Enabled = false;
        }
        else { this.cbFrameBot.Enabled = true; }
      }
      else if (_clusterType == ClusterType.Flown)
      {
        this.cbFrameTop.Enabled = true;
        //Portrait VTX_V25_II_CS only
        if (_dataTM[0] == BoxTypes.VTX_V25_II_CS)
        {
          // For this box type with a PB or PB_EB bottom rigging, the bottom frame list is rebuilt
          // only when its item count is wrong. With rbRevTopFrNo checked it holds
          // FramesOptions[15] and [17], and the selection follows RiggingBot. Otherwise it holds
          // FramesOptions[15] alone. RiggingTop, the top frame index and rbRevTopFrNo are saved
          // first and written back afterwards, so the rebuild leaves them as they were.
          if (this.RiggingBot == Rigging.VTX_V25_PB || this.RiggingBot == Rigging.VTX_V25_PB_EB)
          {
            //a hack to make work the ComboBoxes for Portrait frame
            Rigging riggingTopAux = this.RiggingTop;
            int frameTopAux = this.cbFrameTop.SelectedIndex;
            bool frameBotNormAux = rbRevTopFrNo.Checked;
            if (rbRevTopFrNo.Checked)
            {
              if (this.cbFrameBot.Items.Count != 2)
              {
                this.cbFrameBot.Items.Clear();
                this.cbFrameBot.Items.Add(FramesOptions[15]); //GOBO
                this.cbFrameBot.Items.Add(FramesOptions[17]); //XCITE
                if (RiggingBot == Rigging.VTX_V25_PB) this.cbFrameBot.SelectedIndex = 0;
                else this.cbFrameBot.SelectedIndex = 1;
              }
            }
            else
            {
              if (this.cbFrameBot.Items.Count != 1)
              {
                this.cbFrameBot.Items.Clear();
                this.cbFrameBot.Items.Add(FramesOptions[15]);
                this.cbFrameBot.SelectedIndex = 0;
              }
            }
            this.RiggingTop = riggingTopAux;
            this.cbFrameTop.SelectedIndex = frameTopAux;
            this.rbRevTopFrNo.Checked = frameBotNormAux;
          }
        }
      }

      if (tableLayoutPanBoxes.Visible)
      {
        // Layout is suspended while every box label is removed and the panel is narrowed to two
        // columns. Its width runs from cbBox2's left edge to vsbSA2's right edge.
        tableLayoutPanBoxes.SuspendLayout();
        {
          for (int i = 0; i < MAX_NUM_BOX; i++) { tableLayoutPanBoxes.Controls.Remove(this.lblBoxLabels[i]); }
          tableLayoutPanBoxes.Width = this.vsbSA2.Location.X + this.vsbSA2.Width - this.cbBox2.Location.X;
          tableLayoutPanBoxes.ColumnCount = 2;
        }
        tableLayoutPanBoxes.ResumeLayout();
        tableLayoutPanBoxes.Refresh();
        tabArrayConf.Refresh();
      }

      this.Recalculate(); //recalculate GNs and thus restore the modified grid line in autolib

      //except is custom system
      if (LAC_OpensBy == StrPM)
      {
        // Runs after the frame setup above, so with a fixed box count in PM the bottom frame stays
        // disabled even if it was enabled earlier in this handler.
        if (_clusterType == ClusterType.GroundStack)
        {
          if (bTM_IsBoxCountFixed) { cbFrameBot.Enabled = false; }
        }
      }

    }

    /// <summary>
    /// Resets the form to a new project. With unsaved changes it first asks whether to save. Yes
    /// saves and stops if SaveProject reports failure through its out flag, Cancel stops, and No
    /// discards the changes.
    /// </summary>
    private void newToolStripMenuItem_Click(object sender, EventArgs e)
    {
      int i, j, k;
      
      //Save or not file if need.
      if (bFileChange)
      {
        DialogResult result;

        if (FileName.Length == 0)
        {
          result = MessageBox.Show("Do you want to save the changes to \"Untitled\"", "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
          if (result == DialogResult.Yes)
          {
            bool boolDummy;
            SaveProject(null, false, out boolDummy);
            if (!boolDummy) { return; }
          }
          else if (result == DialogResult.Cancel) { return; }
        }
        else
        {
          result = MessageBox.Show("Do you want to save the changes to \"" + Path.GetFileName(FileName) + "\"", "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
          if (result == DialogResult.Yes)
          {
            bool boolDummy;
            SaveProject(FileName, false, out boolDummy);
            if (!boolDummy) { return; }
          }
          else if (result == DialogResult.Cancel) { return; }
        }
      }

      bRecalc = false;

      // Default rigging before anything is rebuilt: SA1 = 0, front rig point 1, rear rig point 11.
      SA1 = 0;
      FrontRigPoint = 1;
      RearRigPoint = 11;

      // The default is four boxes. When opened from PM, both count fields are set to "0" and
      // NumBoxChange is applied from tbBoxNumA before NumBoxReset is raised.
      _nBoxNum = 4;
      this.tbBoxNumA.Text = "4";
      this.tbBoxNum.Text = "4";
      if (LAC_OpensBy == StrPM)
      {
        this.tbBoxNumA.Text = "0";
        this.tbBoxNum.Text = "0";

        this.NumBoxChange(this.tbBoxNumA);

        if (NumBoxReset != null) { this.NumBoxReset(this, new EventArgs()); }
      }

      // Default drawing scale and the range and step of the SA1 scroll bar.
      _xsc = 21;
      _ysc = 24;
      this.sbSA1.Maximum = 369;
      this.sbSA1.LargeChange = 10;

      this.cbLockSp.Checked = false;
      this.cbLockPlanes.Checked = false;

      // Outside PM the first four boxes become VTX_V25 at index 0 in both arrays, with _bSetAll
      // held true during the assignments.
      if (LAC_OpensBy != StrPM)
      {
        _bSetAll = true;
        for (i = 0; i < 4; i++)
        {
          _dataTM[i] = BoxTypes.VTX_V25;
          this.cbBoxArr[i].SelectedIndex = 0;
          this.cbBoxArrA[i].SelectedIndex = 0;
        }
        _bSetAll = false;
      }

      // ProjectInit runs before the per-box reset. Ground stacks opened from PM then get the AF
      // bottom rigging.
      this.ProjectInit();
      if (_clusterType == ClusterType.GroundStack)
      {
        if (LAC_OpensBy == StrPM)
        {
          RiggingBot = Rigging.AF;
        }
      }

      // Every slot up to MAX_NUM_BOX is cleared, not only the active boxes. Each slot loses its
      // angle, attenuation, delays, its 27 EQ attenuation values and all 8 EQ groups with their 27
      // flags. The first box of a flown cluster shows "-25.0" in its angle fields, while SA_Arr[0]
      // is still set to 0.
      for (i = 0; i < MAX_NUM_BOX; i++)
      {
        this.SA_Arr[i] = 0;

        if (i == 0 && this._clusterType == ClusterType.Flown)
        {
          this.tbSA_Arr[i].Text = "-25.0";
          this.tbSA_ArrA[i].Text = "-25.0";
        }
        else
        {
          this.tbSA_Arr[i].Text = "0";
          this.tbSA_ArrA[i].Text = "0";
        }

        _bdat.Att[i] = 0;
        _bdat.Del[i] = 0;
        _bdat.DelDisp[i] = 0;
        this._tbBoxAttEdArr[i].Text = "0";

        for (j = 0; j < 27; j++)
        {
          nEqAttFr[i, j] = 0;
        }

        for (j = 0; j < 8; j++)
        {
          this._nEqSlGroup[i, j].bGroup = false;
          for (k = 0; k < 27; k++)
          {
            this._nEqSlGroup[i, j].bSlNum[k] = false;
          }
        }
      }

      // Clears plane rows 1 to 3 and their text boxes. Row 0 keeps its values.
      for (i = 1; i < 4; i++)
      {
        for (j = 0; j < 4; j++)
        {
          this.PlaneCoords[i, j] = 0;
          this.tbPlArr[i, j].Text = "0";
        }
      }

      bRecalc = true;

      //General model only
      if (LAC_OpensBy != StrPM)
      {
        // In the general model, the first three entries of both frequency combos are put back to
        // "X", "60" and "80" when entry 0 is not already "X".
        if (this.cbFreqTop.Items[0].ToString() != "X")
        {
          this.cbFreqTop.Items[0] = "X";
          this.cbFreqTop.Items[1] = "60";
          this.cbFreqTop.Items[2] = "80";
        }
        if (this.cbFreqSub.Items[0].ToString() != "X")
        {
          this.cbFreqSub.Items[0] = "X";
          this.cbFreqSub.Items[1] = "60";
          this.cbFreqSub.Items[2] = "80";
        }
      }

      this.BoxesInit();
      if (_clusterType == ClusterType.GroundStack)
      {
        CalcSA1();
        BoxesInit();
      }

      bRecalc = true;
      this.Recalculate();
      // Cleared only after every reset and Recalculate have run, so the new project starts as
      // unchanged.
      bFileChange = false;

      // AllFiltersReset is raised unless _bSetDataloc is set.
      if (!_bSetDataloc && (AllFiltersReset != null)) { AllFiltersReset(this, new EventArgs()); }

      // Only the panel for the current tab is refreshed. Any other tab restarts the acoustic view
      // instead.
      if (this.tabCntrMain.SelectedTab == this.tabArrayConf)
      {
        this.panelTextA.Refresh();
      }
      else { AcousticRestart(); }

      // Clears the six _bFR flags and sets nNrem back to -1.
      for (i = 0; i < 6; i++) { _bFR[i] = false; }
      nNrem = -1;

      // Refreshes whichever view is shown: GLwin for the colour map, panelRoom otherwise.
      if (rbColMap.Checked) { GLwin.Refresh(); }
      else { panelRoom.Refresh(); }

      this.panFRtxt.Refresh();
    }

    private void openToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Opens a project only while the File menu is enabled. The toolbar button below opens
      // without this check.
      if (fileToolStripMenuItem.Enabled) { OpenProject(null, null); }
    }

    private void openToolStripButton_Click(object sender, EventArgs e)
    {
      OpenProject(null, null);
    }

    #region Scroll events
    /// <summary>
    /// Steps the splay angle of the box whose index is stored in the scroll bar's Tag, then
    /// rebuilds and recalculates the array. Because _dataTM[j - 1] is read, j must be at least 1.
    /// Indexes at or beyond _nBoxNum are ignored.
    /// </summary>
    private void vsbSA2_Scroll(System.Object sender, System.Windows.Forms.ScrollEventArgs e)
    {
      // An open box list or context menu is hidden before the scroll is handled, and focus moves
      // to the scroll bar.
      if (lbBox.Visible)
      {
        lbBox.Enabled = false;
        lbBox.Visible = false;

        if (cntMenu.Visible)
        {
          cntMenu.Enabled = false;
          cntMenu.Visible = false;
        }

        ((VScrollBar)sender).Focus();
      }

      int j = (int)(((VScrollBar)sender).Tag);

      if (j >= _nBoxNum) { return; }

      BoxTypes boxType = this._dataTM[j];
      BoxTypes boxTypeAnte = this._dataTM[j - 1];

      // The angle is limited to the range 0 to GetAngTMax(j).
      int tm = GetAngTMax(j);

      // Any pending edit in the angle text box is applied through its Leave handler before
      // stepping. LargeIncrement raises SA_Arr[j] by one and SmallIncrement lowers it by one. For
      // example, if tm = 10 and SA_Arr[j] = 10, a LargeIncrement returns with no change. All other
      // scroll types are ignored.
      if (e.Type == ScrollEventType.LargeIncrement) // is HOLD down up
      {
        if (this.tbSA_Arr[j].Focused) { this.tbSA2_Leave(this.tbSA_Arr[j], new System.EventArgs()); }

        if (SA_Arr[j] < tm)
        {
          SA_Arr[j]++;
          SetAngle(j, boxType, boxTypeAnte, true);
        }
        else { return; }
      }
      else if (e.Type == ScrollEventType.SmallIncrement) // clicked up
      {
        if (this.tbSA_Arr[j].Focused) { this.tbSA2_Leave(this.tbSA_Arr[j], new System.EventArgs()); }

        if (SA_Arr[j] > 0)
        {
          SA_Arr[j]--;
          SetAngle(j, boxType, boxTypeAnte, false);
        }
        else { return; }
      }
      else { return; }


      // Same rebuild order as the other handlers: BoxesInit, then CalcSA1 and BoxesInit again for
      // ground stacks, then DataChanged and Recalculate.
      this.BoxesInit();
      if (_clusterType == ClusterType.GroundStack)
      {
        CalcSA1();
        BoxesInit();
      }

      {
        this.DataChanged();
      }

      this.Recalculate(); //recalculates timeL, lef, efect, er.

      {
        this.panelTextA.Refresh();
        this.panelTopFrame.Refresh();

        // Listeners in PM get BoxAngleReset, except while a project is being opened.
        if (LAC_OpensBy == StrPM)
        {
          	if (!_bOpenProj && (BoxAngleReset != null))
          	{
            BoxAngleReset(this, new EventArgs());
          }
        }
      }
    }

    /// <summary>
    /// Same angle stepping as vsbSA2_Scroll for the "A" controls. Pending text is applied through
    /// tbSA2A_Leave. After the rebuild it also runs CalcBoxes and AcousticRestart and refreshes
    /// panFRtxt.
    /// </summary>
    private void vsbSA2A_Scroll(System.Object sender, System.Windows.Forms.ScrollEventArgs e)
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

        ((VScrollBar)sender).Focus();
      }

      int j = (int)(((VScrollBar)sender).Tag);

      if (j >= _nBoxNum) { return; }

      int tm = GetAngTMax(j);
      BoxTypes boxType = this._dataTM[j];
      BoxTypes boxTypeAnte = this._dataTM[j - 1];

      if (e.Type == ScrollEventType.LargeIncrement) // is HOLD down up
      {
        if (this.tbSA_ArrA[j].Focused) { this.tbSA2A_Leave(this.tbSA_ArrA[j], new System.EventArgs()); }

        if (SA_Arr[j] < tm)
        {
          SA_Arr[j]++;
          SetAngle(j, boxType, boxTypeAnte, true);
        }
        else { return; }
      }
      else if (e.Type == ScrollEventType.SmallIncrement) // clicked up
      {
        if (this.tbSA_ArrA[j].Focused) { this.tbSA2A_Leave(this.tbSA_ArrA[j], new System.EventArgs()); }

        if (SA_Arr[j] > 0)
        {
          SA_Arr[j]--;
          SetAngle(j, boxType, boxTypeAnte, false);
        }
        else { return; }
      }
      else { return; }

      BoxesInit();
      if (_clusterType == ClusterType.GroundStack)
      {
        CalcSA1();
        BoxesInit();
      }

      CalcBoxes();
      {
        this.DataChanged();
      }

      this.AcousticRestart();
      this.Recalculate(); //recalculates timeL, lef, efect, er.

      {
        this.panFRtxt.Refresh();

        if (LAC_OpensBy == StrPM)
        {
          	if (!this._bOpenProj && (BoxAngleReset != null))
          	{
            BoxAngleReset(this, new EventArgs());
          }
        }
      }
    }

    /// <summary>
    /// Adds or removes one box within limits set by the cluster type and bottom rigging. Flown and
    /// GSoE clusters allow up to MAX_NUM_BOX. Ground stacks with AF, No_Frame or a rigging at
    /// VTX_F01 or later allow 6, or 4 for VTX_V25_AF, but 8 whenever box 0 is VTX_G28, which
    /// overrides the 4. SF allows 4. Other ground riggings cannot grow. Removing a box stops at 1.
    /// </summary>
    private void vsbBoxNum_Scroll(object sender, ScrollEventArgs e)
    {
      if (lbBox.Visible)
      {
        lbBox.Enabled = false;
        lbBox.Visible = false;

        if (cntMenu.Visible)
        {
          cntMenu.Enabled = false;
          cntMenu.Visible = false;
        }

        ((VScrollBar)sender).Focus();
      }

      // Pending text in tbBoxNum is applied before the scroll type is checked, so it happens even
      // for ignored scroll types.
      tbBoxNum_Leave(this, new EventArgs());

      if (e.Type != ScrollEventType.LargeIncrement && e.Type != ScrollEventType.SmallIncrement) { return; }

      int nbox;
      if (e.Type == ScrollEventType.LargeIncrement) // is HOLD down up
      {
        if (_clusterType == ClusterType.Flown || _clusterType == ClusterType.GSoE)
        {
          if (_nBoxNum < MAX_NUM_BOX)
          {
            nbox = _nBoxNum + 1;
            // Both count fields show the new number, and NumBoxChange reads it from tbBoxNum.
            this.tbBoxNum.Text = nbox.ToString();
            this.tbBoxNumA.Text = tbBoxNum.Text;
            this.NumBoxChange(tbBoxNum);
          }
        }
        else if (_clusterType == ClusterType.GroundStack)
        {
          if (RiggingBot == Rigging.AF || RiggingBot == Rigging.No_Frame || RiggingBot >= Rigging.VTX_F01)
          {
            int maxBoxes = 6;
            if (RiggingBot == Rigging.VTX_V25_AF) maxBoxes = 4;
            if (_dataTM[0] == BoxTypes.VTX_G28)
            {
              maxBoxes = 8;
            }

            if (_nBoxNum < maxBoxes)
            {
              nbox = _nBoxNum + 1;
              this.tbBoxNum.Text = nbox.ToString();
              this.tbBoxNumA.Text = tbBoxNum.Text;
              this.NumBoxChange(tbBoxNum);
            }
          }
          else if (RiggingBot == Rigging.SF)
          {
            if (_nBoxNum < 4)
            {
              nbox = _nBoxNum + 1;
              this.tbBoxNum.Text = nbox.ToString();
              this.tbBoxNumA.Text = tbBoxNum.Text;
              this.NumBoxChange(tbBoxNum);
            }
          }
        }
      }
      else if (e.Type == ScrollEventType.SmallIncrement) // clicked up
      {
        if (_nBoxNum > 1)
        {
          nbox = _nBoxNum - 1;
          this.tbBoxNum.Text = nbox.ToString();
          this.tbBoxNumA.Text = tbBoxNum.Text;
          this.NumBoxChange(tbBoxNum);
        }
      }

      this.panelTopFrame.Refresh();
    }

    /// <summary>
    /// The "A" version of vsbBoxNum_Scroll with the same limits. DataChanged runs first for every
    /// scroll type. tbBoxNumA_Leave runs only when that field has focus, and only tbBoxNumA is
    /// updated before NumBoxChange. Scroll types other than the two increments do not return early,
    /// so CheckSubs and the refreshes still run.
    /// </summary>
    private void vsbBoxNumA_Scroll(object sender, ScrollEventArgs e)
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

        ((VScrollBar)sender).Focus();
      }

      this.DataChanged();
      if (tbBoxNumA.Focused)
      {
        this.tbBoxNumA_Leave(this, new System.EventArgs());
      }

      int nbox;
      if (e.Type == ScrollEventType.LargeIncrement) // is HOLD down up
      {
        if (_clusterType == ClusterType.Flown || _clusterType == ClusterType.GSoE)
        {
          if (_nBoxNum < MAX_NUM_BOX)
          {
            nbox = _nBoxNum + 1;
            this.tbBoxNumA.Text = nbox.ToString();
            this.NumBoxChange(tbBoxNumA);
          }
        }
        else if (_clusterType == ClusterType.GroundStack)
        {
          // Same ground stack limits as the tab B handler, including the 4-box limit for the VTX_V25_AF frame.
          if (RiggingBot == Rigging.AF || RiggingBot == Rigging.No_Frame || RiggingBot >= Rigging.VTX_F01)
          {
            int maxBoxes = 6;
            if (RiggingBot == Rigging.VTX_V25_AF) maxBoxes = 4;
            if (_dataTM[0] == BoxTypes.VTX_G28)
            {
              maxBoxes = 8;
            }

            if (_nBoxNum < maxBoxes)
            {
              nbox = _nBoxNum + 1;
              this.tbBoxNumA.Text = nbox.ToString();
              this.NumBoxChange(tbBoxNumA);
            }
          }
          else if (RiggingBot == Rigging.SF)
          {
            if (_nBoxNum < 4)
            {
              nbox = _nBoxNum + 1;
              this.tbBoxNumA.Text = nbox.ToString();
              this.NumBoxChange(tbBoxNumA);
            }
          }
        }
      }
      else if (e.Type == ScrollEventType.SmallIncrement) // clicked up
      {
        if (_nBoxNum > 1)
        {
          nbox = _nBoxNum - 1;
          this.tbBoxNumA.Text = nbox.ToString();
          this.NumBoxChange(tbBoxNumA);
        }
      }

      this.CheckSubs(); //15/01/07
      this.panelRoom.Refresh();
      this.panFRtxt.Refresh();
    }
    #endregion

    /// <summary>
    /// Closes the form and hands its data back. It returns at once while an operation is busy or
    /// after a first click, and refuses while the EQ dialog is visible.
    /// </summary>
    private void btnOK_Click(object sender, EventArgs e)
    {
      if (bBusyOP) { return; }

      if (_bOKclick) {return;}

      if (_eqgraph != null)
        if (this._eqgraph.Visible)
        {
          MessageBox.Show("Please close EQ dialog window", "LAC - OK", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          return;
        }

      // _bOKclick is set before any events or saving, so a repeated click while this runs is
      // ignored.
      _bOKclick = true;
      bBtnOKclicked = true;
      LACdataReady = true;

      // In PM the delay, crossover, polarity and orientation reset events are raised in that
      // order, before the save.
      if (LAC_OpensBy == StrPM)
      {
        //Resetting box components including polarity and orientation if any box has been changed it's type since load -> DRADETIA
        if (BoxDelReset != null) { this.BoxDelReset(this, new EventArgs()); }
        if (CrossOverReset != null) { this.CrossOverReset(this, new EventArgs()); }
        if (BoxPolarityReset != null) { this.BoxPolarityReset(this, new EventArgs()); }
        if (BoxOrientationReset != null) { this.BoxOrientationReset(this, new EventArgs()); }
      }

      bool boolDummy;
      // The data is saved under the StrPM marker rather than a file path. The success flag is not
      // checked before LACbtnOK is raised and the form closes.
      this.SaveProject(StrPM, false, out boolDummy);

      if (this.LACbtnOK != null) { LACbtnOK(this, new EventArgs()); }

      this.Close();
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      // With no unsaved changes the form closes at once. Otherwise it closes only if the user
      // confirms discarding the changes.
      if (!bFileChange)
      {
        this.Close();
      }
      else
      {
        if (MessageBox.Show("Do you want to discard all changes and return to Performance Manager?", "LAC - Cancel", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
        {
          this.Close();
        }
      }
    }
    #endregion
  }
}
