/*
 * Saves the calculator's project state to a binary stream and keeps a small checked settings file
 * of eight text fields. SaveProject walks the form's controls and data arrays in one fixed order
 * through a BinaryWriter. The bytes go either to a chosen file or, when LAC_OpensBy equals StrPM
 * and the passed name equals LAC_OpensBy, to memory that is handed out through byteLACdata and the
 * DataCopy event. WriteData joins the settings fields into CRLF-separated ASCII, shifts each byte
 * by a cycling counter and prefixes an MD5 digest; ReadData undoes the shift and checks that
 * digest, and GetConfigData reads the file if present, else writes defaults. SetFrameBot maps a
 * bottom rigging value to its entry in the bottom frame combo box.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using EQGraphControl2;

namespace BRATEMEX
{
    public partial class LAC : Form
    {
        /// <summary>
        /// Selects the cbFrameBot entry for a bottom rigging value by fixed position in
        /// FramesOptions, so the cases rely on FramesOptions holding at least 18 entries in this
        /// order. A rigging value not listed here leaves the current selection unchanged.
        /// </summary>
        private void SetFrameBot(Rigging rigBot)
        {
            switch (rigBot)
            {
                case Rigging.No_Frame:
                    cbFrameBot.SelectedItem = FramesOptions[0];
                    break;
                case Rigging.AF:
                    cbFrameBot.SelectedItem = FramesOptions[1];
                    break;
                case Rigging.SF:
                    cbFrameBot.SelectedItem = FramesOptions[2];
                    break;
                case Rigging.VTX_V25_AF_I:
                    cbFrameBot.SelectedItem = FramesOptions[3];
                    break;
                case Rigging.VTX_V25_AF:
                    cbFrameBot.SelectedItem = FramesOptions[4];
                    break;
                // EXT_FRONT and EXT_REAR fall through to one entry, so the side cannot be
                // recovered from the selection alone; SaveProject writes RiggingBot as its own
                // field next to the index.
                case Rigging.VTX_V25_AF_EXT_FRONT:
                case Rigging.VTX_V25_AF_EXT_REAR:
                    cbFrameBot.SelectedItem = FramesOptions[5];
                    break;
                case Rigging.VTX_V25_AF_2_EXT_FRONT:
                case Rigging.VTX_V25_AF_2_EXT_REAR:
                    cbFrameBot.SelectedItem = FramesOptions[6];
                    break;
                case Rigging.VTX_V20_AF:
                    cbFrameBot.SelectedItem = FramesOptions[7];
                    break;
                case Rigging.VTX_V20_AF_EXT_FRONT:
                case Rigging.VTX_V20_AF_EXT_REAR:
                    cbFrameBot.SelectedItem = FramesOptions[8];
                    break;
                case Rigging.VTX_V20_AF_2_EXT_FRONT:
                case Rigging.VTX_V20_AF_2_EXT_REAR:
                    cbFrameBot.SelectedItem = FramesOptions[9];
                    break;
                case Rigging.VTX_V20_FT:
                    cbFrameBot.SelectedItem = FramesOptions[10];
                    break;
                case Rigging.VTX_V20_FT_EXT_FRONT:
                case Rigging.VTX_V20_FT_EXT_REAR:
                    cbFrameBot.SelectedItem = FramesOptions[11];
                    break;
                case Rigging.VTX_V20_FT_2_EXT_FRONT:
                case Rigging.VTX_V20_FT_2_EXT_REAR:
                    cbFrameBot.SelectedItem = FramesOptions[12];
                    break;
                case Rigging.VTX_V20_PB:
                    cbFrameBot.SelectedItem = FramesOptions[13];
                    break;
                case Rigging.VTX_V20_PB_EB:
                    cbFrameBot.SelectedItem = FramesOptions[14];
                    break;
                case Rigging.VTX_V25_PB:
                    cbFrameBot.SelectedItem = FramesOptions[15];
                    break;
                case Rigging.VTX_V25_PB_EB:
                    cbFrameBot.SelectedItem = FramesOptions[16];
                    break;
                case Rigging.VTX_V25_PB_AF:
                    cbFrameBot.SelectedItem = FramesOptions[17];
                    break;
            }
        }

        /// <summary>
        /// Writes the project to a file or to memory and reports through bSavefile whether the save
        /// went ahead. A null fname always asks for a name through the dialog; a non-null fname
        /// with bSaveAs asks with that name prefilled; otherwise fname is used as is. An empty
        /// project (_nBoxNum zero) is refused before anything else.
        /// </summary>
        private void SaveProject(string fname, bool bSaveAs, out bool bSavefile)
        {
            if (_nBoxNum == 0)
            {
                MessageBox.Show("You cannot save empty project!", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                bSavefile = false;
                return;
            }
            bSavefile = true;
            // bBusyOP keeps a second save from starting while one runs; each early return below
            // clears it again so later saves are not blocked.
            if (bBusyOP) return;
            bBusyOP = true;
            if (fname == null)
            {
                try
                {
                    // With no name yet, the dialog opens blank when LAC_OpensBy equals StrPM and
                    // with "Untitled" otherwise.
                    saveFileDialog1.FileName = (LAC_OpensBy == StrPM) ? "" : "Untitled";
                    if (saveFileDialog1.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                    {
                        bSavefile = false;
                        bBusyOP = false;
                        return;
                    }
                    // FileName is the form's current path; it feeds the FileStream below and the
                    // window title after saving.
                    FileName = saveFileDialog1.FileName;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    Invalidate();
                }
            }
            else
            {
                if (bSaveAs)
                {
                    try
                    {
                        // An empty fname in save-as mode prefills "Untitled"; any other name is
                        // offered as the default.
                        saveFileDialog1.FileName = (fname == "") ? "Untitled" : fname;
                        if (saveFileDialog1.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                        {
                            bSavefile = false;
                            bBusyOP = false;
                            return;
                        }
                        FileName = saveFileDialog1.FileName;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        Invalidate();
                    }
                }
                else
                {
                    FileName = fname;
                }
            }
            FileStream Savefile = null;
            MemoryStream memStr = null;
            try
            {
                // Memory mode needs both conditions: the form was opened by StrPM and the caller
                // passed LAC_OpensBy itself as the name. Then no file is created and the bytes end
                // up in byteLACdata; otherwise FileMode.Create creates the target file or
                // truncates an existing one.
                if ((LAC_OpensBy == StrPM) && (fname == LAC_OpensBy))
                {
                    memStr = new MemoryStream();
                }
                else
                {
                    Savefile = new FileStream(FileName, FileMode.Create, FileAccess.Write);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                if (Savefile != null) Savefile.Close();
                Invalidate();
                bBusyOP = false;
                bSavefile = false;
                return;
            }
            BinaryWriter bw = null;
            try
            {
                // Exactly one of Savefile and memStr is non-null here, so the writer targets
                // whichever was opened. The fields below carry no tags: their order and types are
                // the whole layout, so reordering a write or changing a field's type (int versus
                // float, say) shifts every field after it for any reader of the data.
                bw = (Savefile != null) ? new BinaryWriter(Savefile) : new BinaryWriter(memStr);
                // A signature string and then VersionNumber lead the stream; BinaryWriter writes
                // strings with a length prefix, so they come back with BinaryReader.ReadString.
                bw.Write("LAC - DRADETIA Professional");
                bw.Write(VersionNumber);
                // The project name is stored as its length and then, only when non-empty, the
                // string. A reader must read the int first and skip the string on zero. Example:
                // "Hall" gives the int 4 and then the prefixed string "Hall"; an empty name gives
                // just the int 0.
                bw.Write(stProject.Length);
                if (stProject.Length > 0)
                {
                    bw.Write(stProject);
                }

                // _nBoxNum is written once, but the per-box arrays below are written for all 24
                // slots, so their size does not depend on how many boxes are in use.
                bw.Write(_nBoxNum);
                bw.Write(bPM_IsInTorbevelMode);
                for (int i = 0; i < 24; i++)
                {
                    bw.Write(cbBoxArr[i].SelectedIndex);
                }
                // SA1 fills the slot of index 0, then SA_Arr supplies indexes 1 to 23, giving 24
                // values in all.
                bw.Write(SA1);
                for (int i = 1; i < 24; i++)
                {
                    bw.Write(SA_Arr[i]);
                }
                // air absord
                bw.Write(_bdat.nAirAbsorb);
                // overall attenuation
                bw.Write(_bdat.OverAtt);
                // User Attenuation
                for (int i = 0; i < 24; i++)
                {
                    bw.Write(_bdat.Att[i]);
                }
                // User Delay
                for (int i = 0; i < 24; i++)
                {
                    bw.Write(_bdat.Del[i]);
                }
                // units system
                bw.Write(rbFtLb.Checked);
                // The cluster type goes in here as its integer value and again further down as
                // three one-hot flags.
                bw.Write((int)_clusterType);
                // Top Frame
                bw.Write(cbFrameTop.SelectedIndex);
                bw.Write(cbFrontPoint.SelectedIndex);
                bw.Write(cbRearPoint.SelectedIndex);
                bw.Write(rbRevTopFrNo.Checked);
                bw.Write(rbSinglePointNo.Checked);
                bw.Write(CableWeight);
                bw.Write(sbSA1.Value);
                for (int i = 0; i < 24; i++)
                {
                    // BinaryWriter has no overload for enums, so the cast is needed; each adapter
                    // value takes four bytes.
                    bw.Write((int)nAdapter[i]);
                }
                //Speaker Data
                bw.Write(SpData.SpX);
                bw.Write(SpData.SpY);
                bw.Write(SpData.SpZ);
                bw.Write(SpData.SpHor);
                bw.Write(SpData.SpVer);
                bw.Write(SpData.SpRot);
                bw.Write(SpData.bActive);
                bw.Write(SpData.bSelected);
                bw.Write(SpData.Power);
                bw.Write(SpData.bNomCoverage);
                // BinaryWriter.Write(string) throws on null, so a null path is written as an empty
                // string.
                bw.Write(SpData.Path ?? "");     // no LACprima path when its loading is skipped
                bw.Write(_horDist);
                bw.Write(_verDist);
                // PlaneCoords is written row by row, [0,0] to [0,3], then [1,0] and so on: 16
                // values.
                for (int i = 0; i < 4; i++)
                {
                    for (int k = 0; k < 4; k++)
                    {
                        bw.Write(PlaneCoords[i, k]);
                    }
                }
                bw.Write(cbRays.Checked);
                bw.Write(cbRays.Checked);
                bw.Write(cbFreq1.SelectedIndex);
                bw.Write(cbFreq2.SelectedIndex);
                bw.Write(cbFreq3.SelectedIndex);
                bw.Write(cbFreq4.SelectedIndex);
                bw.Write(chbFreq1.Checked);
                bw.Write(chbFreq2.Checked);
                bw.Write(chbFreq3.Checked);
                bw.Write(chbFreq4.Checked);
                bw.Write(rbISO.Checked);
                bw.Write(rbSPL1.Checked);
                bw.Write(rbColMap.Checked);
                // Seven colour-scale steps, each as level, red, green and blue, interleaved per
                // step rather than written as four separate arrays.
                for (int q = 0; q < 7; q++)
                {
                    bw.Write(nLev[q]);
                    bw.Write(nR[q]);
                    bw.Write(nG[q]);
                    bw.Write(nB[q]);
                }
                for (int q = 0; q < 3; q++)
                {
                    bw.Write(nIsoR[q]);
                    bw.Write(nIsoG[q]);
                    bw.Write(nIsoB[q]);
                }
                for (int q = 0; q < 4; q++)
                {
                    bw.Write(nLineR[q]);
                    bw.Write(nLineG[q]);
                    bw.Write(nLineB[q]);
                }
                bw.Write(nNL);
                bw.Write(_panRoomR);
                bw.Write(panRoomG);
                bw.Write(_panRoomB);
                bw.Write(panRoomGridR);
                bw.Write(panRoomGridG);
                bw.Write(panRoomGridB);
                bw.Write(ListPlaneR);
                bw.Write(ListPlaneG);
                bw.Write(ListPlaneB);
                bw.Write(cbFreqSub.SelectedIndex);
                bw.Write(cbFreqTop.SelectedIndex);
                bw.Write(cbLink.Checked);
                // 24 boxes by 27 bands, row by row: all 27 values of box 0, then box 1, 648 values
                // in all.
                for (int j = 0; j < 24; j++)
                {
                    for (int p = 0; p < 27; p++)
                    {
                        bw.Write(nEqAttFr[j, p]);
                    }
                }
                // For each of 24 boxes and 8 groups, the group flag comes first and then its 27
                // band selections, so each box adds 8 × 28 values.
                for (int k = 0; k < 24; k++)
                {
                    for (int m = 0; m < 8; m++)
                    {
                        bw.Write(_nEqSlGroup[k, m].bGroup);
                        for (int p = 0; p < 27; p++)
                        {
                            bw.Write(_nEqSlGroup[k, m].bSlNum[p]);
                        }
                    }
                }
                // Three flags in the order Flown, GroundStack, Cardioid, with only the current
                // type set; a ground stack, for example, writes false, true, false.
                bool b1 = true;
                if (_clusterType == LAC.ClusterType.Flown)
                {
                    bw.Write(b1);
                    bw.Write(!b1);
                    bw.Write(!b1);
                }
                else if (_clusterType == LAC.ClusterType.GroundStack)
                {
                    bw.Write(!b1);
                    bw.Write(b1);
                    bw.Write(!b1);
                }
                else if (_clusterType == LAC.ClusterType.Cardioid)
                {
                    bw.Write(!b1);
                    bw.Write(!b1);
                    bw.Write(b1);
                }

                // Polar Patterns
                bw.Write(rbDF5_1.Checked);
                bw.Write(rbDF7_1.Checked);
                bw.Write(rbDF10_1.Checked);
                bw.Write(rbAtt.Checked);
                bw.Write(vsbScaleA.Value);
                // The temperature is stored as text in the unit the user sees, formatted by
                // ToString with the current culture. In feet mode it is converted from Celsius and
                // rounded: 20 gives 20 × 9 / 5 + 32.5 = 68.5, the int cast truncates to 68, and
                // "68" is written. The extra 0.5 makes the truncation round to the nearest degree
                // for non-negative results.
                if (UnitsFeet)
                {
                    float ft = (int)(_temperature * 9.0f / 5.0f + 32.5f);
                    bw.Write(ft.ToString());

                }
                else
                {
                    bw.Write(_temperature.ToString());
                }
                // Humidity is written as text as well, again formatted with the current culture.
                bw.Write(_humid.ToString());
                bw.Write(cbLockSp.Checked);
                bw.Write(cbLockPlanes.Checked);
                bw.Write(chbRel.Checked);
                bw.Write(rbMaxSPL.Checked);
                bw.Write(hsbSmooth.Value);
                bw.Write(hsbZoom.Value);
                bw.Write(rbFreq1.Checked);
                bw.Write(rbFreq2.Checked);
                bw.Write(rbFreq3.Checked);
                bw.Write(rbFreq4.Checked);
                // Six entries, each written as flag, two coordinates and plane number, interleaved
                // per entry.
                for (int q = 0; q < 6; q++)
                {
                    bw.Write(_bFR[q]);
                    bw.Write(_mXw[q]);
                    bw.Write(_mYw[q]);
                    bw.Write(nNumPlane[q]);
                }
                bw.Write(_bSnapGrid);
                bw.Write(SnapSize);
                bw.Write(_dlgPrn.strNotes);
                bw.Write(rbCoords.Checked);
                bw.Write(SLockX);
                bw.Write(SLockY);
                bw.Write(bRaysSh);
                bw.Write(bShowErr);
                bw.Write(bPrFileName);
                bw.Write(bPrDate);
                // LAC_OpensBy is saved with the project, so the mode the form was opened in
                // travels with the data.
                bw.Write(LAC_OpensBy);
                bw.Write(bTM_IsBoxCountFixed);
                bw.Write(_bTMIsBoxTypeFixed);
                bw.Write(strTM_ArrayName);
                for (int i = 0; i < 24; i++)
                {
                    bw.Write((int)_dataTM[i]);
                }
                bw.Write(bUseParamEQ);
                // 24 boxes × 8 parametric filters, each written as enable, type, frequency, gain,
                // q and slope; the types of these six fields fix the byte size of each filter
                // record.
                for (int i = 0; i < 24; i++)
                {
                    for (int p = 0; p < 8; p++)
                    {
                        bw.Write(Flts[i, p].enable);
                        bw.Write(Flts[i, p].type);
                        bw.Write(Flts[i, p].freq);
                        bw.Write(Flts[i, p].gain);
                        bw.Write(Flts[i, p].q);
                        bw.Write(Flts[i, p].slope);
                    }
                }
                for (int i = 0; i < 24; i++)
                {
                    for (int k = 0; k < 27; k++)
                    {
                        bw.Write(GainEQ[i, k]);
                    }
                }
                // Groups vary in length, so each is prefixed by its count: first the number of
                // groups, then per group its size and members. Example: groups {2,5} and {7} write
                // 2, 2, 2, 5, 1, 7.
                bw.Write(colGroups.Count);
                for (int i = 0; i < colGroups.Count; i++)
                {
                    bw.Write(colGroups[i].Count);
                    for (int k = 0; k < colGroups[i].Count; k++)
                    {
                        bw.Write(colGroups[i][k]);
                    }
                }
                bw.Write(bUseGroupMsgs);

                for (int i = 0; i < 24; i++)
                {
                    bw.Write(bEnableAllBtn[i]);
                }
                bw.Write(bAutoUpdate);
                bw.Write(rbDel.Checked);
                // Plot Category
                bw.Write(rbPolar.Checked);
                bw.Write(rbFR.Checked);
                for (int i = 0; i < 24; i++)
                {
                    bw.Write(_bdat.bPolarity[i]);
                }
                for (int i = 0; i < 24; i++)
                {
                    bw.Write(_bdat.bOrientation[i]);
                }
                bw.Write(rbDSPSPL_LT.Checked);
                bw.Write(rbDSPSPL_ST.Checked);
                for (int i = 0; i < 24; i++)
                {
                    bw.Write(_bdat.DelDisp[i]);
                }
                bw.Write(MasterDel);
                bw.Write(cbFrameBot.SelectedIndex);
                bw.Write(cbExtBar.SelectedIndex);
                // The top rigging value is kept only for a flown cluster and the bottom one for
                // flown and ground-stacked clusters; every other type writes 1 instead, so both
                // fields are always present.
                if (_clusterType == LAC.ClusterType.Flown)
                    bw.Write((int)RiggingTop);
                else
                    bw.Write(1);
                if ((_clusterType == LAC.ClusterType.Flown) || (_clusterType == LAC.ClusterType.GroundStack))
                    bw.Write((int)RiggingBot);
                else
                    bw.Write(1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            // In memory mode the finished bytes and their length go to byteLACdata and
            // LACdataLength; a file save clears both, so they only hold the result of the latest
            // memory save.
            if (memStr != null)
            {
                byteLACdata = memStr.ToArray();
                LACdataLength = byteLACdata.Length;
            }
            else
            {
                byteLACdata = null;
                LACdataLength = 0;
            }
            // Closing the writer flushes it and closes the stream under it.
            if (bw != null)
                bw.Close();
            if (Savefile != null)
            {
                Savefile.Close();
                // After a file save the title shows the file name, with strTM_ArrayName in
                // brackets before it when the form was opened by StrPM and that name is non-empty.
                if (LAC_OpensBy == StrPM)
                {
                    if (!String.IsNullOrEmpty(strTM_ArrayName))
                        Text = @"DRADETIA Line Array Calculator II    [" + strTM_ArrayName + "] - " + Path.GetFileName(FileName);
                    else
                        Text = @"DRADETIA Line Array Calculator II - " + Path.GetFileName(FileName);
                }
                else
                {
                    Text = @"DRADETIA Line Array Calculator II - " + Path.GetFileName(FileName);
                }
            }
            else
            {
                memStr.Close();
                // DataCopy tells a subscriber that byteLACdata now holds the project bytes; with
                // no subscriber nothing is raised.
                if (DataCopy != null) DataCopy(this, new EventArgs());
            }
            // Clearing bFileChange marks the project as saved.
            bFileChange = false;
            bBusyOP = false;

        }

        /// <summary>
        /// Loads the eight settings strings from the config file, which holds a 16-byte MD5 digest,
        /// an Int32 byte count and then that many shifted bytes. The bytes are unshifted and
        /// hashed, and only a matching digest lets them be split into fields. A file that cannot be
        /// opened shows the error and leaves the fields as they were; a short or malformed file, or
        /// a digest mismatch, resets all eight fields to defaults and rewrites the file through
        /// WriteData.
        /// </summary>
        private void ReadData()
        {
            string DbName = ConfigPathDir + DbtFileName;
            FileInfo DbFile = new FileInfo(DbName);
            FileStream DbRead = null;
            try
            {
                DbRead = new FileStream(DbName, FileMode.Open, FileAccess.Read);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                if (DbRead != null) DbRead.Close();
                return;
            }
            BinaryReader br = new BinaryReader(DbRead);
            bool IsTrue;
            byte[] dataBytes;
            try
            {
                byte[] digA = br.ReadBytes(16);
                int num = br.ReadInt32();

                dataBytes = new byte[num];
                // ReadBytes may return fewer than num bytes on a short file; the loop then indexes
                // past the end, and the exception lands in the default path. A negative count
                // throws already at the array allocation, with the same result.
                byte[] dataBytes1 = br.ReadBytes(num);
                br.Close();
                DbRead.Close();
                // Undoes WriteData's shift: byte i has k subtracted, with k running 1, 2, … 54 and
                // then restarting at 1, and byte arithmetic wrapping modulo 256. Example: stored
                // 0x42 at position 0 and 0x43 at position 1 both give 0x41; position 54 uses k = 1
                // again.
                byte k = 1;
                for (int i = 0; i < num; i++)
                {
                    dataBytes[i] = (byte)(dataBytes1[i] - k);
                    k++;
                    if (k == 55) k = 1;
                }
                // The digest is taken over the unshifted bytes, just as WriteData hashes them
                // before shifting; any one of the 16 digest bytes differing fails the check.
                byte[] digB = md5Hasher.ComputeHash(dataBytes);
                IsTrue = true;
                for (int i = 0; i < 16; i++)
                {
                    if (digA[i] != digB[i])
                    {
                        IsTrue = false;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                // Any failure while reading resets the fields to defaults and rewrites the file
                // from them.
                new_install = "True";
                activated = "False";
                activation_key = "0000-0000-0000-0000";
                version = "0.9.0.1";
                activate_by_date = "1/1/2010";
                check_for_updates = "1/1/2010";
                downloaded_new_version = "False";
                useSQL = "False";
                WriteData();
                return;
            }
            if (!IsTrue)
            {
                // A digest mismatch differs from a read failure only in showing this message
                // before the same reset.
                MessageBox.Show("An unexpected error was found. LAC parameters have been reset to default values.\nPlease contact DRADETIA Professional if you continue to receive this message.",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                new_install = "True";
                activated = "False";
                activation_key = "0000-0000-0000-0000";
                version = "0.9.0.1";
                activate_by_date = "1/1/2010";
                check_for_updates = "1/1/2010";
                downloaded_new_version = "False";
                useSQL = "False";
                WriteData();
                return;
            }
            // The decoded text is split on CRLF and the first eight parts are taken in the order
            // WriteData joins them; changing that order in one method but not the other swaps
            // fields.
            string[] tokens = { "\r\n" };
            ASCIIEncoding myASCIIEncoder = new ASCIIEncoding();

            if (dataBytes != null)
            {
                string[] dataTokensArr = myASCIIEncoder.GetString(dataBytes).Split(tokens, StringSplitOptions.None);
                new_install = dataTokensArr[0];
                activated = dataTokensArr[1];
                activation_key = dataTokensArr[2];
                version = dataTokensArr[3];
                activate_by_date = dataTokensArr[4];
                check_for_updates = dataTokensArr[5];
                downloaded_new_version = dataTokensArr[6];
                useSQL = dataTokensArr[7];
            }
            else
            {
                new_install = "True";
                activated = "False";
                activation_key = "0000-0000-0000-0000";
                version = "0.9.0.1";
                activate_by_date = "1/1/2010";
                check_for_updates = "1/1/2010";
                downloaded_new_version = "False";
                useSQL = "False";
                WriteData();
            }
        }

        /// <summary>
        /// Joins the eight settings fields with CRLF, encodes them as ASCII, adds the cycling
        /// offset from 1 to 54 to each byte and writes digest, count and shifted bytes, replacing
        /// any existing file. ReadData is its inverse and must use the same field order, offset
        /// sequence and layout.
        /// </summary>
        private void WriteData()
        {
            string myhash = new_install + "\r\n" + activated + "\r\n" + activation_key + "\r\n" + version + "\r\n" +
                            activate_by_date + "\r\n" + check_for_updates + "\r\n" + downloaded_new_version + "\r\n" + useSQL;

            // num goes into the file as the count ReadData reads back; for plain ASCII text it
            // equals dataBytes.Length.
            int num = myhash.Length;
            ASCIIEncoding myASCIIEncoder = new ASCIIEncoding();
            byte[] dataBytes = myASCIIEncoder.GetBytes(myhash);
            byte[] dataBytes1 = new byte[dataBytes.Length];
            byte k = 1;
            for (int i = 0; i < dataBytes.Length; i++)
            {
                dataBytes1[i] = (byte)(dataBytes[i] + k);
                k++;
                if (k == 55) k = 1;
            }
            // Hashed on the plain bytes before shifting, which is what ReadData compares after
            // unshifting.
            byte[] fileChecker = md5Hasher.ComputeHash(dataBytes);

            string DbName = ConfigPathDir + DbtFileName;
            FileStream DbWrite = null;
            try
            {
                DbWrite = new FileStream(DbName, FileMode.Create, FileAccess.Write);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                if (DbWrite != null) DbWrite.Close();
                return;
            }
            BinaryWriter bw = new BinaryWriter(DbWrite);
            // Write(byte[]) emits the 16 raw bytes with no length prefix, which is why ReadData
            // reads a fixed 16 bytes; the count then follows as a 4-byte Int32.
            bw.Write(fileChecker);
            bw.Write(num);
            bw.Write(dataBytes1);
            bw.Close();
            DbWrite.Close();
        }

        /// <summary>
        /// If the file at _configPathName exists it is read and the two date strings are parsed
        /// into dtActivate and _dtUpdateCheck. With no file, defaults are written and the dates are
        /// not parsed here, so both date fields keep whatever they held.
        /// </summary>
        private void GetConfigData()
        {
            if (File.Exists(_configPathName))
            {
                ReadData();
                // Each date is tried first with the current culture and then with the culture in
                // ci; if both fail a fixed fallback date is set, so each field ends with a value.
                if (!DateTime.TryParse(activate_by_date, out dtActivate))
                {
                    if (!DateTime.TryParse(activate_by_date, ci, DateTimeStyles.None, out dtActivate))
                        dtActivate = new DateTime(2010, 1, 1);
                }
                if (!DateTime.TryParse(check_for_updates, out _dtUpdateCheck))
                {
                    if (!DateTime.TryParse(check_for_updates, ci, DateTimeStyles.None, out _dtUpdateCheck))
                        _dtUpdateCheck = new DateTime(2010, 1, 1);
                }
            }
            else
            {
                // With no file, the fields get defaults and WriteData writes them out.
                new_install = "True";
                activated = "False";
                activation_key = "0000-0000-0000-0000";
                version = "1.0.0.0";
                activate_by_date = "1/1/2011";
                check_for_updates = "1/1/2011";
                downloaded_new_version = "False";
                useSQL = "False";
                WriteData();
            }
        }
    }
}
