namespace BRATEMEX
{
    using System;
    using System.Windows.Forms;

    using EQGraphControl2;
    public partial class LAC
    {
    #region public events

    public event EventHandler DataCopy;

    public event EventHandler NumBoxReset;
    public event EventHandler TypeBoxReset;
    /// <summary>
    /// Raised after the array splay angle is changed from the scrollbar or the one-degree buttons.
    /// </summary>
    public event EventHandler ArrayAngleReset;
    public event EventHandler BoxAngleReset;
    public event EventHandler BoxAttnReset;
    public event EventHandler BoxDelReset;
    public event EventHandler MasterDelReset;
    public event EventHandler BoxPolarityReset;
    public event EventHandler BoxOrientationReset;
    public event EventHandler ArrayErrorReset;
    public event EventHandler CrossOverReset;
    public event EventHandler AllFiltersReset;
    public event EventHandler FiltersReset;
    public event EventHandler GroupsReset;

    public event EventHandler FlownSet;
    public event EventHandler GroundSet;

    public event EventHandler DSPModeReset;
    public event EventHandler CloseIPC;
    public event EventHandler LACbtnOK;
    public event EventHandler LACbtnCancel;

    public event EventHandler LACInitComplete;
    #endregion

    #region methods


    /// <summary>
    /// Checks whether the boxes in group n already share gain, delay, filters and EQ, taking the
    /// group's first member as the reference. Entries in colGroups are 1-based box numbers. If they
    /// differ, the differing settings are reset to defaults on every member, after asking the user
    /// when bMessages is set.
    /// </summary>
    private void CheckGroup(int n, bool bMessages)
    {
        int n1, nEQ1;

        int cnt = colGroups[n].Count;
        // A group of one box has nothing to compare or reset.
        if (cnt < 2)
        {
            return;
        }

        int max1 = colGroups[n][0] - 1;
        float att1 = _bdat.Att[max1];
        float del1 = _bdat.Del[max1];
        filter[] flt = new filter[FilterCount];

        bool bA = false, bD = false, bF = false, bEQ = false;
        for (nEQ1 = 0; nEQ1 < FilterCount; nEQ1++)
        {
            flt[nEQ1] = Flts[max1, nEQ1];
        }
        // EqDlg.NAttFr is overwritten with the reference box's 27 band attenuations and used as
        // scratch for the comparison below.
        for (n1 = 0; n1 < 27; n1++)
        {
            EqDlg.NAttFr[n1] = nEqAttFr[max1, n1];
        }
        if (bEQgroup)
        {
            for (n1 = 0; n1 < 8; n1++)
            {
                EqDlg.SlGroup[n1].bGroup = _nEqSlGroup[max1, n1].bGroup;
                for (nEQ1 = 0; nEQ1 < 27; nEQ1++)
                {
                    EqDlg.SlGroup[n1].bSlNum[nEQ1] = _nEqSlGroup[max1, n1].bSlNum[nEQ1];
                }
            }
        }
        for (int member = 1; member < cnt; member++)
        {
            int J = colGroups[n][member] - 1;
            if (att1 != _bdat.Att[J])
            {
                bA = true;
            }
            if (del1 != _bdat.Del[J])
            {
                bD = true;
            }
            for (nEQ1 = 0; nEQ1 < FilterCount; nEQ1++)
            {
                if (!flt[nEQ1].Equals(Flts[J, nEQ1]))
                {
                    bF = true;
                }
            }
            // A different enable-all state counts as a filter difference, so filters are
            // reinitialised.
            if (bEnableAllBtn[J] != bEnableAllBtn[max1])
            {
                bF = true;
            }
            for (n1 = 0; n1 < 27; n1++)
            {
                if (EqDlg.NAttFr[n1] != nEqAttFr[J, n1])
                {
                    bEQ = true;
                }
            }
            if (bEQgroup)
            {
                // Once any EQ difference is found the slider-group comparison is skipped; the
                // inner break only leaves the band loop, so bEQ is tested again to leave the outer
                // loop.
                if (!bEQ)
                {
                    for (n1 = 0; n1 < 8; n1++)
                    {
                        if (EqDlg.SlGroup[n1].bGroup != _nEqSlGroup[J, n1].bGroup)
                        {
                            bEQ = true;
                            break;
                        }
                        for (nEQ1 = 0; nEQ1 < 27; nEQ1++)
                        {
                            if (EqDlg.SlGroup[n1].bSlNum[nEQ1] != _nEqSlGroup[J, n1].bSlNum[nEQ1])
                            {
                                bEQ = true;
                                break;
                            }
                        }
                        if (bEQ)
                        {
                            break;
                        }
                    }
                }
            }
        }
        // With messages on and no differences, bOK stays false and nothing is reset.
        bool bOK = false;

        if (bMessages)
        {
            if (bA | bD | bF | bEQ)
            {
                if (MessageBox.Show("Creating of group will override Gain, Delay, or EQ settings for boxes. Do you wish to continue?", "WARNING", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    bOK = true;
                }
                else
                {
                    // Declining removes the group itself, so colGroups[n] no longer refers to this
                    // group once this returns.
                    colGroups.RemoveAt(n);
                }
            }
        }
        else
        {
            bOK = true;

        }
        if (!bOK)
        {
            return;
        }
        // Members are reset to defaults, not copied from the reference box; only the categories
        // found to differ are cleared.
        for (int n2 = 0; n2 < cnt; n2++)
        {
            int nn = colGroups[n][n2] - 1;
            if (bA)
            {
                _bdat.Att[nn] = 0;
            }
            if (bD)
            {
                _bdat.Del[nn] = 0;
            }
            _tbBoxAttEdArr[nn].Text = 0 + string.Empty;
            if (bF)
            {
                FiltersInitInd(nn);
            }

            if (bEQ)
            {
                for (n1 = 0; n1 < 27; n1++)
                {
                    nEqAttFr[nn, n1] = 0;
                    GainEQ[nn, n1] = 0;
                }
                if (bEQgroup)
                {
                    for (n1 = 0; n1 < 8; n1++)
                    {
                        _nEqSlGroup[nn, n1].bGroup = false;
                        for (nEQ1 = 0; nEQ1 < 27; nEQ1++)
                        {
                            _nEqSlGroup[nn, n1].bSlNum[nEQ1] = false;
                        }
                    }
                }
            }
        }
        // The EQ graph is refreshed from the first member's filters only when filters were reset
        // and the graph window still exists.
        if (bF && _eqgraph != null && !_eqgraph.IsDisposed)
        {
            int jj = colGroups[n][0] - 1;
            for (nEQ1 = 0; nEQ1 < FilterCount; nEQ1++)
            {
                _eqgraph.updateControls(nEQ1, Flts[jj, nEQ1]);
            }
        }
    }

    /// <summary>
    /// Maps a V20 splay index 0..12 onto another index table chosen by the top box type. Under a
    /// V25 CS top, 13 indices collapse to 0..3 (6 gives 2); otherwise they spread over 0..12 (6
    /// gives 9). Out-of-range input gives 0.
    /// </summary>
    private int GetAngV20(int ang2)
    {
        if(_dataTM[0] == BoxTypes.VTX_V25_CS || _dataTM[0] == BoxTypes.VTX_V25_II_CS)
        {

            switch (ang2)
            {
                case 0:
                case 1:
                    return 0;
                case 2:
                case 3:
                case 4:
                case 5:
                    return 1;
                case 6:
                case 7:
                case 8:
                case 9:
                    return 2;
                case 10:
                case 11:
                case 12:
                    return 3;
                default:
                    return 0;

            }
        }
        else
        {
            switch (ang2)
            {
                case 0:
                    return 0;
                case 1:
                    return 3;
                case 2:
                    return 5;
                case 3:
                    return 7;

                case 4:
                    return 8;
                case 5:
                case 6:
                    return 9;
                case 7:
                case 8:
                    return 10;
                case 9:
                case 10:
                case 11:
                    return 11;
                case 12:
                    return 12;
                default:
                    return 0;

            }
        }
    }
    /// <summary>
    /// Returns the largest splay index allowed between box n and the box above it. n must be at
    /// least 1 because box n-1 is read.
    /// </summary>
    private int GetMaxAngle(int n)
    {
        int n0;


        BoxTypes bt = _dataTM[n];
        BoxTypes btPrev = _dataTM[n - 1];

        switch (bt)
        {
            case BoxTypes.VT4881A:
            case BoxTypes.VT4881ADP_AN:
            case BoxTypes.VT4881ADP_CN:
            case BoxTypes.VT4881ADP_DA:
                n0 = 5;
                break;
            case BoxTypes.VT4886:

                // can be sloped 15 deg over the M3 and head sloped at 5 deg 
                n0 = btPrev == BoxTypes.VT4883 ? 8 : 15;
                break;
            case BoxTypes.VT4883:
                n0 = 8;
                break;
            case BoxTypes.VTX_V20:
                n0 = 12;
                // A V20 below an S25 or a V25 CS has a much smaller limit than the 12 it has
                // elsewhere.
                if (btPrev == BoxTypes.VTX_S25)
                {
                    n0 = 1;
                }
                else if (btPrev == BoxTypes.VTX_V25_CS || btPrev == BoxTypes.VTX_V25_II_CS)
                {
                    n0 = 3;
                }

                break;
            // Other box types are limited by the box above them: 5 under a VT4881 variant,
            // otherwise 10.
            default:
                if (btPrev == BoxTypes.VT4881A || btPrev == BoxTypes.VT4881ADP_AN || btPrev == BoxTypes.VT4881ADP_CN || btPrev == BoxTypes.VT4881ADP_DA)
                {
                    n0 = 5;
                }
                else
                {
                    n0 = 10;
                }
                break;
        }


        // certain adapter frames override the sloping limits of the boxes.
        if (nAdapter[n] == AdapterFrame.VT4800_UA)
        {


            // Flown arrays take the size of this box; ground stacks take the size of the box
            // above. Sizes other than 2 or 3 keep the limit set by box type.
            if (_clusterType == ClusterType.Flown)
            {
                if (nBoxSize[n] == 2)
                {
                    n0 = 5;
                }
                else if (nBoxSize[n] == 3)
                {
                    n0 = 7;
                }


            }
            else
            {
                if (nBoxSize[n - 1] == 2)
                {
                    n0 = 5;
                }
                else if (nBoxSize[n - 1] == 3)
                {
                    n0 = 7;
                }
            }
        }
        else if (nAdapter[n] == AdapterFrame.VT4800_CA)
        {
            if (bt == BoxTypes.VT4881A || bt == BoxTypes.VT4881ADP_AN || bt == BoxTypes.VT4881ADP_CN || bt == BoxTypes.VT4881ADP_DA)
            {
                n0 = 5;
            }
            else
            {
                n0 = 7;
            }
        }
        else if (nAdapter[n] == AdapterFrame.VT4886_DF89 || nAdapter[n] == AdapterFrame.VT4886_DF88)
        {
            n0 = 12;
        }
        else if (nAdapter[n] == AdapterFrame.V20_DF)
        {
            n0 = 3;
        }

        return n0;
    }

    /// <summary>
    /// Converts an integer splay index into a relative angle in degrees for the given box and the
    /// box above it. Any pairing not listed returns the index unchanged as degrees.
    /// </summary>
    private float GetRAng(int ang, BoxTypes bt, BoxTypes btPrev)
    {
        float angrel = ang;

        if (ang == 8)
        {
            //4883 or 4886 on a 4883
            if (bt == BoxTypes.VT4886 && btPrev == BoxTypes.VT4883)
            {
                angrel = 7.5f;
            }
            else if (bt == BoxTypes.VT4883 && btPrev == BoxTypes.VT4886)
            {
                angrel = 7.5f;
            }
        }
        else if (ang == 12)
        {
            if (bt == BoxTypes.VT4886 && (btPrev == BoxTypes.VT4889 || btPrev == BoxTypes.VT4889_1 || btPrev == BoxTypes.VT4889ADP_AN || btPrev == BoxTypes.VT4889ADP_CN || btPrev == BoxTypes.VT4889ADP_DA || btPrev == BoxTypes.VT4888 || btPrev == BoxTypes.VT4888DP_AN || btPrev == BoxTypes.VT4888DP_CN || btPrev == BoxTypes.VT4888DP_DA))
            {
                angrel = 12.5f;
            }
        }
        else if (ang == 13)
        {
            if (bt == BoxTypes.VT4886 && btPrev == BoxTypes.VT4886)
            {
                angrel = 13.5f;
            }
        }
        else if (ang == 14)
        {
            if (bt == BoxTypes.VT4886 && btPrev == BoxTypes.VT4886)
            {
                angrel = 15f;
            }
        }

        if (bt == BoxTypes.VTX_V20)
        {
            if (btPrev == BoxTypes.VTX_S25)
            {
                // Under an S25 only indices 0 and 1 are remapped; larger indices stay as raw
                // degrees.
                if (ang == 0)
                {
                    angrel = 0;
                }
                else if (ang == 1)
                {
                    // case of V20 interleaved beneath S25
                    angrel = 4.5f;
                }
            }
            else if (btPrev == BoxTypes.VTX_V25_II || btPrev == BoxTypes.VTX_V25_CS || btPrev == BoxTypes.VTX_V25_II_CS)
            {

                // V25 vs V20
                if (ang == 0)
                {
                    angrel = 0;
                }
                else if (ang == 1)
                {
                    angrel = 3.5f;
                }
                else if (ang == 2)
                {
                    angrel = 7.5f;
                }
                else if (ang == 3)
                {
                    angrel = 11f;
                }
            }
            else
            {
                // For V20 on other boxes, index 0 stays 0 and 1..12 map to uneven fractional
                // steps, e.g. 10 gives 7.5 degrees.
                switch (ang)
                {
                    case 1:
                        angrel = 0.5f; break;
                    case 2:
                        angrel = 0.75f; break;
                    case 3:
                        angrel = 1; break;
                    case 4:
                        angrel = 1.5f; break;
                    case 5:
                        angrel = 2; break;
                    case 6:
                        angrel = 2.5f; break;
                    case 7:
                        angrel = 3; break;
                    case 8:
                        angrel = 4; break;
                    case 9:
                        angrel = 5; break;
                    case 10:
                        angrel = 7.5f; break;
                    case 11:
                        angrel = 10; break;
                    case 12:
                        angrel = 12.5f; break;
                }
                if (RiggingBot == Rigging.No_Frame)
                {

                    // SA_Arr must have an entry for every index reaching here, because it selects
                    // the tension offset added to the table angle.
                    angrel += V20tens[SA_Arr[ang]];
                }
                else if (RiggingBot == Rigging.VTX_V20_PB || RiggingBot == Rigging.VTX_V20_PB_EB)
                {
                    // components need to kick back....
                    angrel += V20comp[SA_Arr[ang]];
                }
            }
        }
        else if (bt == BoxTypes.VTX_V25_CS || bt == BoxTypes.VTX_V25_II_CS)
        {
            // Indices above 10 and index 0 keep their raw value in degrees.
            switch (ang)
            {
                case 1:
                    angrel = 0.5f; break;
                case 2:
                    angrel = 0.75f; break;
                case 3:

                    angrel = 1; break;
                case 4:

                    angrel = 2; break;
                case 5:

                    angrel = 3; break;
                case 6:

                    angrel = 4; break;
                case 7:

                    angrel = 5; break;
                case 8:

                    angrel = 7; break;
                case 9:

                    angrel = 9; break;
                case 10:

                    angrel = 10; break;
            }
        }

        return angrel;
    }

    /// <summary>
    /// Picks the band nearest to the marker position Xmark on the log-frequency axis and stores its
    /// frequency in _fmark and its index in Nmark.
    /// </summary>
    private void GetMarkFreq()
    {
        _fmark = -1;
        int i;
        // log10(500) is the axis position of the 10000 Hz end when Fmin is 20, the two end values
        // set below; anything past it is the last band.
        float p = (float)(CoefX * Math.Log10(500));
        if (Xmark > p)
        {
            _fmark = 10000;
            Nmark = 26;
            return;
        }
        if (Xmark <= 0)
        {
            _fmark = 20;
            Nmark = 0;
            return;
        }

        // X2 holds the position of the previous band, so the marker snaps to whichever of the two
        // bracketing bands is nearer.
        float X2 = 0;

        for (i = 0; i < 27; i++)
        {

            p = (float)(CoefX * Math.Log10((double)(_frequency[i] / Fmin)));
            if (p > Xmark)
            {
                if (p - Xmark < Xmark - X2)
                {
                    _fmark = _frequency[i];
                    Nmark = i;
                    break;
                }

                _fmark = _frequency[i - 1];
                Nmark = i - 1;
                break;
            }

            X2 = p;
        }

        // Default to 1kHz if no value found
        if (_fmark == -1)
        {
            // Used when Xmark lies between the last band and the 10000 Hz end without passing any
            // band position.
            _fmark = 1000;
            Nmark = 16;
        }
    }


    /// <summary>
    /// Whole values print without decimals, e.g. 5 gives "5"; fractional ones use the Form01
    /// format.
    /// </summary>
    private string NumberToPrec1Text(float val)
    {
        // get rid of post decimal places
        if ((int)val != val)
        {
            return val.ToString(Form01);
        }
        else
        {

            return val + string.Empty;
        }
    }


    private void sbSA1_Scroll(object sender, ScrollEventArgs e)
    {
        // Hide the interior Nbox window if it is Open
        if (lbBox.Visible)
        {
            lbBox.Enabled = false;
            lbBox.Visible = false;

            if (cntMenu.Visible)
            {
                cntMenu.Enabled = false;
                cntMenu.Visible = false;
            }

            ((HScrollBar)sender).Focus();
        }

        // The end-of-scroll notification carries no new position, and an unchanged value has
        // nothing to recompute.
        if (e.Type == ScrollEventType.EndScroll)
        {
            return;
        }
        if (e.OldValue == e.NewValue)
        {
            return;
        }
        DataChanged();

        if (_clusterType == ClusterType.GroundStack)
        {

            // RiggingBot values 5-9, 11-15 and 16-20 form three rigging families; each has one
            // frame with its own symmetric limit, and the rest use GSFrAngMin and GSFrAngMax.
            if ((int)RiggingBot >= 5 && (int)RiggingBot <= 9)
            {

                if (RiggingBot == Rigging.VTX_V25_AF)
                {
                    // At the maximum, the first step inward snaps to its whole-degree part, so
                    // later steps stay on whole degrees; a step further outward does nothing.
                    if (Math.Abs(GSFrAngMax - GSFrAng) < .05f)
                    {
                        if (GSFrAng > 0 && e.OldValue < e.NewValue) //only go to the max if we are coming from less
                        {
                            GSFrAng = (int)GSFrAngMax;
                        }
                    }
                    else if (Math.Abs(GSFrAngMin - GSFrAng) < .05f)
                    {
                        if (GSFrAng < 0 && e.OldValue > e.NewValue)
                        {
                            GSFrAng = (int)GSFrAngMin;
                        }
                    }
                    else
                    {
                        // The frame angle moves opposite to the scrollbar: raising the value by 2
                        // lowers GSFrAng by 2.
                        GSFrAng += e.OldValue - e.NewValue;
                    }

                    // check limits:
                    if (GSFrAng > 0)
                    {
                        if (GSFrAng > _data.GSAngMaxV25)
                        {
                            GSFrAng = _data.GSAngMaxV25;

                        }
                        // this is a fix that bring us back into bounds if we aren't in the middle of an arrow click limit case.
                        if (e.OldValue == 0 && GSFrAng > _data.GSAngMaxV25)
                        {
                            GSFrAng = _data.GSAngMaxV25;
                        }
                    }
                    else
                    {
                        if (GSFrAng < -_data.GSAngMaxV25)
                        {
                            GSFrAng = -_data.GSAngMaxV25;
                        }

                        // this is a fix that bring us back into bounds if we aren't in the middle of an arrow click limit case.
                        if (e.OldValue == sbSA1.Maximum && GSFrAng < -_data.GSAngMaxV25)
                        {
                            GSFrAng = -_data.GSAngMaxV25;
                        }
                    }
                }
                else
                {

                    if (Math.Abs(GSFrAng - GSFrAngMax) < .05f)
                    {
                        if (e.OldValue < e.NewValue) //only go to the max if we are coming from less
                        {
                            // A whole-degree maximum steps normally; a fractional one such as 7.5
                            // snaps to 7 on the first inward step.
                            if ((int)GSFrAngMax == GSFrAngMax)
                            {
                                GSFrAng += (e.OldValue - e.NewValue);
                            }
                            else
                            {
                                GSFrAng = (int)GSFrAngMax;
                            }
                        }
                    }
                    else if (Math.Abs(GSFrAng - GSFrAngMin) < .05f)
                    {
                        if (e.OldValue > e.NewValue)
                        {
                            if ((int)GSFrAngMin == GSFrAngMin)
                            {
                                GSFrAng += (e.OldValue - e.NewValue);
                            }
                            else
                            {
                                // Truncates toward zero, so a minimum of -7.5 becomes -7, the
                                // whole-degree value just inside the limit.
                                GSFrAng = -(int)(-GSFrAngMin);
                            }
                        }
                    }
                    else
                    {
                        GSFrAng += (e.OldValue - e.NewValue);
                    }


                    // check limits:
                    if (GSFrAng > 0)
                    {
                        if (GSFrAng > GSFrAngMax)
                        {
                            GSFrAng = GSFrAngMax;
                        }
                    }
                    else
                    {
                        if (GSFrAng < GSFrAngMin)
                        {
                            GSFrAng = GSFrAngMin;
                        }
                    }
                }
            }
            else if ((int)RiggingBot >= 11 && (int)RiggingBot <= 15)
            {
                if (RiggingBot == Rigging.VTX_V20_AF)
                {
                    if (Math.Abs(GSFrAngMax - GSFrAng) < .05f)
                    {
                        if (GSFrAng > 0 && e.OldValue < e.NewValue) //only go to the max if we are coming from less
                        {
                            GSFrAng = (int)GSFrAngMax;
                        }
                    }
                    else if (Math.Abs(GSFrAngMin - GSFrAng) < .05f)
                    {
                        if (GSFrAng < 0 && e.OldValue > e.NewValue)
                        {
                            GSFrAng = (int)GSFrAngMin;
                        }
                    }
                    else
                    {
                        GSFrAng += e.OldValue - e.NewValue;
                    }

                    // check limits:
                    if (GSFrAng > 0)
                    {
                        if (GSFrAng > _data.GSAngMaxV20)
                        {
                            GSFrAng = _data.GSAngMaxV20;

                        }
                        // this is a fix that bring us back into bounds if we aren't in the middle of an arrow click limit case.
                        if (e.OldValue == 0 && GSFrAng > _data.GSAngMaxV20)
                        {
                            GSFrAng = _data.GSAngMaxV20;
                        }
                    }
                    else
                    {
                        if (GSFrAng < -_data.GSAngMaxV20)
                        {
                            GSFrAng = -_data.GSAngMaxV20;
                        }

                        // this is a fix that bring us back into bounds if we aren't in the middle of an arrow click limit case.
                        if (e.OldValue == sbSA1.Maximum && GSFrAng < -_data.GSAngMaxV20)
                        {
                            GSFrAng = -_data.GSAngMaxV20;
                        }
                    }
                }
                else
                {

                    if (Math.Abs(GSFrAng - GSFrAngMax) < .05f)
                    {
                        if (e.OldValue < e.NewValue) //only go to the max if we are coming from less
                        {
                            if ((int)GSFrAngMax == GSFrAngMax)
                            {
                                GSFrAng += e.OldValue - e.NewValue;
                            }
                            else
                            {
                                GSFrAng = (int)GSFrAngMax;
                            }
                        }
                    }
                    else if (Math.Abs(GSFrAng - GSFrAngMin) < .05f)
                    {
                        if (e.OldValue > e.NewValue)
                        {
                            if ((int)GSFrAngMin == GSFrAngMin)
                            {
                                GSFrAng += e.OldValue - e.NewValue;
                            }
                            else
                            {
                                GSFrAng = -(int)(-GSFrAngMin);
                            }
                        }
                    }
                    else
                    {
                        GSFrAng += e.OldValue - e.NewValue;
                    }


                    // check limits:
                    if (GSFrAng > 0)
                    {
                        if (GSFrAng > GSFrAngMax)
                        {
                            GSFrAng = GSFrAngMax;
                        }
                    }
                    else
                    {
                        if (GSFrAng < GSFrAngMin)
                        {
                            GSFrAng = GSFrAngMin;
                        }
                    }
                }
            }

            else if ((int)RiggingBot >= 16 && (int)RiggingBot <= 20)
            {
                if (RiggingBot == Rigging.VTX_V20_FT)
                {
                    if (Math.Abs(GSFrAngMax - GSFrAng) < .05f)
                    {
                        if (GSFrAng > 0 && e.OldValue < e.NewValue) //only go to the max if we are coming from less
                        {
                            GSFrAng = (int)GSFrAngMax;
                        }
                    }
                    else if (Math.Abs(GSFrAngMin - GSFrAng) < .05f)
                    {
                        if (GSFrAng < 0 && e.OldValue > e.NewValue)
                        {
                            GSFrAng = (int)GSFrAngMin;
                        }
                    }
                    else
                    {
                        GSFrAng += e.OldValue - e.NewValue;
                    }

                    // check limits:
                    if (GSFrAng > 0)
                    {
                        if (GSFrAng > _data.GSAngMaxV20_FT)
                        {
                            GSFrAng = _data.GSAngMaxV20_FT;

                        }
                        // this is a fix that bring us back into bounds if we aren't in the middle of an arrow click limit case.
                        if (e.OldValue == 0 && GSFrAng > _data.GSAngMaxV20_FT)
                        {
                            GSFrAng = _data.GSAngMaxV20_FT;
                        }
                    }
                    else
                    {
                        if (GSFrAng < -_data.GSAngMaxV20_FT)
                        {
                            GSFrAng = -_data.GSAngMaxV20_FT;
                        }

                        // this is a fix that bring us back into bounds if we aren't in the middle of an arrow click limit case.
                        if (e.OldValue == sbSA1.Maximum && GSFrAng < -_data.GSAngMaxV20_FT)
                        {
                            GSFrAng = -_data.GSAngMaxV20_FT;
                        }
                    }
                }
                else
                {

                    if (Math.Abs(GSFrAng - GSFrAngMax) < .05f)
                    {
                        if (e.OldValue < e.NewValue) //only go to the max if we are coming from less
                        {
                            if ((int)GSFrAngMax == GSFrAngMax)
                            {
                                GSFrAng += e.OldValue - e.NewValue;
                            }
                            else
                            {
                                GSFrAng = (int)GSFrAngMax;
                            }
                        }
                    }
                    else if (Math.Abs(GSFrAng - GSFrAngMin) < .05f)
                    {
                        if (e.OldValue > e.NewValue)
                        {
                            if ((int)GSFrAngMin == GSFrAngMin)
                            {
                                GSFrAng += e.OldValue - e.NewValue;
                            }
                            else
                            {
                                GSFrAng = -(int)(-GSFrAngMin);
                            }
                        }
                    }
                    else
                    {
                        GSFrAng += e.OldValue - e.NewValue;
                    }


                    // check limits:
                    if (GSFrAng > 0)
                    {
                        if (GSFrAng > GSFrAngMax)
                        {
                            GSFrAng = GSFrAngMax;
                        }
                    }
                    else
                    {
                        if (GSFrAng < GSFrAngMin)
                        {
                            GSFrAng = GSFrAngMin;
                        }
                    }
                }
            }

            CalcSA1();


        }
        else
        {
            // Outside ground stacks the scrollbar covers -90..+90 degrees in half-degree steps:
            // value 200 gives 10 degrees, 0 gives -90, 360 gives +90.
            SA1 = e.NewValue / 2f - 90;
        }

        tbSA1.Text = SA1.ToString(Form01);
        tbSA1A.Text = tbSA1.Text;
        tbSA1.Refresh();
        // Keeps the control in step with the value already used to compute SA1.
        sbSA1.Value = e.NewValue;
        BoxesInit();

        //Need to do it twice for Ground Stacks so the box angles are computed correctly.
        if (_clusterType == ClusterType.GroundStack)
        {
            if ((int)RiggingBot < 5)
            {
                CalcSA1();
                BoxesInit();

            }
        }

        if (lblBoxAngles[0] != null)
        {
            lblBoxAngles[0].Text = tbSA1.Text;
        }
        if (tableLayoutPanBoxes.Visible)
        {
            tableLayoutPanBoxes.Refresh();
        }

        Recalculate();

        panelTopFrame.Refresh();
        panelTextA.Refresh();

        // ArrayAngleReset is suppressed while a project is being opened and when the dialog was
        // not opened by StrPM.
        if (LAC_OpensBy == StrPM)
        {
            if (!_bOpenProj)
            {
                if (ArrayAngleReset != null)
                {
                    ArrayAngleReset(this, new EventArgs());
                }
            }
        }
    }
    private void btn1degUp_Click(object sender, EventArgs e)
    {
        // Clicks are ignored while the background worker is being cancelled.
        if (bgWorker.CancellationPending)
        {
            return;
        }

        /* Ground Stacks */
        if (_clusterType == ClusterType.GroundStack)
        {
            int m = sbSA1.Maximum;

            if ((int)RiggingBot >= 5)
            {
                // For these riggings "up" lowers the frame angle by 0.1 degree and never goes
                // below GSFrAngMin.
                if (GSFrAng > GSFrAngMin)
                    GSFrAng -= .1f;

                if (GSFrAng < GSFrAngMin)
                    GSFrAng = GSFrAngMin;

            
                // Add the limit
                sbSA1.Value = (int)(GSMidValue - GSFrAng);

                // Ten steps of 0.1 accumulate float error, so within 0.05 of the minimum the angle
                // snaps exactly to it and the scrollbar is pinned to its end.
                if ((-GSFrAngMin + GSFrAng) < .05f)
                {
                    GSFrAng = GSFrAngMin;
                    sbSA1.Value = sbSA1.Maximum;
                }


            }
            else
            {
                // Original behavior
                if (sbSA1.Value < m)
                    sbSA1.Value += 1;
                else
                    return;
            }

            // Setting the scrollbar from code does not raise its Scroll event, so this handler
            // repeats the recalculation that sbSA1_Scroll would do.
            CalcSA1();
        }
        else
        {
            if (SA1 == 90)
            {
                return;
            }

            SA1 += 1;

            // Converts degrees back to scrollbar units, the inverse of the scroll handler: SA1 =
            // 10 gives 200, SA1 = -90 gives 0.
            int nv = (int)(SA1 * 2) + 180;
            // Results at or past either end pin both the scrollbar and SA1 to the -90 or +90
            // limit, so the two never disagree.
            if (nv <= sbSA1.Minimum)
            {
                sbSA1.Value = sbSA1.Minimum;
                SA1 = -90;
            }
            else if (nv >= 360)
            {
                sbSA1.Value = 360;
                SA1 = 90;
            }
            else
            {
                sbSA1.Value = nv;
            }
        }

        tbSA1A.Text = SA1.ToString(Form01);
        tbSA1.Text = tbSA1A.Text;
        BoxesInit();


        //Need to do it twice for Ground Stacks so the box angles are computed correctly.
        if (_clusterType == ClusterType.GroundStack)
        {
            CalcSA1();
            BoxesInit();
        }

        CalcBoxes();

        // Marks the cached isobar and SPL results for all four slots as stale, so they are rebuilt
        // from the new angle.
        for (int n = 0; n < 4; n++)
        {
            bIsoDataGood[n] = false;
            bSPLDataGood[n] = false;
        }

        DataChanged();

        if (lblBoxAngles[0] != null)
        {
            lblBoxAngles[0].Text = tbSA1.Text;
        }

        Recalculate();
        // The "A" button variants do not restart the acoustic calculation; only this one and
        // btn1degDn_Click do.
        AcousticRestart();

        // This handler and btn1degDn_Click always raise ArrayAngleReset; the "A" variants and the
        // scroll handler only raise it when opened by StrPM and not while a project is opening.
        if (ArrayAngleReset != null)
        {
            ArrayAngleReset(this, new EventArgs());
        }
    }


    private void btn1degUpA_Click(object sender, EventArgs e)
    {
        if (bgWorker.CancellationPending)
        {
            return;
        }

        if (_clusterType == ClusterType.GroundStack)
        {
            int m = sbSA1.Maximum;
            if ((int)RiggingBot >= 5)
            {
                if (GSFrAng > GSFrAngMin)
                    GSFrAng -= .1f;

                if (GSFrAng < GSFrAngMin)
                    GSFrAng = GSFrAngMin;


                // Add the limit
                sbSA1.Value = (int)(GSMidValue - GSFrAng);

                if ((-GSFrAngMin + GSFrAng) < .05f)
                {
                    GSFrAng = GSFrAngMin;
                    sbSA1.Value = sbSA1.Maximum;
                }


            }
            else
            {
                // Original behavior
                if (sbSA1.Value < m)
                    sbSA1.Value += 1;
                else
                    return;
            }

            CalcSA1();
        }
        else
        {
            if (SA1 == 90)
            {
                return;
            }

            SA1 += 1;

            int nv = (int)(SA1 * 2) + 180;
            if (nv <= sbSA1.Minimum)
            {
                sbSA1.Value = sbSA1.Minimum;
                SA1 = -90;
            }
            else if (nv >= 360)
            {
                sbSA1.Value = 360;
                SA1 = 90;
            }
            else
            {
                sbSA1.Value = nv;
            }
        }

        tbSA1.Text = SA1.ToString(Form01);
        tbSA1A.Text = tbSA1.Text;
        BoxesInit();

        //Need to do it twice for Ground Stacks so the box angles are computed correctly.
        if (_clusterType == ClusterType.GroundStack)
        {
            CalcSA1();
            BoxesInit();
        }

        CalcBoxes();

        for (int n = 0; n < 4; n++)
        {
            bIsoDataGood[n] = false;
            bSPLDataGood[n] = false;
        }

        DataChanged();

        if (lblBoxAngles[0] != null)
        {
            lblBoxAngles[0].Text = tbSA1.Text;
        }

        Recalculate();

        panelTopFrame.Refresh();
        panelTextA.Refresh();

        if (ArrayAngleReset != null)
        {
            ArrayAngleReset(this, new EventArgs());
        }
    }

    private void btn1degDn_Click(object sender, EventArgs e)
    {
        if (bgWorker.CancellationPending)
        {
            return;
        }

        if (_clusterType == ClusterType.GroundStack)
        {

            if ((int)RiggingBot >= 5)
            {
                if (GSFrAng < GSFrAngMax)
                    GSFrAng += .1f;

                if (GSFrAng > GSFrAngMax)
                    GSFrAng = GSFrAngMax;

                // Add the limit
                sbSA1.Value = (int)(GSMidValue - GSFrAng);

                // Mirror of the up button: within 0.05 of the maximum the angle snaps to it and
                // the scrollbar is pinned to 0.
                if ((GSFrAngMax - GSFrAng) < .05f)
                {
                    GSFrAng = GSFrAngMax;
                    sbSA1.Value = 0;
                }
            
            }
            else
            {

                // Original behavior
                if (sbSA1.Value > sbSA1.Minimum)
                    sbSA1.Value -= 1;
                else
                    return;
            }

            CalcSA1();
           
        }
        else
        {
            if (SA1 == -90)
            {
                return;
            }

            SA1 -= 1;

            int nv = (int)(SA1 * 2) + 180;
            if (nv <= sbSA1.Minimum)
            {
                sbSA1.Value = sbSA1.Minimum;
                SA1 = -90;
            }
            else if (nv >= 360)
            {
                sbSA1.Value = 360;
                SA1 = 90;
            }
            else
            {
                sbSA1.Value = nv;
            }
        }

        tbSA1A.Text = SA1.ToString(Form01);
        tbSA1.Text = tbSA1A.Text;
        BoxesInit();

        //Need to do it twice for Ground Stacks so the box angles are computed correctly.
        if (_clusterType == ClusterType.GroundStack)
        {
            CalcSA1();
            BoxesInit();
        }

        CalcBoxes();

        for (int n = 0; n < 4; n++)
        {
            bIsoDataGood[n] = false;
            bSPLDataGood[n] = false;
        }

        DataChanged();

        if (lblBoxAngles[0] != null)
        {
            lblBoxAngles[0].Text = tbSA1.Text;
        }

        Recalculate();

        AcousticRestart();

        panFRtxt.Refresh();

        if (ArrayAngleReset != null)
        {
            ArrayAngleReset(this, new EventArgs());
        }
    }

    private void btn1degDnA_Click(object sender, EventArgs e)
    {
        if (bgWorker.CancellationPending)
        {
            return;
        }

        if (_clusterType == ClusterType.GroundStack)
        {

            if ((int)RiggingBot >= 5)
            {
                if (GSFrAng < GSFrAngMax)
                    GSFrAng += .1f;

                if (GSFrAng > GSFrAngMax)
                    GSFrAng = GSFrAngMax;

                // Add the limit
                sbSA1.Value = (int)(GSMidValue - GSFrAng);

                if ((GSFrAngMax - GSFrAng) < .05f)
                {
                    GSFrAng = GSFrAngMax;
                    sbSA1.Value = 0;
                }

            }
            else
            {

                // Original behavior
                if (sbSA1.Value > sbSA1.Minimum)
                    sbSA1.Value -= 1;
                else
                    return;
            }

            CalcSA1();

        }
        else
        {
            if (SA1 == -90)
            {
                return;
            }

            SA1 -= 1;

            int nv = (int)(SA1 * 2) + 180;
            if (nv <= sbSA1.Minimum)
            {
                sbSA1.Value = sbSA1.Minimum;
                SA1 = -90;
            }
            else if (nv >= 360)
            {
                sbSA1.Value = 360;
                SA1 = 90;
            }
            else
            {
                sbSA1.Value = nv;
            }
        }

        tbSA1A.Text = SA1.ToString(Form01);
        tbSA1.Text = tbSA1A.Text;
        BoxesInit();

        //Need to do it twice for Ground Stacks so the box angles are computed correctly.
        if (_clusterType == ClusterType.GroundStack)
        {
            CalcSA1();
            BoxesInit();
        }

        CalcBoxes();

        for (int n = 0; n < 4; n++)
        {
            bIsoDataGood[n] = false;
            bSPLDataGood[n] = false;
        }

        DataChanged();

        if (lblBoxAngles[0] != null)
        {
            lblBoxAngles[0].Text = tbSA1.Text;
        }

        Recalculate();

        panelTopFrame.Refresh();
        panelTextA.Refresh();

        if (LAC_OpensBy == StrPM)
        {
            if (!_bOpenProj)
            {
                if (ArrayAngleReset != null)
                {
                    ArrayAngleReset(this, new EventArgs());
                }
            }
        }
    }
#endregion
}
}
