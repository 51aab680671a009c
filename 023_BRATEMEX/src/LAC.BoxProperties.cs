/*
 * Reads and sets per-box properties on the LAC form by box index: model type, angle text,
 * attenuation, delay, polarity and front/rear orientation. Values are kept in the _bdat arrays and
 * in several parallel control arrays, and each setter keeps these in step. SetBoxType maps a model
 * to a list slot and uses HandleBoxTypeChange to write the variant's name into that slot.
 * GetBoxType and GetIndexBoxType turn a slot's text back into a model through GetBT. Setters raise
 * flags such as _bSetDataPM, bPMset and bSetAllSubs while they work and reset them at the end,
 * then recompute through SetData or the BoxesInit/CalcBoxes chain.
 */
namespace BRATEMEX
{
    #region using

    using System;
    using System.Windows.Forms;

    using EQGraphControl;

    #endregion

    public partial class LAC : Form
    {
        public void SetBoxType(int n, BoxTypes bt, bool bInit = false)
        {
            // With no boxes there are no per-box controls to update, so the call does nothing, and
            // none of the flags below are touched.
            if (_nBoxNum == 0)
            {
                return;
            }

            // _bSetDataPM stays true for the whole update and is cleared only at the end;
            // bSetAllSubs and bPMset are likewise restored at the end. Every path through the
            // method reaches those resets.
            _bSetDataPM = true;
            _dataTM[n] = bt;
            dataTMprev[n] = bt;

            if (n == 0)
            {
                // bSetAllSubs is cleared only when box 0 is being set, but it is set back to true
                // at the end for any n.
                bSetAllSubs = false;
            }

            // ncmbIx is the list slot before any Torbevel shift. Several models share a slot, for
            // example VT4889_M4, VT4889_1 and VT4889ADP_AN all map to 9. Cases that set a name
            // also call HandleBoxTypeChange so that the shared slot shows that exact variant.
            // Cases with no name, such as VT4889 or VT4883, only select the slot.
            int ncmbIx = 0;
            bPMset = bInit;
            string strBoxType = "";
            switch (bt)
            {
                case BoxTypes.None:
                    ncmbIx = -1;
                    break;
                case BoxTypes.VTX_V25_II_CS:    // matches to index in combobox
                    ncmbIx = 0;
                    strBoxType = "VTX V25-II-CS";
                    HandleBoxTypeChange(n, ncmbIx, strBoxType);
                    break;
                case BoxTypes.VTX_V25_II:    // matches to index in combobox
                    ncmbIx = 1;
                    strBoxType = "VTX V25-II";
                    HandleBoxTypeChange(n, ncmbIx, strBoxType);
                    break;
                case BoxTypes.VTX_V25_CS:    // matches to index in combobox
                    ncmbIx = 2;
                    strBoxType = "VTX V25-CS";
                    HandleBoxTypeChange(n, ncmbIx, strBoxType);
                    break;
                case BoxTypes.VTX_V25:     // matches to index in combobox
                    ncmbIx = 3;
                    strBoxType = "VTX V25";
                    HandleBoxTypeChange(n, ncmbIx, strBoxType);
                    break;
                case BoxTypes.VTX_V20:     // matches to index in combobox
                    ncmbIx = 4;
                    strBoxType = "VTX V20";
                    HandleBoxTypeChange(n, ncmbIx, strBoxType);
                    break;
                case BoxTypes.VTX_S28:     // matches to index in combobox
                    ncmbIx = 5;
                    strBoxType = "VTX S28";
                    HandleBoxTypeChange(n, ncmbIx, strBoxType);
                    break;
                case BoxTypes.VTX_G28:     // matches to index in combobox
                    ncmbIx = 6;
                    strBoxType = "VTX G28";
                    HandleBoxTypeChange(n, ncmbIx, strBoxType);
                    break;
                case BoxTypes.VTX_S25:     // matches to index in combobox
                    ncmbIx = 7;
                    strBoxType = "VTX S25";
                    HandleBoxTypeChange(n, ncmbIx, strBoxType);
                    break;
                case BoxTypes.VT4889:
                    ncmbIx = 8;
                    break;
                case BoxTypes.VT4889_M4:     // matches to index in combobox
                    ncmbIx = 9;
                    strBoxType = "VT4889-M4";
                    HandleBoxTypeChange(n, ncmbIx, strBoxType);
                    break;
                case BoxTypes.VT4889_1:
                    ncmbIx = 9;
                    break;
                case BoxTypes.VT4889ADP_AN:     // matches to index in combobox
                    ncmbIx = 9;
                    strBoxType = "VT4889ADP-AN";
                    HandleBoxTypeChange(n, ncmbIx, strBoxType);
                    break;
                case BoxTypes.VT4889ADP_CN:     // matches to index in combobox
                    ncmbIx = 10;
                    strBoxType = "VT4889ADP-CN";
                    HandleBoxTypeChange(n, ncmbIx, strBoxType);
                    break;
                case BoxTypes.VT4889ADP_DA:
                    ncmbIx = 10;
                    strBoxType = "VT4889ADP-DA";
                    HandleBoxTypeChange(n, ncmbIx, strBoxType);
                    break;
                case BoxTypes.VT4888:
                    ncmbIx = 11;
                    break;
                case BoxTypes.VT4888DP_AN:     // matches to index in combobox
                    ncmbIx = 12;
                    strBoxType = "VT4888DP-AN";
                    HandleBoxTypeChange(n, ncmbIx, strBoxType);
                    break;
                case BoxTypes.VT4888DP_CN:     // matches to index in combobox
                    ncmbIx = 12;
                    strBoxType = "VT4888DP-CN";
                    HandleBoxTypeChange(n, ncmbIx, strBoxType);
                    break;
                case BoxTypes.VT4888DP_DA:
                    ncmbIx = 12;
                    strBoxType = "VT4888DP-DA";
                    HandleBoxTypeChange(n, ncmbIx, strBoxType);
                    break;
                case BoxTypes.VT4887:
                    ncmbIx = 13;
                    break;
                case BoxTypes.VT4887A:
                    ncmbIx = 14;
                    break;
                case BoxTypes.VT4887ADP_AN:     // matches to index in combobox
                    ncmbIx = 15;
                    strBoxType = "VT4887ADP-AN";
                    HandleBoxTypeChange(n, ncmbIx, strBoxType);
                    break;
                case BoxTypes.VT4887ADP_CN:     // matches to index in combobox
                    ncmbIx = 15;
                    strBoxType = "VT4887ADP-CN";
                    HandleBoxTypeChange(n, ncmbIx, strBoxType);
                    break;
                case BoxTypes.VT4887ADP_DA:
                    ncmbIx = 15;
                    strBoxType = "VT4887ADP-DA";
                    HandleBoxTypeChange(n, ncmbIx, strBoxType);
                    break;
                case BoxTypes.VT4886:
                    ncmbIx = 16;
                    break;
                case BoxTypes.VT4880:
                    ncmbIx = 17;
                    break;
                case BoxTypes.VT4880A:
                    ncmbIx = 18;
                    break;
                case BoxTypes.VT4880ADP_AN:     // matches to index in combobox
                    ncmbIx = 19;
                    strBoxType = "VT4880ADP-AN";
                    HandleBoxTypeChange(n, ncmbIx, strBoxType);
                    break;
                case BoxTypes.VT4880ADP_CN:     // matches to index in combobox
                    ncmbIx = 19;
                    strBoxType = "VT4880ADP-CN";
                    HandleBoxTypeChange(n, ncmbIx, strBoxType);
                    break;
                case BoxTypes.VT4880ADP_DA:
                    ncmbIx = 19;
                    strBoxType = "VT4880ADP-DA";
                    HandleBoxTypeChange(n, ncmbIx, strBoxType);
                    break;
                case BoxTypes.VT4882:
                    ncmbIx = 20;
                    break;
                case BoxTypes.VT4882DP_AN:     // matches to index in combobox
                    ncmbIx = 21;
                    strBoxType = "VT4882DP-AN";
                    HandleBoxTypeChange(n, ncmbIx, strBoxType);
                    break;
                case BoxTypes.VT4882DP_CN:     // matches to index in combobox
                    ncmbIx = 21;
                    strBoxType = "VT4882DP-CN";
                    HandleBoxTypeChange(n, ncmbIx, strBoxType);
                    break;
                case BoxTypes.VT4882DP_DA:
                    ncmbIx = 21;
                    strBoxType = "VT4882DP-DA";
                    HandleBoxTypeChange(n, ncmbIx, strBoxType);
                    break;
                case BoxTypes.VT4881A:
                    ncmbIx = 22;
                    break;
                case BoxTypes.VT4881ADP_AN:     // matches to index in combobox
                    ncmbIx = 23;
                    strBoxType = "VT4881ADP-AN";
                    HandleBoxTypeChange(n, ncmbIx, strBoxType);
                    break;
                case BoxTypes.VT4881ADP_CN:     // matches to index in combobox
                    ncmbIx = 23;
                    strBoxType = "VT4881ADP-CN";
                    HandleBoxTypeChange(n, ncmbIx, strBoxType);
                    break;
                case BoxTypes.VT4881ADP_DA:
                    ncmbIx = 23;
                    strBoxType = "VT4881ADP-DA";
                    HandleBoxTypeChange(n, ncmbIx, strBoxType);
                    break;
                case BoxTypes.VT4883:
                    ncmbIx = 24;
                    break;
            }
            // In Torbevel mode, every slot from 9 upward moves down one place, except the
            // VT4889-M4 entry. For example, VT4887ADP_CN maps to 15 and becomes 16, and
            // VT4889ADP_AN maps to 9 and becomes 10, while VT4889_M4 stays at 9. None stays at -1
            // because it is below 9.
            if (bPM_IsInTorbevelMode)
            {
                if (ncmbIx >= 9)
                {
                    if (strBoxType != "VT4889-M4")
                    {
                        ncmbIx++;
                    }
                }
            }

            // Setting SelectedIndex raises SelectedIndexChanged, and _bCheckBoxes is false only
            // while these two assignments run. An index is assigned only when it differs, so an
            // unchanged list raises no event.
            _bCheckBoxes = false;

            if (cbBoxArrA[n].SelectedIndex != ncmbIx)
            {
                cbBoxArrA[n].SelectedIndex = ncmbIx;
            }

            if (cbBoxArr[n].SelectedIndex != ncmbIx)
            {
                cbBoxArr[n].SelectedIndex = ncmbIx;
            }

            _bCheckBoxes = true;

            // BoxSelSet keeps the shifted slot, which is the same value now selected in both
            // lists.
            BoxSelSet[n] = ncmbIx;

            if (lblBoxTypes != null)
            {
                if (lblBoxTypes[n] != null)
                {
                    // The label copies whatever text the slot now holds in cbBoxArrA, so a variant
                    // name written by HandleBoxTypeChange shows here too. Both the label array and
                    // the element may be null, so both are checked.
                    lblBoxTypes[n].Text = (string)cbBoxArrA[n].SelectedItem;
                }
            }

            // SetData is called for this box with false first, and then once with no arguments;
            // the order is kept as shown.
            SetData(n, false);
            SetData();

            bPMset = false;

            bSetAllSubs = true;


            _bSetDataPM = false;
        }

        /// <summary>
        /// Writes the model variant name into slot nSel, shifted as in SetBoxType, of all four lists, so a slot shared by
        /// several models shows the chosen variant. It returns early when cbBoxArr for n already
        /// shows that name, and in that case the other three lists are not changed.
        /// </summary>
        private void HandleBoxTypeChange(int n, int nSel, string strType)
        {
            // The caller passes the slot before any shift, so the same Torbevel shift is applied
            // here. This keeps the write on the slot that SetBoxType then selects; for example,
            // "VT4889ADP-AN" passed with 9 writes slot 10.
            if (bPM_IsInTorbevelMode && nSel >= 9 && strType != "VT4889-M4")
            {
                nSel++;
            }
            if ((string)cbBoxArr[n].Items[nSel] == strType)
            {
                return;
            }

            // The same slot is overwritten in all four lists, so the lists must keep the same item
            // order. A slot that is out of range in any of them throws.
            cbBoxArr[n].Items[nSel] = strType;
            cbBoxArrA[n].Items[nSel] = strType;
            lbBox.Items[nSel] = strType;
            lbBoxA.Items[nSel] = strType;
        }

        /// <summary>
        /// The model is read from the cbBoxArrA list for n and resolved by name from that
        /// list, so a variant written into the slot maps back to that variant.
        /// </summary>
        public BoxTypes GetBoxType(int n)
        {
            int ncmbIx = cbBoxArrA[n].SelectedIndex;
            // bGetData is set on every call, whether or not a box type is selected.
            bGetData = true;

            // An index of -1 means nothing is selected and gives None. Otherwise the item text is
            // resolved, so a slot rewritten to a variant name returns that variant rather than the
            // slot's base model.
            BoxTypes bt = ncmbIx < 0 ? BoxTypes.None : GetBT((string)cbBoxArrA[n].Items[ncmbIx]);

            return bt;
        }

        /// <summary>
        /// Here n is a list slot, not a box index. It is looked up in box 0's list, so a rewritten
        /// slot reports the variant last written for box 0.
        /// </summary>
        public BoxTypes GetIndexBoxType(int n)
        {
            // A slot outside box 0's list gives None instead of throwing.
            if (n < 0 || n >= cbBoxArr[0].Items.Count)
            {
                return BoxTypes.None;
            }

            BoxTypes bt = GetBT((string)cbBoxArr[0].Items[n]);

            return bt;
        }

        /// <summary>
        /// Maps a model number to a base type. This numbering is its own order and does not follow
        /// the list slots; for example, model 0 is VTX_V25, which sits at slot 3 in the lists.
        /// Numbers outside 0–24 fall through to None.
        /// </summary>
        public BoxTypes GetBoxModel(int model)
        {
            bGetData = true;

            switch (model)
            {
                case 0: return BoxTypes.VTX_V25;
                case 1: return BoxTypes.VT4889;
                case 2: return BoxTypes.VT4889_1;
                case 3: return BoxTypes.VT4889ADP_DA;
                case 4: return BoxTypes.VT4888;
                case 5: return BoxTypes.VT4888DP_DA;
                case 6: return BoxTypes.VTX_V20;
                case 7: return BoxTypes.VT4887;
                case 8: return BoxTypes.VT4887A;
                case 9: return BoxTypes.VT4887ADP_DA;
                case 10: return BoxTypes.VT4886;
                case 11: return BoxTypes.VTX_S28;
                case 12: return BoxTypes.VTX_G28;
                case 13: return BoxTypes.VT4880;
                case 14: return BoxTypes.VT4880A;
                case 15: return BoxTypes.VT4880ADP_DA;
                case 16: return BoxTypes.VT4882;
                case 17: return BoxTypes.VT4882DP_DA;
                case 18: return BoxTypes.VTX_S25;
                case 19: return BoxTypes.VT4881A;
                case 20: return BoxTypes.VT4881ADP_DA;
                case 21: return BoxTypes.VT4883;
                case 22: return BoxTypes.VTX_V25_CS;
                case 23: return BoxTypes.VTX_V25_II;
                case 24: return BoxTypes.VTX_V25_II_CS;
            }

            return BoxTypes.None;
        }

        /// <summary>
        /// Acts on the current box _nBn in the angle boxes of the A list. The setter takes the text
        /// as given, with no parsing, and then calls SetData.
        /// </summary>
        public string BoxAngle
        {
            get
            {
                return tbSA_ArrA[_nBn].Text;
            }
            set
            {
                tbSA_ArrA[_nBn].Text = value;
                SetData();
            }
        }

        public string GetBoxAngle(int n)
        {
            return tbSA_ArrA[n].Text;
        }

        /// <summary>
        /// The edit box for _nBn is shared by attenuation, delay, polarity and orientation, as the
        /// setters below show. Which of these it holds depends on the selected radio button.
        /// </summary>
        public string BoxAtt
        {
            get
            {
                return _tbBoxAttEdArr[_nBn].Text;
            }
            set
            {
                _tbBoxAttEdArr[_nBn].Text = value;
                SetData();
            }
        }

        public void SetBoxAtt(int n, string attText)
        {
            float fVal;
            // float.Parse uses the current culture. Text that fails to parse is ignored without a
            // message or any state change.
            try
            {
                fVal = float.Parse(attText);
            }
            catch (Exception)
            {
                return;
            }

            // Att holds the negated value. For example, "-6" matches a stored 6 and returns early.
            // This check runs before clamping, so text that clamps to the stored value still gets
            // past it.
            if (_bdat.Att[n] == -fVal)
            {
                return;
            }

            // Positive input is clamped to 0, so "3" stores Att 0. The -100 floor applies only
            // when rbAtt is checked; for example, "-150" becomes -100 and stores Att 100.
            if (fVal > 0)
            {
                fVal = 0f;
            }

            if (rbAtt.Checked)
            {
                if (fVal < -100)
                {
                    fVal = -100f;
                }
            }

            _bdat.Att[n] = -fVal;
            // The shared edit box is rewritten only when it is showing attenuation; in other modes
            // only _bdat changes.
            if (rbAtt.Checked)
            {
                _tbBoxAttEdArr[n].Text = NumberToPrec1Text(fVal);
            }
           
            SetData();
        }

        public string GetBoxAtt(int n)
        {
            // Negates the stored value back, so the text returned is zero or negative.
            return (-_bdat.Att[n]).ToString();
        }

        public string GetBoxDel(int n)
        {
            // Returns DelDisp, not Del. SetBoxDel sets both to the same value.
            return _bdat.DelDisp[n].ToString();
        }

        public void SetBoxDel(int n, string delText)
        {
            float fVal;
            try
            {
                fVal = float.Parse(delText);
            }
            catch (Exception)
            {
                return;
            }

            // The early return compares Del only, so DelDisp is not refreshed when Del already
            // matches.
            if (_bdat.Del[n] == fVal)
            {
                return;
            }
            _bdat.Del[n] = fVal;
            _bdat.DelDisp[n] = fVal;
            // The delay text is written with the Form03 format, and only when the shared edit box
            // is in delay mode.
            if (rbDel.Checked)
            {
                _tbBoxAttEdArr[n].Text = _bdat.Del[n].ToString(Form03);
            }
            SetData();
        }

        public void SetPolarity(int n, bool bPolar)
        {
            // An unchanged value returns before _bSetDataPM is raised, so no recompute happens.
            if (_bdat.bPolarity[n] == bPolar)
            {
                return;
            }

            _bSetDataPM = true;
            _bdat.bPolarity[n] = bPolar;

            // When the shared edit box shows polarity on the mapping tab, "+" or "-" is written
            // into it. The leave handler is then called directly, so the text goes through the
            // same path as a user edit.
            if (rbPolar.Checked && tabCntrMain.SelectedTab == tabMapping)
            {
                _tbBoxAttEdArr[n].Text = _bdat.bPolarity[n] ? "+" : "-";
                tbBoxAttEd_Leave(_tbBoxAttEdArr[n], new EventArgs());
            }

            // Angle enabling is checked again for every box. The box layout is then rebuilt, and
            // for ground stacks it is rebuilt a second time after CalcSA1, before CalcBoxes runs.
            for (int ix = 0; ix < _nBoxNum; ix++)
            {
                CheckEnableAngle(ix);
            }

            BoxesInit();

            if (_clusterType == ClusterType.GroundStack)
            {
                CalcSA1();
                BoxesInit();
            }
            CalcBoxes();

            _bSetDataPM = false;
        }

        public void SetOrient(int n, bool bFront)
        {
            // An unchanged value still copies the stored orientation into _bOrientationPM. It then
            // returns without raising _bSetDataPM or recomputing.
            if (_bdat.bOrientation[n] == bFront)
            {
                _bOrientationPM[n] = _bdat.bOrientation[n];
                return;
            }

            _bSetDataPM = true;
            _bdat.bOrientation[n] = bFront;
            _bOrientationPM[n] = bFront;

            if (rbFR.Checked && tabCntrMain.SelectedTab == tabMapping)
            {
                _tbBoxAttEdArr[n].Text = _bdat.bOrientation[n] ? "F" : "R";
                tbBoxAttEd_Leave(_tbBoxAttEdArr[n], new EventArgs());
            }

            // A front box only enables controls and never disables them. Box n's angle is enabled
            // when box n-1 is also front, and box n+1's angle when box n+1 is front.
            if (_bdat.bOrientation[n])
            {
                if (n > 0)
                {
                    if (_bdat.bOrientation[n - 1])
                    {
                        tbSA_Arr[n].Enabled = true;
                        tbSA_ArrA[n].Enabled = true;
                        vsbSA_Arr[n].Enabled = true;
                        vsbSA_ArrA[n].Enabled = true;
                    }

                    // The attenuation controls for the neighbour at n-1 are enabled only when
                    // neither gain nor delay is fixed. They also need either n-1 to be box 0 (the
                    // n == 1 case) or box n-2 to be front.
                    if (n > 1)
                    {
                        if (!bTM_IsGainFixed && !_bTMIsDelayFixed)
                        {
                            if (_bdat.bOrientation[n - 2])
                            {
                                vsbBoxAttArr[n - 1].Enabled = true;
                                _tbBoxAttEdArr[n - 1].Enabled = true;
                            }
                        }
                    }
                    else
                    {
                        if (!bTM_IsGainFixed && !_bTMIsDelayFixed)
                        {
                            vsbBoxAttArr[n - 1].Enabled = true;
                            _tbBoxAttEdArr[n - 1].Enabled = true;
                        }
                    }
                }

                if (n < _nBoxNum - 1)
                {
                    int n1 = n + 1;
                    if (_bdat.bOrientation[n1])
                    {
                        tbSA_Arr[n + 1].Enabled = true;
                        tbSA_ArrA[n + 1].Enabled = true;
                        vsbSA_Arr[n + 1].Enabled = true;
                        vsbSA_ArrA[n + 1].Enabled = true;
                    }

                    // The same rule applies on the other side: the attenuation for n+1 needs box
                    // n+2 to be front, unless n+1 is the last box.
                    if (n + 2 < _nBoxNum)
                    {
                        if (!bTM_IsGainFixed && !_bTMIsDelayFixed)
                        {
                            if (_bdat.bOrientation[n + 2])
                            {
                                vsbBoxAttArr[n1].Enabled = true;
                                _tbBoxAttEdArr[n1].Enabled = true;
                            }
                        }
                    }
                    else
                    {
                        if (!bTM_IsGainFixed && !_bTMIsDelayFixed)
                        {
                            vsbBoxAttArr[n1].Enabled = true;
                            _tbBoxAttEdArr[n1].Enabled = true;
                        }
                    }
                }
            }
            else
            {
                // A rear box has its polarity forced to false directly in _bdat, without the
                // shared edit box being updated. Its angle controls and those of the next box are
                // then disabled and zeroed. For example, with 8 boxes, setting box 3 to rear
                // clears the angles of boxes 3 and 4, while for box 0 only box 1's angle is
                // cleared.
                _bdat.bPolarity[n] = false;

                if (n > 0)
                {
                    tbSA_Arr[n].Enabled = false;
                    tbSA_ArrA[n].Enabled = false;
                    vsbSA_Arr[n].Enabled = false;
                    vsbSA_ArrA[n].Enabled = false;
                    tbSA_Arr[n].Text = "0";
                    tbSA_ArrA[n].Text = "0";
                    SA_Arr[n] = 0;
                }

                if (n < _nBoxNum - 1)
                {
                    int k = n + 1;
                    tbSA_Arr[k].Enabled = false;
                    tbSA_ArrA[k].Enabled = false;
                    vsbSA_Arr[k].Enabled = false;
                    vsbSA_ArrA[k].Enabled = false;
                    tbSA_Arr[k].Text = "0";
                    tbSA_ArrA[k].Text = "0";
                    SA_Arr[k] = 0;
                }
            }

            // The same recompute chain as SetPolarity follows, including the second BoxesInit for
            // ground stacks.
            for (int ix = 0; ix < _nBoxNum; ix++)
            {
                CheckEnableAngle(ix);
            }

            BoxesInit();

            if (_clusterType == ClusterType.GroundStack)
            {
                CalcSA1();
                BoxesInit();
            }
            CalcBoxes();

            _bSetDataPM = false;
        }

        public void GetPolarity(bool[] bPolar)
        {
            // Always copies 24 entries, whatever _nBoxNum is, so the caller's array must hold at
            // least 24 elements.
            for (int n = 0; n < 24; n++)
            {
                bPolar[n] = _bdat.bPolarity[n];
            }

        }

        public bool GetBoxPolarity(int n)
        {
            return _bdat.bPolarity[n];
        }

        public void GetOrient(bool[] bFR)
        {
            // Also copies a fixed 24 entries, so bFR must hold at least 24 elements.
            for (int n = 0; n < 24; n++)
            {
                bFR[n] = _bdat.bOrientation[n];
            }
        }

        public bool GetOrient(int n)
        {
            return _bdat.bOrientation[n];
        }
    }
}
