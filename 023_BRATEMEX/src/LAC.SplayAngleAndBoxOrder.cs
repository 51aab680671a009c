/*
 * Validates the splay-angle text a user types for a box, turns it into a stored integer value, and
 * keeps the angle, adapter-frame and box-type state of a box array consistent. GetSA checks the
 * text against the set chosen by its mode argument and, where an adapter frame is set, by the box
 * size. If the stored value changes, it runs BoxesInit, for ground stacks also CalcSA1 followed by
 * BoxesInit again, and then Recalculate. CalcSA1 sums the per-box angles into SA1. CheckBoxOrder
 * picks BoxOrder1 or BoxOrder2, which show or hide the frame control between neighbouring boxes
 * through AddFrames and RemoveFrame. ConvertData maps a 24-entry binary box list onto BoxTypes.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using System.ServiceModel;

namespace BRATEMEX
{
    public partial class LAC : Form
    {
        /// <summary>
        /// Returns true only when the text in tbSAg passes validation and differs from the current
        /// value in sAg, which is then overwritten. Every rejection returns false. After Retry it
        /// focuses and selects the text so the user can edit it. After Cancel it writes the
        /// previous value back into the box. The integer kept in sAg is not always the angle
        /// itself: for some modes it is a code or a table index.
        /// </summary>
        private bool GetSA(int n, TextBox tbSAg, ref int sAg, int ind)
        {
            const string strError = "WRONG ANGLE!";
            int saTemp = 0;
            string strAngles = "";
            // If ind is outside 1–10, neither case below runs, so the limit stays at 10 and the
            // error dialog shows an empty message unless the adapter branch sets one.
            int nAnglesNum = 10;

            // nAnglesNum is the largest stored integer that the range check at the end accepts,
            // not the largest angle. In mode 3 "15" stores 15. In mode 7 the limit of 12 is the
            // last index of the thirteen listed angles.
            switch (ind)
            {
                case 1: // PM,HA
                    strAngles = "Whole numbers from 0 to 10 only";
                    nAnglesNum = 10;
                    break;
                case 2: // UF FORCE
                    strAngles = "Whole numbers from 0 to 5 only";
                    nAnglesNum = 5;
                    break;
                case 3: // Subs
                    strAngles = "Valid angles are: 0, 1, 2, ... 12, 13.5, 15";
                    nAnglesNum = 15;
                    break;
                case 4: // SRAA
                    strAngles = "Whole numbers from 0 to 6 or 7.5";
                    nAnglesNum = 8;
                    break;
                case 5: // WTAA
                    strAngles = "Valid angles are: 0, 1, 2, ... 6, 7.5, 8, 8.5, 9, 9.5, 10, 10.5, 11, 11.5, 12.5";
                    nAnglesNum = 16;
                    break;
                case 6: // HFAA
                    strAngles = "Valid angles are: 0, 1, 2, ... 5, 5.5, 6, 6.5, 7, 7.5, 8, 8.5, 9, 9.5, 10.5";
                    nAnglesNum = 15;
                    break;
                case 7: // VT4800AS
                    strAngles = "Valid angles are: 0, 0.5, 0.75, 1, 1.5, 2, 2.5, 3, 4, 5, 7.5, 10, 12.5";
                    nAnglesNum = 12;
                    break;
                case 8: // 1500AAS
                    strAngles = "Valid angles are: 0 and 4.5";
                    nAnglesNum = 1;
                    break;
                case 9: // VT4850 subs
                    strAngles = "Valid angles are: 0, 0.5, 0.75, 1, 2, 3, 4, 5, 7, 9, 10";
                    nAnglesNum = 10;
                    break;
                case 10: // VT4802 subs
                    strAngles = "Valid angles are: 0, 3.5, 7.5, 11";
                    nAnglesNum = 3;
                    break;
            }

            // An adapter frame on box n overrides the limits set by the mode. For a UA frame, size
            // 2 allows 0–5 and size 3 allows 0–7, and any other size keeps the mode's limit. For a
            // CA frame, size 4 allows 0–5 and every other size allows 0–7.
            switch (nAdapter[n])
            {
                case AdapterFrame.VT4800_UA:
                    if (_clusterType == ClusterType.Flown)
                    {
                        if (nBoxSize[n] == 2)
                        {
                            strAngles = "Whole numbers from 0 to 5 only";
                            nAnglesNum = 5;
                        }
                        if (nBoxSize[n] == 3)
                        {
                            strAngles = "Whole numbers from 0 to 7 only";
                            nAnglesNum = 7;
                        }
                    } 
                    else
                    {
                        // For any cluster type other than Flown, the size is read from the
                        // previous box, so n must be at least 1 on this path.
                        if (nBoxSize[n - 1] == 2)
                        {
                            strAngles = "Whole numbers from 0 to 5 only";
                            nAnglesNum = 5;
                        }
                        if (nBoxSize[n - 1] == 3)
                        {
                            strAngles = "Whole numbers from 0 to 7 only";
                            nAnglesNum = 7;
                        }
                    }
                    break;
                case AdapterFrame.VT4800_CA:
                    if (_clusterType == ClusterType.Flown)
                    {
                        if (nBoxSize[n] == 4)
                        {
                            strAngles = "Whole numbers from 0 to 5 only";
                            nAnglesNum = 5;
                        }
                        else
                        {
                            strAngles = "Whole numbers from 0 to 7 only";
                            nAnglesNum = 7;
                        }
                    }
                    else
                    {
                        if (nBoxSize[n - 1] == 4)
                        {
                            strAngles = "Whole numbers from 0 to 5 only";
                            nAnglesNum = 5;
                        }
                        else
                        {
                            strAngles = "Whole numbers from 0 to 7 only";
                            nAnglesNum = 7;
                        }
                    }
                    break;
            }

            // float.Parse and int.Parse throw on text that is not a number or is too large. Those
            // exceptions go to the catch below, which shows the same error dialog.
            try
            {
                if (ind == 3) // SubWoofer
                {
                    // Mode 3 lists 12, 13.5 and 15, so the whole numbers 13 and 14 are refused by
                    // their text before any parsing.
                    if (tbSAg.Text == "13" || tbSAg.Text == "14")
                    {
                        if (MessageBox.Show(strAngles, strError, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry)
                        {
                            tbSAg.Focus();
                            tbSAg.SelectAll();
                            return false;
                        }
                        // A stored 13 means 13.5, so the old value is shown again with its half
                        // degree.
                        tbSAg.Text = sAg == 13 ? "13.5" : sAg.ToString();
                        return false;
                    }
                    // "13.5" is stored as 13. Any other text must be a plain integer, so "12.5"
                    // throws and ends in the catch.
                    saTemp = tbSAg.Text == "13.5" ? 13 : int.Parse(tbSAg.Text);
                }
                else if (ind == 4) // Subwoofer
                {
                    // "7.5" is stored as code 8. Other text is refused if it is above 7.5, or if
                    // it is 7 or more while the limit is still the mode's 8. With an adapter
                    // override of 5 or 7, the value 7 gets through here and is then checked
                    // against that limit.
                    if (tbSAg.Text == "7.5")
                    {
                        saTemp = 8;
                    }
                    else if (float.Parse(tbSAg.Text) > 7.5 || (nAnglesNum == 8 && float.Parse(tbSAg.Text) >= 7))
                    {
                        // This check accepts "6.5", but int.Parse("6.5") in the else branch
                        // throws, so half degrees other than 7.5 are still refused, by the catch.
                        if (MessageBox.Show(strAngles, strError, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry)
                        {
                            tbSAg.Focus();
                            tbSAg.SelectAll();
                            return false;
                        }
                        tbSAg.Text = sAg == 8 ? "7.5" : sAg.ToString();
                        return false;
                    }
                    else
                        saTemp = int.Parse(tbSAg.Text);
                }
                else if (ind == 5) // WLAA
                {
                    // Mode 5 matches the parsed number exactly against Angles5 and stores the
                    // index of the match. Modes 6, 7, 9 and 10 follow the same pattern with their
                    // own tables.
                    float angF;
                    if (!float.TryParse(tbSAg.Text, out angF))
                    {
                        if (MessageBox.Show(strAngles, strError, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry)
                        {
                            tbSAg.Focus();
                            tbSAg.SelectAll();
                            return false;
                        }
                        // In the table-based modes, Cancel restores the text from SA_deg[n] rather
                        // than from sAg.
                        tbSAg.Text = SA_deg[n].ToString();
                        return false;
                    }
                    for (int j = 0; j < Angles5.Length; j++)
                    {
                        // saTemp is reset before each comparison, so after the loop it is -1
                        // unless break ran on an exact match.
                        saTemp = -1;
                        if (angF == Angles5[j])
                        {
                            saTemp = j;
                            break;
                        }
                    }
                    // The box is rewritten with the table's own formatting of the matched value,
                    // so equal numbers typed in another form are normalized.
                    if (saTemp >= 0)
                        tbSAg.Text = Angles5[saTemp].ToString();
                    else
                    {
                        if (MessageBox.Show(strAngles, strError, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry)
                        {
                            tbSAg.Focus();
                            tbSAg.SelectAll();
                            return false;
                        }
                        tbSAg.Text = SA_deg[n].ToString();
                        return false;
                    }
                }
                else if (ind == 6) // HF
                {
                    // Same lookup as mode 5, against Angles6.
                    float angF;
                    if (!float.TryParse(tbSAg.Text, out angF))
                    {
                        if (MessageBox.Show(strAngles, strError, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry)
                        {
                            tbSAg.Focus();
                            tbSAg.SelectAll();
                            return false;
                        }
                        tbSAg.Text = SA_deg[n].ToString();
                        return false;
                    }
                    for (int j = 0; j < Angles6.Length; j++)
                    {
                        saTemp = -1;
                        if (angF == Angles6[j])
                        {
                            saTemp = j;
                            break;
                        }
                    }
                    if (saTemp >= 0)
                        tbSAg.Text = Angles6[saTemp].ToString();
                    else
                    {
                        if (MessageBox.Show(strAngles, strError, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry)
                        {
                            tbSAg.Focus();
                            tbSAg.SelectAll();
                            return false;
                        }
                        tbSAg.Text = SA_deg[n].ToString();
                        return false;
                    }
                }
                else if (ind == 7) // VT4800A
                {
                    // Same lookup as mode 5, against Angles7.
                    float angF;
                    if (!float.TryParse(tbSAg.Text, out angF))
                    {
                        if (MessageBox.Show(strAngles, strError, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry)
                        {
                            tbSAg.Focus();
                            tbSAg.SelectAll();
                            return false;
                        }
                        tbSAg.Text = SA_deg[n].ToString();
                        return false;
                    }
                    for (int j = 0; j < Angles7.Length; j++)
                    {
                        saTemp = -1;
                        if (angF == Angles7[j])
                        {
                            saTemp = j;
                            break;
                        }
                    }
                    if (saTemp >= 0)
                        tbSAg.Text = Angles7[saTemp].ToString();
                    else
                    {
                        if (MessageBox.Show(strAngles, strError, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry)
                        {
                            tbSAg.Focus();
                            tbSAg.SelectAll();
                            return false;
                        }
                        tbSAg.Text = SA_deg[n].ToString();
                        return false;
                    }
                }
                else if (ind == 8) // VT4801A
                {
                    float angF;
                    if (!float.TryParse(tbSAg.Text, out angF))
                    {
                        if (MessageBox.Show(strAngles, strError, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry)
                        {
                            tbSAg.Focus();
                            tbSAg.SelectAll();
                            return false;
                        }
                        tbSAg.Text = SA_deg[n].ToString();
                        return false;
                    }
                    // Mode 8 has only two angles, so it maps them directly: 0 becomes 0 and 4.5
                    // becomes 1. Its limit of 1 lets both through the range check.
                    if (angF == 0) saTemp = 0;
                    else if (angF == 4.5f) saTemp = 1;
                    else
                    {
                        if (MessageBox.Show(strAngles, strError, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry)
                        {
                            tbSAg.Focus();
                            tbSAg.SelectAll();
                            return false;
                        }
                        tbSAg.Text = SA_deg[n].ToString();
                        return false;
                    }
                }
                else if (ind == 9) // Subwoofer
                {
                    // Same lookup as mode 5, against Angles9.
                    float angF;
                    if (!float.TryParse(tbSAg.Text, out angF))
                    {
                        if (MessageBox.Show(strAngles, strError, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry)
                        {
                            tbSAg.Focus();
                            tbSAg.SelectAll();
                            return false;
                        }
                        tbSAg.Text = SA_deg[n].ToString();
                        return false;
                    }
                    for (int j = 0; j < Angles9.Length; j++)
                    {
                        saTemp = -1;
                        if (angF == Angles9[j])
                        {
                            saTemp = j;
                            break;
                        }
                    }
                    if (saTemp >= 0)
                        tbSAg.Text = Angles9[saTemp].ToString();
                    else
                    {
                        if (MessageBox.Show(strAngles, strError, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry)
                        {
                            tbSAg.Focus();
                            tbSAg.SelectAll();
                            return false;
                        }
                        tbSAg.Text = SA_deg[n].ToString();
                        return false;
                    }
                }
                else if (ind == 10) // Subwoofer VT4802
                {
                    // Same lookup as mode 5, against Angles10.
                    float angF;
                    if (!float.TryParse(tbSAg.Text, out angF))
                    {
                        if (MessageBox.Show(strAngles, strError, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry)
                        {
                            tbSAg.Focus();
                            tbSAg.SelectAll();
                            return false;
                        }
                        tbSAg.Text = SA_deg[n].ToString();
                        return false;
                    }
                    for (int j = 0; j < Angles10.Length; j++)
                    {
                        saTemp = -1;
                        if (angF == Angles10[j])
                        {
                            saTemp = j;
                            break;
                        }
                    }
                    if (saTemp >= 0)
                        tbSAg.Text = Angles10[saTemp].ToString();
                    else
                    {
                        if (MessageBox.Show(strAngles, strError, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry)
                        {
                            tbSAg.Focus();
                            tbSAg.SelectAll();
                            return false;
                        }
                        tbSAg.Text = SA_deg[n].ToString();
                        return false;
                    }
                }
                else
                    saTemp = int.Parse(tbSAg.Text);
            }
            catch (Exception)
            {
                // The Cancel path undoes the stored codes for the modes that keep codes: 13 is
                // shown as "13.5" in mode 3 and 8 as "7.5" in mode 4.
                if (MessageBox.Show(strAngles, strError, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry)
                {
                    tbSAg.Focus();
                    tbSAg.SelectAll();
                    return false;
                }
                if (ind == 3) tbSAg.Text = sAg == 13 ? "13.5" : sAg.ToString();
                else if (ind == 4) tbSAg.Text = sAg == 8 ? "7.5" : sAg.ToString();
                else tbSAg.Text = sAg.ToString();
                return false;
            }

            // This final bound applies to every mode. For example, in mode 1 with a UA frame on a
            // size-2 box, "7" parses but fails, because the limit was lowered to 5.
            if ((saTemp < 0) || (saTemp > nAnglesNum))
            {
                if (MessageBox.Show(strAngles, strError, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry)
                {
                    tbSAg.Focus();
                    tbSAg.SelectAll();
                    return false;
                }
                // Mode 5 adds a mapping here that the catch lacks: a stored 12 is shown as "12.5".
                if (ind == 3) tbSAg.Text = sAg == 13 ? "13.5" : sAg.ToString();
                else if (ind == 4) tbSAg.Text = sAg == 8 ? "7.5" : sAg.ToString();
                else if (ind == 5) tbSAg.Text = sAg == 12 ? "12.5" : sAg.ToString();
                else tbSAg.Text = sAg.ToString();
                return false;
            }
            // Entering the value that is already stored triggers no recomputation and reports no
            // change.
            if (sAg == saTemp) return false;
            sAg = saTemp;
            // CalcSA1 reads the box angles, so BoxesInit runs before it. BoxesInit runs again
            // afterwards so the boxes take up the new SA1. Recalculate runs last, once for both
            // cluster types.
            BoxesInit();
            if (_clusterType == ClusterType.GroundStack)
            {
                CalcSA1();
                BoxesInit();
            }
            Recalculate();
            return true;
        }

        /// <summary>
        /// Функция расчета углов между боксами GS
        /// </summary>
        private void CalcSA1()
        {
            // With no boxes there is nothing to sum, and SA1 and its text keep their previous
            // values.
            if (_nBoxNum == 0) return;
            // When the first entry is a VTX_G28, SA1 is forced to 0, and the text boxes and the
            // event below are skipped.
            if (_dataTM[0] == BoxTypes.VTX_G28)
            {
                SA1 = 0;
                return;
            }
            _cummBoxAng = 0;
            // Sums the angle at each joint from box 1 upward, because box 0 has no joint above it.
            for (int i = 1; i < _nBoxNum; i++)
            {
                if (nAdapter[i] == AdapterFrame.VT4800_DA)
                {
                    // A DA adapter joint adds a fixed angle: 5 if the previous box type lies
                    // between VT4880ADP_DA and VT4882_DF_DA in enum order, otherwise 10. For
                    // example, with three boxes where joint 1 has a DA adapter after a type
                    // outside that range (10), and joint 2 has SA 3 with the orientation flag
                    // false (-3), the sum is 7.
                    if ((_dataTM[i - 1] >= BoxTypes.VT4880ADP_DA) && (_dataTM[i - 1] <= BoxTypes.VT4882_DF_DA))
                        _cummBoxAng += 5;
                    else
                        _cummBoxAng += 10;
                }
                else
                {
                    // Without a DA adapter, the box's own SA counts positive or negative depending
                    // on its orientation flag.
                    if (_bdat.bOrientation[i])
                        _cummBoxAng += Boxes[i].SA;
                    else
                        _cummBoxAng -= Boxes[i].SA;
                }
            }
            SA1 = _cummBoxAng;

            // Добавим угол между Bumper и первым боксом
            int n = GetBoxModelNum(_dataTM[_nBoxNum - 1]);
            // A model index of -1 means no bumper term can be looked up. The method then returns
            // with SA1 holding only the joint sum and does not update the text boxes or raise the
            // event.
            if (n == -1) return;
            // From Rigging.Offset upward, the fixed GSFrAng is used. Otherwise the scroll bar
            // position 0–7 picks one of eight per-model tables, and a position outside that range
            // adds nothing.
            if (RiggingBot >= Rigging.Offset)
                SA1 += GSFrAng;
            else
                switch (sbSA1.Value)
                {
                    case 0:
                        SA1 += _data.GSPosition1A[n];
                        break;
                    case 1:
                        SA1 += _data.GSPosition2A[n];
                        break;
                    case 2:
                        SA1 += _data.GSPosition3A[n];
                        break;
                    case 3:
                        SA1 += _data.GSPosition4A[n];
                        break;
                    case 4:
                        SA1 += _data.GSPosition5A[n];
                        break;
                    case 5:
                        SA1 += _data.GSPosition6A[n];
                        break;
                    case 6:
                        SA1 += _data.GSPosition7A[n];
                        break;
                    case 7:
                        SA1 += _data.GSPosition8A[n];
                        break;
                }

            // Both text boxes show the same value, formatted with Form01.
            tbSA1.Text = SA1.ToString(Form01);
            tbSA1A.Text = tbSA1.Text;
            // The event is raised only when the form was opened by StrPM, no project is being
            // opened, and a handler is attached.
            if ((LAC_OpensBy == StrPM) && (!_bOpenProj) && (ArrayAngleReset != null))
                ArrayAngleReset(this, new EventArgs());
        }
        /// <summary>
        /// BoxesInit runs after every call, even when the cluster type is neither Flown nor
        /// GroundStack and no frame is changed.
        /// </summary>
        private void CheckBoxOrder(int nSt)
        {
            if (_clusterType == ClusterType.Flown)
                BoxOrder1(nSt);
            else if (_clusterType == ClusterType.GroundStack)
                BoxOrder2(nSt);
            BoxesInit();
        }
        /// <summary>
        /// For a flown array, decides whether frame slot nSt, between box nSt and the next box, and
        /// slot nSt-1, between the previous box and box nSt, need an adapter frame. It compares the
        /// size classes 1–5 of the three boxes, and class 0 means the type fits no group.
        /// </summary>
        private void BoxOrder1(int nSt)
        {
            if (_nBoxNum == 0) return;

            int n1 = 0; // BoxType for nSt box

            int n2 = 0; // BoxType for nSt + 1 box
            int n3 = 0; // BoxType for nSt - 1 box

            // Classes are tested in order and the first matching test wins. The raw integer tests
            // (≤5 and 18–22) rely on the numeric order of the BoxTypes values.
            BoxTypes boxType = _dataTM[nSt];
            if (((int)boxType <= 5) || (boxType == BoxTypes.VTX_V25_CS) || (boxType == BoxTypes.VTX_V25_II) || (boxType == BoxTypes.VTX_V25_II_CS) ||
                (((int)boxType >= 18) && ((int)boxType <= 22)) ||
                (boxType == BoxTypes.VTX_S28) || (boxType == BoxTypes.VTX_G28)
                )
            { n1 = 1; }
            else if (((boxType >= BoxTypes.VTX_V8) && (boxType <= BoxTypes.VTX_V8_II_CS)) ||
                ((boxType >= BoxTypes.VT4880A) && (boxType <= BoxTypes.VT4882_DA)))
            { n1 = 2; }
            else if (((boxType >= BoxTypes.VTX_V12) && (boxType <= BoxTypes.VTX_V12_II_CS)) ||
                ((boxType >= BoxTypes.VT4881A) && (boxType <= BoxTypes.VT4882_DF_DA)))
            { n1 = 3; }
            else if ((boxType == BoxTypes.VT4886) || (boxType == BoxTypes.VT4883))
            { n1 = 4; }
            else if ((boxType == BoxTypes.VTX_V20) || (boxType == BoxTypes.VTX_S25))
            { n1 = 5; }

            // The first box has no previous neighbour, so n3 stays 0.
            if (nSt > 0)
            {
                BoxTypes boxType1 = _dataTM[nSt - 1];
                if (((int)boxType1 <= 5) || (boxType1 == BoxTypes.VTX_V25_CS) || (boxType1 == BoxTypes.VTX_V25_II) || (boxType1 == BoxTypes.VTX_V25_II_CS) ||
                    (((int)boxType1 >= 18) && ((int)boxType1 <= 22)) ||
                    (boxType1 == BoxTypes.VTX_S28) || (boxType1 == BoxTypes.VTX_G28)
                    )
                { n3 = 1; }
                else if (((boxType1 >= BoxTypes.VTX_V8) && (boxType1 <= BoxTypes.VTX_V8_II_CS)) ||
                    ((boxType1 >= BoxTypes.VT4880A) && (boxType1 <= BoxTypes.VT4882_DA)))
                { n3 = 2; }
                else if (((boxType1 >= BoxTypes.VTX_V12) && (boxType1 <= BoxTypes.VTX_V12_II_CS)) ||
                         ((boxType1 >= BoxTypes.VT4881A) && (boxType1 <= BoxTypes.VT4882_DF_DA)))
                { n3 = 3; }
                else if ((boxType1 == BoxTypes.VT4886) || (boxType1 == BoxTypes.VT4883))
                { n3 = 4; }
                else if ((boxType1 == BoxTypes.VTX_V20) || (boxType1 == BoxTypes.VTX_S25))
                { n3 = 5; }
            }

            // The last box has no next neighbour and no slot below it, so slot nSt is left as it
            // is.
            if (nSt != (_nBoxNum - 1))
            {
                BoxTypes boxType2 = _dataTM[nSt + 1];
                if (((int)boxType2 <= 5) || (boxType2 == BoxTypes.VTX_V25_CS) || (boxType2 == BoxTypes.VTX_V25_II) || (boxType2 == BoxTypes.VTX_V25_II_CS) ||
                    (((int)boxType2 >= 18) && ((int)boxType2 <= 22)) ||
                    (boxType2 == BoxTypes.VTX_S28) || (boxType2 == BoxTypes.VTX_G28)
                    )
                { n2 = 1; }
                else if (((boxType2 >= BoxTypes.VTX_V8) && (boxType2 <= BoxTypes.VTX_V8_II_CS)) ||
                    ((boxType2 >= BoxTypes.VT4880A) && (boxType2 <= BoxTypes.VT4882_DA)))
                { n2 = 2; }
                else if (((boxType2 >= BoxTypes.VTX_V12) && (boxType2 <= BoxTypes.VTX_V12_II_CS)) ||
                         ((boxType2 >= BoxTypes.VT4881A) && (boxType2 <= BoxTypes.VT4882_DF_DA)))
                { n2 = 3; }
                else if ((boxType2 == BoxTypes.VT4886) || (boxType2 == BoxTypes.VT4883))
                { n2 = 4; }
                else if ((boxType2 == BoxTypes.VTX_V20) || (boxType2 == BoxTypes.VTX_S25))
                { n2 = 5; }

                // In a flown array, slot nSt gets a frame only when the next box is of a larger
                // class. Equal classes remove it, and a smaller next box leaves the slot as it is.
                if (n2 == n1) // Одна рама - удаляем
                {
                    RemoveFrame(nSt);
                    bAdaptVisible[nSt] = false;
                }
                else if (n2 > n1) // Разные рамы - добавляем
                {
                    AddFrames(nSt, n2, n1);
                    bAdaptVisible[nSt] = true;
                }
            }

            // For the slot above nSt, a box of a larger class than the previous one needs a frame,
            // except the class 4 over class 3 pair, which needs none. Equal or smaller classes
            // remove the frame.
            if (nSt == 0) return;
            if (n1 > n3) // Добавляем рамы
            {
                if ((n1 == 4) && (n3 == 3))
                {
                    RemoveFrame(nSt - 1);
                    bAdaptVisible[nSt - 1] = false;
                }
                else
                {
                    AddFrames(nSt - 1, n1, n3);
                    bAdaptVisible[nSt - 1] = true;
                }
            }
            else // Удаляем рамы
            {
                RemoveFrame(nSt - 1);
                bAdaptVisible[nSt - 1] = false;
            }
        }
        /// <summary>
        /// Ground-stack version of BoxOrder1 with the comparisons reversed. Slot nSt gets a frame
        /// when box nSt is of a larger class than the next box. Slot nSt-1 gets one when the
        /// previous box is larger than box nSt. Equal classes remove the frame.
        /// </summary>
        private void BoxOrder2(int nSt)
        {
            if (_nBoxNum == 0) return;

            int n1 = 0; // BoxType for nSt box
            int n2 = 0; // BoxType for nSt + 1 box
            int n3 = 0; // BoxType for nSt - 1 box

            // Unlike BoxOrder1, there is no class 5, so VTX_V20 and VTX_S25 fall to class 0 here.
            BoxTypes boxType = _dataTM[nSt];
            if (((int)boxType <= 5) || (boxType == BoxTypes.VTX_V25_CS) || (boxType == BoxTypes.VTX_V25_II) || (boxType == BoxTypes.VTX_V25_II_CS) ||
                (((int)boxType >= 18) && ((int)boxType <= 22)) ||
                (boxType == BoxTypes.VTX_S28) || (boxType == BoxTypes.VTX_G28)
)
            { n1 = 1; }
            else if (((boxType >= BoxTypes.VTX_V8) && (boxType <= BoxTypes.VTX_V8_II_CS)) ||
                ((boxType >= BoxTypes.VT4880A) && (boxType <= BoxTypes.VT4882_DA)))
            { n1 = 2; }
            else if (((boxType >= BoxTypes.VTX_V12) && (boxType <= BoxTypes.VTX_V12_II_CS)) ||
                ((boxType >= BoxTypes.VT4881A) && (boxType <= BoxTypes.VT4882_DF_DA)))
            { n1 = 3; }
            else if ((boxType == BoxTypes.VT4886) || (boxType == BoxTypes.VT4883))
            { n1 = 4; }

            if (nSt > 0)
            {
                BoxTypes boxType1 = _dataTM[nSt - 1];
                if (((int)boxType1 <= 5) || (boxType1 == BoxTypes.VTX_V25_CS) || (boxType1 == BoxTypes.VTX_V25_II) || (boxType1 == BoxTypes.VTX_V25_II_CS) ||
                    (((int)boxType1 >= 18) && ((int)boxType1 <= 22)) ||
                    (boxType1 == BoxTypes.VTX_S28) || (boxType1 == BoxTypes.VTX_G28)
                    )
                { n3 = 1; }
                else if (((boxType1 >= BoxTypes.VTX_V8) && (boxType1 <= BoxTypes.VTX_V8_II_CS)) ||
                    ((boxType1 >= BoxTypes.VT4880A) && (boxType1 <= BoxTypes.VT4882_DA)))
                { n3 = 2; }
                else if (((boxType1 >= BoxTypes.VTX_V12) && (boxType1 <= BoxTypes.VTX_V12_II_CS)) ||
                    ((boxType1 >= BoxTypes.VT4881A) && (boxType1 <= BoxTypes.VT4882_DF_DA)))
                { n3 = 3; }
                else if ((boxType1 == BoxTypes.VT4886) || (boxType1 == BoxTypes.VT4883))
                { n3 = 4; }
            }

            if (nSt != (_nBoxNum - 1))
            {
                BoxTypes boxType2 = _dataTM[nSt + 1];
                if (((int)boxType2 <= 5) || (boxType2 == BoxTypes.VTX_V25_CS) || (boxType2 == BoxTypes.VTX_V25_II) || (boxType2 == BoxTypes.VTX_V25_II_CS) ||
                    (((int)boxType2 >= 18) && ((int)boxType2 <= 22)) ||
                    (boxType2 == BoxTypes.VTX_S28) || (boxType2 == BoxTypes.VTX_G28)
)
                { n2 = 1; }
                else if (((boxType2 >= BoxTypes.VTX_V8) && (boxType2 <= BoxTypes.VTX_V8_II_CS)) ||
                    ((boxType2 >= BoxTypes.VT4880A) && (boxType2 <= BoxTypes.VT4882_DA)))
                { n2 = 2; }
                else if (((boxType2 >= BoxTypes.VTX_V12) && (boxType2 <= BoxTypes.VTX_V12_II_CS)) ||
                    ((boxType2 >= BoxTypes.VT4881A) && (boxType2 <= BoxTypes.VT4882_DF_DA)))
                { n2 = 3; }
                else if ((boxType2 == BoxTypes.VT4886) || (boxType2 == BoxTypes.VT4883))
                { n2 = 4; }

                // A next box of a larger class leaves slot nSt as it is.
                if (n2 == n1) // Одна рама - удаляем
                {
                    RemoveFrame(nSt);
                    bAdaptVisible[nSt] = false;
                }
                else if (n2 < n1) // Разные рамы - добавляем
                {
                    AddFrames(nSt, n1, n2);
                    bAdaptVisible[nSt] = true;
                }
            }

            if (nSt == 0) return;
            // There is no exception for the 4 and 3 pair here, and the larger class is passed
            // first to AddFrames as it expects.
            if (n3 > n1) // Добавляем рамы
            {
                AddFrames(nSt - 1, n3, n1);
                bAdaptVisible[nSt - 1] = true;
            }
            else // Удаляем рамы
            {
                RemoveFrame(nSt - 1);
                bAdaptVisible[nSt - 1] = false;
            }
        }
        /// <summary>
        /// Добавление рамы, если необходимо
        /// </summary>
        private void AddFrames(int ind, int nS1, int nS2)
        {
            // nS1 is the larger class and nS2 the smaller. The items are cleared first so repeated
            // calls do not pile up entries in the combo box.
            cbFrameArr[ind].Items.Clear();
            // Five fixed pairs, (2,1), (3,2), (4,1), (5,1) and (4,2), each have exactly one frame.
            // That frame is shown as a label placed over the hidden combo box, and nAdapter is not
            // changed.
            if ((nS1 == 2) && (nS2 == 1))
            {
                lblFrameArr[ind].Text = "VT4800-UA";
                lblFrameArr[ind].Location = cbFrameArr[ind].Location;
                cbFrameArr[ind].Visible = false;
                lblFrameArr[ind].Visible = true;
                return;
            }
            if ((nS1 == 3) && (nS2 == 2))
            {
                lblFrameArr[ind].Text = "VT4800-CA";
                lblFrameArr[ind].Location = cbFrameArr[ind].Location;
                cbFrameArr[ind].Visible = false;
                lblFrameArr[ind].Visible = true;
                return;            
            }
            if ((nS1 == 4) && (nS2 == 1))
            {
                lblFrameArr[ind].Text = "VT4886-DF89";
                lblFrameArr[ind].Location = cbFrameArr[ind].Location;
                cbFrameArr[ind].Visible = false;
                lblFrameArr[ind].Visible = true;
                return;
            }
            if ((nS1 == 5) && (nS2 == 1))
            {
                lblFrameArr[ind].Text = "V20-DF";
                lblFrameArr[ind].Location = cbFrameArr[ind].Location;
                cbFrameArr[ind].Visible = false;
                lblFrameArr[ind].Visible = true;
                return;
            }
            if ((nS1 == 4) && (nS2 == 2))
            {
                lblFrameArr[ind].Text = "VT4886-DF88";
                lblFrameArr[ind].Location = cbFrameArr[ind].Location;
                cbFrameArr[ind].Visible = false;
                lblFrameArr[ind].Visible = true;
                return;
            }
            // Any other pair, for example (3,1), (4,3), or a class against class 0, gets a choice
            // between DA and UA.
            cbFrameArr[ind].Items.Add("VT4800-DA");
            cbFrameArr[ind].Items.Add("VT4800-UA");

            // The choice is taken from the adapter stored for the box below the slot: UA selects
            // index 1, and anything else selects DA.
            cbFrameArr[ind].SelectedIndex = nAdapter[ind + 1] == AdapterFrame.VT4800_UA ? 1 : 0;
            cbFrameArr[ind].Visible = true;

            lblFrameArr[ind].Visible = false;
        }
        /// <summary>
        /// Удаление рам, если не нужно
        /// </summary>
        private void RemoveFrame(int n)
        {
            // Hides both controls of slot n and clears the adapter of the box below the slot. The
            // Tag of the combo box must hold a boxed int, or the cast throws.
            cbFrameArr[n].Items.Clear();
            cbFrameArr[n].Visible = false;
            lblFrameArr[n].Visible = false;
            nAdapter[(int)cbFrameArr[n].Tag + 1] = AdapterFrame.None;
        }

        /// <summary>
        /// Only these nine types get a spelled-out display name, and every other type shows its
        /// enum name.
        /// </summary>
        private string GetStrType(BoxTypes bt)
        {
            if (bt == BoxTypes.VTX_V25_II_CS)
                return "VTX V25-II-CS";
            if (bt == BoxTypes.VTX_V25_CS)
                return "VTX V25-CS";
            if (bt == BoxTypes.VTX_V25_II)
                return "VTX V25-II";
            if (bt == BoxTypes.VTX_V25)
                return "VTX V25";
            if (bt == BoxTypes.VTX_S28)
                return "VTX S28";
            if (bt == BoxTypes.VTX_G28)
                return "VTX G28";
            if (bt == BoxTypes.VTX_V20)
                return "VTX V20";
            if (bt == BoxTypes.VTX_S25)
                return "VTX S25";
            return bt == BoxTypes.VT4889_1 ? "VT4889-1" : bt.ToString();
        }

        /// <summary>
        /// Reads exactly 24 little-endian Int32 values, 96 bytes, from the reader's current
        /// position. If fewer bytes remain, BinaryReader throws EndOfStreamException partway
        /// through, leaving the entries already read converted. Both arrays must hold at least 24
        /// entries.
        /// </summary>
        private void ConvertData(BinaryReader fReader)
        {
            for (int i = 0; i < 24; i++)
            {
                int n = fReader.ReadInt32();
                // Cleared before the switch so that any code not listed below stays None.
                _dataTM[i] = BoxTypes.None;
                switch (n)
                {
                    case (int)dataTM.None:
                        _dataTM[i] = BoxTypes.None;
                        break;
                    // The three 5, 10 and 20 variants of each DA and DF code collapse into one
                    // type, so that part of the stored value is not kept.
                    case (int)dataTM.Box_8_DA5:
                    case (int)dataTM.Box_8_DA10:
                    case (int)dataTM.Box_8_DA20:
                        _dataTM[i] = BoxTypes.VT4880ADP_DA;
                        break;
                    case (int)dataTM.Box_12_DA5:
                    case (int)dataTM.Box_12_DA10:
                    case (int)dataTM.Box_12_DA20:
                        _dataTM[i] = BoxTypes.VT4881ADP_DA;
                        break;
                    case (int)dataTM.Box_8_DF5:
                    case (int)dataTM.Box_8_DF10:
                    case (int)dataTM.Box_8_DF20:
                        _dataTM[i] = BoxTypes.VT4882DP_DA;
                        break;
                    case (int)dataTM.Box_12_DF5:
                    case (int)dataTM.Box_12_DF10:
                    case (int)dataTM.Box_12_DF20:
                        _dataTM[i] = BoxTypes.VT4887ADP_DA;
                        break;
                    case (int)dataTM.Box_15_DF5:
                    case (int)dataTM.Box_15_DF10:
                    case (int)dataTM.Box_15_DF20:
                        _dataTM[i] = BoxTypes.VT4888DP_DA;
                        break;
                    case (int)dataTM.Box_18_DF5:
                    case (int)dataTM.Box_18_DF10:
                    case (int)dataTM.Box_18_DF20:
                        _dataTM[i] = BoxTypes.VT4889ADP_DA;
                        break;
                    case (int)dataTM.Box_8:
                        _dataTM[i] = BoxTypes.VT4880;
                        break;
                    case (int)dataTM.Box_8_A:
                        _dataTM[i] = BoxTypes.VT4880A;
                        break;
                    case (int)dataTM.Box_12:
                        _dataTM[i] = BoxTypes.VT4881A;
                        break;
                    case (int)dataTM.Box_8_DF:
                        _dataTM[i] = BoxTypes.VT4882;
                        break;
                    case (int)dataTM.Box_12_DF:
                        _dataTM[i] = BoxTypes.VT4883;
                        break;
                    case (int)dataTM.Box_15:
                        _dataTM[i] = BoxTypes.VT4886;
                        break;
                    case (int)dataTM.Box_Bass12_DF:
                        _dataTM[i] = BoxTypes.VT4887;
                        break;
                    case (int)dataTM.Box_Bass12_DF_A:
                        _dataTM[i] = BoxTypes.VT4887A;
                        break;
                    case (int)dataTM.Box_Bass15_DF:
                        _dataTM[i] = BoxTypes.VT4888;
                        break;
                    case (int)dataTM.Box_Bass18:
                        _dataTM[i] = BoxTypes.VT4889;
                        break;
                    case (int)dataTM.Box_V8:
                        _dataTM[i] = BoxTypes.VT4889_1;
                        break;
                }
                // The copy makes the previous box list match the loaded one, entry by entry.
                dataTMprev[i] = _dataTM[i];
            }
        }
    }
}
