/*
 * Loads a saved LAC project into this form, either from a file on disk or from the byteLACdata
 * buffer handed over by a host window. OpenProject first offers to save unsaved edits, then reads
 * fields in the exact order the writer stored them, and gates later blocks on the stored version
 * number. The values read go into form fields, per-box arrays such as _dataTM, _bdat and Flts, and
 * the combo boxes, radio buttons and text boxes. Any bad value or exception shows a message and
 * returns false. After a full read, the method rebuilds the dependent frame and rigging-point
 * lists, unit radios and group colours, recomputes boxes and acoustics, and raises the reset
 * events unless the data came from the host buffer. bBusyOP and btnOK bracket the call: each
 * return sets the first false and re-enables the second.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

namespace BRATEMEX
{
    public partial class LAC : Form
    {
        // Open LAC Project
        public bool OpenProject(string fname, Func<int, bool> verifyCompatibility = null)
        {
            // OK is disabled and the form is marked busy for the whole load, and each return below
            // undoes both. b stays false until the last read in the try block succeeds, so every
            // early return reports failure to the caller. When verifyCompatibility is supplied, it
            // receives the stored version number. A false answer from it is turned into an
            // exception, so it ends in the catch block.
            btnOK.Enabled = false;
            bBusyOP = true;
            bool b = false;

            // The save prompt appears only when there are unsaved edits and the window was not
            // opened by the host (StrPM). When the host opens the window, the current data is
            // replaced without asking.
            if (bFileChange && LAC_OpensBy != StrPM)
            {
                DialogResult dialogRes;
                // An empty FileName means the project has never been saved. The prompt then calls
                // it "Untitled", and a Yes answer passes null to SaveProject instead of a path.
                if (FileName.Length == 0)
                {
                    dialogRes = MessageBox.Show("Do you want to save the changes to \"" + "Untitled" +
                                                "\"", "DRADETIA LAC", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);

                    // Refresh repaints the tab control right after the modal message box closes,
                    // so the area the box covered is redrawn before saving or loading goes on.
                    tabCntrMain.Refresh();
                    if (dialogRes == DialogResult.Yes)
                    {
                        // Yes saves first. If SaveProject reports bSaved as false, the open is
                        // abandoned, so the unsaved edits stay in place instead of being
                        // overwritten. No falls through and loads without saving.
                        bool bSaved;
                        this.SaveProject(null, false, out bSaved);
                        if (!bSaved)
                        {
                            btnOK.Enabled = true;
                            bBusyOP = false;
                            return b;
                        }
                    }
                    // Cancel stops the whole operation. The project currently shown stays loaded,
                    // and OK is re-enabled.
                    if (dialogRes == DialogResult.Cancel)
                    {
                        btnOK.Enabled = true;
                        bBusyOP = false;
                        return b;
                    }
                }
                else
                {
                    // Same prompt as above for a project that already has a file. A Yes answer
                    // saves back to the current FileName before the new project is read.
                    dialogRes = MessageBox.Show("Do you want to save the changes to \"" +
                                                Path.GetFileName(FileName) + "\"", "DRADETIA LAC", MessageBoxButtons.YesNoCancel,
                                                MessageBoxIcon.Warning);
                    tabCntrMain.Refresh();
                    if (dialogRes == DialogResult.Yes)
                    {
                        bool bSaved;
                        this.SaveProject(FileName, false, out bSaved);
                        if (!bSaved)
                        {
                            btnOK.Enabled = true;
                            bBusyOP = false;
                            return b;
                        }
                    }
                    if (dialogRes == DialogResult.Cancel)
                    {
                        btnOK.Enabled = true;
                        bBusyOP = false;
                        return b;
                    }
                }

            }

            // With no fname, the user picks the file. Clearing openFileDialog1.FileName first
            // makes the dialog open without a preselected name, and dismissing the dialog ends the
            // call with false.
            if (fname == null)
            {
                openFileDialog1.FileName = "";
                if (openFileDialog1.ShowDialog(this) != DialogResult.OK)
                {
                    btnOK.Enabled = true;
                    bBusyOP = false;
                    return b;
                }
                FileName = openFileDialog1.FileName;
                // In standalone use, a window left in GSoE mode is switched to Flown with AF top
                // rigging before the file is read. The stored cluster type, read further down, can
                // then change it again.
                if (LAC_OpensBy != StrPM)
                    if (_clusterType == ClusterType.GSoE)
                    {
                        _clusterType = ClusterType.Flown;
                        this.RiggingTop = Rigging.AF;
                    }
            }
            else
            {
                // A supplied fname becomes FileName unchanged in both modes. When fname is the
                // host marker, FileName holds that marker rather than a disk path.
                if (LAC_OpensBy == StrPM)
                    FileName = fname;
                else
                    FileName = fname;
            }
            // _bOpenProj stays true while the read and the UI rebuild run. Every later exit,
            // success or failure, sets it back to false.
            _bOpenProj = true;
            // These locals are assigned inside the try block and read after the finally block.
            // Code after the finally runs only when the try block completed without returning, so
            // at that point they always hold values from the file.
            int nVersionNumber;
            bool bUnits;
            bool bRevTopFr_loop;
            bool bCenterStaggering_loop;
            float X_trans;
            float Y_trans;

            // Only one of the two streams is ever created. The MemoryStream over byteLACdata is
            // used when the host opened the window and fname equals the host marker, because then
            // there is no file on disk. Any other combination opens FileName read-only.
            FileStream stream = null;
            MemoryStream stream2 = null;
            try
            {
                if (LAC_OpensBy == StrPM && fname == LAC_OpensBy)
                    stream2 = new MemoryStream(byteLACdata);
                else
                    stream = new FileStream(FileName, FileMode.Open, FileAccess.Read);
            }
            catch (Exception e)
            {
                // A failure to open the source, such as a missing path or a locked file, is
                // reported with the exception text. The method then returns false before any
                // project data has been read.
                MessageBox.Show(e.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (stream != null)
                    stream.Close();
                this.Invalidate();
                _bOpenProj = false;
                bBusyOP = false;
                this.btnOK.Enabled = true;
                return b;
            }
            BinaryReader binaryReader = null;
            // bb holds three display-mode flags read from the file. They are applied only after
            // the whole read has finished, when the active tab decides whether they take effect.
            bool[] bb = new bool[3];
            // bRecalc is kept false while values stream in and is turned back on near the end.
            // bFileChange is true during the read, and every exit path clears it again.
            bRecalc = false;
            bFileChange = true;
            try
            {
                // The reader wraps whichever stream exists. Both sources hold the same byte
                // layout, so everything below is source-independent.
                if (stream != null)
                    binaryReader = new BinaryReader(stream);
                else
                    binaryReader = new BinaryReader(stream2);

                // The fixed signature string must match exactly, or the data is rejected as
                // corrupt. A file that is empty or shorter than a field makes BinaryReader throw
                // EndOfStreamException, which also ends in the catch block.
                if (binaryReader.ReadString() != "LAC - DRADETIA Professional")
                {
                    MessageBox.Show("Project file is corrupt.");
                    _bOpenProj = false;
                    bBusyOP = false;
                    bFileChange = false;
                    btnOK.Enabled = true;
                    return b;
                }

                // The version number decides which optional blocks follow further down. A negative
                // value can only come from damaged data and is rejected before the compatibility
                // callback sees it.
                nVersionNumber = binaryReader.ReadInt32();

                if (nVersionNumber < 0)
                {
                    MessageBox.Show("Project file is corrupt.");
                    _bOpenProj = false;
                    bBusyOP = false;
                    bFileChange = false;
                    btnOK.Enabled = true;
                    return b;
                }
                if (verifyCompatibility != null)
                {
                    if (!verifyCompatibility(nVersionNumber))
                    {
                        // Throwing instead of returning sends the incompatibility through the
                        // catch block. There it is shown to the user and also appended to
                        // Error.log.
                        throw new Exception("Project file is not compatible with the supported ones");
                    }
                }
                // The project name is stored as an int count followed by a BinaryReader string
                // that carries its own length prefix, so the count serves as a cross-check. For
                // example, a count of 7 requires the read name to have exactly 7 characters. A
                // count of 0 or less means no string follows, and stProject keeps its previous
                // value.
                int len = binaryReader.ReadInt32();
                if (len > 0)
                {
                    stProject = binaryReader.ReadString();
                    if (stProject.Length != len)
                    {
                        MessageBox.Show("Error in reading name of the project.");
                        _bOpenProj = false;
                        bBusyOP = false;
                        bFileChange = false;
                        btnOK.Enabled = true;
                        return b;
                    }
                }

                // The box count must fit the 24 slots that every per-box array below holds. A
                // count of 0 is accepted and produces an empty array.
                int nBoxNum = binaryReader.ReadInt32();
                if (nBoxNum < 0 || nBoxNum > 24)
                {
                    MessageBox.Show("Incorrect number of boxes in the project file.");
                    _bOpenProj = false;
                    bBusyOP = false;
                    bFileChange = false;
                    btnOK.Enabled = true;
                    return b;
                }

                _bRedraw = false;
                // dataTM receives raw combo indices for all 24 slots, whatever the box count. An
                // index of -1 later leaves a combo with no selection.
                Int32[] dataTM = new Int32[24];
                bool bOldDRADETIABoxIndexing = false;
                // Versions below 25 carry no indexing flag, so their stored indices are used as
                // they are.
                if (nVersionNumber >= 25)
                    bOldDRADETIABoxIndexing = binaryReader.ReadBoolean(); ;
                int j;
                for (j = 0; j < 24; j++)
                {
                    int i_loop = binaryReader.ReadInt32();
                    // Files flagged with the old box indexing shift every stored index of 7 or
                    // more down by one. For example, a stored 9 becomes 8. The shift applies when
                    // the window was opened standalone or the host is not in Torbevel mode.
                    if (bOldDRADETIABoxIndexing)
                    {
                        if (LAC_OpensBy == StrLAC || !bPM_IsInTorbevelMode)
                        {
                            if (i_loop >= 7)
                                i_loop--;
                        }
                    }
                    // Each raw index must lie between -1 and the first dimension of strBoxTypes.
                    // The message counts boxes from 1, so slot 0 is reported as box # 1.
                    if (i_loop < -1 || i_loop > strBoxTypes.GetLength(0))
                    {
                        MessageBox.Show("Error in reading data (type) for box # " + (j + 1));
                        _bRedraw = true;
                        _bOpenProj = false;
                        bBusyOP = false;
                        bFileChange = false;
                        this.btnOK.Enabled = true;
                        return b;
                    }
                    dataTM[j] = i_loop;
                }
                // The first box's angle is a float kept apart from the integer per-box angles.
                // Stored angles exist for slots 1 to nBoxNum-1 and must be within 0..20; slot 0
                // has no entry because its angle is SA1_loop.
                float SA1_loop = binaryReader.ReadSingle();
                int[] SA_loopArr = new int[24];
                for (j = 1; j < nBoxNum; j++)
                {
                    SA_loopArr[j] = binaryReader.ReadInt32();
                    if (SA_loopArr[j] < 0 || SA_loopArr[j] > 20)
                    {
                        MessageBox.Show("Error in reading data (angle) for box # " + (j + 1));
                        _bRedraw = true;
                        _bOpenProj = false;
                        bBusyOP = false;
                        bFileChange = false;
                        this.btnOK.Enabled = true;
                        return b;
                    }
                }
                // The per-box angles from slot nBoxNum onward are read only to keep the stream
                // aligned, and their slots are zeroed. With nBoxNum 4, for example, slots 1..3 are
                // validated and slots 4..23 are skipped.
                for (j = nBoxNum; j < 24; j++)
                {
                    binaryReader.ReadInt32();
                    SA_loopArr[j] = 0;
                }
                // Air absorption, overall attenuation and the 24 per-box attenuation and delay
                // values are buffered in locals. They reach _bdat only after the cluster-type
                // check below, so a file rejected there leaves _bdat, SA1 and SA_Arr as they were.
                int nAirAbsorb_loop = binaryReader.ReadInt32();
                float OverAtt_loop = binaryReader.ReadSingle();
                float[] AttArr = new float[24];
                float[] DelArr = new float[24];
                for (j = 0; j < 24; j++)
                    AttArr[j] = binaryReader.ReadSingle();
                for (j = 0; j < 24; j++)
                    DelArr[j] = binaryReader.ReadSingle();

                // The unit flag is applied at the very end. True selects rbFtLb and English units,
                // and during the read it also makes the stored temperature count as Fahrenheit.
                bool bUnits_loop = binaryReader.ReadBoolean();

                // Files older than version 5 carry no cluster type. All of the type-specific frame
                // setup is then skipped, and the current _clusterType stays.
                if (nVersionNumber >= 5)
                {
                    int clType = binaryReader.ReadInt32();
                    // The conflict check runs only when the host opens a file from disk. A
                    // host-supplied buffer is accepted as it is. For example, a stored GroundStack
                    // type while ClusterTypePM is Flown triggers a warning that names "Ground
                    // Stack" and "Suspended". The method then returns false with bRecalc set back
                    // to true.
                    if (LAC_OpensBy == StrPM && fname != StrPM)
                    {
                        if (clType != (int)ClusterTypePM)
                        {
                            string strAT_LAC;
                            // Any stored or expected type that is neither Flown nor GroundStack is
                            // labelled as the on-end ground stack in the warning.
                            if (clType == (int)ClusterType.Flown)
                                strAT_LAC = "Suspended";
                            else if (clType == (int)ClusterType.GroundStack)
                                strAT_LAC = "Ground Stack";
                            else
                                strAT_LAC = "Ground Stack On-End";
                            string strAT_PM;
                            if (ClusterTypePM == ClusterType.Flown)
                                strAT_PM = "Suspended";
                            else if (ClusterTypePM == ClusterType.GroundStack)
                                strAT_PM = "Ground Stack";
                            else
                                strAT_PM = "Ground Stack On-End";

                            MessageBox.Show("The Array Type conflict. Selected LAC file is for " + strAT_LAC +
                                " configuration. Performance Manager expects " + strAT_PM +
                                " array configuration.", "WARNING", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            _bRedraw = true;
                            _bOpenProj = false;
                            bBusyOP = false;
                            bFileChange = false;
                            bRecalc = true;
                            this.btnOK.Enabled = true;
                            return b;
                        }
                    }

                    // SetEnable gets true only for type 1. The project name is shown on both tabs,
                    // and the stored count becomes _nBoxNum. The raw indices of the occupied slots
                    // are turned into BoxTypes values with GetIndexBoxType, so the frame logic
                    // below can test the first and last box.
                    SetEnable(clType == 1);
                    tbProjectM.Text = stProject;
                    tbProjectA.Text = stProject;
                    _nBoxNum = nBoxNum;
                    for (int i = 0; i < _nBoxNum; i++)
                    {
                        _dataTM[i] = GetIndexBoxType(dataTM[i]);
                    }
                    // Type 1 is set up as a flown array. The top and bottom frame lists are filled
                    // from FramesOptions according to the first box type. Each list is rebuilt
                    // only when its item count is wrong, so a list that already fits keeps its
                    // current selection.
                    if (clType == 1)
                    {
                        // A first box of VT4883 disables the reverse-top-frame group. When there
                        // is one box, or the last box is also VT4883, both lists offer options 0
                        // and 1; otherwise the bottom list is reduced further down to option 0
                        // alone.
                        if (_dataTM[0] == BoxTypes.VT4883)
                        {
                            this.grbRevTopFr.Enabled = false;
                            if (_nBoxNum > 0)
                            {
                                if (_nBoxNum == 1 || (_nBoxNum > 1 && _dataTM[this._nBoxNum - 1] == BoxTypes.VT4883))
                                {
                                    if (cbFrameTop.Items.Count != 2)
                                    {
                                        // The old top selection is clamped into the new two-item
                                        // list, so 3 becomes 1. A previous -1 stays -1, which
                                        // leaves the top with no selection, while the bottom index
                                        // is first raised from negative to 0.
                                        int frTop = cbFrameTop.SelectedIndex;
                                        this.cbFrameTop.Items.Clear();
                                        this.cbFrameTop.Items.Add(this.FramesOptions[0]);
                                        this.cbFrameTop.Items.Add(this.FramesOptions[1]);
                                        this.cbFrameTop.SelectedIndex = frTop > 1 ? 1 : frTop;
                                    }
                                    if (cbFrameBot.Items.Count != 2)
                                    {
                                        int frBot = cbFrameBot.SelectedIndex;
                                        if (frBot < 0)
                                            frBot = 0;
                                        this.cbFrameBot.Items.Clear();
                                        this.cbFrameBot.Items.Add(this.FramesOptions[0]);
                                        this.cbFrameBot.Items.Add(this.FramesOptions[1]);
                                        this.cbFrameBot.SelectedIndex = frBot > 1 ? 1 : frBot;
                                    }
                                }
                                else
                                {
                                    // For a mixed VT4883 array, both lists are rebuilt together,
                                    // but only when the top list does not already hold two items.
                                    // The bottom list then offers and selects option 0 only.
                                    if (cbFrameTop.Items.Count != 2)
                                    {
                                        int frTop = cbFrameTop.SelectedIndex;
                                        this.cbFrameTop.Items.Clear();
                                        this.cbFrameBot.Items.Clear();
                                        this.cbFrameTop.Items.Add(this.FramesOptions[0]);
                                        this.cbFrameTop.Items.Add(this.FramesOptions[1]);
                                        this.cbFrameTop.SelectedIndex = frTop > 1 ? 1 : frTop;
                                        this.cbFrameBot.Items.Add(this.FramesOptions[0]);

                                        this.cbFrameBot.SelectedIndex = 0;
                                    }
                                }
                            }
                        }
                        else if (_dataTM[0] == BoxTypes.VT4886)
                        {
                            // VT4886 gets three options in each list, with the old selections
                            // clamped to index 2. Afterwards the top index 2 is not kept together
                            // with a bottom frame: the top is pulled back to 1 when the bottom
                            // index is above 0.
                            if (cbFrameTop.Items.Count != 3)
                            {
                                int frTop = cbFrameTop.SelectedIndex;
                                this.cbFrameTop.Items.Clear();
                                for (j = 0; j < 3; j++)
                                    this.cbFrameTop.Items.Add(this.FramesOptions[j]);
                                this.cbFrameTop.SelectedIndex = frTop > 2 ? 2 : frTop;
                            }
                            if (cbFrameBot.Items.Count != 3)
                            {
                                int frBot = cbFrameBot.SelectedIndex;
                                if (frBot < 0)
                                    frBot = 0;
                                this.cbFrameBot.Items.Clear();
                                for (j = 0; j < 3; j++)
                                    this.cbFrameBot.Items.Add(this.FramesOptions[j]);
                                this.cbFrameBot.SelectedIndex = frBot > 2 ? 2 : frBot;
                            }
                            if (cbFrameTop.SelectedIndex == 2 && cbFrameBot.SelectedIndex > 0)
                                cbFrameTop.SelectedIndex = 1;
                        }
                        else if (_dataTM[0] == BoxTypes.VTX_V25_I || _dataTM[0] == BoxTypes.VTX_V25_II
                            || _dataTM[0] == BoxTypes.VTX_S28)
                        {
                            this.grbRevTopFr.Enabled = true;
                            // The VTX_V25_I, VTX_V25_II and VTX_S28 types use top options 0..6.
                            // Checking the second item as well as the count detects a seven-item
                            // list that was built for the VTX_V20 family, which has a different
                            // second entry.
                            if (cbFrameTop.Items.Count != 7 || (string)cbFrameTop.Items[1] != FramesOptions[1])
                            {
                                int frTop = cbFrameTop.SelectedIndex;
                                this.cbFrameTop.Items.Clear();
                                for (j = 0; j <= 6; j++)
                                    this.cbFrameTop.Items.Add(this.FramesOptions[j]);
                                this.cbFrameTop.SelectedIndex = frTop > 6 ? 6 : frTop;
                            }
                            // The bottom list depends on the last box. A last VTX_S28 allows only
                            // option 0, and any other last box offers options 0 and 2.
                            if (_dataTM[this._nBoxNum - 1] == BoxTypes.VTX_S28)
                            {
                                this.cbFrameBot.Items.Clear();
                                this.cbFrameBot.Items.Add(this.FramesOptions[0]);
                                this.cbFrameBot.SelectedIndex = 0;
                            }
                            else
                            {
                                if (cbFrameBot.Items.Count != 2)
                                {
                                    int frBot = cbFrameBot.SelectedIndex;
                                    if (frBot < 0)
                                        frBot = 0;
                                    this.cbFrameBot.Items.Clear();
                                    this.cbFrameBot.Items.Add(this.FramesOptions[0]);
                                    this.cbFrameBot.Items.Add(this.FramesOptions[2]);
                                    this.cbFrameBot.SelectedIndex = frBot > 1 ? 1 : frBot;
                                }
                            }
                        }
                        else if (_dataTM[0] == BoxTypes.VTX_V20 || _dataTM[0] == BoxTypes.VTX_S25)
                        {
                            this.grbRevTopFr.Enabled = true;
                            // VTX_V20 and VTX_S25 use option 0 followed by options 7..12 when
                            // bFrameFT is set, or 7..9 otherwise. Whenever this list is rebuilt,
                            // the old selection is dropped: index 1 is selected and RiggingTop
                            // becomes VTX_V20_AF.
                            if (cbFrameTop.Items.Count != 7 || (string)cbFrameTop.Items[1] != FramesOptions[7])
                            {
                                this.cbFrameTop.Items.Clear();
                                this.cbFrameTop.Items.Add(this.FramesOptions[0]);
                                if (bFrameFT)
                                {
                                    for (j = 7; j <= 12; j++)
                                        this.cbFrameTop.Items.Add(this.FramesOptions[j]);
                                }
                                else
                                {
                                    for (j = 7; j <= 9; j++)
                                        this.cbFrameTop.Items.Add(this.FramesOptions[j]);
                                }
                                this.cbFrameTop.SelectedIndex = 1;
                                RiggingTop = Rigging.VTX_V20_AF;
                            }
                            // Their bottom list offers options 0 and 9. The second-item check
                            // catches a two-item list that was built for another family.
                            if (cbFrameBot.Items.Count != 2 || (string)cbFrameBot.Items[1] != FramesOptions[9])
                            {
                                int frBot = cbFrameBot.SelectedIndex;
                                if (frBot < 0)
                                    frBot = 0;
                                this.cbFrameBot.Items.Clear();
                                this.cbFrameBot.Items.Add(this.FramesOptions[0]);
                                this.cbFrameBot.Items.Add(this.FramesOptions[9]);
                                this.cbFrameBot.SelectedIndex = frBot > 1 ? 1 : frBot;
                            }
                        }
                        else
                        {
                            // Every other first-box type gets three top options and a bottom list
                            // of options 0 and 2, with the same clamping of the old selections.
                            if (cbFrameTop.Items.Count != 3)
                            {
                                int frTop = cbFrameTop.SelectedIndex;
                                this.cbFrameTop.Items.Clear();
                                for (j = 0; j < 3; j++)
                                    this.cbFrameTop.Items.Add(this.FramesOptions[j]);
                                this.cbFrameTop.SelectedIndex = frTop > 2 ? 2 : frTop;
                            }
                            if (cbFrameBot.Items.Count != 2 || (string)cbFrameBot.Items[1] != FramesOptions[2])
                            {
                                int frBot = cbFrameBot.SelectedIndex;
                                if (frBot < 0)
                                    frBot = 0;
                                this.cbFrameBot.Items.Clear();
                                this.cbFrameBot.Items.Add(this.FramesOptions[0]);
                                this.cbFrameBot.Items.Add(this.FramesOptions[2]);
                                this.cbFrameBot.SelectedIndex = frBot > 1 ? 1 : frBot;
                            }
                        }
                        // After the lists are set, the array is marked Flown with both frame
                        // combos enabled. The first-angle scroll bar runs up to 369 in steps of
                        // 10.
                        _clusterType = LAC.ClusterType.Flown;
                        this.cbFrameTop.Enabled = true;
                        this.cbFrameBot.Enabled = true;
                        this.sbSA1.Maximum = 369;
                        this.sbSA1.LargeChange = 10;
                    }
                    else if (clType == 2)
                    {
                        // Type 2 is a ground stack, which has no top frame: the top list is
                        // emptied and disabled, and RiggingTop becomes No_Frame. The box count is
                        // capped at 6, or at 8 when the first box is VTX_G28. For example, 10
                        // stored boxes with another first type become 6, and the slots past the
                        // cap get BoxTypes.None in the loop below.
                        this.cbFrameTop.Items.Clear();
                        this.cbFrameTop.Enabled = false;
                        RiggingTop = Rigging.No_Frame;
                        if (_dataTM[0] != BoxTypes.VTX_G28)
                        {
                            if (_nBoxNum > 6)
                            {
                                _nBoxNum = 6;
                                tbBoxNum.Text = "6";
                                tbBoxNumA.Text = "6";
                            }
                        }
                        else
                        {
                            if (_nBoxNum > 8)
                            {
                                _nBoxNum = 8;
                                tbBoxNum.Text = "8";
                                tbBoxNumA.Text = "8";
                            }
                        }
                        _clusterType = LAC.ClusterType.GroundStack;
                        // bRecalc is true only while cbClusterType moves to index 1, so any
                        // handler run by that change sees it as true. It is false again for the
                        // rest of the read. The first-angle scroll bar then tops out at 7 with
                        // steps of 1.
                        bRecalc = true;
                        this.cbClusterType.SelectedIndex = 1;
                        bRecalc = false;
                        this.sbSA1.Maximum = 7;
                        this.sbSA1.LargeChange = 1;
                    }
                    else
                    {
                        // Any other stored type means ground stack on end. Both frame lists lose
                        // their selection before being emptied.
                        this.cbFrameTop.SelectedIndex = -1;
                        this.cbFrameTop.Items.Clear();
                        this.cbFrameBot.SelectedIndex = -1;
                        this.cbFrameBot.Items.Clear();
                        _clusterType = LAC.ClusterType.GSoE;
                        // WinForms raises SelectedIndexChanged only when the index actually
                        // changes. Stepping through 1 and back to 2 makes the change run even when
                        // the combo already showed index 2.
                        if (this.cbClusterType.SelectedIndex == 2)
                        {
                            this.cbClusterType.SelectedIndex = 1;
                            this.cbClusterType.SelectedIndex = 2;
                        }
                        this.sbSA1.Maximum = 369;
                        this.sbSA1.LargeChange = 10;
                    }
                }
                ErrCGMessage = "";

                // SpData.nComp starts equal to the loaded count. A mismatch after the slot loop is
                // how host-mode truncation is detected.
                SpData.nComp = _nBoxNum;
                tbBoxNum.Text = _nBoxNum.ToString();
                tbBoxNumA.Text = tbBoxNum.Text;

                // _bCheckBoxes is false and _bSetAll is true only for the duration of the slot
                // loop. Both are restored right after it, before any other step runs.
                _bCheckBoxes = false;
                _bSetAll = true;

                // Both tabs' combos receive each slot's raw index. Occupied slots within the count
                // are converted to BoxTypes and passed to CBBoxChanged, and the others become
                // BoxTypes.None. In host GSoE mode, the first slot whose type passes IsTopBox ends
                // the array there: with a top box in slot 5, _nBoxNum becomes 5 and the loop
                // stops.
                for (int k = 0; k < 24; k++)
                {
                    cbBoxArr[k].SelectedIndex = dataTM[k];
                    cbBoxArrA[k].SelectedIndex = dataTM[k];

                    if (k < _nBoxNum && dataTM[k] >= 0)
                    {
                        _dataTM[k] = GetIndexBoxType(dataTM[k]);
                        CBBoxChanged(k, cbBoxArr);
                    }
                    else
                        _dataTM[k] = BoxTypes.None;

                    if (LAC_OpensBy == StrPM)
                        if (_clusterType == ClusterType.GSoE)
                        {
                            BoxTypes bt = GetIndexBoxType(dataTM[k]);
                            if (IsTopBox(bt))
                            {
                                _nBoxNum = k;
                                tbBoxNum.Text = _nBoxNum.ToString();
                                tbBoxNumA.Text = tbBoxNum.Text;
                                break;
                            }
                        }
                }

                _bSetAll = false;
                _bCheckBoxes = true;

                // When the host GSoE loop shortened the array, SpData.nComp takes the new count.
                // The combos from that slot onward are cleared and their EQ buttons disabled, so
                // the dropped boxes cannot be edited.
                if (LAC_OpensBy == StrPM)
                    if (_clusterType == ClusterType.GSoE)
                        if (SpData.nComp != this._nBoxNum)
                        {
                            SpData.nComp = _nBoxNum;
                            for (int k = _nBoxNum; k < 24; k++)
                            {
                                cbBoxArr[k].SelectedIndex = -1;
                                cbBoxArrA[k].SelectedIndex = -1;
                                btnBoxEQ_Arr[k].Enabled = false;
                            }
                        }


                // The first angle is shown with the Form01 format on both tabs.
                SA1 = SA1_loop;
                tbSA1.Text = (SA1).ToString(Form01);
                tbSA1A.Text = tbSA1.Text;

                // Only slots 1..23 are copied, because slot 0's angle lives in SA1 and SA_Arr[0]
                // keeps its value.
                for (int k = 1; k < 24; k++)
                    SA_Arr[k] = SA_loopArr[k];

                _bdat.nAirAbsorb = nAirAbsorb_loop;
                _bdat.OverAtt = OverAtt_loop;
                for (int k = 0; k < 24; k++)
                    _bdat.Att[k] = AttArr[k];
                for (int k = 0; k < 24; k++)
                    _bdat.Del[k] = DelArr[k];
                bUnits = bUnits_loop;

                // The scroll bar is reset to 0 now. The stored position is applied only near the
                // end of the try block, once the cluster type has fixed the bar's range.
                sbSA1.Value = 0;

                if (_clusterType == ClusterType.GSoE)
                {
                    // An on-end ground stack has no top frame. Its stored frame index is read only
                    // to keep the stream aligned.
                    binaryReader.ReadInt32();
                }
                else
                {
                    // A stored index above the list count is replaced by a default: 0 for a ground
                    // stack and 1 otherwise, provided the list is not empty. An index equal to the
                    // count passes this test but is then replaced by 0 below.
                    int Fr = binaryReader.ReadInt32();
                    if (Fr < 0 || Fr > this.cbFrameTop.Items.Count)
                    {
                        if (this.cbFrameTop.Items.Count > 0)
                            this.cbFrameTop.SelectedIndex = _clusterType == ClusterType.GroundStack ? 0 : 1;
                    }
                    else
                    {
                        if (_clusterType == ClusterType.GroundStack)
                        {
                            // A ground stack whose first box is VTX_G28 gets an empty, disabled
                            // top list, and the stored index is not applied. Any other first box
                            // re-enables the list.
                            if (_dataTM[0] == BoxTypes.VTX_G28)
                            {
                                this.cbFrameTop.Items.Clear();
                                this.cbFrameTop.Enabled = false;
                            }
                            else
                            {
                                this.cbFrameTop.Enabled = true;
                            }
                        }
                        if (_dataTM[0] != BoxTypes.VTX_G28)
                            if (Fr < cbFrameTop.Items.Count)
                                cbFrameTop.SelectedIndex = Fr;
                            else if (cbFrameTop.Items.Count > 0)
                                cbFrameTop.SelectedIndex = 0;
                    }
                    // A ground-stack top index is limited to 0 or 1, and it caps the box count: 6
                    // at index 0 and 4 above it. For example, 5 boxes with index 1 become 4.
                    if (_clusterType == ClusterType.GroundStack)
                    {
                        if (cbFrameTop.Items.Count > 0)
                            if (cbFrameTop.SelectedIndex > 1)
                                cbFrameTop.SelectedIndex = 0;
                        if (cbFrameTop.SelectedIndex == 0)
                        {
                            if (_nBoxNum > 6)
                            {
                                _nBoxNum = 6;
                                this.tbBoxNum.Text = "6";
                                this.tbBoxNumA.Text = "6";
                            }
                        }
                        else if (cbFrameTop.SelectedIndex > 0)
                        {
                            if (_nBoxNum > 4)
                            {
                                _nBoxNum = 4;
                                this.tbBoxNum.Text = "4";
                                this.tbBoxNumA.Text = "4";
                            }
                        }
                    }
                }
                // The rear point starts on its last item. An empty list gives -1.
                cbRearPoint.SelectedIndex = cbRearPoint.Items.Count - 1;

                // The stored front point is kept in a local and applied near the end of the try
                // block, once the rigging lists are final. Here, in flown mode, a current
                // selection outside 0..10 is reset to 0.
                int FrontRigPoint_loop = binaryReader.ReadInt32();
                if (_clusterType == ClusterType.Flown)
                    if (cbFrontPoint.SelectedIndex < 0 || cbFrontPoint.SelectedIndex > 10)
                        cbFrontPoint.SelectedIndex = 0;
                // Files before version 7 stored the rear point one higher, so a stored 8 is read
                // as 7.
                int RearRigPoint_loop = binaryReader.ReadInt32();
                if (nVersionNumber < 7)
                    RearRigPoint_loop = RearRigPoint_loop - 1;
                // In flown mode, a current rear selection outside 0..11 is moved to 11 until the
                // stored value is applied.
                if (_clusterType == ClusterType.Flown)
                    if (cbRearPoint.SelectedIndex < 0 || cbRearPoint.SelectedIndex > 11)
                        cbRearPoint.SelectedIndex = 11;
                // A true flag checks the No radio. After loading, the same flag is compared with
                // the radio again, and the comparison decides whether the extension-bar riggings
                // are flipped between FRONT and REAR.
                bRevTopFr_loop = binaryReader.ReadBoolean();
                this.rbRevTopFrNo.Checked = bRevTopFr_loop;
                this.rbRevTopFrYes.Checked = !bRevTopFr_loop;
                // The centre-staggering flag is applied to its radio buttons only after the read
                // completes.
                bCenterStaggering_loop = binaryReader.ReadBoolean();

                // A negative cable weight aborts the load. Otherwise the text box shows the value
                // truncated toward zero, so 12.9 appears as "12".
                CableWeight = binaryReader.ReadSingle();
                if (CableWeight < 0)
                {
                    MessageBox.Show("Error in reading CableWeight data");
                    _bRedraw = true;
                    _bOpenProj = false;
                    bBusyOP = false;
                    bFileChange = false;
                    this.btnOK.Enabled = true;
                    return b;
                }
                else
                {
                    tbCableWeight.Text = ((int)CableWeight).ToString();
                }
                // The stored scroll-bar position is checked against the bar's final range near the
                // end of the try block.
                int Temper = binaryReader.ReadInt32();
                for (int i = 0; i < 24; i++)
                {
                    // C# lets any int be cast to an enum, so the cast never fails and the range
                    // test afterwards is what rejects bad values. Accepted values are -1..6. A
                    // value of 1 or more on an occupied combo runs CheckBoxOrder for that slot.
                    nAdapter[i] = (AdapterFrame)binaryReader.ReadInt32();
                    if ((int)nAdapter[i] < -1 ||
                        (int)nAdapter[i] > 6)
                    {
                        MessageBox.Show("Error in reading Adapter data for box # " + (i + 1));
                        _bRedraw = true;
                        _bOpenProj = false;
                        bBusyOP = false;
                        bFileChange = false;
                        btnOK.Enabled = true;
                        return b;
                    }
                    if ((int)nAdapter[i] >= 1 && cbBoxArr[i].SelectedIndex != -1)
                        this.CheckBoxOrder(i);
                }
                bool ExAdapter = false;
                // In flown mode, an adapter of 1 or more other than V20_DF on any box within the
                // count narrows the frames. The top list keeps three options, the bottom list
                // offers only option 0, and RiggingBot becomes No_Frame.
                if (_clusterType == ClusterType.Flown)
                {
                    this.grbFrame.Enabled = true;
                    for (int i = 0; i < this._nBoxNum; i++)
                    {
                        if ((int)nAdapter[i] >= 1 && nAdapter[i] != AdapterFrame.V20_DF)
                        {
                            ExAdapter = true;
                            break;
                        }
                    }
                    if (ExAdapter)
                    {
                        if (cbFrameTop.Items.Count != 3)
                        {
                            int frTop = cbFrameTop.SelectedIndex;
                            this.cbFrameTop.Items.Clear();
                            for (j = 0; j < 3; j++)
                                this.cbFrameTop.Items.Add(this.FramesOptions[j]);
                            this.cbFrameTop.SelectedIndex = frTop > 2 ? 2 : frTop;
                        }
                        this.cbFrameBot.Items.Clear();
                        this.cbFrameBot.Items.Add(this.FramesOptions[0]);
                        this.cbFrameBot.SelectedIndex = 0;
                        this.RiggingBot = Rigging.No_Frame;
                    }
                }

                // The speaker data block is a fixed sequence of position, orientation, state,
                // power and coverage fields, followed by a path string. Its order must match the
                // writer exactly.
                SpData.SpX = binaryReader.ReadSingle();
                SpData.SpY = binaryReader.ReadSingle();
                SpData.SpZ = binaryReader.ReadSingle();
                SpData.SpHor = binaryReader.ReadSingle();
                SpData.SpVer = binaryReader.ReadSingle();
                SpData.SpRot = binaryReader.ReadSingle();
                SpData.bActive = binaryReader.ReadBoolean();
                SpData.bSelected = binaryReader.ReadBoolean();
                SpData.Power = binaryReader.ReadSingle();
                SpData.bNomCoverage = binaryReader.ReadBoolean();
                SpData.Path = binaryReader.ReadString();

                this._horDist = binaryReader.ReadSingle();
                this._verDist = binaryReader.ReadSingle();
                // The top distances are also copied to X_trans and Y_trans, because the
                // ground-stack step after the recalculation restores _horDist and _verDist from
                // those copies.
                X_trans = this._horDist;
                Y_trans = this._verDist;

                // Four planes store four coordinates each. Each centre is the midpoint of its
                // first and second coordinates and of its third and fourth. For example, 10 and 2
                // give (10 - 2) / 2 + 2 = 6.
                for (int k = 0; k < 4; k++)
                {
                    for (int jj = 0; jj < 4; jj++)
                        PlaneCoords[k, jj] = binaryReader.ReadSingle();

                    CntrPlX[k] = (PlaneCoords[k, 0] - PlaneCoords[k, 1]) / 2 + PlaneCoords[k, 1];
                    CntrPlY[k] = (PlaneCoords[k, 2] - PlaneCoords[k, 3]) / 2 + PlaneCoords[k, 3];
                }

                cbRays.Checked = binaryReader.ReadBoolean();

                cbRays.Checked = binaryReader.ReadBoolean();

                // The four frequency combos are refilled with the 27 values from _frequency
                // whenever their count differs, so that stored indices 0..26 can be selected.
                // WinForms throws ArgumentOutOfRangeException for any index outside -1..Count-1,
                // and that exception ends in the catch block.
                if (cbFreq1.Items.Count != 27)
                {
                    cbFreq1.Items.Clear();
                    cbFreq2.Items.Clear();
                    cbFreq3.Items.Clear();
                    cbFreq4.Items.Clear();

                    for (int k = 0; k < 27; k++)
                    {
                        string s = _frequency[k].ToString();
                        cbFreq1.Items.Add(s);
                        cbFreq2.Items.Add(s);
                        cbFreq3.Items.Add(s);
                        cbFreq4.Items.Add(s);
                    }
                }

                cbFreq1.SelectedIndex = binaryReader.ReadInt32();
                cbFreq2.SelectedIndex = binaryReader.ReadInt32();
                cbFreq3.SelectedIndex = binaryReader.ReadInt32();
                cbFreq4.SelectedIndex = binaryReader.ReadInt32();

                chbFreq1.Checked = binaryReader.ReadBoolean();
                chbFreq2.Checked = binaryReader.ReadBoolean();
                chbFreq3.Checked = binaryReader.ReadBoolean();
                chbFreq4.Checked = binaryReader.ReadBoolean();

                // These three flags choose the map display mode: ISO, SPL or colour map. They are
                // applied after loading, on the array-configuration or mapping tab.
                for (int k = 0; k < 3; k++)
                    bb[k] = binaryReader.ReadBoolean();

                // Colour tables follow in a fixed order: seven levels, each with a threshold and
                // RGB values, then three iso colours, four line colours, a count, and the room,
                // grid and plane-list colours.
                for (int k = 0; k < 7; k++)
                {
                    nLev[k] = binaryReader.ReadInt32();
                    nR[k] = binaryReader.ReadInt32();
                    nG[k] = binaryReader.ReadInt32();
                    nB[k] = binaryReader.ReadInt32();
                }

                for (int k = 0; k < 3; k++)
                {
                    nIsoR[k] = binaryReader.ReadInt32();
                    nIsoG[k] = binaryReader.ReadInt32();
                    nIsoB[k] = binaryReader.ReadInt32();
                }
                for (int k = 0; k < 4; k++)
                {
                    nLineR[k] = binaryReader.ReadInt32();
                    nLineG[k] = binaryReader.ReadInt32();
                    nLineB[k] = binaryReader.ReadInt32();
                }
                this.nNL = binaryReader.ReadInt32();
                this._panRoomR = binaryReader.ReadInt32();
                this.panRoomG = binaryReader.ReadInt32();
                this._panRoomB = binaryReader.ReadInt32();
                this.panRoomGridR = binaryReader.ReadInt32();
                this.panRoomGridG = binaryReader.ReadInt32();
                this.panRoomGridB = binaryReader.ReadInt32();
                this.ListPlaneR = binaryReader.ReadInt32();
                this.ListPlaneG = binaryReader.ReadInt32();
                this.ListPlaneB = binaryReader.ReadInt32();

                // A stored crossover index at or beyond the list count falls back to 0. _subMode
                // and _topMode keep the selected item text, and iFrSub0 and iFrTop0 keep the raw
                // combo indices.
                int iFreqSub = binaryReader.ReadInt32();
                if (iFreqSub >= cbFreqSub.Items.Count)
                    iFreqSub = 0;
                cbFreqSub.SelectedIndex = iFreqSub;

                int iFreqTop = binaryReader.ReadInt32();
                if (iFreqTop >= cbFreqTop.Items.Count)
                    iFreqTop = 0;
                cbFreqTop.SelectedIndex = iFreqTop;
                _topMode = (string)cbFreqTop.SelectedItem;
                _subMode = (string)cbFreqSub.SelectedItem;

                iFrSub0 = cbFreqSub.SelectedIndex;
                iFrTop0 = cbFreqTop.SelectedIndex;

                // The combo indices are mapped to the values stored in iFrSub and iFrTop. For
                // VTX_V20 or VTX_S25 as the first box, 0, 1 and 2 map to 4, 5 and 7. Otherwise the
                // sub side maps 0, 1 and 2 to 5, 4 and 5, and the top side maps them to 1, 4 and
                // 5. Higher indices subtract 4, so index 6 gives 2.
                int frSubInd, frTopInd;
                if (_dataTM[0] == BoxTypes.VTX_V20 || _dataTM[0] == BoxTypes.VTX_S25)
                {
                    if (cbFreqSub.SelectedIndex == 0)
                        frSubInd = 4;
                    else if (cbFreqSub.SelectedIndex == 1)
                        frSubInd = 5;
                    else if (cbFreqSub.SelectedIndex == 2)
                        frSubInd = 7;
                    else
                        frSubInd = cbFreqSub.SelectedIndex - 4;

                    if (cbFreqTop.SelectedIndex == 0)
                        frTopInd = 4;
                    else if (cbFreqTop.SelectedIndex == 1)
                        frTopInd = 5;
                    else if (cbFreqTop.SelectedIndex == 2)
                        frTopInd = 7;
                    else
                        frTopInd = cbFreqTop.SelectedIndex - 4;
                }
                else
                {
                    if (cbFreqSub.SelectedIndex == 0)
                        frSubInd = 5;
                    else if (cbFreqSub.SelectedIndex == 1)
                        frSubInd = 4;
                    else if (cbFreqSub.SelectedIndex == 2)
                        frSubInd = 5;
                    else
                        frSubInd = cbFreqSub.SelectedIndex - 4;

                    if (cbFreqTop.SelectedIndex == 0)
                        frTopInd = 1;
                    else if (cbFreqTop.SelectedIndex == 1)
                        frTopInd = 4;
                    else if (cbFreqTop.SelectedIndex == 2)
                        frTopInd = 5;
                    else
                        frTopInd = cbFreqTop.SelectedIndex - 4;
                }

                iFrSub = frSubInd;
                iFrTop = frTopInd;

                // The link check box is restored. In host mode, CheckCrossFreq runs right after.
                cbLink.Checked = binaryReader.ReadBoolean();

                if (LAC_OpensBy == StrPM)
                    CheckCrossFreq();

                // Version 2 added per-box EQ: 27 signed-byte band attenuations for each of 24
                // boxes, then 8 slider groups per box. Each group is a flag followed by 27 band
                // flags.
                if (nVersionNumber >= 2)
                {
                    for (int k = 0; k < 24; k++)
                    {
                        for (int jj = 0; jj < 27; jj++)
                            nEqAttFr[k, jj] = binaryReader.ReadSByte();
                    }
                    for (int k = 0; k < 24; k++)
                    {
                        for (int jj = 0; jj < 8; jj++)
                        {
                            _nEqSlGroup[k, jj].bGroup = binaryReader.ReadBoolean();
                            for (int l = 0; l < 27; l++)
                                _nEqSlGroup[k, jj].bSlNum[l] = binaryReader.ReadBoolean();
                        }
                    }
                }

                if (nVersionNumber >= 3)
                {
                    // When more than one cluster-type flag is true, the last write wins, because
                    // each assignment replaces the previous selection. The frame index is captured
                    // before these writes and put back after them, so they leave the frame
                    // selection as it was.
                    int Fr = this.cbFrameTop.SelectedIndex;
                    if (binaryReader.ReadBoolean())
                        cbClusterType.SelectedIndex = 0; //Flown
                    if (nVersionNumber >= 18)
                    {
                        if (binaryReader.ReadBoolean())
                            cbClusterType.SelectedIndex = 1;//Ground stack
                        if (binaryReader.ReadBoolean())
                            cbClusterType.SelectedIndex = 2;//Ground stack on the end
                    }
                    this.cbFrameTop.SelectedIndex = Fr;
                    rbDF5_1.Checked = binaryReader.ReadBoolean();
                    rbDF7_1.Checked = binaryReader.ReadBoolean();
                    rbDF10_1.Checked = binaryReader.ReadBoolean();
                    rbAtt.Checked = binaryReader.ReadBoolean();
                    vsbScaleA.Value = binaryReader.ReadInt32();
                    // Temperature is stored as text. With the English-unit flag it is converted
                    // from Fahrenheit to Celsius, so 68 becomes (68 - 32) * 5 / 9 = 20. Text that
                    // does not parse gives 22. Humidity reuses the same parse variable and falls
                    // back to 50.
                    string T = binaryReader.ReadString();
                    float Temperature = 0;
                    if (float.TryParse(T, out Temperature))
                    {
                        if (bUnits_loop)
                            this._temperature = (Temperature - 32) * 5 / 9;
                        else
                            this._temperature = Temperature;
                    }
                    else
                        _temperature = 22;

                    string H = binaryReader.ReadString();
                    this._humid = float.TryParse(H, out Temperature) ? Temperature : 50;

                    cbLockSp.Checked = binaryReader.ReadBoolean();
                    this.cbLockPlanes.Checked = binaryReader.ReadBoolean();
                    chbRel.Checked = binaryReader.ReadBoolean();
                    bool t = binaryReader.ReadBoolean();
                    if (rbMaxSPL.Checked != t)
                        rbMaxSPL.Checked = t;
                    // A WinForms scroll bar throws ArgumentOutOfRangeException for a Value outside
                    // its Minimum..Maximum, so out-of-range smoothing or zoom values end in the
                    // catch block. nSm takes the smoothing value at the end of the block.
                    hsbSmooth.Value = binaryReader.ReadInt32();
                    hsbZoom.Value = binaryReader.ReadInt32();

                    rbFreq1.Checked = binaryReader.ReadBoolean();
                    rbFreq2.Checked = binaryReader.ReadBoolean();
                    rbFreq3.Checked = binaryReader.ReadBoolean();
                    rbFreq4.Checked = binaryReader.ReadBoolean();

                    // Six entries follow, each holding a flag, two floats and a plane number,
                    // stored interleaved per entry rather than as separate arrays.
                    for (int k = 0; k < 6; k++)
                    {
                        this._bFR[k] = binaryReader.ReadBoolean();
                        this._mXw[k] = binaryReader.ReadSingle();
                        this._mYw[k] = binaryReader.ReadSingle();
                        this.nNumPlane[k] = binaryReader.ReadInt32();
                    }

                    this._bSnapGrid = binaryReader.ReadBoolean();
                    this.SnapSize = binaryReader.ReadSingle();
                    this._dlgPrn.strNotes = binaryReader.ReadString();
                    nSm = hsbSmooth.Value;
                }
                // Version 4 added the coordinate mode and two lock values. These are shown as
                // stored when UnitsFeet is set, and divided by M2Ft otherwise; a zero is always
                // shown as plain "0".
                if (nVersionNumber >= 4)
                {
                    this.rbCoords.Checked = binaryReader.ReadBoolean();
                    this.SLockX = binaryReader.ReadSingle();
                    this.SLockY = binaryReader.ReadSingle();
                    if (SLockX == 0)
                        this.tbSLockX.Text = "0";
                    else
                    {
                        if (this.UnitsFeet)
                            this.tbSLockX.Text = NumberToPrec1Text(SLockX);
                        else
                        {
                            float sg = SLockX / M2Ft;
                            this.tbSLockX.Text = NumberToPrec1Text(sg);
                        }
                    }
                    if (SLockY == 0)
                        this.tbSLockY.Text = "0";
                    else
                    {
                        if (this.UnitsFeet)
                            this.tbSLockY.Text = NumberToPrec1Text(SLockY);
                        else
                        {
                            float sg = SLockY / M2Ft;
                            this.tbSLockY.Text = NumberToPrec1Text(sg);
                        }
                    }
                }
                // The version-8 flag comes before the version-7 pair because that is their order
                // in the stream. Swapping these blocks would misalign every later field.
                if (nVersionNumber >= 6)
                {
                    this.bRaysSh = binaryReader.ReadBoolean();
                }
                if (nVersionNumber >= 8)
                {
                    this.bShowErr = binaryReader.ReadBoolean();
                }
                if (nVersionNumber >= 7)
                {
                    bPrFileName = binaryReader.ReadBoolean();
                    bPrDate = binaryReader.ReadBoolean();
                }
                if (nVersionNumber >= 9)
                {
                    // Version 9 added the name of the last opener, the fixed-count and fixed-type
                    // flags, and the array name. The array name later appears in the window title
                    // when the host opens a file.
                    this.LAC_LastOpensBy = binaryReader.ReadString();
                    this.bTM_IsBoxCountFixed = binaryReader.ReadBoolean();
                    this._bTMIsBoxTypeFixed = binaryReader.ReadBoolean();
                    this.strTM_ArrayName = binaryReader.ReadString();
                }
                if (nVersionNumber >= 10)
                {
                    // Versions 10 to 16 pass the reader to ConvertData. From version 17 on, 24 raw
                    // BoxTypes values replace the types derived from combo indices and are also
                    // copied to dataTMprev.
                    if (nVersionNumber < 17)
                    {
                        ConvertData(binaryReader);
                    }
                    else
                    {
                        for (int k = 0; k < 24; k++)
                        {
                            _dataTM[k] = (BoxTypes)binaryReader.ReadInt32();
                            dataTMprev[k] = _dataTM[k];
                        }
                    }

                    // For each box within the count, combo text that differs from the final type
                    // name is corrected on both tabs, and CBBoxChanged runs only for those changed
                    // slots.
                    for (int k = 0; k < _nBoxNum; k++)
                    {
                        string sType = GetStrType(_dataTM[k]);
                        if (sType != cbBoxArr[k].Text)
                        {
                            cbBoxArr[k].Text = sType;
                            cbBoxArrA[k].Text = sType;
                            CBBoxChanged(k, cbBoxArr);
                        }
                    }
                }

                // The flown frame lists are rebuilt a second time, because the types may have just
                // been replaced. The rules differ slightly from the first pass. For VT4886, a top
                // index of 2 now resets the bottom to 0, and the VTX_V25 family, including the CS
                // variants, leaves both lists untouched.
                if (_clusterType == ClusterType.Flown)
                {
                    if (_dataTM[0] == BoxTypes.VT4883)
                    {
                        this.grbRevTopFr.Enabled = false;
                        if (_nBoxNum > 0)
                        {
                            if (_nBoxNum == 1 || (_nBoxNum > 1 && _dataTM[this._nBoxNum - 1] == BoxTypes.VT4883))
                            {
                                if (cbFrameTop.Items.Count != 2)
                                {
                                    int frTop = cbFrameTop.SelectedIndex;
                                    this.cbFrameTop.Items.Clear();
                                    this.cbFrameTop.Items.Add(this.FramesOptions[0]);
                                    this.cbFrameTop.Items.Add(this.FramesOptions[1]);
                                    this.cbFrameTop.SelectedIndex = frTop > 1 ? 1 : frTop;
                                }
                                if (cbFrameBot.Items.Count != 2)
                                {
                                    int frBot = cbFrameBot.SelectedIndex;
                                    if (frBot < 0)
                                        frBot = 0;
                                    this.cbFrameBot.Items.Clear();
                                    this.cbFrameBot.Items.Add(this.FramesOptions[0]);
                                    this.cbFrameBot.Items.Add(this.FramesOptions[1]);
                                    this.cbFrameBot.SelectedIndex = frBot > 1 ? 1 : frBot;
                                }
                            }
                            else
                            {
                                // This mixed-VT4883 branch reduces the bottom list to option 0
                                // even when the top list already has two items.
                                if (cbFrameTop.Items.Count != 2)
                                {
                                    int frTop = cbFrameTop.SelectedIndex;
                                    this.cbFrameTop.Items.Clear();
                                    this.cbFrameTop.Items.Add(this.FramesOptions[0]);
                                    this.cbFrameTop.Items.Add(this.FramesOptions[1]);
                                    this.cbFrameTop.SelectedIndex = frTop > 1 ? 1 : frTop;
                                }
                                this.cbFrameBot.Items.Clear();
                                this.cbFrameBot.Items.Add(this.FramesOptions[0]);

                                this.cbFrameBot.SelectedIndex = 0;
                            }
                        }
                    }
                    else if (_dataTM[0] == BoxTypes.VT4886)
                    {
                        if (cbFrameTop.Items.Count != 3)
                        {
                            int frTop = cbFrameTop.SelectedIndex;
                            this.cbFrameTop.Items.Clear();
                            for (j = 0; j < 3; j++)
                                this.cbFrameTop.Items.Add(this.FramesOptions[j]);
                            this.cbFrameTop.SelectedIndex = frTop > 2 ? 2 : frTop;
                        }
                        if (cbFrameBot.Items.Count != 3)
                        {
                            int frBot = cbFrameBot.SelectedIndex;
                            if (frBot < 0)
                                frBot = 0;
                            this.cbFrameBot.Items.Clear();
                            for (j = 0; j < 3; j++)
                                this.cbFrameBot.Items.Add(this.FramesOptions[j]);
                            this.cbFrameBot.SelectedIndex = frBot > 2 ? 2 : frBot;
                        }
                        if (cbFrameTop.SelectedIndex == 2)
                            cbFrameBot.SelectedIndex = 0;
                    }
                    else if (_dataTM[0] == BoxTypes.VTX_V25_I
                        || _dataTM[0] == BoxTypes.VTX_V25_CS
                        || _dataTM[0] == BoxTypes.VTX_V25_II
                        || _dataTM[0] == BoxTypes.VTX_V25_II_CS
                        || _dataTM[0] == BoxTypes.VTX_S28)
                    {
                    }
                    else if (_dataTM[0] == BoxTypes.VTX_V20 || _dataTM[0] == BoxTypes.VTX_S25)
                    {
                        this.grbRevTopFr.Enabled = true;
                        if (cbFrameTop.Items.Count != 7 || (string)cbFrameTop.Items[1] != FramesOptions[7])
                        {
                            this.cbFrameTop.Items.Clear();
                            this.cbFrameTop.Items.Add(this.FramesOptions[0]);
                            if (bFrameFT)
                            {
                                for (j = 7; j <= 12; j++)
                                    this.cbFrameTop.Items.Add(this.FramesOptions[j]);
                            }
                            else
                            {
                                for (j = 7; j <= 9; j++)
                                    this.cbFrameTop.Items.Add(this.FramesOptions[j]);
                            }
                            this.cbFrameTop.SelectedIndex = 1;
                            RiggingTop = Rigging.VTX_V20_AF;
                        }
                        if (cbFrameBot.Items.Count != 2 || (string)cbFrameBot.Items[1] != FramesOptions[9])
                        {
                            int frBot = cbFrameBot.SelectedIndex;
                            if (frBot < 0)
                                frBot = 0;
                            this.cbFrameBot.Items.Clear();
                            this.cbFrameBot.Items.Add(this.FramesOptions[0]);
                            this.cbFrameBot.Items.Add(this.FramesOptions[9]);
                            this.cbFrameBot.SelectedIndex = frBot > 1 ? 1 : frBot;
                        }
                    }
                    else
                    {
                        if (cbFrameTop.Items.Count != 3)
                        {
                            int frTop = cbFrameTop.SelectedIndex;
                            this.cbFrameTop.Items.Clear();
                            for (j = 0; j < 3; j++)
                                this.cbFrameTop.Items.Add(this.FramesOptions[j]);
                            this.cbFrameTop.SelectedIndex = frTop > 2 ? 2 : frTop;
                        }
                        if (cbFrameBot.Items.Count != 2 || (string)cbFrameBot.Items[1] != FramesOptions[2])
                        {
                            int frBot = cbFrameBot.SelectedIndex;
                            if (frBot < 0)
                                frBot = 0;
                            this.cbFrameBot.Items.Clear();
                            this.cbFrameBot.Items.Add(this.FramesOptions[0]);
                            this.cbFrameBot.Items.Add(this.FramesOptions[2]);
                            this.cbFrameBot.SelectedIndex = frBot > 1 ? 1 : frBot;
                        }
                    }
                }
                else if (_clusterType == ClusterType.GroundStack)
                {
                    // For a ground stack, the bottom frame list follows the last box type, and
                    // idxLastBox is kept at 0 for an empty array. SA1 is saved in angle and
                    // written back after the list changes.
                    int idxLastBox = _nBoxNum - 1;
                    if (idxLastBox < 0)
                        idxLastBox = 0;

                    float angle = SA1;

                    // A last box of VT4886 or VT4883 gets a single GS_AF entry.
                    if (_dataTM[idxLastBox] == BoxTypes.VT4886 || _dataTM[idxLastBox] == BoxTypes.VT4883)
                    {
                        this.cbFrameBot.Enabled = true;
                        if (cbFrameBot.Items.Count != 1)
                        {
                            this.cbFrameBot.Items.Clear();
                            this.cbFrameBot.Items.Add(this.GS_AF);
                            this.cbFrameBot.SelectedIndex = 0;
                        }
                    }
                    else if (_dataTM[idxLastBox] == BoxTypes.VTX_V20)
                    {
                        this.cbFrameBot.Enabled = true;
                        // A last VTX_V20 gets options 7..12, or 7..9 without bFrameFT, with no
                        // empty first option. A last VTX_S25 gets the same options after option 0,
                        // and no selection is set for it here.
                        if (cbFrameBot.Items.Count != 6 || (string)cbFrameBot.Items[0] != FramesOptions[7])
                        {
                            this.cbFrameBot.Items.Clear();
                            if (bFrameFT)
                            {
                                for (int i = 7; i <= 12; i++)
                                    this.cbFrameBot.Items.Add(this.FramesOptions[i]);
                            }
                            else
                            {
                                for (int i = 7; i <= 9; i++)
                                    this.cbFrameBot.Items.Add(this.FramesOptions[i]);
                            }
                            this.cbFrameBot.SelectedIndex = 0;
                        }
                    }
                    else if (_dataTM[idxLastBox] == BoxTypes.VTX_S25)
                    {
                        this.cbFrameBot.Enabled = true;
                        if (cbFrameBot.Items.Count != 7 || (string)cbFrameBot.Items[1] != FramesOptions[7])
                        {
                            this.cbFrameBot.Items.Clear();
                            this.cbFrameBot.Items.Add(this.FramesOptions[0]);
                            if (bFrameFT)
                            {
                                for (int i = 7; i <= 12; i++)
                                    this.cbFrameBot.Items.Add(this.FramesOptions[i]);
                            }
                            else
                            {
                                for (int i = 7; i <= 9; i++)
                                    this.cbFrameBot.Items.Add(this.FramesOptions[i]);
                            }
                        }
                    }
                    else if (_dataTM[0] == BoxTypes.VTX_G28)
                    {
                        this.cbFrameBot.Items.Clear();
                        this.cbFrameBot.Enabled = false;
                    }
                    else
                    {
                        this.cbFrameBot.Enabled = true;
                        // A last box of VTX_V25_I, VTX_V25_II or VTX_S28 gets six bottom options
                        // in the order 4, 5, 6, 3, 18, 19. The CS variants get the same list
                        // without option 3.
                        if (_dataTM[idxLastBox] == BoxTypes.VTX_V25_I || _dataTM[idxLastBox] == BoxTypes.VTX_V25_II || _dataTM[idxLastBox] == BoxTypes.VTX_S28)
                        {
                            if (cbFrameBot.Items.Count != 6 || (string)cbFrameBot.Items[0] != FramesOptions[4])
                            {
                                this.cbFrameBot.Items.Clear();
                                this.cbFrameBot.Items.Add(this.FramesOptions[4]);
                                this.cbFrameBot.Items.Add(this.FramesOptions[5]);
                                this.cbFrameBot.Items.Add(this.FramesOptions[6]);
                                this.cbFrameBot.Items.Add(this.FramesOptions[3]);
                                this.cbFrameBot.Items.Add(this.FramesOptions[18]);
                                this.cbFrameBot.Items.Add(this.FramesOptions[19]);
                            }

                        }
                        else if (_dataTM[idxLastBox] == BoxTypes.VTX_V25_CS || _dataTM[idxLastBox] == BoxTypes.VTX_V25_II_CS)
                        {
                            if (cbFrameBot.Items.Count != 5 || (string)cbFrameBot.Items[0] != FramesOptions[4])
                            {
                                this.cbFrameBot.Items.Clear();
                                this.cbFrameBot.Items.Add(this.FramesOptions[4]);
                                this.cbFrameBot.Items.Add(this.FramesOptions[5]);
                                this.cbFrameBot.Items.Add(this.FramesOptions[6]);
                                this.cbFrameBot.Items.Add(this.FramesOptions[18]);
                                this.cbFrameBot.Items.Add(this.FramesOptions[19]);
                            }

                        }
                        else if (_dataTM[0] == BoxTypes.VTX_V20 || _dataTM[0] == BoxTypes.VTX_S25)
                        {
                            if (cbFrameBot.Items.Count != 6 || (string)cbFrameBot.Items[0] != FramesOptions[7])
                            {
                                this.cbFrameBot.Items.Clear();
                                if (bFrameFT)
                                {
                                    for (int i = 7; i <= 12; i++)
                                        this.cbFrameBot.Items.Add(this.FramesOptions[i]);
                                }
                                else
                                {
                                    for (int i = 7; i <= 9; i++)
                                        this.cbFrameBot.Items.Add(this.FramesOptions[i]);
                                }
                            }
                        }
                        else
                        {
                            // Every remaining type gets the two ground-stack frames, GS_AF and
                            // GS_SF, with the first selected.
                            if (cbFrameBot.Items.Count != 2)
                            {
                                this.cbFrameBot.Items.Clear();
                                this.cbFrameBot.Items.Add(GS_AF);
                                this.cbFrameBot.Items.Add(GS_SF);
                                this.cbFrameBot.SelectedIndex = 0;
                            }
                        }
                    }

                    SA1 = angle;
                }

                // A VT4883 first box does not keep SF top rigging; AF replaces it.
                if (_dataTM[0] == BoxTypes.VT4883)
                    if (this.RiggingTop == Rigging.SF)
                        this.RiggingTop = Rigging.AF;

                if (this._clusterType == ClusterType.GroundStack)
                {
                    float a = SA1;
                    SA1 = a;

                    // The ground-stack angle text on both tabs is refreshed from SA1 after the
                    // frame changes.
                    tbSA1.Text = (SA1).ToString(Form01);
                    tbSA1A.Text = tbSA1.Text;
                }
                // Each box from slot 1 on gets its angle set against the box before it, using both
                // types. Slot 0 is skipped because its angle is SA1.
                for (int k = 1; k < _nBoxNum; k++)
                {
                    BoxTypes bt1 = _dataTM[k];
                    BoxTypes bt2 = _dataTM[k - 1];
                    SetAngle(k, bt1, bt2, true);
                }
                // The box count is applied through NumBoxChange, and the tabs are rebuilt for that
                // count before the later EQ and filter data are read.
                NumBoxChange(tbBoxNum);
                this.TabInit(_nBoxNum, _nBoxNum);

                if (nVersionNumber >= 11)
                {
                    bUseParamEQ = binaryReader.ReadBoolean();
                    // Version 11 added parametric EQ. Each filter is a flag, a type string, an int
                    // frequency and three doubles: gain, Q and slope. Boxes normally carry 8
                    // filters, but versions 14 to 16 opened standalone carry 10.
                    int iFltCount = 8;
                    if (nVersionNumber >= 14 && nVersionNumber < 17)
                    {
                        if (LAC_OpensBy == StrLAC)
                            iFltCount = 10;
                    }
                    for (int k = 0; k < 24; k++)
                        for (int jj = 0; jj < iFltCount; jj++)
                        {
                            if (jj > 7)//do not read 9'th and 10'th filters from older LAC file. these filters are not used.
                            {
                                bool  bEnable = binaryReader.ReadBoolean();
                                string sType = binaryReader.ReadString();
                                int freq = binaryReader.ReadInt32();
                                double gain = binaryReader.ReadDouble();
                                double gq = binaryReader.ReadDouble();
                                double slope = binaryReader.ReadDouble();
                            }
                            else
                            {
                                Flts[k, jj].enable = binaryReader.ReadBoolean();
                                Flts[k, jj].type = binaryReader.ReadString();
                                Flts[k, jj].freq = binaryReader.ReadInt32();
                                Flts[k, jj].gain = binaryReader.ReadDouble();
                                Flts[k, jj].q = binaryReader.ReadDouble();
                                Flts[k, jj].slope = binaryReader.ReadDouble();
                            }
                            
                        }
                    // Per-box graphic EQ gains follow: 27 floats for each of the 24 boxes.
                    for (int k = 0; k < 24; k++)
                        for (int jj = 0; jj < 27; jj++)
                            GainEQ[k, jj] = (binaryReader.ReadSingle());

                    // Groups are stored as a group count, then each group's length and members.
                    // For example, 2, 3, 1, 2, 3, 1, 5 gives groups {1, 2, 3} and {5}. The members
                    // are 1-based box numbers, as the colouring at the end shows.
                    int len1 = binaryReader.ReadInt32();
                    colGroups.Clear();
                    for (int k = 0; k < len1; k++)
                    {
                        colGroups.Add(new Collection<int>());
                        int len2 = binaryReader.ReadInt32();
                        for (int jj = 0; jj < len2; jj++)
                        {
                            int group = binaryReader.ReadInt32();
                            colGroups[k].Add(group);
                        }
                    }
                    SetColGrups(colGroups);
                }

                // Versions 12, 13 and 15 each appended one more setting: the group-message flag,
                // the 24 per-box enable flags and the auto-update flag.
                if (nVersionNumber >= 12)
                    bUseGroupMsgs = binaryReader.ReadBoolean();

                if (nVersionNumber >= 13)
                    for (int k = 0; k < 24; k++)
                        bEnableAllBtn[k] = binaryReader.ReadBoolean();


                if (nVersionNumber >= 15)
                    bAutoUpdate = binaryReader.ReadBoolean();


                if (nVersionNumber >= 16)
                {
                    // Version 16 added three edit-mode radios and the per-box polarity and
                    // orientation flags. These drive the editing column that is filled after
                    // loading.
                    rbDel.Checked = binaryReader.ReadBoolean();
                    rbPolar.Checked = binaryReader.ReadBoolean();
                    rbFR.Checked = binaryReader.ReadBoolean();

                    for (int k = 0; k < 24; k++)
                        _bdat.bPolarity[k] = binaryReader.ReadBoolean();

                    for (int k = 0; k < 24; k++)
                        _bdat.bOrientation[k] = binaryReader.ReadBoolean();
                }

                if (nVersionNumber >= 19)
                {
                    // Version 19 added two radio states. Each is written only when it differs from
                    // the control's current state.
                    bool t = binaryReader.ReadBoolean();
                    if (rbDSPSPL_LT.Checked != t)
                        rbDSPSPL_LT.Checked = t;

                    t = binaryReader.ReadBoolean();
                    if (rbDSPSPL_ST.Checked != t)
                        rbDSPSPL_ST.Checked = t;
                }

                if (nVersionNumber >= 20)
                {
                    // Version 20 added the displayed delays, and version 21 the master delay.
                    // Older files leave both as they were.
                    for (int k = 0; k < 24; k++)
                        _bdat.DelDisp[k] = binaryReader.ReadSingle();
                }

                if (nVersionNumber >= 21)
                    this.MasterDel = binaryReader.ReadSingle();

                // The first angle is saved here and restored after the frame and extension-bar
                // steps below. Whatever those steps do to SA1, it ends at this value.
                float tmpSA1 = this.SA1;
                if (nVersionNumber >= 22)
                {
                    // The stored bottom frame index is applied only when it fits the current list.
                    int frBot = binaryReader.ReadInt32();
                    if (frBot >= 0 && frBot < cbFrameBot.Items.Count)
                        cbFrameBot.SelectedIndex = frBot;
                }
                int Ind = 0;
                if (nVersionNumber >= 23)
                {
                    // The extension-bar index is read here, in stream order. It is applied only
                    // after the version-24 rigging values show whether an extension bar is in use.
                    Ind = binaryReader.ReadInt32();
                }
                if (nVersionNumber >= 24)
                {
                    // Version 24 stores the rigging enums directly, and a top value of 0 or less
                    // becomes No_Frame. FrameTypeChanged runs before the switch, so the top
                    // selection is made against the updated list. FRONT and REAR variants share
                    // one list item, and rigging values not listed in the switch leave the
                    // selection as it is.
                    this.RiggingTop = (Rigging)binaryReader.ReadInt32();
                    if ((int)RiggingTop <= 0)
                        this.RiggingTop = Rigging.No_Frame;
                    Rigging rb = (Rigging)binaryReader.ReadInt32();
                    this.RiggingBot = rb;

                    this.FrameTypeChanged();

                    switch (RiggingTop)
                    {
                        case Rigging.No_Frame:
                            cbFrameTop.SelectedItem = this.FramesOptions[0];
                            break;
                        case Rigging.AF:
                            cbFrameTop.SelectedItem = this.FramesOptions[1];
                            break;
                        case Rigging.SF:
                            cbFrameTop.SelectedItem = this.FramesOptions[2];
                            break;
                        case Rigging.VTX_V25_AF_I:
                            cbFrameTop.SelectedItem = this.FramesOptions[3];
                            break;
                        case Rigging.VTX_V25_AF:
                            cbFrameTop.SelectedItem = this.FramesOptions[4];
                            break;
                        case Rigging.VTX_V25_AF_EXT_FRONT:
                        case Rigging.VTX_V25_AF_EXT_REAR: cbFrameTop.SelectedItem = this.FramesOptions[5];
                            break;
                        case Rigging.VTX_V25_AF_2_EXT_FRONT:
                        case Rigging.VTX_V25_AF_2_EXT_REAR:
                            cbFrameTop.SelectedItem = this.FramesOptions[6];
                            break;
                        case Rigging.VTX_V20_AF:
                            cbFrameTop.SelectedItem = this.FramesOptions[7];
                            break;
                        case Rigging.VTX_V20_AF_EXT_FRONT:
                        case Rigging.VTX_V20_AF_EXT_REAR:
                            cbFrameTop.SelectedItem = this.FramesOptions[8];
                            break;
                        case Rigging.VTX_V20_AF_2_EXT_FRONT:
                        case Rigging.VTX_V20_AF_2_EXT_REAR:
                            cbFrameTop.SelectedItem = this.FramesOptions[9];
                            break;
                        case Rigging.VTX_V20_FT:
                            cbFrameTop.SelectedItem = this.FramesOptions[10];
                            break;
                        case Rigging.VTX_V20_FT_EXT_FRONT:
                        case Rigging.VTX_V20_FT_EXT_REAR:
                            cbFrameTop.SelectedItem = this.FramesOptions[11];
                            break;
                        case Rigging.VTX_V20_FT_2_EXT_FRONT:
                        case Rigging.VTX_V20_FT_2_EXT_REAR:
                            cbFrameTop.SelectedItem = this.FramesOptions[12];
                            break;
                        case Rigging.VTX_V20_PB:
                            cbFrameTop.SelectedItem = this.FramesOptions[13];
                            break;
                        case Rigging.VTX_V20_PB_EB:
                            cbFrameTop.SelectedItem = this.FramesOptions[14];
                            break;
                    }
                    SetFrameBot(rb);
                }
                if (nVersionNumber >= 23)
                {
                    // The extension-bar index is applied only when the rigging's int value falls
                    // in 6..9 or 12..15. A flown array tests the top rigging. A ground stack tests
                    // the bottom rigging and also recomputes its angle from the saved first angle.
                    if (_clusterType == ClusterType.Flown)
                    {
                        if (((int)this.RiggingTop >= 6 && (int)RiggingTop <= 9) || ((int)this.RiggingTop >= 12 && (int)RiggingTop <= 15))
                        {
                            this.cbExtBar.SelectedIndex = Ind;
                        }
                    }
                    else if (_clusterType == ClusterType.GroundStack)
                    {
                        if (((int)this.RiggingBot >= 6 && (int)RiggingBot <= 9) || ((int)this.RiggingBot >= 12 && (int)RiggingBot <= 15))
                        {
                            this.cbExtBar.SelectedIndex = Ind;
                            this.SetGSangV25(tmpSA1);
                        }
                    }
                }
                SA1 = tmpSA1;

                // A stored position outside the scroll bar's final range is replaced by 0 for a
                // ground stack or 180 otherwise. For example, 400 against a maximum of 369 becomes
                // 180 for a flown array.
                if (Temper < sbSA1.Minimum || Temper > sbSA1.Maximum)
                    Temper = _clusterType == ClusterType.GroundStack ? 0 : 180;
                sbSA1.Value = Temper;
                if (_clusterType == ClusterType.Flown)
                {
                    // A front point beyond the list falls back to the first item, and a rear point
                    // beyond the list falls back to the last item.
                    this.cbFrontPoint.SelectedIndex = (FrontRigPoint_loop > this.cbFrontPoint.Items.Count - 1) ? 0 : FrontRigPoint_loop;
                    if (RearRigPoint_loop > this.cbRearPoint.Items.Count - 1)
                        this.cbRearPoint.SelectedIndex = this.cbRearPoint.Items.Count - 1;
                    else
                        this.cbRearPoint.SelectedIndex = RearRigPoint_loop;
                }

                // Reaching this line means every field was read and accepted. It is the only place
                // where b becomes true.
                b = true;
            }
            catch (Exception e)
            {
                // Any exception in the read, including a failed compatibility check and reads past
                // the end of the data, is shown to the user.
                MessageBox.Show(e.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _bRedraw = true;

                // A record is appended to Error.log in the application's startup folder. It holds
                // a timestamp, the exception type, the message, the stack, the source and the
                // method name, with "null" written for a missing source or method.
                string ErrName = System.Windows.Forms.Application.StartupPath + "\\Error.log";

                string errString = "Open Project ERROR\n" +
                                    "Exception Name: " + e.GetType().Name + "\n" +
                                    "Message: " + e.Message + "\n" +
                                    "Call Stack: " + e.StackTrace + "\n" +
                                    "Source: ";
                if (e.Source == null)
                    errString += "null\n";
                else
                    errString += e.Source + "\n";

                errString += "Method: ";
                if (e.TargetSite == null)
                    errString += "null\n";
                else
                    errString += e.TargetSite.Name + "\n";
                try
                {
                    StreamWriter writef = new StreamWriter(ErrName, true);
                    writef.WriteLine(System.DateTime.Now.ToString());
                    writef.WriteLine(errString);
                    writef.Close();
                }
                catch (Exception)
                {
                    // If the log cannot be written, the result is the same reset and false return,
                    // without a second message.
                    _bOpenProj = false;
                    bBusyOP = false;
                    bFileChange = false;
                    this.btnOK.Enabled = true;
                    return b;
                }
                _bOpenProj = false;
                bBusyOP = false;
                bFileChange = false;
                this.btnOK.Enabled = true;
                return b;
            }
            finally
            {
                // The finally block runs on every exit from the try block, including the early
                // returns, so the reader and both streams are always closed.
                if (binaryReader != null)
                    binaryReader.Close();
                if (stream != null)
                {
                    stream.Close();
                    // After a successful disk read, the window title shows the file name. When the
                    // host opened the window, the array name is added in brackets if one exists. A
                    // failed disk read clears FileName, so a partly read file is not kept as the
                    // current path. A buffer read leaves the title unchanged.
                    if (b)
                    {
                        if (LAC_OpensBy == StrPM)
                        {
                            if (!String.IsNullOrEmpty(strTM_ArrayName))
                                this.Text = "DRADETIA Line Array Calculator II    [" + strTM_ArrayName + "] - " +
                                    Path.GetFileName(FileName);
                            else
                                this.Text = "DRADETIA Line Array Calculator II - " + Path.GetFileName(FileName);
                        }
                        else
                            this.Text = "DRADETIA Line Array Calculator II - " + Path.GetFileName(FileName);
                    }
                    else { FileName = ""; }

                    // LACdataReady is cleared only in the disk-file case.
                    LACdataReady = false;
                }
                if (stream2 != null)
                    stream2.Close();
            }


            // Only a successful read reaches this point, so b is true from here to every return.
            // All 24 angle text boxes are enabled first, and orientation mode below may zero some
            // of them.
            for (int k = 0; k < 24; k++)
            {
                tbSA_Arr[k].Enabled = true;
                tbSA_ArrA[k].Enabled = true;
            }
            // The shared edit column shows the data for the active mode. In attenuation mode it
            // shows the negated attenuation, so a stored 3.5 is shown from -3.5.
            if (rbAtt.Checked)
            {
                for (int k = 0; k < 24; k++)
                {
                    float y1 = -_bdat.Att[k];
                    _tbBoxAttEdArr[k].Text = NumberToPrec1Text(y1);
                }
            }
            else if (rbDel.Checked)
            {
                for (int k = 0; k < 24; k++)
                {
                    // Version 20 and later files show the displayed delay with Form03, or "0" when
                    // it is zero. Older files show Del, formatted with "0" when DelDisp[k] is zero
                    // and with Form03 otherwise.
                    if (nVersionNumber >= 20)
                        _tbBoxAttEdArr[k].Text = (_bdat.DelDisp[k] == 0) ? "0" : _bdat.DelDisp[k].ToString(Form03);
                    else
                        _tbBoxAttEdArr[k].Text = _bdat.Del[k].ToString((_bdat.DelDisp[k] == 0) ? "0" : Form03);
                }

            }
            else if (rbPolar.Checked)
            {
                // Polarity mode shows "+" for true and "-" for false.
                for (int k = 0; k < 24; k++)
                    _tbBoxAttEdArr[k].Text = _bdat.bPolarity[k] ? "+" : "-";

            }
            else if (rbFR.Checked)
            {
                for (int k = 0; k < 24; k++)
                {
                    // A front-facing box enables its neighbours' edit controls, with the lower
                    // neighbour only when it lies within the count. A rear-facing box zeroes its
                    // own angle and that of the next box. For example, box 2 set to R in a 5-box
                    // array zeroes SA_Arr[2] and SA_Arr[3].
                    if (_bdat.bOrientation[k])
                    {
                        _tbBoxAttEdArr[k].Text = "F";
                        if (k > 0)
                        {
                            vsbBoxAttArr[k - 1].Enabled = true;
                            _tbBoxAttEdArr[k - 1].Enabled = true;
                        }
                        if (k < _nBoxNum - 1)
                        {
                            vsbBoxAttArr[k + 1].Enabled = true;
                            _tbBoxAttEdArr[k + 1].Enabled = true;
                        }
                    }
                    else
                    {
                        _tbBoxAttEdArr[k].Text = "R";
                        tbSA_Arr[k].Text = "0";
                        tbSA_ArrA[k].Text = "0";
                        SA_Arr[k] = 0;
                        if (k < _nBoxNum - 1)
                        {
                            int jj = k + 1;
                            tbSA_Arr[jj].Text = "0";
                            tbSA_ArrA[jj].Text = "0";
                            SA_Arr[jj] = 0;
                        }
                    }
                }
            }
            // In attenuation and delay modes, all edit controls are enabled first. They are then
            // locked when gain or delay is fixed. In delay mode, each top box within the count
            // also has its delay forced to 0 and locked.
            if (!rbFR.Checked && !rbPolar.Checked)
            {
                for (int k = 0; k < 24; k++)
                {
                    vsbBoxAttArr[k].Enabled = true;
                    _tbBoxAttEdArr[k].Enabled = true;
                    if (rbAtt.Checked)
                        if (bTM_IsGainFixed)
                        {
                            vsbBoxAttArr[k].Enabled = false;
                            _tbBoxAttEdArr[k].Enabled = false;
                        }
                    if (rbDel.Checked)
                    {
                        if (_bTMIsDelayFixed)
                        {
                            vsbBoxAttArr[k].Enabled = false;
                            _tbBoxAttEdArr[k].Enabled = false;
                        }
                        else if (k < _nBoxNum)
                            if (IsTopBox(_dataTM[k]))
                            {
                                _tbBoxAttEdArr[k].Enabled = false;
                                vsbBoxAttArr[k].Enabled = false;
                                _bdat.Del[k] = 0.0f;
                                _bdat.DelDisp[k] = 0.0f;
                                _tbBoxAttEdArr[k].Text = "0";
                            }
                            else
                            {
                                _tbBoxAttEdArr[k].Enabled = true;
                                vsbBoxAttArr[k].Enabled = true;
                            }
                    }
                }
            }

            bool bArr24 = false;

            // bArr24 marks arrays whose first box is VT4886 or VT4883. These get shorter
            // rigging-point lists below.
            this.FRcheck();

            if (_dataTM[0] == BoxTypes.VT4886 || _dataTM[0] == BoxTypes.VT4883)
                bArr24 = true;

            int indFpoint;

            // Flown arrays rebuild the rigging-point lists from the top and bottom rigging pair,
            // clamping the old index into each list. FrontRigPoint is the index plus 1. Rear lists
            // start at "2", so RearRigPoint is the index plus 2: with bArr24, a rear index of 9 is
            // clamped to 7, which selects item "9" and gives a RearRigPoint of 9.
            if (_clusterType == ClusterType.Flown)
            {
                if (RiggingTop == Rigging.AF && RiggingBot == Rigging.No_Frame)
                {
                    if (bArr24)
                    {
                        indFpoint = cbFrontPoint.SelectedIndex;
                        if (indFpoint > 7)
                            indFpoint = 7;
                        if (cbFrontPoint.Items.Count != 8)
                        {
                            this.cbFrontPoint.Items.Clear();
                            for (int k = 1; k <= 8; k++)
                                this.cbFrontPoint.Items.Add(k.ToString());
                        }
                        this.cbFrontPoint.SelectedIndex = indFpoint;
                        this.FrontRigPoint = this.cbFrontPoint.SelectedIndex + 1;
                        indFpoint = cbRearPoint.SelectedIndex;
                        if (indFpoint > 7)
                            indFpoint = 7;
                        if (cbRearPoint.Items.Count != 8)
                        {
                            this.cbRearPoint.Items.Clear();
                            for (int k = 2; k <= 9; k++)
                                this.cbRearPoint.Items.Add(k.ToString());
                        }
                        this.cbRearPoint.SelectedIndex = indFpoint;
                        this.RearRigPoint = this.cbRearPoint.SelectedIndex + 2;
                    }
                    else
                    {
                        // Other AF arrays without a bottom frame use front points 1..10 and rear
                        // points 2..11, and keep the old indices unclamped.
                        indFpoint = cbFrontPoint.SelectedIndex;
                        if (cbFrontPoint.Items.Count != 10)
                        {
                            this.cbFrontPoint.Items.Clear();
                            for (int k = 1; k <= 10; k++)
                                this.cbFrontPoint.Items.Add(k.ToString());
                        }
                        this.cbFrontPoint.SelectedIndex = indFpoint;
                        this.FrontRigPoint = this.cbFrontPoint.SelectedIndex + 1;
                        indFpoint = cbRearPoint.SelectedIndex;
                        if (cbRearPoint.Items.Count != 10)
                        {
                            this.cbRearPoint.Items.Clear();
                            for (int k = 2; k <= 11; k++)
                                this.cbRearPoint.Items.Add(k.ToString());
                        }
                        this.cbRearPoint.SelectedIndex = indFpoint;
                        this.RearRigPoint = this.cbRearPoint.SelectedIndex + 2;
                    }
                }
                else if (RiggingTop == Rigging.SF && RiggingBot == Rigging.No_Frame)
                {
                    // SF without a bottom frame clamps the front index to at most 2 for bArr24
                    // arrays, and raises the rear index to at least 4. A rear index of 1 thus
                    // becomes 4, which selects "6" and gives a RearRigPoint of 6. Other arrays use
                    // five-item lists with both indices capped at 4.
                    if (bArr24)
                    {
                        indFpoint = cbFrontPoint.SelectedIndex;
                        if (indFpoint > 2)
                            indFpoint = 2;
                        if (cbFrontPoint.Items.Count != 6)
                        {
                            this.cbFrontPoint.Items.Clear();
                            for (int k = 1; k <= 6; k++)
                                this.cbFrontPoint.Items.Add(k.ToString());
                        }

                        this.cbFrontPoint.SelectedIndex = indFpoint;
                        this.FrontRigPoint = this.cbFrontPoint.SelectedIndex + 1;
                        indFpoint = cbRearPoint.SelectedIndex;
                        if (indFpoint < 4)
                            indFpoint = 4;
                        if (cbRearPoint.Items.Count != 6)
                        {
                            this.cbRearPoint.Items.Clear();
                            for (int k = 2; k <= 7; k++)
                                this.cbRearPoint.Items.Add(k.ToString());
                        }
                        this.cbRearPoint.SelectedIndex = indFpoint;
                        this.RearRigPoint = this.cbRearPoint.SelectedIndex + 2;
                    }
                    else
                    {
                        indFpoint = cbFrontPoint.SelectedIndex;
                        if (indFpoint > 4)
                            indFpoint = 4;
                        if (cbFrontPoint.Items.Count != 5)
                        {
                            this.cbFrontPoint.Items.Clear();
                            for (int k = 1; k <= 5; k++)
                                this.cbFrontPoint.Items.Add(k.ToString());
                        }
                        this.cbFrontPoint.SelectedIndex = indFpoint;
                        this.FrontRigPoint = this.cbFrontPoint.SelectedIndex + 1;
                        indFpoint = cbRearPoint.SelectedIndex;
                        if (indFpoint > 4)
                            indFpoint = 4;
                        if (cbRearPoint.Items.Count != 5)
                        {
                            this.cbRearPoint.Items.Clear();
                            for (int k = 2; k <= 6; k++)
                                this.cbRearPoint.Items.Add(k.ToString());
                        }
                        this.cbRearPoint.SelectedIndex = indFpoint;
                        this.RearRigPoint = this.cbRearPoint.SelectedIndex + 2;
                    }
                }
                else if (RiggingTop == Rigging.AF && RiggingBot == Rigging.SF)
                {
                    indFpoint = cbFrontPoint.SelectedIndex;

                    if (bArr24)
                    {
                        if (indFpoint > 8)
                            indFpoint = 8;
                        if (cbFrontPoint.Items.Count != 9)
                        {
                            this.cbFrontPoint.Items.Clear();
                            for (int k = 1; k <= 9; k++)
                                this.cbFrontPoint.Items.Add(k.ToString());
                        }
                    }
                    else
                    {
                        if (indFpoint > 10)
                            indFpoint = 10;
                        if (cbFrontPoint.Items.Count != 11)
                        {
                            this.cbFrontPoint.Items.Clear();
                            for (int k = 1; k <= 11; k++)
                                this.cbFrontPoint.Items.Add(k.ToString());
                        }
                    }
                    this.cbFrontPoint.SelectedIndex = indFpoint;
                    this.FrontRigPoint = this.cbFrontPoint.SelectedIndex + 1;
                    if (cbRearPoint.Items.Count != 12)
                    {
                        this.cbRearPoint.Items.Clear();
                        for (int k = 1; k <= 11; k++)
                            this.cbRearPoint.Items.Add(k.ToString());
                        this.cbRearPoint.Items.Add("Lo Frame");
                    }
                    this.cbRearPoint.SelectedIndex = 11;
                    this.RearRigPoint = 15;
                }
                else if (RiggingTop == Rigging.SF && RiggingBot == Rigging.SF)
                {
                    indFpoint = cbFrontPoint.SelectedIndex;

                    if (bArr24)
                    {
                        if (indFpoint > 6)
                            indFpoint = 6;
                        if (cbFrontPoint.Items.Count != 7)
                        {
                            this.cbFrontPoint.Items.Clear();
                            for (int k = 1; k <= 7; k++)
                                this.cbFrontPoint.Items.Add(k.ToString());
                        }
                    }
                    else
                    {
                        if (indFpoint > 5)
                            indFpoint = 5;
                        if (cbFrontPoint.Items.Count != 6)
                        {
                            this.cbFrontPoint.Items.Clear();
                            for (int k = 1; k <= 6; k++)
                                this.cbFrontPoint.Items.Add(k.ToString());
                        }
                    }
                    this.cbFrontPoint.SelectedIndex = indFpoint;
                    this.FrontRigPoint = this.cbFrontPoint.SelectedIndex + 1;
                    if (cbRearPoint.Items.Count != 7)
                    {
                        this.cbRearPoint.Items.Clear();
                        for (int k = 1; k <= 6; k++)
                            this.cbRearPoint.Items.Add(k.ToString());
                        this.cbRearPoint.Items.Add("Lo Frame");
                    }
                    this.cbRearPoint.SelectedIndex = 6;
                    this.RearRigPoint = 15;
                }
                else if (RiggingTop == Rigging.AF && RiggingBot == Rigging.AF)
                {
                    // AF at both ends allows front points 1..9 and uses the same fixed "Lo Frame"
                    // rear selection with RearRigPoint 15.
                    indFpoint = cbFrontPoint.SelectedIndex;

                    if (indFpoint > 8)
                        indFpoint = 8;
                    if (cbFrontPoint.Items.Count != 9)
                    {
                        this.cbFrontPoint.Items.Clear();
                        for (int k = 1; k <= 9; k++)
                            this.cbFrontPoint.Items.Add(k.ToString());
                    }
                    this.cbFrontPoint.SelectedIndex = indFpoint;
                    this.FrontRigPoint = this.cbFrontPoint.SelectedIndex + 1;
                    if (cbRearPoint.Items.Count != 12)
                    {
                        this.cbRearPoint.Items.Clear();
                        for (int k = 1; k <= 11; k++)
                            this.cbRearPoint.Items.Add(k.ToString());
                        this.cbRearPoint.Items.Add("Lo Frame");
                    }
                    this.cbRearPoint.SelectedIndex = 11;
                    this.RearRigPoint = 15;
                }
                else if (RiggingTop == Rigging.SF && RiggingBot == Rigging.AF)
                {
                    // SF over AF allows front points 1..7. Its rear "Lo Frame" entry gives a
                    // RearRigPoint of 12, not 15.
                    indFpoint = cbFrontPoint.SelectedIndex;

                    if (indFpoint > 6)
                        indFpoint = 6;
                    if (cbFrontPoint.Items.Count != 7)
                    {
                        this.cbFrontPoint.Items.Clear();
                        for (int k = 1; k <= 7; k++)
                            this.cbFrontPoint.Items.Add(k.ToString());
                    }
                    this.cbFrontPoint.SelectedIndex = indFpoint;
                    this.FrontRigPoint = this.cbFrontPoint.SelectedIndex + 1;
                    if (cbRearPoint.Items.Count != 7)
                    {
                        this.cbRearPoint.Items.Clear();
                        for (int k = 1; k <= 6; k++)
                            this.cbRearPoint.Items.Add(k.ToString());
                        this.cbRearPoint.Items.Add("Lo Frame");
                    }
                    this.cbRearPoint.SelectedIndex = 6;
                    this.RearRigPoint = 12;
                }
            }

            // When the coordinates mode is off, the distance-and-angle mode is selected instead.
            if (!rbCoords.Checked)
                this.rbDistAngle.Checked = true;

            if (_clusterType == ClusterType.GroundStack)
            {
                // For a ground stack, the cluster combo is set to 1 while the top frame selection
                // is preserved. The first-angle bars and single-point controls are disabled, and
                // both rigging-point lists are emptied, since they apply only to flown arrays.
                int frTop = cbFrameTop.SelectedIndex;
                cbClusterType.SelectedIndex = 1;
                cbFrameTop.SelectedIndex = frTop;
                sbSA1.LargeChange = 1;
                hsbSA1.Enabled = false;
                hsbSA1A.Enabled = false;
                SetEnable(false);
                grbFrame.Enabled = true;
                grbSinglePnt.Enabled = false;
                cbFrontPoint.Items.Clear();
                cbRearPoint.Items.Clear();
            }
            else if (_clusterType == ClusterType.GSoE)
            {
                // An on-end ground stack has no frames or rigging points, so all of those controls
                // are cleared and disabled.
                this.cbClusterType.SelectedIndex = 2;
                SetEnable(false);
                cbFrameTop.Items.Clear();
                cbFrameTop.Enabled = false;
                grbFrame.Enabled = false;
                grbSinglePnt.Enabled = false;
                cbFrontPoint.Items.Clear();
                cbRearPoint.Items.Clear();
            }

            // The zoom factor is a tenth of the zoom bar value, so 15 gives 1.5.
            Zoom = 0.1f * hsbZoom.Value;
            // On the array-configuration tab, the stored display flags are applied with priority
            // ISO, then SPL, then colour map. All three false clears every display radio.
            if (tabCntrMain.SelectedTab == tabArrayConf)
            {
                if (!bb[0] && !bb[1] && !bb[2])
                {
                    this.rbISO.Checked = false;
                    this.rbSPL1.Checked = false;
                    this.rbColMap.Checked = false;
                }
                else if (bb[0])
                    this.rbISO.Checked = true;
                else if (bb[1])
                    this.rbSPL1.Checked = true;
                else if (bb[2])
                    this.rbColMap.Checked = true;
            }

            // measurment
            if (rbFtLb.Checked == bUnits)
            {
                // When the radio already matches, it is flipped and then set back. The two changes
                // make its CheckedChanged run, so unit-dependent state is rebuilt for the loaded
                // file.
                rbFtLb.Checked = !bUnits;
                rbFtLb.Checked = bUnits;
            }
            else
                rbFtLb.Checked = bUnits;

            if (!bUnits)
            {
                rbMKg.Checked = true;
                rbMKgM.Checked = true;
                rbFtLbM.Checked = false;
                _nUnits = 2; //Metric
            }
            else
            {
                rbMKg.Checked = false;
                rbMKgM.Checked = false;
                rbFtLbM.Checked = true;
                _nUnits = 1; //English
            }

            // The block runs only when the radio no longer matches the stored flag. It then sets
            // the radios and flips the extension-bar riggings: true turns FRONT variants into REAR
            // variants, false does the reverse, and every other rigging is left as it is.
            if (rbRevTopFrNo.Checked != bRevTopFr_loop)
            {
                rbRevTopFrNo.Checked = bRevTopFr_loop;
                rbRevTopFrYes.Checked = !bRevTopFr_loop;
                if (bRevTopFr_loop)
                {
                    switch (RiggingTop)
                    {
                        case Rigging.VTX_V25_AF_EXT_FRONT:
                            this.RiggingTop = Rigging.VTX_V25_AF_EXT_REAR;
                            break;
                        case Rigging.VTX_V25_AF_2_EXT_FRONT:
                            this.RiggingTop = Rigging.VTX_V25_AF_2_EXT_REAR;
                            break;

                        case Rigging.VTX_V20_AF_EXT_FRONT:
                            this.RiggingTop = Rigging.VTX_V20_AF_EXT_REAR;
                            break;
                        case Rigging.VTX_V20_AF_2_EXT_FRONT:
                            this.RiggingTop = Rigging.VTX_V20_AF_2_EXT_REAR;
                            break;

                        case Rigging.VTX_V20_FT_EXT_FRONT:
                            this.RiggingTop = Rigging.VTX_V20_FT_EXT_REAR;
                            break;
                        case Rigging.VTX_V20_FT_2_EXT_FRONT:
                            this.RiggingTop = Rigging.VTX_V20_FT_2_EXT_REAR;
                            break;
                        default: break;
                    }
                }
                else
                {
                    switch (RiggingTop)
                    {
                        case Rigging.VTX_V25_AF_EXT_REAR:
                            this.RiggingTop = Rigging.VTX_V25_AF_EXT_FRONT;
                            break;
                        case Rigging.VTX_V25_AF_2_EXT_REAR:
                            this.RiggingTop = Rigging.VTX_V25_AF_2_EXT_FRONT;
                            break;

                        case Rigging.VTX_V20_AF_EXT_REAR:
                            this.RiggingTop = Rigging.VTX_V20_AF_EXT_FRONT;
                            break;
                        case Rigging.VTX_V20_AF_2_EXT_REAR:
                            this.RiggingTop = Rigging.VTX_V20_AF_2_EXT_FRONT;
                            break;

                        case Rigging.VTX_V20_FT_EXT_REAR:
                            this.RiggingTop = Rigging.VTX_V20_FT_EXT_FRONT;
                            break;
                        case Rigging.VTX_V20_FT_2_EXT_REAR:
                            this.RiggingTop = Rigging.VTX_V20_FT_2_EXT_FRONT;
                            break;
                        default: break;
                    }
                }
            }


            // The centre-staggering radios are updated only when they differ from the stored flag.
            if (rbSinglePointNo.Checked != bCenterStaggering_loop)
            {
                rbSinglePointNo.Checked = bCenterStaggering_loop;
                rbSinglePointYes.Checked = !bCenterStaggering_loop;
            }

            // The frame state is re-applied after the rigging and its direction are final, and
            // then each slot's data is pushed with SetData.
            this.FrameTypeChanged();


            for (int k = 0; k < 24; k++)
                this.SetData(k, false);

            // The vertical scale is 72 minus the scale bar value, and the horizontal scale is
            // 0.875 times that. A bar value of 32 gives 40 and 35, which are also stored as the
            // base scales.
            _ysc = 72 - this.vsbScaleA.Value;
            _xsc = 0.875f * _ysc;
            _xsc0 = _xsc;
            _ysc0 = _ysc;

            // The grid step is the first of 1, 2, 3, 4, 5, 6 and 8 that brings the scale below 10
            // units per step. With a scale of 40, step 4 gives exactly 10, so step 5 is chosen. A
            // scale of 80 or more never breaks out of the loop and keeps the step at 8.
            for (int k = 1; k < 8; k++)
            {
                this._step = k == 7 ? 8 : k;
                if (_ysc / _step < 10)
                    break;
            }
            // Auto zoom is turned off, and recalculation is allowed again now that all values are
            // in place.
            bAutoZoom = false;
            bRecalc = true;

            // The boxes are initialised and positioned before the bottom distances below, which
            // read the last box's geometry.
            BoxesInit();
            this.CalcBoxes();

            if (_clusterType == ClusterType.GroundStack)
            {
                // A ground stack restores the top distances read from the file, because the box
                // calculations may have moved them. The bottom distances are the top distances
                // plus the last box's bottom offset, which is multiplied by M2Ft when UnitsFeet is
                // off. In feet, 10 plus an offset of 2.5 gives 12.5. An empty array puts the
                // bottom at the top.
                _horDist = X_trans;
                _verDist = Y_trans;

                if (_nBoxNum == 0)
                {
                    _horDistBot = _horDist;
                    _verDistBot = _verDist;
                }
                else
                {
                    if (UnitsFeet)
                    {
                        _horDistBot = _horDist + Boxes[_nBoxNum - 1].X_bottom_of_box;
                        _verDistBot = _verDist + Boxes[_nBoxNum - 1].Y_bottom_of_box;
                    }
                    else
                    {
                        _horDistBot = _horDist + Boxes[_nBoxNum - 1].X_bottom_of_box * M2Ft;
                        _verDistBot = _verDist + Boxes[_nBoxNum - 1].Y_bottom_of_box * M2Ft;
                    }
                }
            }

            // In feet, plane coordinates that are whole numbers are shown plainly and other values
            // use Form01. In metric, every distance and coordinate is divided by M2Ft before
            // display.
            if (UnitsFeet)
            {
                tbHorDist.Text = NumberToPrec1Text(_horDist);
                tbVerDist.Text = NumberToPrec1Text(_verDist);
                tbHorDistBot.Text = NumberToPrec1Text(_horDistBot);
                tbVerDistBot.Text = NumberToPrec1Text(_verDistBot);
                for (int k = 0; k < 4; k++)
                    for (int jj = 0; jj < 4; jj++)
                    {
                        if (PlaneCoords[k, jj] == 0)
                            tbPlArr[k, jj].Text = "0";
                        else
                            tbPlArr[k, jj].Text = ((int)PlaneCoords[k, jj] == PlaneCoords[k, jj])
                                        ? PlaneCoords[k, jj].ToString()
                                        : PlaneCoords[k, jj].ToString(Form01);
                    }
            }
            else
            {
                float y1 = _horDist / M2Ft;
                tbHorDist.Text = NumberToPrec1Text(y1);
                y1 = _verDist / M2Ft;
                tbVerDist.Text = NumberToPrec1Text(y1);
                y1 = _horDistBot / M2Ft;
                tbHorDistBot.Text = NumberToPrec1Text(y1);
                y1 = _verDistBot / M2Ft;
                tbVerDistBot.Text = NumberToPrec1Text(y1);
                for (int k = 0; k < 4; k++)
                    for (int jj = 0; jj < 4; jj++)
                    {
                        if (PlaneCoords[k, jj] == 0)
                            tbPlArr[k, jj].Text = "0";
                        else
                        {
                            y1 = PlaneCoords[k, jj] / M2Ft;
                            tbPlArr[k, jj].Text = NumberToPrec1Text(y1);
                        }
                    }
            }
            // A plane is drawn only when at least one of its four coordinates is non-zero.
            for (int k = 0; k < 4; k++)
            {
                if (PlaneCoords[k, 0] != 0 ||
                     PlaneCoords[k, 1] != 0 ||
                     PlaneCoords[k, 2] != 0 ||
                     PlaneCoords[k, 3] != 0)
                    bDrawPL[k] = true;
                else
                    bDrawPL[k] = false;
            }

            if (!rbCoords.Checked)
                this.rbCoords_CheckedChanged(this, new EventArgs()); // mast be placed hier not before


            // The ground-stack angle is recomputed from SA1. A bottom rigging with an int value of
            // 5 or more uses SetGSangV25, and lower values use SetGSang.
            if (_clusterType == ClusterType.GroundStack)
            {
                if ((int)this.RiggingBot >= 5)
                    SetGSangV25(SA1);
                else
                    SetGSang(SA1);

                CalcSA1();
                BoxesInit();
            }

            // TopCGChart is 3 in feet and 1 in metric.
            TopCGChart = UnitsFeet ? 3 : 1;

            // The full recalculation runs in this order: box geometry, the DLL initialisation and
            // then Recalculate. A ground stack recalculates its first angle once more afterwards.
            CalcBoxes();
            DLLInit(true);
            Recalculate();

            if (_clusterType == ClusterType.GroundStack)
                CalcSA1();

            // All cached iso, SPL and GL results are marked stale, so the next display computes
            // them from the loaded project.
            for (int k = 0; k < 4; k++)
            {
                bIsoDataGood[k] = false;
                bSPLDataGood[k] = false;
            }
            for (int k = 0; k < 3; k++)
                bCalcIsoGL[k] = false;
            // The zoom bar is usable only in SPL display mode.
            hsbZoom.Enabled = (rbSPL1.Checked) ? true : false;

            // update colGroup //Check if Groups are correct vs. Number of boxes
            if (LAC_OpensBy != StrPM)
                for (int i = 0; i < colGroups.Count; i++)
                {
                    if (colGroups[i].Count != 0)
                    {
                        int i0 = colGroups[i][0] - 1;
                        int i1 = colGroups[i][colGroups[i].Count - 1] - 1;
                        if (i0 >= 0 && i1 >= 0 && i0 < _nBoxNum)
                        {
                            int id = i % 8;

                            for (int k = 0; k < colGroups[i].Count; k++)
                            {

                                i0 = colGroups[i][k] - 1;
                                if (i0 < _nBoxNum)
                                {
                                    btnBoxEQ_Arr[i0].BackColor = ClrLines[id];
                                    if (id == 0 || id == 7) btnBoxEQ_Arr[i0].ForeColor = Color.White;
                                    lblBoxA_Arr[i0].Text = (i0 + 1).ToString();
                                    lblBoxA_Arr[i0].ForeColor = ClrLines[id];
                                }
                            }
                        }
                    }
                }

            // On the array-configuration tab, the load finishes here without CheckSubs or the
            // acoustic restart. The reset events are raised only when the data did not come from
            // the host buffer.
            if (tabCntrMain.SelectedTab == tabArrayConf)
            {
                panelTextA.Refresh();
                _bRedraw = true;
                bFileChange = false;
                _bOpenProj = false;
                bBusyOP = false;
                bFileChange = false;
                if (fname != StrPM)
                {
                    if (GroupsReset != null) GroupsReset(this, new EventArgs());
                    if (NumBoxReset != null) NumBoxReset(this, new EventArgs());
                    if (BoxAngleReset != null) BoxAngleReset(this, new EventArgs());
                    if (AllFiltersReset != null) AllFiltersReset(this, new EventArgs());
                    if (BoxAttnReset != null) BoxAttnReset(this, new EventArgs());
                    if (BoxDelReset != null) BoxDelReset(this, new EventArgs());
                    if (BoxPolarityReset != null) BoxPolarityReset(this, new EventArgs());
                    if (BoxOrientationReset != null) BoxOrientationReset(this, new EventArgs());
                }

                btnOK.Enabled = true;
                bBusyOP = false;
                return b;
            }
            // On other tabs, CheckSubs runs, and the acoustic engine is restarted with
            // bRestartAcoust false until AcousticRestart returns. On the mapping tab, the stored
            // display flags are applied first, with the same priority as above.
            CheckSubs();
            bRestartAcoust = false;
            if (tabCntrMain.SelectedTab == tabMapping)
            {

                if (!bb[0] && !bb[1] && !bb[2])
                {
                    this.rbISO.Checked = false;
                    this.rbSPL1.Checked = false;
                    this.rbColMap.Checked = false;
                }
                else if (bb[0])
                    this.rbISO.Checked = true;
                else if (bb[1])
                    this.rbSPL1.Checked = true;
                else if (bb[2])
                    this.rbColMap.Checked = true;
            }
            bDataSPL = false;
            AcousticRestart();
            bRestartAcoust = true;
            // The host uses SetCrossFreq, and standalone use applies SetCrossFreqV20 with 0.
            if (LAC_OpensBy == StrPM)
            {
                this.SetCrossFreq();
            }
            else
            {
                this.SetCrossFreqV20(0);
            }
            bFileChange = false;
            _bOpenProj = false;
            // Every reset event is checked for subscribers before it is raised. As on the early
            // path, they are skipped for host-buffer loads.
            if (fname != StrPM)
            {
                if (GroupsReset != null) GroupsReset(this, new EventArgs());
                if (NumBoxReset != null) NumBoxReset(this, new EventArgs());
                if (BoxAngleReset != null) BoxAngleReset(this, new EventArgs());
                if (AllFiltersReset != null) AllFiltersReset(this, new EventArgs());
                if (BoxAttnReset != null) BoxAttnReset(this, new EventArgs());
                if (BoxDelReset != null) BoxDelReset(this, new EventArgs());
                if (BoxPolarityReset != null) BoxPolarityReset(this, new EventArgs());
                if (BoxOrientationReset != null) BoxOrientationReset(this, new EventArgs());
            }

            bBusyOP = false;
            btnOK.Enabled = true;
            return b;
        }
    }
}
