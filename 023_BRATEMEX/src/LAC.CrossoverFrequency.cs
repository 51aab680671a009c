/*
 * Handles the cluster's box types and crossover controls on the LAC form. It confirms box-type
 * replacements with the user, rebuilds the top and sub crossover lists from the box families
 * present, maps the selected crossover label to the iFrTop and iFrSub codes, copies a box type
 * across its group, and enables or disables controls by whether top and sub boxes exist. These
 * methods share several fields: the box arrays _dataTM and dataTMprev, the count _nBoxNum, the
 * list indices iFrTop0 and iFrSub0, and the flags set by CheckSubs. SetCrossFreq reads the bTop
 * flag that CheckSubs computes. A scrollbar handler sets the drawing scale.
 */
using System.Windows.Forms;
using BRATEMEX.Properties;

namespace BRATEMEX
{
    public partial class LAC : Form
    {
        /// <summary>
        /// Ask for replace boxes below
        /// </summary>
        /// <param name="n">Top box index</param>
        /// <param name="bt">New box type</param>
        private void AskReplaceV20(int n, BoxTypes bt)
        {
            // The user is asked to confirm changing box n and every box below it to bt. If they
            // agree, the cluster is recalculated once. If they decline, box n and both list boxes
            // go back to the previous type. When n is the last box, nothing lies below it, so that
            // box alone becomes VTX_V20 and the cluster is reinitialised and recalculated without
            // a prompt.
            if (n == _nBoxNum - 1) // top box in the cluster
            {
                SetBoxType(n, BoxTypes.VTX_V20);
                SetData(n, true);
                // The box's SA_Arr entry is reset to zero on a type change, as in the other
                // replacement paths in this file.
                SA_Arr[n] = 0;
                BoxesInit();
                CalcBoxes();
                return;
            }
            // This is the type box n had before the change. It is used to undo the change if the
            // user declines the box-count reduction below.
            BoxTypes bt0 = dataTMprev[n];
            // dr is preset to Yes, so the path where the box below is already V20 goes straight on
            // to the replacement without showing the warning.
            DialogResult dr = DialogResult.Yes;
            // The early return above already rules out the last box, so n + 1 is a valid index
            // here. If the box just below is already VTX_V20, no warning is needed.
            if ((n < _nBoxNum - 1) && (_dataTM[n + 1] == BoxTypes.VTX_V20))  // box below the new one is already V20
            {
                SetBoxType(n, BoxTypes.VTX_V20);
                SetData(n, true);
                SA_Arr[n] = 0;
            }
            else
            {
                // With YesNo buttons, a No answer goes to the restore branch at the end of this
                // method.
                dr = MessageBox.Show(Resources.WarningVTX6, @"WARNING:", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            }
            if (dr == DialogResult.Yes)
            {
                DialogResult drNumb = DialogResult.Yes;
                // This counts the boxes from n down to the last one. For example, with _nBoxNum 10
                // and n 2 it gives 8.
                int nBoxRemaining = _nBoxNum - n;
                // The count is reduced only when n is not the first box. With n equal to 0, every
                // box becomes bt whatever the count.
                if ((n > 0) && (nBoxRemaining > 6))   // should remove some box(es)
                {
                    drNumb = MessageBox.Show(Resources.WarningVTX8 + "\nNumber of boxes will be reduced" + Resources.WarningVTX2, @"WARNING:", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning);
                    if (drNumb == DialogResult.Yes)
                    {
                        int nBoxNumOld = _nBoxNum;
                        // The box count is cut so that exactly six boxes remain from n down. For
                        // example, 10 boxes with n 2 leave 8 remaining, so _nBoxNum drops by 2 to
                        // 8, which keeps boxes 2 to 7.
                        _nBoxNum -= nBoxRemaining - 6;
                        // TabInit receives both the old and the new count so it can adjust to the
                        // smaller cluster before the boxes are retyped.
                        TabInit(nBoxNumOld, _nBoxNum);
                    }
                }
                if (drNumb == DialogResult.Yes)
                {
                    // bRecalc is saved and cleared so that per-box changes in the loop do not each
                    // trigger work. It is restored to its saved value rather than true, which
                    // keeps the caller's setting.
                    bool br = bRecalc;
                    bRecalc = false;
                    // The loop runs to the possibly reduced _nBoxNum, so boxes removed above are
                    // not retyped.
                    for (int i = n; i < _nBoxNum; i++)
                    {
                        SetBoxType(i, bt);
                        SetData(i, true);
                        SA_Arr[i] = 0;
                    }
                    bRecalc = br;
                    // One reinitialisation and one calculation run after every box in the range
                    // has its new type.
                    BoxesInit();
                    CalcBoxes();
                }
                else
                {
                    if (drNumb == DialogResult.No)
                    {
                        // Declining the reduction undoes only box n. Its type and the selected
                        // entries in lbBoxA and lbBox return to the value held in dataTMprev.
                        SetBoxType(n, bt0);
                        lbBoxA.SelectedItem = lbBoxA.Items[GetItemNum(dataTMprev[n])];
                        lbBox.SelectedItem = lbBoxA.SelectedItem;
                    }
                }
            }
            else
            {
                if (dr == DialogResult.No)
                {
                    // Declining the first warning restores box n from dataTMprev and reselects
                    // that type in lbBoxA, then copies the selection to lbBox.
                    SetBoxType(n, dataTMprev[n]);
                    lbBoxA.SelectedItem = lbBoxA.Items[GetItemNum(dataTMprev[n])];
                    lbBox.SelectedItem = lbBoxA.SelectedItem;
                }
            }
        }
        /// <summary>
        /// Ask for replacement of one box type with another in the cluster
        /// </summary>
        /// <param name="n">Top box index</param>
        /// <param name="strBoxNew">New box type</param>
        /// <param name="strBoxOld">Old box type</param>
        /// <param name="bt">Box types</param>
        /// <param name="btBoxNew">New box type</param>
        /// <param name="btBoxOld">Old box type</param>
        private void AskBoxReplace(int n, string strBoxNew, string strBoxOld, BoxTypes bt, BoxTypes btBoxNew, BoxTypes btBoxOld)
        {
            // The warning names both types. On Yes, every box in the whole cluster whose type is
            // btBoxNew or btBoxOld becomes bt, not only box n. On No, only box n reverts to its
            // previous type.
            DialogResult dr = MessageBox.Show(strBoxNew + " and " + strBoxOld + Resources.WarningVTX5b +
            "\nAll " + strBoxOld + Resources.WarningVTX4b + strBoxNew + Resources.WarningVTX2, @"WARNING:", MessageBoxButtons.YesNo,
                            MessageBoxIcon.Warning);
            if (dr == DialogResult.Yes)
            {
                bool br = bRecalc;
                bRecalc = false;
                // Per-box recalculation is suppressed for the loop and the saved flag is restored
                // afterwards, as in AskReplaceV20.
                for (int i = 0; i < _nBoxNum; i++)
                {
                    if ((_dataTM[i] == btBoxNew) || (_dataTM[i] == btBoxOld))  // any of top boxes to be applied
                    {
                        // Boxes that already have type bt are skipped, so their data, SA_Arr value
                        // and angle are left unchanged.
                        if (_dataTM[i] != bt)   // not same
                        {
                            SetBoxType(i, bt);
                            SetData(i, true);
                            SA_Arr[i] = 0;
                            // Only boxes below the first one get SetAngle. Box 0 keeps its angle.
                            if (i > 0) SetAngle(i, bt, bt, true);
                        }
                    }
                }
                bRecalc = br;
                BoxesInit();
                CalcBoxes();
            }
            else
            {
                if (dr == DialogResult.No)
                {
                    // A No answer undoes only box n, restoring its type from dataTMprev and
                    // reselecting it in both list boxes.
                    SetBoxType(n, dataTMprev[n]);
                    lbBoxA.SelectedItem = lbBoxA.Items[GetItemNum(dataTMprev[n])];
                    lbBox.SelectedItem = lbBoxA.SelectedItem;
                }
            }
        }

        /// <summary>
        /// The boxes in the cluster are scanned to decide which crossover choices the top and sub
        /// combo boxes offer, and each list is rebuilt only when its item count or first item
        /// differs from what the matching branch wants. On a rebuild, the old index iFrTop0 or
        /// iFrSub0 is kept if it is still in range, and is otherwise reset to 0. The code iFrTop or
        /// iFrSub is then derived from that index. The blocks below are separate ifs, not else-ifs,
        /// so when several families are present, a later block can rebuild a list an earlier block
        /// set.
        /// </summary>
        private void SetCrossFreq()
        {
            int i;
            bool bV25 = false;
            bool bV28 = false;
            bool b4889 = false;
            bool b4888 = false;
            bool b4887 = false;
            bool b4886 = false;
            bool b4880 = false;
            bool b4882 = false;
            bool b4881 = false;
            bool b4883 = false;
            // One flag is set per box family found. Types that match no case set no flag.
            for (i = 0; i < _nBoxNum; i++)
            {
                switch (_dataTM[i])
                {
                    case BoxTypes.VTX_V25_CS:
                    case BoxTypes.VTX_V25_II:
                    case BoxTypes.VTX_V25_II_CS:
                    // The enum's default value is counted in the same group as the V25 types.
                    case default(BoxTypes):
                        bV25 = true;
                        break;
                    case BoxTypes.VTX_S28:
                    case BoxTypes.VTX_G28:
                        bV28 = true;
                        break;
                    case BoxTypes.VT4889:
                    case BoxTypes.VT4889_1:
                    case BoxTypes.VT4889ADP_AN:
                    case BoxTypes.VT4889ADP_CN:
                    case BoxTypes.VT4889ADP_DA:
                        b4889 = true;
                        break;
                    case BoxTypes.VT4888:
                    case BoxTypes.VT4888DP_AN:
                    case BoxTypes.VT4888DP_CN:
                    case BoxTypes.VT4888DP_DA:
                        b4888 = true;
                        break;
                    case BoxTypes.VT4887:
                    case BoxTypes.VT4887A:
                    case BoxTypes.VT4887ADP_AN:
                    case BoxTypes.VT4887ADP_CN:
                    case BoxTypes.VT4887ADP_DA:
                        b4887 = true;
                        break;
                    case BoxTypes.VT4886:
                        b4886 = true;
                        break;
                    case BoxTypes.VT4880:
                    case BoxTypes.VT4880A:
                    case BoxTypes.VT4880ADP_AN:
                    case BoxTypes.VT4880ADP_CN:
                    case BoxTypes.VT4880ADP_DA:
                        b4880 = true;
                        break;
                    case BoxTypes.VT4882:
                    case BoxTypes.VT4882DP_AN:
                    case BoxTypes.VT4882DP_CN:
                    case BoxTypes.VT4882DP_DA:
                        b4882 = true;
                        break;
                    case BoxTypes.VT4881A:
                    case BoxTypes.VT4881ADP_AN:
                    case BoxTypes.VT4881ADP_CN:
                    case BoxTypes.VT4881ADP_DA:
                        b4881 = true;
                        break;
                    case BoxTypes.VT4883:
                        b4883 = true;
                        break;
                }
            }
            // With a V25 or 4889 box present, the top list becomes X, 60, 80.
            if (bV25 | b4889)   // top box has FR port
            {
                if ((cbFreqTop.Items.Count != 3) || ((string)cbFreqTop.Items[0] != @"X"))  // items manipulation reqd
                {
                    cbFreqTop.Items.Clear();
                    cbFreqTop.Items.Add(@"X");
                    cbFreqTop.Items.Add(@"60");
                    cbFreqTop.Items.Add(@"80");
                    // Index 0 (X) gives top code 1, index 1 (60) gives 4, and index 2 (80) gives
                    // 5. For example, a kept iFrTop0 of 1 yields iFrTop 4, and an old index of 3
                    // resets to 0 and yields 1.
                    if (iFrTop0 > 2)
                    {
                        iFrTop0 = 0;
                        iFrTop = 1;
                    }
                    else
                    {
                        if (iFrTop0 == 0) iFrTop = 1;
                        else
                        {
                            if (iFrTop0 == 1) iFrTop = 4;
                            else iFrTop = 5;
                        }
                    }
                }
                // The sub list is set here only when a top box of this group is also present.
                if (bV28 | b4880 | b4882 | b4881)   // sub box has FR port
                {
                    if ((cbFreqSub.Items.Count != 3) || ((string)cbFreqSub.Items[0] != @"X"))  // items manipulation reqd
                    {
                        cbFreqSub.Items.Clear();
                        cbFreqSub.Items.Add(@"X");
                        cbFreqSub.Items.Add(@"60");
                        cbFreqSub.Items.Add(@"80");
                        // For the sub list, X maps to code 5, 60 to 4 and 80 to 5. An old index
                        // past 2 resets to 0 and gives 5.
                        if (iFrSub0 > 2)
                        {
                            iFrSub0 = 0;
                            iFrSub = 5;
                        }
                        else
                        {
                            if (iFrSub0 == 0) iFrSub = 5;
                            else
                            {
                                if (iFrSub0 == 1) iFrSub = 4;
                                else iFrSub = 5;
                            }
                        }
                    }
                }
            }
            // This block runs after the V25 and 4889 one, so when both are present it can replace
            // the lists that block built.
            if (b4888)     // V4888 in the cluster
            {
                // When both 4882 and 4880 boxes are present, the top and sub lists each shrink to
                // the two items X and 60.
                if (b4882 & b4880)
                {
                    if ((cbFreqTop.Items.Count != 2) || ((string)cbFreqTop.Items[0] != @"X"))  // items manipulation reqd
                    {
                        cbFreqTop.Items.Clear();
                        cbFreqTop.Items.Add(@"X");
                        cbFreqTop.Items.Add(@"60");
                        // A kept index of 0 gives top code 1 and a kept index of 1 gives 4. An old
                        // index of 2 or more resets to 0.
                        if (iFrTop0 > 1)
                        {
                            iFrTop0 = 0;
                            iFrTop = 1;
                        }
                        else iFrTop = iFrTop0 == 0 ? 1 : 4;
                    }
                    if ((cbFreqSub.Items.Count != 2) || ((string)cbFreqSub.Items[0] != @"X"))  // items manipulation reqd
                    {
                        cbFreqSub.Items.Clear();
                        cbFreqSub.Items.Add(@"X");
                        cbFreqSub.Items.Add(@"60");
                        // The bound here is 1, so an old index of 2 is reset while the list
                        // holds only two items.
                        if (iFrSub0 > 1)
                        {
                            iFrSub0 = 0;
                            iFrSub = 5;
                        }
                        else iFrSub = iFrSub0 == 0 ? 5 : 4;
                    }
                }
                else
                {
                    // With a 4888 plus one of 4882, 4880 or 4881, both lists get X, 60, 80, using
                    // the same index-to-code mapping as the first block.
                    if (b4882 | b4880 | b4881)     // V4888 one of the bottom boxes
                    {
                        if ((cbFreqTop.Items.Count != 3) || ((string)cbFreqTop.Items[0] != @"X"))  // items manipulation reqd
                        {
                            cbFreqTop.Items.Clear();
                            cbFreqTop.Items.Add(@"X");
                            cbFreqTop.Items.Add(@"60");
                            cbFreqTop.Items.Add(@"80");
                            if (iFrTop0 > 2)
                            {
                                iFrTop0 = 0;
                                iFrTop = 1;
                            }
                            else
                            {
                                if (iFrTop0 == 0) iFrTop = 1;
                                else
                                {
                                    if (iFrTop0 == 1) iFrTop = 4;
                                    else iFrTop = 5;
                                }
                            }
                        }
                        if ((cbFreqSub.Items.Count != 3) || ((string)cbFreqSub.Items[0] != "X"))  // items manipulation reqd
                        {
                            cbFreqSub.Items.Clear();
                            cbFreqSub.Items.Add(@"X");
                            cbFreqSub.Items.Add(@"60");
                            cbFreqSub.Items.Add(@"80");
                            if (iFrSub0 > 2)
                            {
                                iFrSub0 = 0;
                                iFrSub = 5;
                            }
                            else
                            {
                                if (iFrSub0 == 0) iFrSub = 5;
                                else
                                {
                                    if (iFrSub0 == 1) iFrSub = 4;
                                    else iFrSub = 5;
                                }
                            }
                        }
                    }
                    else
                    {
                        // With no 4880, 4881 or 4882 present, only the top list is rebuilt. The
                        // sub list keeps its current items and index.
                        if ((cbFreqTop.Items.Count != 3) || ((string)cbFreqTop.Items[0] != @"X"))  // items manipulation reqd
                        {
                            cbFreqTop.Items.Clear();
                            cbFreqTop.Items.Add(@"X");
                            cbFreqTop.Items.Add(@"60");
                            cbFreqTop.Items.Add(@"80");
                            if (iFrTop0 > 2)
                            {
                                iFrTop0 = 0;
                                iFrTop = 1;
                            }
                            else
                            {
                                if (iFrTop0 == 0) iFrTop = 1;
                                else
                                {
                                    if (iFrTop0 == 1) iFrTop = 4;
                                    else iFrTop = 5;
                                }
                            }
                        }
                    }
                }
            }
            // The 4887 block runs after the 4888 block, so it decides the lists when both families
            // are present.
            if (b4887)
            {
                if (b4881)
                {
                    if (b4882 | b4880)
                    {
                        // With 4881 plus 4882 or 4880, each list holds only 80. This check tests
                        // the count alone, and on a rebuild the index is forced to 0 with code 6.
                        if (cbFreqTop.Items.Count != 1)
                        {
                            cbFreqTop.Items.Clear();
                            cbFreqTop.Items.Add(@"80");
                            iFrTop0 = 0;
                            iFrTop = 6;
                        }
                        if (cbFreqSub.Items.Count != 1)
                        {
                            cbFreqSub.Items.Clear();
                            cbFreqSub.Items.Add(@"80");
                            iFrSub0 = 0;
                            iFrSub = 6;
                        }
                    }
                    else
                    {
                        // The list 60, 80, 100 maps index 0, 1 and 2 to codes 4, 5 and 6. An old
                        // index past 2 resets to 0 and gives 4.
                        if ((cbFreqTop.Items.Count != 3) || ((string)cbFreqTop.Items[0] != @"60"))  // items manipulation reqd
                        {
                            cbFreqTop.Items.Clear();
                            cbFreqTop.Items.Add(@"60");
                            cbFreqTop.Items.Add(@"80");
                            cbFreqTop.Items.Add(@"100");
                            if (iFrTop0 > 2)
                            {
                                iFrTop0 = 0;
                                iFrTop = 4;
                            }
                            else
                            {
                                if (iFrTop0 == 0) iFrTop = 4;
                                else
                                {
                                    if (iFrTop0 == 1) iFrTop = 5;
                                    else iFrTop = 6;
                                }
                            }
                        }
                        if ((cbFreqSub.Items.Count != 3) || ((string)cbFreqSub.Items[0] != @"60"))  // items manipulation reqd
                        {
                            cbFreqSub.Items.Clear();
                            cbFreqSub.Items.Add(@"60");
                            cbFreqSub.Items.Add(@"80");
                            cbFreqSub.Items.Add(@"100");
                            if (iFrSub0 > 2)
                            {
                                iFrSub0 = 0;
                                iFrSub = 4;
                            }
                            else
                            {
                                if (iFrSub0 == 0) iFrSub = 4;
                                else
                                {
                                    if (iFrSub0 == 1) iFrSub = 5;
                                    else iFrSub = 6;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Without a 4881, a 4882 or 4880 present limits both lists to 60 and 80, where
                    // index 0 gives 4 and index 1 gives 5.
                    if (b4882 | b4880)   // V4887 top, 4882 and 4880 bot
                    {
                        if ((cbFreqTop.Items.Count != 2) || ((string)cbFreqTop.Items[0] != @"60"))  // items manipulation reqd
                        {
                            cbFreqTop.Items.Clear();
                            cbFreqTop.Items.Add(@"60");
                            cbFreqTop.Items.Add(@"80");
                            if (iFrTop0 > 1)
                            {
                                iFrTop0 = 0;
                                iFrTop = 4;
                            }
                            else iFrTop = iFrTop0 == 0 ? 4 : 5;
                        }
                        if ((cbFreqSub.Items.Count != 2) || ((string)cbFreqSub.Items[0] != @"60"))  // items manipulation reqd
                        {
                            cbFreqSub.Items.Clear();
                            cbFreqSub.Items.Add(@"60");
                            cbFreqSub.Items.Add(@"80");
                            if (iFrSub0 > 1)
                            {
                                iFrSub0 = 0;
                                iFrSub = 4;
                            }
                            else iFrSub = iFrSub0 == 0 ? 4 : 5;
                        }
                    }
                    else   // V4887 on top, other boxes on the bottom
                    {
                        // Only the top list is set here. A kept index 0 gives code 4, while an old
                        // index past 2 resets to 0 with code 1.
                        if ((cbFreqTop.Items.Count != 3) || ((string)cbFreqTop.Items[0] != @"60"))  // items manipulation reqd
                        {
                            cbFreqTop.Items.Clear();
                            cbFreqTop.Items.Add(@"60");
                            cbFreqTop.Items.Add(@"80");
                            cbFreqTop.Items.Add(@"100");
                            if (iFrTop0 > 2)
                            {
                                iFrTop0 = 0;
                                iFrTop = 1;
                            }
                            else
                            {
                                if (iFrTop0 == 0) iFrTop = 4;
                                else
                                {
                                    if (iFrTop0 == 1) iFrTop = 5;
                                    else iFrTop = 6;
                                }
                            }
                        }
                    }
                }
            }
            // The 4886 block applies only when neither a 4889 nor a 4888 box is present.
            if (b4886 && !(b4889 | b4888))
            {
                if (b4883)     // V4883 in the cluster
                {
                    // With a 4883 and one of 4880, 4881 or 4882, both lists become X and 60,
                    // mapped as in the 4888 two-item case.
                    if (b4880 | b4881 | b4882)    // 4880, 4881 or 4882 bottom
                    {
                        if ((cbFreqTop.Items.Count != 2) || ((string)cbFreqTop.Items[0] != @"X"))  // items manipulation reqd
                        {
                            cbFreqTop.Items.Clear();
                            cbFreqTop.Items.Add(@"X");
                            cbFreqTop.Items.Add(@"60");
                            if (iFrTop0 > 1)
                            {
                                iFrTop0 = 0;
                                iFrTop = 1;
                            }
                            else iFrTop = iFrTop0 == 0 ? 1 : 4;
                        }
                        if ((cbFreqSub.Items.Count != 2) || ((string)cbFreqSub.Items[0] != @"X"))  // items manipulation reqd
                        {
                            cbFreqSub.Items.Clear();
                            cbFreqSub.Items.Add(@"X");
                            cbFreqSub.Items.Add(@"60");
                            if (iFrSub0 > 1)
                            {
                                iFrSub0 = 0;
                                iFrSub = 5;
                            }
                            else iFrSub = iFrSub0 == 0 ? 5 : 4;
                        }
                    }
                    else
                    {
                        // This test checks only the count, so any four-item list already present
                        // is kept as it is.
                        if (cbFreqTop.Items.Count != 4)
                        {
                            cbFreqTop.Items.Clear();
                            cbFreqTop.Items.Add(@"80");
                            cbFreqTop.Items.Add(@"120");
                            cbFreqTop.Items.Add(@"160");
                            cbFreqTop.Items.Add(@"300");
                            // The list 80, 120, 160, 300 maps index 0 to 3 onto codes 5, 7, 8 and
                            // 11. An old index past 3 resets to 0 and gives 5.
                            if (iFrTop0 > 3)
                            {
                                iFrTop0 = 0;
                                iFrTop = 5;
                            }
                            else
                            {
                                if (iFrTop0 == 0) iFrTop = 5;
                                else
                                {
                                    if (iFrTop0 == 1) iFrTop = 7;
                                    else
                                    {
                                        if (iFrTop0 == 2) iFrTop = 8;
                                        else iFrTop = 11;
                                    }
                                }
                            }
                        }
                        if (cbFreqSub.Items.Count != 4)
                        {
                            cbFreqSub.Items.Clear();
                            cbFreqSub.Items.Add(@"80");
                            cbFreqSub.Items.Add(@"120");
                            cbFreqSub.Items.Add(@"160");
                            cbFreqSub.Items.Add(@"300");
                            if (iFrSub0 > 3)
                            {
                                iFrSub0 = 0;
                                iFrSub = 5;
                            }
                            else
                            {
                                if (iFrSub0 == 0) iFrSub = 5;
                                else
                                {
                                    if (iFrSub0 == 1) iFrSub = 7;
                                    else
                                    {
                                        if (iFrSub0 == 2) iFrSub = 8;
                                        else iFrSub = 11;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // With a 4880 or 4882 and no 4883, both lists hold only 80, with the index
                    // forced to 0 and code 6.
                    if (b4880 | b4882)
                    {
                        if (cbFreqTop.Items.Count != 1)
                        {
                            cbFreqTop.Items.Clear();
                            cbFreqTop.Items.Add(@"80");
                            iFrTop0 = 0;
                            iFrTop = 6;
                        }
                        if (cbFreqSub.Items.Count != 1)
                        {
                            cbFreqSub.Items.Clear();
                            cbFreqSub.Items.Add(@"80");
                            iFrSub0 = 0;
                            iFrSub = 6;
                        }
                    }
                    else
                    {
                        // Otherwise only the top list gets five items, starting with FR. Index 0
                        // (FR) gives 4, then 5, 7, 8 and 11. An old index past 4 resets to 0 with
                        // code 5.
                        if (cbFreqTop.Items.Count != 5)
                        {
                            cbFreqTop.Items.Clear();
                            cbFreqTop.Items.Add(@"FR");
                            cbFreqTop.Items.Add(@"80");
                            cbFreqTop.Items.Add(@"120");
                            cbFreqTop.Items.Add(@"160");
                            cbFreqTop.Items.Add(@"300");
                            if (iFrTop0 > 4)
                            {
                                iFrTop0 = 0;
                                iFrTop = 5;
                            }
                            else
                            {
                                if (iFrTop0 == 0) iFrTop = 4;
                                else
                                {
                                    if (iFrTop0 == 1) iFrTop = 5;
                                    else
                                    {
                                        if (iFrTop0 == 2) iFrTop = 7;
                                        else
                                        {
                                            if (iFrTop0 == 3) iFrTop = 8;
                                            else iFrTop = 11;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // This block uses the bTop flag set by CheckSubs. Without a top box, only the sub list
            // is chosen. The three tests are independent, so if several match, the later one wins:
            // 4883 over 4881 over the FR-port group.
            if (!bTop)    // no top box in the cluster
            {
                if (b4880 | b4882 | bV28)          // bottom has FR port
                {
                    if ((cbFreqSub.Items.Count != 3) || ((string)cbFreqSub.Items[0] != @"X"))  // items manipulation reqd
                    {
                        cbFreqSub.Items.Clear();
                        cbFreqSub.Items.Add(@"X");
                        cbFreqSub.Items.Add(@"60");
                        cbFreqSub.Items.Add(@"80");
                        if (iFrSub0 > 2)
                        {
                            iFrSub0 = 0;
                            iFrSub = 5;
                        }
                        else
                        {
                            if (iFrSub0 == 0) iFrSub = 5;
                            else
                            {
                                if (iFrSub0 == 1) iFrSub = 4;
                                else iFrSub = 5;
                            }
                        }
                    }
                }
                // The list 60, 80, 100 maps index 0, 1 and 2 to 4, 5 and 6. An old index past 2
                // resets to 0 and gives 4.
                if (b4881)
                {
                    if ((cbFreqSub.Items.Count != 3) || ((string)cbFreqSub.Items[0] != "60"))  // items manipulation reqd
                    {
                        cbFreqSub.Items.Clear();
                        cbFreqSub.Items.Add(@"60");
                        cbFreqSub.Items.Add(@"80");
                        cbFreqSub.Items.Add(@"100");
                        if (iFrSub0 > 2)
                        {
                            iFrSub0 = 0;
                            iFrSub = 4;
                        }
                        else
                        {
                            if (iFrSub0 == 0) iFrSub = 4;
                            else
                            {
                                if (iFrSub0 == 1) iFrSub = 5;
                                else iFrSub = 6;
                            }
                        }
                    }
                }
                // This test checks only the count. The four-item list maps to 5, 7, 8 and 11, as
                // in the 4886 block.
                if (b4883)           // 4883 on the bottom
                {
                    if (cbFreqSub.Items.Count != 4)
                    {
                        cbFreqSub.Items.Clear();
                        cbFreqSub.Items.Add(@"80");
                        cbFreqSub.Items.Add(@"120");
                        cbFreqSub.Items.Add(@"160");
                        cbFreqSub.Items.Add(@"300");
                        if (iFrSub0 > 3)
                        {
                            iFrSub0 = 0;
                            iFrSub = 5;
                        }
                        else
                        {
                            if (iFrSub0 == 0) iFrSub = 5;
                            else
                            {
                                if (iFrSub0 == 1) iFrSub = 7;
                                else
                                {
                                    if (iFrSub0 == 2) iFrSub = 8;
                                    else iFrSub = 11;
                                }
                            }
                        }
                    }
                }
            }
            // iFrSub0 and iFrTop0 must be valid indices of the current lists here. The branches
            // above reset them to 0 whenever they rebuild a list and the old index falls past its
            // end.
            cbFreqSub.SelectedIndex = iFrSub0;
            cbFreqTop.SelectedIndex = iFrTop0;
            // The mode strings are the selected list texts, which are the strings added above.
            _topMode = (string)cbFreqTop.SelectedItem;
            _subMode = (string)cbFreqSub.SelectedItem;
        }
        /// <summary>
        /// The selected crossover label is turned into the numeric codes iFrTop and iFrSub. When a
        /// top box exists, only the top combo is read, and otherwise only the sub combo. For most
        /// labels both codes are equal. For example, 120 sets both to 7.
        /// </summary>
        private void CheckCrossFreq()
        {
            string s;
            if (bTop) s = (string)cbFreqTop.SelectedItem;
            else s = (string)cbFreqSub.SelectedItem;
            // A label that matches no case, including a null selection, leaves both codes
            // unchanged.
            switch (s)
            {
                case @"60":
                case "5W 60":
                    iFrTop = 4;
                    iFrSub = 4;
                    break;
                case @"80":
                case "4W 80":
                    iFrTop = 5;
                    iFrSub = 5;
                    break;
                case @"120":
                    iFrTop = 7;
                    iFrSub = 7;
                    break;
                case @"100":
                    iFrTop = 6;
                    iFrSub = 6;
                    break;
                case @"160":
                    iFrTop = 8;
                    iFrSub = 8;
                    break;
                case @"200":
                    iFrTop = 9;
                    iFrSub = 9;
                    break;
                case @"300":
                    iFrTop = 11;
                    iFrSub = 11;
                    break;
                // The X labels split the codes: top 1 and sub 5. This matches what SetCrossFreq
                // derives for index 0 of an X list.
                case "X":
                case "3WX":
                case "5W X":
                    iFrTop = 1;
                    iFrSub = 5;
                    break;
                case "FR":
                    iFrTop = 4;
                    iFrSub = 4;
                    break;
                // These labels and those below up to DF set the sub code to 0 and choose only a
                // top code.
                case "2W":
                case "ST":
                    iFrTop = 4;
                    iFrSub = 0;
                    break;
                case "2WX":
                    // The top code for 2WX depends on the first box. A VT4887 there gives 5, and
                    // any other type gives 3.
                    iFrTop = _dataTM[0] == BoxTypes.VT4887 ? 5 : 3;
                    iFrSub = 0;
                    break;
                case "LT":
                    iFrTop = 5;
                    iFrSub = 0;
                    break;
                case "DF":
                    iFrTop = 9;
                    iFrSub = 0;
                    break;
                // The three two-number labels use their second number only when the first box is a
                // VT4883 (7, 8 or 11). For any other first box they give code 4.
                case "60 120":
                    if (_dataTM[0] == BoxTypes.VT4883)
                    {
                        iFrTop = 7;
                        iFrSub = 7;
                    }
                    else
                    {
                        iFrTop = 4;
                        iFrSub = 4;
                    }
                    break;
                case "60 160":
                    if (_dataTM[0] == BoxTypes.VT4883)
                    {
                        iFrTop = 8;
                        iFrSub = 8;
                    }
                    else
                    {
                        iFrTop = 4;
                        iFrSub = 4;
                    }
                    break;
                case "60 300":
                    if (_dataTM[0] == BoxTypes.VT4883)
                    {
                        iFrTop = 11;
                        iFrSub = 11;
                    }
                    else
                    {
                        iFrTop = 4;
                        iFrSub = 4;
                    }
                    break;
            }
        }
        /// <summary>
        /// Box ind's type and combo selections are copied to every other box in the first group of
        /// colGroups that contains it. Group entries are box numbers starting at 1. Nothing happens
        /// when there are no groups or when box ind belongs to none.
        /// </summary>
        void CheckGroups(int ind)
        {
            if (colGroups.Count == 0) return;
            int i;
            int iGroup = -1;
            for (i = 0; i < colGroups.Count; i++)
            {
                for (int j = 0; j < colGroups[i].Count; j++)
                {
                    // Entries are numbered from 1, so box index ind matches the entry ind + 1.
                    if (ind != colGroups[i][j] - 1) continue;
                    iGroup = i;
                    break;
                }
                // The search stops at the first group found, so a box listed in two groups only
                // updates the first.
                if (iGroup != -1) break;
            }
            if (iGroup == -1) return;
            for (i = 0; i < colGroups[iGroup].Count; i++)
            {
                int k = colGroups[iGroup][i] - 1;
                if (k == ind) continue;
                // dataTMprev is also set, so a later restore from dataTMprev on a group member
                // returns to this copied type rather than the older one.
                _dataTM[k] = _dataTM[ind]; 
                dataTMprev[k] = _dataTM[k];
                // Both combo arrays get box ind's index, which keeps each member's two combos in
                // step with the source box.
                cbBoxArr[k].SelectedIndex = cbBoxArr[ind].SelectedIndex;
                cbBoxArrA[k].SelectedIndex = cbBoxArrA[ind].SelectedIndex;
            }
        }
        /// <summary>
        /// The cluster's slots are scanned to set bTop, bSub and bSubFR. The crossover, link,
        /// frequency-list and radio-button controls are then enabled to suit. An empty cluster
        /// leaves both flags false and takes the top-only branch below.
        /// </summary>
        void CheckSubs()
        {
            int i;
            // The flags are cleared first so that a type removed since the last call no longer
            // counts.
            bSub = false;
            bTop = false;
            bSubFR = false;
            for (i = 0; i < _nBoxNum; i++)
            {
                // Empty slots count as neither a top box nor a sub box.
                if (_dataTM[i] == BoxTypes.None) continue;
                if (IsTopBox(_dataTM[i]))
                {
                    bTop = true;
                }
                else
                {
                    bSub = true;
                    // Only these four sub types set bSubFR, which is used below when the cluster
                    // type is not GSoE.
                    if (_dataTM[i] == BoxTypes.VT4883 || _dataTM[i] == BoxTypes.VTX_S28 || _dataTM[i] == BoxTypes.VTX_S25 || _dataTM[i] == BoxTypes.VTX_G28)
                        bSubFR = true;
                }
            }
            if (bSub && bTop)
            {
                cbFreqSub.Enabled = true;
                vsbFreqSub.Enabled = true;
                // With the link checked, the top combo copies the sub selection and both top
                // controls are disabled.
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

                // The link checkbox is enabled only when LAC_OpensBy equals StrLAC. Otherwise its
                // enabled state is left as it was.
                if (LAC_OpensBy == StrLAC)
                {
                    cbLink.Enabled = true;
                }

                // Both combos are set from the stored indices, and the mode strings are updated
                // from the new selections.
                cbFreqSub.SelectedIndex = iFrSub0;
                cbFreqTop.SelectedIndex = iFrTop0;
                _topMode = (string)cbFreqTop.SelectedItem;
                _subMode = (string)cbFreqSub.SelectedItem;
            }
            else
            {
                cbLink.Enabled = false;
                if (bSub)
                {
                    cbFreqTop.Enabled = false;
                    vsbFreqTop.Enabled = false;
                    cbFreqSub.Enabled = true;
                    vsbFreqSub.Enabled = true;
                    // More than 16 items means the extended list is present. Any selection past
                    // index 15 is moved to 6 before the items are removed, so no combo is left
                    // pointing at a deleted entry.
                    if (cbFreq1.Items.Count > 16)
                    {
                        if (cbFreq1.SelectedIndex > 15) cbFreq1.SelectedIndex = 6;
                        if (cbFreq2.SelectedIndex > 15) cbFreq2.SelectedIndex = 6;
                        if (cbFreq3.SelectedIndex > 15) cbFreq3.SelectedIndex = 6;
                        if (cbFreq4.SelectedIndex > 15) cbFreq4.SelectedIndex = 6;
                        // The loop removes from index 26 down to 16, so each RemoveAt uses an
                        // index that is still valid. It needs 27 items, the count the block below
                        // produces.
                        for (int j = 26; j >= 16; j--)
                        {
                            cbFreq1.Items.RemoveAt(j);
                            cbFreq2.Items.RemoveAt(j);
                            cbFreq3.Items.RemoveAt(j);
                            cbFreq4.Items.RemoveAt(j);
                        }
                    }
                }
                else
                {
                    // This branch covers a top-only cluster and an empty one.
                    cbFreqSub.Enabled = false;
                    vsbFreqSub.Enabled = false;
                    cbFreqTop.Enabled = true;
                    vsbFreqTop.Enabled = true;
                }
            }
            // When a top box exists and a list is back at its base 16 items, the 11 values from
            // _frequency[16] to _frequency[26] are appended to each list, making 27.
            if (bTop && (cbFreq1.Items.Count == 16))
            {
                for (i = 16; i < 27; i++)
                {
                    // _frequency must hold at least 27 entries for this loop.
                    string snewItem = _frequency[i].ToString();
                    cbFreq1.Items.Add(snewItem);
                    cbFreq2.Items.Add(snewItem);
                    cbFreq3.Items.Add(snewItem);
                    cbFreq4.Items.Add(snewItem);
                }
            }
            // When polarity is fixed, the polarity option is disabled, and if it was checked, the
            // check moves to rbAtt so that an enabled option stays selected.
            if (bPM_IsPolarityFixed)
            {
                rbPolar.Enabled = false;
                if (rbPolar.Checked) rbAtt.Checked = true;
            }
            else
            {
                // For GSoE clusters any sub box enables polarity. For other cluster types only a
                // sub with bSubFR does.
                rbPolar.Enabled = _clusterType == ClusterType.GSoE ? bSub : bSubFR;
                if (rbPolar.Checked && !rbPolar.Enabled) rbAtt.Checked = true;
            }
            // The FR option follows the same rules as polarity, using the orientation-fixed flag
            // instead.
            if (bPM_IsOrientationFixed)
            {
                rbFR.Enabled = false;
                if (rbFR.Checked)
                {
                    rbAtt.Checked = true;
                }
            }
            else
            {
                rbFR.Enabled = _clusterType == ClusterType.GSoE ? bSub : bSubFR;
                if (rbFR.Checked && !rbFR.Enabled) rbAtt.Checked = true;
            }
        }

        /// <summary>
        /// The scroll value is turned into the drawing scale and a grid step, auto zoom is turned
        /// off and the text panel is repainted.
        /// </summary>
        private void vsbScaleA_Scroll(object sender, ScrollEventArgs e)
        {
            // Events that do not change the value are ignored. Value is written below, so a repeat
            // event with the same NewValue returns here.
            if (vsbScaleA.Value == e.NewValue) return;
            // A larger scroll value gives a smaller scale. For example, NewValue 42 gives _ysc 30
            // and _xsc 26.25. The base copies _xsc0 and _ysc0 keep the same values.
            _ysc = 72.0f - e.NewValue;
            _xsc = 0.875f * _ysc;
            _xsc0 = _xsc;
            _ysc0 = _ysc;
            vsbScaleA.Value = e.NewValue;
            // The step is the first of 1 to 6, or 8, for which _ysc divided by the step drops
            // below 10. For example, _ysc 30 gives 30, 15, 10, then 7.5 at step 4. When _ysc is 80
            // or more, the loop ends with step 8.
            for (int i = 1; i < 8; i++)
            {
                _step = i == 7 ? 8 : i;
                if (_ysc / _step < 10.0f) break;
            }
            // A manual scale change turns off auto zoom before the panel is repainted with the new
            // scale.
            bAutoZoom = false;
            panelTextA.Refresh();
        }
    }
}
