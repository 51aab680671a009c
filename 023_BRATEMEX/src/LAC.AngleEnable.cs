/*
 * Keeps the per-box input controls and the VT4889 box variants consistent in this form.
 * CheckEnableAngle reads the type of box n in _dataTM, its neighbours' types, the adapter in
 * nAdapter, the cluster type and the box orientations. From these it enables or disables four
 * parallel controls (tbSA_Arr, tbSA_ArrA, vsbSA_Arr, vsbSA_ArrA) for box n and box n+1, and zeroes
 * SA_Arr and SA_deg where a value is locked. CheckTorbevelMode stops VT4889 and VT4889_M4 boxes
 * from being mixed: after the user agrees it converts every box of the other variant, and
 * otherwise it restores box n's previous type.
 */
using System.Windows.Forms;

namespace BRATEMEX
{
    public partial class LAC : System.Windows.Forms.Form, System.IDisposable
    {
        /// <summary>
        /// When true, CheckTorbevelMode returns at once, so no mixing check or prompt happens while
        /// this flag is set.
        /// </summary>
        private bool _bSetDataloc;


        /// <summary>
        /// Scroll bars indexed by box, parallel to tbSA_Arr; every enable or disable in
        /// CheckEnableAngle sets this array together with its text box.
        /// </summary>
        private System.Windows.Forms.VScrollBar[] vsbSA_Arr;


        /// <summary>
        /// Scroll bars indexed by box, parallel to tbSA_ArrA; they are enabled and disabled
        /// together with the tbSA_ArrA text boxes.
        /// </summary>
        private System.Windows.Forms.VScrollBar[] vsbSA_ArrA;

        /// <summary>
        /// Box type list whose selection CheckTorbevelMode resets to the previous type when the
        /// user declines a conversion.
        /// </summary>
        private ListBox lbBoxA;

        /// <summary>
        /// Second box type list; it is given the same selected item as lbBoxA so both lists show
        /// the restored type.
        /// </summary>
        private ListBox lbBox;

        /// <summary>
        /// Adapter frame per box index. VT4800_UA and VT4800_CA can enable a box's controls, and
        /// VT4800_DA disables them. The array reference is readonly, but its elements can still
        /// change.
        /// </summary>
        private readonly AdapterFrame[] nAdapter;








        /// <summary>
        /// Sets the enabled state of the controls for box n and, when n is not the last box, for
        /// box n+1. The branch is chosen by _dataTM[n]. Each box-type branch returns after handling
        /// box n+1, so only one branch's rules apply per call. Indexes n-1 and n+1 are read only
        /// when they fall within 0.._nBoxNum-1.
        /// </summary>
        private void CheckEnableAngle(int n)
        {
            // A box with no type leaves every control as it was.
            if (_dataTM[n] == BoxTypes.None)
                return;

            int next = n + 1;
            // This is an ordinal range test, so it relies on the BoxTypes members from VT4880 to
            // VT4830 being declared with values in that order.
            if ((_dataTM[n] >= BoxTypes.VT4880 && _dataTM[n] <= BoxTypes.VT4830))
            {
                if (n > 0)
                {
                    // Box n stays adjustable when the box above is in the VT4886..VT4883_PRO
                    // range, or when box n has a UA or CA adapter.
                    if (_dataTM[n - 1] >= BoxTypes.VT4886 && _dataTM[n - 1] <= BoxTypes.VT4883_PRO)
                    {
                        tbSA_Arr[n].Enabled = true;
                        tbSA_ArrA[n].Enabled = true;
                        vsbSA_Arr[n].Enabled = true;
                        vsbSA_ArrA[n].Enabled = true;
                    }
                    else if (nAdapter[n] == AdapterFrame.VT4800_UA || nAdapter[n] == AdapterFrame.VT4800_CA)
                    {
                        tbSA_Arr[n].Enabled = true;
                        tbSA_ArrA[n].Enabled = true;
                        vsbSA_Arr[n].Enabled = true;
                        vsbSA_ArrA[n].Enabled = true;
                    }
                    else
                    {
                        tbSA_Arr[n].Enabled = false;
                        vsbSA_Arr[n].Enabled = false;
                        // With a DA adapter the stored value is kept; otherwise it is reset to
                        // zero. Either way, the controls for box n are locked.
                        if (nAdapter[n] != AdapterFrame.VT4800_DA)
                        {
                            SA_Arr[n] = 0;
                            SA_deg[n] = 0f;
                        }
                        // The secondary text box is made to show the same text as the primary one
                        // before both are locked.
                        tbSA_ArrA[n].Text = tbSA_Arr[n].Text;
                        tbSA_ArrA[n].Enabled = false;
                        vsbSA_ArrA[n].Enabled = false;
                    }
                }
                if (n < _nBoxNum - 1)
                {
                    // Two adjacent boxes in the VT4880..VT4830 range lock the lower box at zero
                    // and end the call.
                    if (_dataTM[next] >= BoxTypes.VT4880 && _dataTM[next] <= BoxTypes.VT4830)
                    {
                        tbSA_Arr[next].Enabled = false;
                        vsbSA_Arr[next].Enabled = false;
                        SA_Arr[next] = 0;
                        SA_deg[next] = 0f;
                        tbSA_ArrA[next].Text = tbSA_Arr[next].Text;
                        tbSA_ArrA[next].Enabled = false;
                        vsbSA_ArrA[next].Enabled = false;
                        return;
                    }
                    // A DA adapter on the next box locks its controls but keeps its stored value.
                    if (nAdapter[next] == AdapterFrame.VT4800_DA)
                    {
                        tbSA_Arr[next].Enabled = false;
                        vsbSA_Arr[next].Enabled = false;
                        tbSA_ArrA[next].Enabled = false;
                        vsbSA_ArrA[next].Enabled = false;
                        return;
                    }
                    tbSA_Arr[next].Enabled = true;
                    vsbSA_Arr[next].Enabled = true;
                    tbSA_ArrA[next].Enabled = true;
                    vsbSA_ArrA[next].Enabled = true;
                    return;
                }
            }
            else if (_dataTM[n] == BoxTypes.VT4886)
            {
                // A VT4886 in any position below the first is always adjustable.
                if (n > 0)
                {
                    tbSA_Arr[n].Enabled = true;
                    tbSA_ArrA[n].Enabled = true;
                    vsbSA_Arr[n].Enabled = true;
                    vsbSA_ArrA[n].Enabled = true;
                }
                // The next box is enabled only in a GroundStack cluster. In any other cluster
                // type, the next box's controls are not changed here.
                if (n < _nBoxNum - 1 && _clusterType == ClusterType.GroundStack)
                {
                    tbSA_Arr[next].Enabled = true;
                    tbSA_ArrA[next].Enabled = true;
                    vsbSA_Arr[next].Enabled = true;
                    vsbSA_ArrA[next].Enabled = true;
                    return;
                }
            }
            else if (_dataTM[n] == BoxTypes.VT4883)
            {
                if (n > 0)
                {
                    // Two VT4883 boxes in a row lock the lower one. Its value is left as it was;
                    // only the secondary text is copied from the primary. Example: with _nBoxNum 4
                    // and boxes 1 and 2 both VT4883, calling with n 2 locks box 2. If box 3 is a
                    // VT4886, box 3 is then enabled.
                    if (_dataTM[n - 1] == BoxTypes.VT4883)
                    {
                        tbSA_Arr[n].Enabled = false;
                        vsbSA_Arr[n].Enabled = false;
                        tbSA_ArrA[n].Text = tbSA_Arr[n].Text;
                        tbSA_ArrA[n].Enabled = false;
                        vsbSA_ArrA[n].Enabled = false;
                    }
                    else
                    {
                        tbSA_Arr[n].Enabled = true;
                        tbSA_ArrA[n].Enabled = true;
                        vsbSA_Arr[n].Enabled = true;
                        vsbSA_ArrA[n].Enabled = true;
                    }
                }
                if (n < _nBoxNum - 1)
                {
                    if (_dataTM[next] == BoxTypes.VT4883)
                    {
                        tbSA_Arr[next].Enabled = false;
                        vsbSA_Arr[next].Enabled = false;
                        tbSA_ArrA[next].Text = tbSA_Arr[next].Text;
                        tbSA_ArrA[next].Enabled = false;
                        vsbSA_ArrA[next].Enabled = false;
                        return;
                    }
                    tbSA_Arr[next].Enabled = true;
                    vsbSA_Arr[next].Enabled = true;
                    tbSA_ArrA[next].Enabled = true;
                    vsbSA_ArrA[next].Enabled = true;
                    return;
                }
            }
            else if (_dataTM[n] == BoxTypes.VTX_G28)
            {
                if (n > 0)
                {
                    // Same rule as for VT4883: a VTX_G28 directly below another VTX_G28 is locked,
                    // and any other box above leaves it adjustable.
                    if (_dataTM[n - 1] == BoxTypes.VTX_G28)
                    {
                        tbSA_Arr[n].Enabled = false;
                        vsbSA_Arr[n].Enabled = false;
                        tbSA_ArrA[n].Text = tbSA_Arr[n].Text;
                        tbSA_ArrA[n].Enabled = false;
                        vsbSA_ArrA[n].Enabled = false;
                    }
                    else
                    {
                        tbSA_Arr[n].Enabled = true;
                        tbSA_ArrA[n].Enabled = true;
                        vsbSA_Arr[n].Enabled = true;
                        vsbSA_ArrA[n].Enabled = true;
                    }
                }
                if (n < _nBoxNum - 1)
                {
                    if (_dataTM[next] == BoxTypes.VTX_G28)
                    {
                        tbSA_Arr[next].Enabled = false;
                        vsbSA_Arr[next].Enabled = false;
                        tbSA_ArrA[next].Text = tbSA_Arr[next].Text;
                        tbSA_ArrA[next].Enabled = false;
                        vsbSA_ArrA[next].Enabled = false;
                        return;
                    }
                    tbSA_Arr[next].Enabled = true;
                    vsbSA_Arr[next].Enabled = true;
                    tbSA_ArrA[next].Enabled = true;
                    vsbSA_ArrA[next].Enabled = true;
                    return;
                }
            }
            else if (_dataTM[n] == BoxTypes.VTX_S25)
            {
                if (n > 0)
                {
                    // A VTX_S25 is locked at zero under another VTX_S25, or under a VTX_V20 in a
                    // Flown cluster. Unlike the other same-type cases, its text and values are
                    // reset to "0" and 0.
                    if (_dataTM[n - 1] == BoxTypes.VTX_S25 || (_dataTM[n - 1] == BoxTypes.VTX_V20 && _clusterType == ClusterType.Flown))
                    {
                        tbSA_Arr[n].Text = "0";
                        tbSA_ArrA[n].Text = "0";
                        SA_Arr[n] = 0;
                        SA_deg[n] = 0f;
                        tbSA_Arr[n].Enabled = false;
                        vsbSA_Arr[n].Enabled = false;
                        tbSA_ArrA[n].Text = tbSA_Arr[n].Text;
                        tbSA_ArrA[n].Enabled = false;
                        vsbSA_ArrA[n].Enabled = false;
                    }
                    else
                    {
                        tbSA_Arr[n].Enabled = true;
                        tbSA_ArrA[n].Enabled = true;
                        vsbSA_Arr[n].Enabled = true;
                        vsbSA_ArrA[n].Enabled = true;
                    }
                }
                if (n < _nBoxNum - 1)
                {
                    // The next box is locked when it is also a VTX_S25, but its value is not
                    // zeroed here. The zeroing happens when this method runs for that box itself.
                    if (_dataTM[next] == BoxTypes.VTX_S25)
                    {
                        tbSA_Arr[next].Enabled = false;
                        vsbSA_Arr[next].Enabled = false;
                        tbSA_ArrA[next].Text = tbSA_Arr[next].Text;
                        tbSA_ArrA[next].Enabled = false;
                        vsbSA_ArrA[next].Enabled = false;
                        return;
                    }
                    tbSA_Arr[next].Enabled = true;
                    vsbSA_Arr[next].Enabled = true;
                    tbSA_ArrA[next].Enabled = true;
                    vsbSA_ArrA[next].Enabled = true;
                    return;
                }
            }
            else
            {
                // The controls are enabled unless this is box 0 of a GroundStack with No_Frame
                // bottom rigging. In that case they are left in their current state rather than
                // disabled.
                if (_clusterType != ClusterType.GroundStack || RiggingBot != Rigging.No_Frame || n != 0)
                {
                    tbSA_Arr[n].Enabled = true;
                    tbSA_ArrA[n].Enabled = true;
                    vsbSA_Arr[n].Enabled = true;
                    vsbSA_ArrA[n].Enabled = true;
                }
                // A change of orientation between box n-1 and box n locks box n at zero. Only
                // SA_Arr is reset here; SA_deg is not touched.
                if (n > 0 && _bdat.bOrientation[n] != _bdat.bOrientation[n - 1])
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
                    // Orientation has priority over the adapter for the next box. A mismatch locks
                    // it at zero, and only when orientations match does a DA adapter lock it
                    // without zeroing.
                    if (_bdat.bOrientation[n] != _bdat.bOrientation[next])
                    {
                        tbSA_Arr[next].Enabled = false;
                        tbSA_ArrA[next].Enabled = false;
                        vsbSA_Arr[next].Enabled = false;
                        vsbSA_ArrA[next].Enabled = false;
                        tbSA_Arr[next].Text = "0";
                        tbSA_ArrA[next].Text = "0";
                        SA_Arr[next] = 0;
                    }
                    else if (nAdapter[next] == AdapterFrame.VT4800_DA)
                    {
                        tbSA_Arr[next].Enabled = false;
                        tbSA_ArrA[next].Enabled = false;
                        vsbSA_Arr[next].Enabled = false;
                        vsbSA_ArrA[next].Enabled = false;
                    }
                    else
                    {
                        tbSA_Arr[next].Enabled = true;
                        tbSA_ArrA[next].Enabled = true;
                        vsbSA_Arr[next].Enabled = true;
                        vsbSA_ArrA[next].Enabled = true;
                    }
                }
                // This runs last so that a DA adapter on box n overrides any enabling done above
                // in this branch.
                if (nAdapter[n] == AdapterFrame.VT4800_DA)
                {
                    tbSA_Arr[n].Enabled = false;
                    tbSA_ArrA[n].Enabled = false;
                    vsbSA_Arr[n].Enabled = false;
                    vsbSA_ArrA[n].Enabled = false;
                }
            }
        }

        /// <summary>
        /// Handles box n being set to type bt. It only acts when n is the first box of that
        /// variant, because any other box already of type bt causes an early return. If bt is
        /// VT4889 or VT4889_M4 and another box holds the other variant, it asks whether to convert.
        /// Any other bt does nothing.
        /// </summary>
        private 
        void CheckTorbevelMode(int n, BoxTypes bt)
        {
            // With no boxes there is nothing to compare.
            if (_nBoxNum == 0)
                return;
            if (_bSetDataloc)
                return;

            int i;
            bool flag = false;
            if (bt == BoxTypes.VT4889_M4)
            {
                for (i = 0; i < _nBoxNum; i++)
                {
                    // Another VT4889_M4 already exists, so the layout already uses this variant
                    // and no prompt is needed.
                    if (n != i && _dataTM[i] == BoxTypes.VT4889_M4)
                        return;
                }
                for (i = 0; i < _nBoxNum; i++)
                {
                    if (n != i && _dataTM[i] == BoxTypes.VT4889)
                    {
                        flag = true;
                        break;
                    }
                }
                if (flag)
                {
                    if (MessageBox.Show("VT4889-M4 cannot be used with VT4889 boxes. All VT4889 boxes will be changed to VT4889-M4.\nDo you want to continue?", "", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.Yes)
                    {
                        // Error display and recalculation stay off while boxes are retyped one by
                        // one. BoxesInit and CalcBoxes then run once after all conversions, when
                        // both flags are back on.
                        _bShowError = false;
                        bRecalc = false;
                        for (i = 0; i < _nBoxNum; i++)
                        {
                            if (_dataTM[i] == BoxTypes.VT4889)
                            {
                                // Each VT4889 found is retyped to bt and its data reloaded with
                                // SetData.
                                SetBoxType(i, bt, false);
                                SetData(i, true);
                            }
                        }
                        _bShowError = true;
                        bRecalc = true;
                        BoxesInit();
                        CalcBoxes();
                        return;
                    }
                    // The user declined, so box n returns to its type in dataTMprev. The list
                    // selection is moved to the index GetItemNum gives for that type.
                    SetBoxType(n, dataTMprev[n], false);
                    lbBoxA.SelectedItem = lbBoxA.Items[GetItemNum(dataTMprev[n])];
                    lbBox.SelectedItem = lbBoxA.SelectedItem;
                }
                return;
            }
            // The mirror case: box n becomes VT4889 while VT4889_M4 boxes exist, and those boxes
            // are converted after confirmation.
            if (bt == BoxTypes.VT4889)
            {
                for (i = 0; i < _nBoxNum; i++)
                {
                    if (n != i && _dataTM[i] == BoxTypes.VT4889)
                        return;
                }
                for (i = 0; i < _nBoxNum; i++)
                {
                    if (n != i && _dataTM[i] == BoxTypes.VT4889_M4)
                    {
                        flag = true;
                        break;
                    }
                }
                if (flag)
                {
                    if (MessageBox.Show("VT4889 cannot be used with VT4889-M4 boxes. All VT4889-M4 boxes will be changed to VT4889.\nDo you want to continue?", "", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.Yes)
                    {
                        _bShowError = false;
                        bRecalc = false;
                        for (i = 0; i < _nBoxNum; i++)
                        {
                            if (_dataTM[i] == BoxTypes.VT4889_M4)
                            {
                                // Each VT4889_M4 box is retyped to VT4889 and reloaded with
                                // SetData, with recalculation still off.
                                SetBoxType(i, bt, false);
                                SetData(i, true);
                            }
                        }
                        _bShowError = true;
                        bRecalc = true;
                        BoxesInit();
                        CalcBoxes();
                        return;
                    }
                    // On No, box n is restored exactly as in the VT4889_M4 branch, and both lists
                    // show the previous type.
                    SetBoxType(n, dataTMprev[n], false);
                    lbBoxA.SelectedItem = lbBoxA.Items[GetItemNum(dataTMprev[n])];
                    lbBox.SelectedItem = lbBoxA.SelectedItem;
                }
            }
        }
    }
}
