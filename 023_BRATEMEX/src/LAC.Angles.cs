/*
 * Turns the angle step chosen for box n (SA_Arr[n]) into the angle stored in SA_deg[n] and shown
 * in tbSA_Arr[n]. The result depends on the box type, the previous box type, the adapter frame in
 * nAdapter[n], _clusterType and the step direction. SetAngle first picks a value per step, then
 * for GroundStack clusters applies two upper limits, the second taken from GetAngMax, which reads
 * nAdapter and nBoxSize for the same index. Only after that does it copy the text into
 * tbSA_ArrA[n] and add the V20 rigging offset. CheckGS_V20 warns once per new V20/S25 count mix,
 * and SetCrossFreqV20 switches the frequency combo box entries for the selected box.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.ServiceModel;
using System.Security.Cryptography;

namespace BRATEMEX
{
    public partial class LAC : Form
    {
        /// <summary>
        /// SA_Arr[n] is the step value and is read as input. Case 14 also writes it back. For steps
        /// 1 to 16 (and any other value through the default branch), each path either sets a fixed
        /// angle or copies the step value unchanged. Some paths in case 1 set nothing, so SA_deg[n]
        /// and the text keep what they held before. bUp only matters at steps 13 and 14.
        /// </summary>
        private void SetAngle(int n, BoxTypes bt, BoxTypes btPrev, bool bUp = true)
        {
            // Every matched branch writes the text box and SA_deg[n] together, so the displayed
            // text and the stored angle match until the rigging offset at the end of the method.
            switch (SA_Arr[n])
            {
                // Step 1 is the only step where the V20 angle depends on the previous box. V20
                // after V20 gives 0.5, V20 after S25 gives 4.5, and V20 after any of the four V25
                // variants gives 3.5.
                case 1:
                    if (bt == BoxTypes.VTX_V20)
                    {
                        // If btPrev matches none of these three tests, SA_deg[n] keeps its earlier
                        // value, and the next statement writes that earlier value back into the
                        // text.
                        if (btPrev == BoxTypes.VTX_V20)
                        {
                            tbSA_Arr[n].Text = "0.5";
                            SA_deg[n] = 0.5f;
                        }
                        else if (btPrev == BoxTypes.VTX_S25)
                        {
                            tbSA_Arr[n].Text = "4.5";
                            SA_deg[n] = 4.5f;
                        }
                        else if (btPrev == BoxTypes.VTX_V25 || btPrev == BoxTypes.VTX_V25_II || btPrev == BoxTypes.VTX_V25_CS ||
                            btPrev == BoxTypes.VTX_V25_II_CS)
                        {
                            tbSA_Arr[n].Text = "3.5";
                            SA_deg[n] = 3.5f;
                        }

                        // Rewrites the text from the float with invariant formatting, so "0.5"
                        // stays "0.5" under a culture that uses a comma decimal separator.
                        tbSA_Arr[n].Text = SA_deg[n].ToString(CultureInfo.InvariantCulture);
                    }
                    else if (bt == BoxTypes.VTX_S25)
                    {
                        // An S25 gets 4.5 only when it follows a V20. With any other previous box,
                        // neither the text nor SA_deg[n] is touched at step 1.
                        if (btPrev == BoxTypes.VTX_V20)
                        {
                            tbSA_Arr[n].Text = "4.5";
                            SA_deg[n] = 4.5f;
                        }
                    }
                    else if (bt == BoxTypes.VTX_V25_CS || bt == BoxTypes.VTX_V25_II_CS)
                    {
                        // The CS variants get 0.5 at step 1 whatever box came before.
                        tbSA_Arr[n].Text = "0.5";
                        SA_deg[n] = 0.5f;
                    }
                    else
                    {
                        // All other box types use the step value as the angle, so step 1 gives 1.
                        tbSA_Arr[n].Text = SA_Arr[n].ToString(CultureInfo.InvariantCulture);
                        SA_deg[n] = SA_Arr[n];
                    }

                    break;
                case 2:
                    // Step 2 gives a V20 0.75, but 7.5 when the V20 follows any V25 variant. The
                    // second assignment overrides the first.
                    if (bt == BoxTypes.VTX_V20)
                    {
                        tbSA_Arr[n].Text = "0.75";
                        SA_deg[n] = 0.75f;
                        // resrtrict angle
                        if (btPrev == BoxTypes.VTX_V25 || btPrev == BoxTypes.VTX_V25_II || btPrev == BoxTypes.VTX_V25_CS ||
                            btPrev == BoxTypes.VTX_V25_II_CS)
                        {
                            tbSA_Arr[n].Text = "7.5";
                            SA_deg[n] = 7.5f;
                        }
                    }
                    else if (bt == BoxTypes.VTX_V25_CS || bt == BoxTypes.VTX_V25_II_CS)
                    {
                        tbSA_Arr[n].Text = "0.75";
                        SA_deg[n] = 0.75f;
                    }
                    else
                    {
                        tbSA_Arr[n].Text = SA_Arr[n].ToString(CultureInfo.InvariantCulture);
                        SA_deg[n] = SA_Arr[n];
                    }

                    break;
                case 3:
                    // Step 3 follows the same pattern as step 2. A V20 gets 1, or 11 after any V25
                    // variant, the CS variants get 1, and all other types get 3.
                    if (bt == BoxTypes.VTX_V20)
                    {
                        tbSA_Arr[n].Text = "1";
                        SA_deg[n] = 1;
                        if (btPrev == BoxTypes.VTX_V25 || btPrev == BoxTypes.VTX_V25_II || btPrev == BoxTypes.VTX_V25_CS ||
                            btPrev == BoxTypes.VTX_V25_II_CS)
                        {
                            tbSA_Arr[n].Text = "11";
                            SA_deg[n] = 11;
                        }
                    }
                    else if (bt == BoxTypes.VTX_V25_CS || bt == BoxTypes.VTX_V25_II_CS)
                    {
                        tbSA_Arr[n].Text = "1";
                        SA_deg[n] = 1;
                    }
                    else
                    {
                        tbSA_Arr[n].Text = SA_Arr[n].ToString(CultureInfo.InvariantCulture);
                        SA_deg[n] = SA_Arr[n];
                    }

                    break;
                case 4:
                    // From step 4 on, the angles for V20 and for the CS variants grow with the
                    // step. At step 4 the V20 gets 1.5, the CS variants get 2, and other boxes get
                    // 4.
                    if (bt == BoxTypes.VTX_V20)
                    {
                        tbSA_Arr[n].Text = "1.5";
                        SA_deg[n] = 1.5f;
                    }
                    else if (bt == BoxTypes.VTX_V25_CS || bt == BoxTypes.VTX_V25_II_CS)
                    {
                        tbSA_Arr[n].Text = "2";
                        SA_deg[n] = 2f;
                    }
                    else
                    {
                        tbSA_Arr[n].Text = SA_Arr[n].ToString(CultureInfo.InvariantCulture);
                        SA_deg[n] = SA_Arr[n];
                    }

                    break;
                case 5:
                    if (bt == BoxTypes.VTX_V20)
                    {
                        tbSA_Arr[n].Text = "2";
                        SA_deg[n] = 2f;
                    }
                    else if (bt == BoxTypes.VTX_V25_CS || bt == BoxTypes.VTX_V25_II_CS)
                    {
                        tbSA_Arr[n].Text = "3";
                        SA_deg[n] = 3f;
                    }
                    else
                    {
                        tbSA_Arr[n].Text = SA_Arr[n].ToString(CultureInfo.InvariantCulture);
                        SA_deg[n] = SA_Arr[n];
                    }

                    break;
                case 6:
                    // At step 6, both the GroundStack branch and the other branch give V20 2.5,
                    // the CS variants 4, and other types 6.
                    if (_clusterType == ClusterType.GroundStack)
                    {
                        if (bt == BoxTypes.VTX_V20)
                        {
                            tbSA_Arr[n].Text = "2.5";
                            SA_deg[n] = 2.5f;
                        }
                        else if (bt == BoxTypes.VTX_V25_CS || bt == BoxTypes.VTX_V25_II_CS)
                        {
                            tbSA_Arr[n].Text = "4";
                            SA_deg[n] = 4f;
                        }
                        else
                        {
                            tbSA_Arr[n].Text = SA_Arr[n].ToString(CultureInfo.InvariantCulture);
                            SA_deg[n] = SA_Arr[n];
                        }
                    }
                    else if (bt == BoxTypes.VTX_V20)
                    {
                        tbSA_Arr[n].Text = "2.5";
                        SA_deg[n] = 2.5f;
                    }
                    else if (bt == BoxTypes.VTX_V25_CS || bt == BoxTypes.VTX_V25_II_CS)
                    {
                        tbSA_Arr[n].Text = "4";
                        SA_deg[n] = 4f;
                    }
                    else
                    {
                        tbSA_Arr[n].Text = SA_Arr[n].ToString(CultureInfo.InvariantCulture);
                        SA_deg[n] = SA_Arr[n];
                    }

                    break;
                case 7:
                    // The VT4886_DF89 and VT4886_DF88 adapters fix step 7 at 7.5 in both cluster
                    // kinds, ahead of any box type test. Otherwise V20 gets 3, the CS variants get
                    // 5, and other types get 7.
                    if (nAdapter[n] == AdapterFrame.VT4886_DF89 || nAdapter[n] == AdapterFrame.VT4886_DF88)
                    {
                        if (_clusterType == ClusterType.GroundStack)
                        {
                            tbSA_Arr[n].Text = "7.5";
                            SA_deg[n] = 7.5f;
                        }
                        else
                        {
                            tbSA_Arr[n].Text = "7.5";
                            SA_deg[n] = 7.5f;
                        }
                    }
                    else if (_clusterType == ClusterType.GroundStack)
                    {
                        if (bt == BoxTypes.VTX_V20)
                        {
                            tbSA_Arr[n].Text = "3";
                            SA_deg[n] = 3f;
                        }
                        else if (bt == BoxTypes.VTX_V25_CS || bt == BoxTypes.VTX_V25_II_CS)
                        {
                            tbSA_Arr[n].Text = "5";
                            SA_deg[n] = 5f;
                        }
                        else
                        {
                            tbSA_Arr[n].Text = SA_Arr[n].ToString(CultureInfo.InvariantCulture);
                            SA_deg[n] = SA_Arr[n];
                        }
                    }
                    else if (bt == BoxTypes.VTX_V20)
                    {
                        tbSA_Arr[n].Text = "3";
                        SA_deg[n] = 3f;
                    }
                    else if (bt == BoxTypes.VTX_V25_CS || bt == BoxTypes.VTX_V25_II_CS)
                    {
                        tbSA_Arr[n].Text = "5";
                        SA_deg[n] = 5f;
                    }
                    else
                    {
                        tbSA_Arr[n].Text = SA_Arr[n].ToString(CultureInfo.InvariantCulture);
                        SA_deg[n] = SA_Arr[n];
                    }

                    break;
                case 8:
                    // These two pairs, VT4886 after VT4883 and VT4883 after VT4886, are tested
                    // before the adapter, so such a pair gets 7.5 even on a VT4800_DA adapter.
                    if (bt == BoxTypes.VT4886 && btPrev == BoxTypes.VT4883)
                    {
                        tbSA_Arr[n].Text = "7.5";
                        SA_deg[n] = 7.5f;
                    }
                    else if (bt == BoxTypes.VT4883 && btPrev == BoxTypes.VT4886)
                    {
                        tbSA_Arr[n].Text = "7.5";
                        SA_deg[n] = 7.5f;
                    }
                    else if (nAdapter[n] == AdapterFrame.VT4800_DA)
                    {
                        // The VT4800_DA adapter raises step 8 to 8.5. Without it, V20 gets 4, the
                        // CS variants get 7, and other types get 8.
                        tbSA_Arr[n].Text = "8.5";
                        SA_deg[n] = 8.5f;
                    }
                    else if (_clusterType == ClusterType.GroundStack)
                    {
                        if (bt == BoxTypes.VTX_V20)
                        {
                            tbSA_Arr[n].Text = "4";
                            SA_deg[n] = 4f;
                        }
                        else if (bt == BoxTypes.VTX_V25_CS || bt == BoxTypes.VTX_V25_II_CS)
                        {
                            tbSA_Arr[n].Text = "7";
                            SA_deg[n] = 7f;
                        }
                        else
                        {
                            tbSA_Arr[n].Text = SA_Arr[n].ToString(CultureInfo.InvariantCulture);
                            SA_deg[n] = SA_Arr[n];
                        }
                    }
                    else if (bt == BoxTypes.VTX_V20)
                    {
                        tbSA_Arr[n].Text = "4";
                        SA_deg[n] = 4f;
                    }
                    else if (bt == BoxTypes.VTX_V25_CS || bt == BoxTypes.VTX_V25_II_CS)
                    {
                        tbSA_Arr[n].Text = "7";
                        SA_deg[n] = 7f;
                    }
                    else
                    {
                        tbSA_Arr[n].Text = SA_Arr[n].ToString(CultureInfo.InvariantCulture);
                        SA_deg[n] = SA_Arr[n];
                    }

                    break;
                case 9:
                    // At step 9 the DF89/DF88 adapters give 8.5. Otherwise V20 gets 5, the CS
                    // variants get 9, and other types get 9.
                    if (nAdapter[n] == AdapterFrame.VT4886_DF89 || nAdapter[n] == AdapterFrame.VT4886_DF88)
                    {
                        if (_clusterType == ClusterType.GroundStack)
                        {
                            tbSA_Arr[n].Text = "8.5";
                            SA_deg[n] = 8.5f;
                        }
                        else
                        {
                            tbSA_Arr[n].Text = "8.5";
                            SA_deg[n] = 8.5f;
                        }
                    }
                    else if (_clusterType == ClusterType.GroundStack)
                    {
                        if (bt == BoxTypes.VTX_V20)
                        {
                            tbSA_Arr[n].Text = "5";
                            SA_deg[n] = 5f;
                        }
                        else if (bt == BoxTypes.VTX_V25_CS || bt == BoxTypes.VTX_V25_II_CS)
                        {
                            tbSA_Arr[n].Text = "9";
                            SA_deg[n] = 9f;
                        }
                        else
                        {
                            tbSA_Arr[n].Text = SA_Arr[n].ToString(CultureInfo.InvariantCulture);
                            SA_deg[n] = SA_Arr[n];
                        }
                    }
                    else if (bt == BoxTypes.VTX_V20)
                    {
                        tbSA_Arr[n].Text = "5";
                        SA_deg[n] = 5f;
                    }
                    else if (bt == BoxTypes.VTX_V25_CS || bt == BoxTypes.VTX_V25_II_CS)
                    {
                        tbSA_Arr[n].Text = "9";
                        SA_deg[n] = 9f;
                    }
                    else
                    {
                        tbSA_Arr[n].Text = SA_Arr[n].ToString(CultureInfo.InvariantCulture);
                        SA_deg[n] = SA_Arr[n];
                    }

                    break;
                case 10:
                    // At step 10 the DF89/DF88 adapters give 9, less than the plain step. V20 gets
                    // 7.5, the CS variants get 10, and other types get 10.
                    if (nAdapter[n] == AdapterFrame.VT4886_DF89 || nAdapter[n] == AdapterFrame.VT4886_DF88)
                    {
                        tbSA_Arr[n].Text = "9";
                        SA_deg[n] = 9f;
                    }
                    else if (_clusterType == ClusterType.GroundStack)
                    {
                        if (bt == BoxTypes.VTX_V20)
                        {
                            tbSA_Arr[n].Text = "7.5";
                            SA_deg[n] = 7.5f;
                        }
                        else if (bt == BoxTypes.VTX_V25_CS || bt == BoxTypes.VTX_V25_II_CS)
                        {
                            tbSA_Arr[n].Text = "10";
                            SA_deg[n] = 10f;
                        }
                        else
                        {
                            tbSA_Arr[n].Text = SA_Arr[n].ToString(CultureInfo.InvariantCulture);
                            SA_deg[n] = SA_Arr[n];
                        }
                    }
                    else if (bt == BoxTypes.VTX_V20)
                    {
                        tbSA_Arr[n].Text = "7.5";
                        SA_deg[n] = 7.5f;
                    }
                    else if (bt == BoxTypes.VTX_V25_CS || bt == BoxTypes.VTX_V25_II_CS)
                    {
                        tbSA_Arr[n].Text = "10";
                        SA_deg[n] = 10f;
                    }
                    else
                    {
                        tbSA_Arr[n].Text = SA_Arr[n].ToString(CultureInfo.InvariantCulture);
                        SA_deg[n] = SA_Arr[n];
                    }

                    break;
                case 11:
                    // From step 11 on, only V20 keeps its own angle (10 at step 11, 12.5 at step
                    // 12). The CS variants fall through to the step value.
                    if (nAdapter[n] == AdapterFrame.VT4886_DF89 || nAdapter[n] == AdapterFrame.VT4886_DF88)
                    {
                        tbSA_Arr[n].Text = "9.5";
                        SA_deg[n] = 9.5f;
                    }

                    else if (_clusterType == ClusterType.GroundStack)
                    {
                        if (bt == BoxTypes.VTX_V20)
                        {
                            tbSA_Arr[n].Text = "10";
                            SA_deg[n] = 10f;
                        }
                        else
                        {
                            tbSA_Arr[n].Text = SA_Arr[n].ToString(CultureInfo.InvariantCulture);
                            SA_deg[n] = SA_Arr[n];
                        }
                    }
                    else if (bt == BoxTypes.VTX_V20)
                    {
                        tbSA_Arr[n].Text = "10";
                        SA_deg[n] = 10f;
                    }
                    else
                    {
                        tbSA_Arr[n].Text = SA_Arr[n].ToString(CultureInfo.InvariantCulture);
                        SA_deg[n] = SA_Arr[n];
                    }

                    break;
                case 12:
                    if (nAdapter[n] == AdapterFrame.VT4886_DF89 || nAdapter[n] == AdapterFrame.VT4886_DF88)
                    {
                        tbSA_Arr[n].Text = "10";
                        SA_deg[n] = 10f;
                    }
                    else if (_clusterType == ClusterType.GroundStack)
                    {
                        if (bt == BoxTypes.VTX_V20)
                        {
                            tbSA_Arr[n].Text = "12.5";
                            SA_deg[n] = 12.5f;
                        }
                        else
                        {
                            tbSA_Arr[n].Text = SA_Arr[n].ToString(CultureInfo.InvariantCulture);
                            SA_deg[n] = SA_Arr[n];
                        }
                    }
                    else if (bt == BoxTypes.VTX_V20)
                    {
                        tbSA_Arr[n].Text = "12.5";
                        SA_deg[n] = 12.5f;
                    }
                    else
                    {
                        tbSA_Arr[n].Text = SA_Arr[n].ToString(CultureInfo.InvariantCulture);
                        SA_deg[n] = SA_Arr[n];
                    }

                    break;
                case 13:
                    // For GSoE and Flown clusters the DF89/DF88 adapters give 10.5. Two VT4886 in
                    // a row stepping up give 13.5, while stepping down gives 13.
                    if (_clusterType == ClusterType.GSoE || _clusterType == ClusterType.Flown)
                    {
                        if (nAdapter[n] == AdapterFrame.VT4886_DF89 || nAdapter[n] == AdapterFrame.VT4886_DF88)
                        {
                            tbSA_Arr[n].Text = "10.5";
                            SA_deg[n] = 10.5f;
                        }
                        else if (bt == BoxTypes.VT4886 && btPrev == BoxTypes.VT4886)
                        {
                            // With bUp true, step 13 on a VT4886 pair shows 13.5. With bUp false
                            // it shows 13, so the same step shows a different angle depending on
                            // the direction it was reached from.
                            if (bUp)
                            {
                                tbSA_Arr[n].Text = "13.5";
                                SA_deg[n] = 13.5f;
                            }
                            else
                            {
                                tbSA_Arr[n].Text = SA_Arr[n].ToString(CultureInfo.InvariantCulture);
                                SA_deg[n] = SA_Arr[n];
                            }
                        }
                        else
                        {
                            tbSA_Arr[n].Text = SA_Arr[n].ToString(CultureInfo.InvariantCulture);
                            SA_deg[n] = SA_Arr[n];
                        }
                    }
                    else if (nAdapter[n] == AdapterFrame.VT4886_DF89 || nAdapter[n] == AdapterFrame.VT4886_DF88)
                    {
                        tbSA_Arr[n].Text = "10.5";
                        SA_deg[n] = 10.5f;
                    }
                    else if (bt == BoxTypes.VT4886 && btPrev == BoxTypes.VT4886)
                    {
                        if (bUp)
                        {
                            tbSA_Arr[n].Text = "13.5";
                            SA_deg[n] = 13.5f;
                        }
                        else
                        {
                            tbSA_Arr[n].Text = SA_Arr[n].ToString(CultureInfo.InvariantCulture);
                            SA_deg[n] = SA_Arr[n];
                        }
                    }
                    else
                    {
                        tbSA_Arr[n].Text = SA_Arr[n].ToString(CultureInfo.InvariantCulture);
                        SA_deg[n] = SA_Arr[n];
                    }

                    break;
                case 14:
                    // Step 14 changes SA_Arr[n] itself, so the caller's step value shifts by one.
                    if (_clusterType == ClusterType.GSoE || _clusterType == ClusterType.Flown)
                    {
                        if (nAdapter[n] == AdapterFrame.VT4886_DF89 || nAdapter[n] == AdapterFrame.VT4886_DF88)
                        {
                            tbSA_Arr[n].Text = "11";
                            SA_deg[n] = 11f;
                        }
                        else if (bUp)
                        {
                            // Stepping up on a VT4886 pair moves the stored step from 14 to 15,
                            // giving text "15" and angle 15. For other box types the step stays 14
                            // and the angle is 14.
                            if (bt == BoxTypes.VT4886 && btPrev == BoxTypes.VT4886) SA_Arr[n] = SA_Arr[n] + 1;

                            tbSA_Arr[n].Text = SA_Arr[n].ToString(CultureInfo.InvariantCulture);
                            SA_deg[n] = SA_Arr[n];
                        }
                        else
                        {
                            // Stepping down from 14 stores 13 in SA_Arr[n] but shows 13.5. This
                            // matches what step 13 shows for a VT4886 pair on the way up, but it
                            // is applied here for any box type.
                            SA_Arr[n] = SA_Arr[n] - 1;
                            tbSA_Arr[n].Text = "13.5";
                            SA_deg[n] = 13.5f;
                        }
                    }
                    else if (nAdapter[n] == AdapterFrame.VT4886_DF89 || nAdapter[n] == AdapterFrame.VT4886_DF88)
                    {
                        tbSA_Arr[n].Text = "11";
                        SA_deg[n] = 11f;
                    }
                    else if (bUp)
                    {
                        if (bt == BoxTypes.VT4886 && btPrev == BoxTypes.VT4886) SA_Arr[n] = SA_Arr[n] + 1;

                        tbSA_Arr[n].Text = SA_Arr[n].ToString(CultureInfo.InvariantCulture);
                        SA_deg[n] = SA_Arr[n];
                    }
                    else
                    {
                        SA_Arr[n] = SA_Arr[n] - 1;
                        tbSA_Arr[n].Text = "13.5";
                        SA_deg[n] = 13.5f;
                    }

                    break;
                case 15:
                    // From step 15 on, only the DF89/DF88 adapters change the angle (11.5 at step
                    // 15, 12.5 at step 16). Otherwise the step value is the angle in both cluster
                    // kinds.
                    if (nAdapter[n] == AdapterFrame.VT4886_DF89 || nAdapter[n] == AdapterFrame.VT4886_DF88)
                    {
                        tbSA_Arr[n].Text = "11.5";
                        SA_deg[n] = 11.5f;
                    }
                    else if (_clusterType == ClusterType.GroundStack)
                    {
                        tbSA_Arr[n].Text = SA_Arr[n].ToString(CultureInfo.InvariantCulture);
                        SA_deg[n] = SA_Arr[n];
                    }
                    else
                    {
                        tbSA_Arr[n].Text = SA_Arr[n].ToString(CultureInfo.InvariantCulture);
                        SA_deg[n] = SA_Arr[n];
                    }

                    break;
                case 16:
                    if (nAdapter[n] == AdapterFrame.VT4886_DF89 || nAdapter[n] == AdapterFrame.VT4886_DF88)
                    {
                        tbSA_Arr[n].Text = "12.5";
                        SA_deg[n] = 12.5f;
                    }
                    else
                    {
                        tbSA_Arr[n].Text = SA_Arr[n].ToString(CultureInfo.InvariantCulture);
                        SA_deg[n] = SA_Arr[n];
                    }

                    break;
                default:
                    // Steps 0 and any value above 16 use the step value as the angle.
                    tbSA_Arr[n].Text = SA_Arr[n].ToString(CultureInfo.InvariantCulture);
                    SA_deg[n] = SA_Arr[n];

                    break;
            }


            //
            // 20190220
            //

            // VTX_S28   VT4883: for GroundStack Box after first and angle > 10 angle may be 10 deg max.
            //    but work on real angle (SA_Arr is display value (e.g. 10.5 display = 10 angle)) 
            //
            if (_clusterType == ClusterType.GroundStack && SA_deg[n] > 10 && n > 0)
            {
                // GroundStack only. From the second box on, an angle above 10 is cut to 10 in two
                // cases: a VT4883 or VTX_V25_II that follows a VTX_S28, or a box whose enum value
                // is at most 9 that follows a box whose enum value is 18 to 30. Both tests read
                // _dataTM, not the bt and btPrev arguments. Example: step 13 on a VT4883 after a
                // VTX_S28 gives 13, which is cut to 10 here and then to 7.5 by GetAngMax below.
                if ((_dataTM[n] == BoxTypes.VT4883 || _dataTM[n] == BoxTypes.VTX_V25_II) &&
                    _dataTM[n - 1] == BoxTypes.VTX_S28)
                {
                    tbSA_Arr[n].Text = "10";
                    SA_deg[n] = 10f;
                }
                else if ((int)_dataTM[n] <= 9 && (int)_dataTM[n - 1] >= 18 && (int)_dataTM[n - 1] <= 30)
                {
                    tbSA_Arr[n].Text = "10";
                    SA_deg[n] = 10f;
                }
            }

            //
            // 20190502 - user can set angle in box > max allowed for this type:
            //
            if (_clusterType == ClusterType.GroundStack && n > 0)
            {
                // Box 0 has no previous box, so the n > 0 guard keeps GetAngMax from reading
                // _dataTM[-1] and nBoxSize[-1].
                var max = GetAngMax(n, _dataTM[n], _dataTM[n - 1]);
                // Only lowers the angle, never raises it. Writing max back with invariant
                // formatting keeps the text and SA_deg[n] in step, for example "7.5".
                if (SA_deg[n] > max)
                {
                    SA_deg[n] = max;
                    tbSA_Arr[n].Text = max.ToString(CultureInfo.InvariantCulture);
                }
            }

            // Copies the text before the rigging offset is added below, so both text boxes show
            // the angle without the extra 0.5. Update forces the mirror control to repaint now,
            // not at the next message loop pass.
            tbSA_ArrA[n].Text = tbSA_Arr[n].Text;
            tbSA_ArrA[n].Update();

            //
            // "phantom": For V20-PB Rigging mode "tilt": Add 0.5 for Tilt to each V20 in Side Arrays otherwise you get 0 V20
            //	tilt in Center Array.
            //    => For Rigging wtih V20 (V20-PB or V20-PB-EB) we add 0.5 to spinbox for next Box - it should correspond to a "physical" angle.
            //    The same value 0.5 is added to each V20 in the side arrays on saving to .Pla file.
            //
            if (bt == BoxTypes.VTX_V20 && (RiggingBot == Rigging.VTX_V20_PB || RiggingBot == Rigging.VTX_V20_PB_EB))
            {
                // Runs after both limits, so a V20 on PB or PB-EB rigging holds 0.5 more in
                // SA_deg[n] than its text shows. For example, step 1 after a V20 shows "0.5" and
                // stores 1.0. This can put SA_deg[n] 0.5 above the GetAngMax limit.
                SA_deg[n] += 0.5f;
            }
        }

        #region private int GetAngTMax(int n)

        /// <summary>
        /// Returns an integer upper limit for box n in the same way GetAngMax does, but with its
        /// own values. For example, a VT4886 after a VT4883 gives 8 here against 7.5 there, and a
        /// DF89/DF88 adapter gives 16 here against 10.5 or 12.5 there.
        /// </summary>
        private int GetAngTMax(int n)
        {
            // Reads box n-1, so n must be at least 1. With n = 0 the index is out of range.
            var bt = _dataTM[n];
            var btPrev = _dataTM[n - 1];
            // Stays 0 when a V20 follows a box other than a V20 or S25. It also stays 0 for an S25
            // unless it follows a V20 in a GroundStack cluster.
            var a = 0;

            // Any V25 variant as the current box gives 5 whatever came before. This test runs
            // before the later check on btPrev.
            if (bt == BoxTypes.VTX_V25 || bt == BoxTypes.VTX_V25_II || bt == BoxTypes.VTX_V25_CS ||
                bt == BoxTypes.VTX_V25_II_CS)
            {
                a = 5;
            }
            else if (bt == BoxTypes.VT4886)
            {
                // A VT4886 after a VT4883 gives 8. After any other box it gives 15.
                a = btPrev == BoxTypes.VT4883 ? 8 : 15;
            }
            else if (bt == BoxTypes.VT4883)
            {
                a = 8;
            }
            else if (bt == BoxTypes.VTX_V20)
            {
                if (btPrev == BoxTypes.VTX_V20)
                {
                    a = 12;
                }
                else if (btPrev == BoxTypes.VTX_S25)
                {
                    a = 1;
                }
            }
            else if (bt == BoxTypes.VTX_S25)
            {
                if (btPrev == BoxTypes.VTX_V20 && _clusterType == ClusterType.GroundStack)
                {
                    a = 1;
                }
            }
            else if (btPrev == BoxTypes.VTX_V25 || btPrev == BoxTypes.VTX_V25_II || btPrev == BoxTypes.VTX_V25_CS ||
                     btPrev == BoxTypes.VTX_V25_II_CS)
            {
                // Only box types not handled above reach this test. They get 5 after any V25
                // variant and 10 otherwise.
                a = 5;
            }
            else
            {
                a = 10;
            }

            // The adapter checks come last and replace the type-based value, so the adapter
            // decides the result when it matches.
            if (nAdapter[n] == AdapterFrame.VT4800_UA)
            {
                if (_clusterType == ClusterType.GSoE || _clusterType == ClusterType.Flown)
                {
                    // GSoE and Flown clusters read the size of this box, other clusters read the
                    // size of the previous box. Sizes other than 2 or 3 leave the type-based value
                    // unchanged.
                    if (nBoxSize[n] == 2)
                        a = 5;
                    else if (nBoxSize[n] == 3)
                        a = 7;
                }
                else
                {
                    if (nBoxSize[n - 1] == 2)
                        a = 5;
                    else if (nBoxSize[n - 1] == 3)
                        a = 7;
                }
            }
            else if (nAdapter[n] == AdapterFrame.VT4800_CA)
            {
                // A VT4800_CA adapter gives 5 for any V25 variant and 7 for all other box types.
                a = bt == BoxTypes.VTX_V25 || bt == BoxTypes.VTX_V25_II || bt == BoxTypes.VTX_V25_CS ||
                    bt == BoxTypes.VTX_V25_II_CS
                    ? 5
                    : 7;
            }
            else if (nAdapter[n] == AdapterFrame.VT4886_DF89 || nAdapter[n] == AdapterFrame.VT4886_DF88)
            {
                // The DF89/DF88 adapters always give 16, whatever the box types.
                a = 16;
            }
            else if (nAdapter[n] == AdapterFrame.V20_DF)
            {
                // A V20_DF adapter gives 3.
                a = 3;
            }

            return a;
        }

        #endregion private int GetAngTMax(int n)

        /// <summary>
        /// Returns the highest angle allowed for box n given its type and the previous type, with
        /// the adapter on box n taking precedence. SetAngle calls it for GroundStack boxes from
        /// index 1 on. Its VT4800_UA branch reads nBoxSize[n-1], so n must be at least 1 when that
        /// branch is reached.
        /// </summary>
        private float GetAngMax(int n, BoxTypes bt, BoxTypes btPrev)
        {
            // Read the nested conditional from the left. Any V25 variant gives 5. A VT4886 gives
            // 7.5 after a VT4883, else 15. A VT4883 gives 7.5. A V20 gives 4.5 after an S25, 11
            // after either CS variant, else 12.5. Any other type gives 5 after a V25 variant, else
            // 10.
            var res = bt == BoxTypes.VTX_V25 || bt == BoxTypes.VTX_V25_II || bt == BoxTypes.VTX_V25_CS ||
                      bt == BoxTypes.VTX_V25_II_CS
                ? 5f
                : (bt == BoxTypes.VT4886 ? btPrev == BoxTypes.VT4883 ? 7.5F : 15 :
                    (bt == BoxTypes.VT4883 ? 7.5F :
                    (bt == BoxTypes.VTX_V20 ? (btPrev == BoxTypes.VTX_S25 ? 4.5F :
                    (btPrev == BoxTypes.VTX_V25_CS || btPrev == BoxTypes.VTX_V25_II_CS ? 11 : 12.5F)) :
                    (btPrev == BoxTypes.VTX_V25 || btPrev == BoxTypes.VTX_V25_II || btPrev == BoxTypes.VTX_V25_CS ||
                     btPrev == BoxTypes.VTX_V25_II_CS ? 5 : 10))));

            // The adapter branches replace the type-based limit. UA and CA use the same box size
            // and box type tests as GetAngTMax.
            if (nAdapter[n] == AdapterFrame.VT4800_UA)
            {
                if (_clusterType == ClusterType.GSoE || _clusterType == ClusterType.Flown)
                {
                    if (nBoxSize[n] == 2)
                        res = 5;
                    else if (nBoxSize[n] == 3)
                        res = 7F;
                }
                else
                {
                    if (nBoxSize[n - 1] == 2)
                        res = 5;
                    else if (nBoxSize[n - 1] == 3)
                        res = 7F;
                }
            }
            else if (nAdapter[n] == AdapterFrame.VT4800_CA)
            {
                res = bt == BoxTypes.VTX_V25 || bt == BoxTypes.VTX_V25_II || bt == BoxTypes.VTX_V25_CS ||
                      bt == BoxTypes.VTX_V25_II_CS
                    ? 5f
                    : 7F;
            }
            else if (nAdapter[n] == AdapterFrame.VT4886_DF89 || nAdapter[n] == AdapterFrame.VT4886_DF88)
            {
                // With a DF89/DF88 adapter the limit depends only on the previous box: 10.5 after
                // a VTX_V25, VTX_V25_II or VTX_S28, else 12.5. The CS variants count as "else".
                res = btPrev == BoxTypes.VTX_V25 || btPrev == BoxTypes.VTX_V25_II || btPrev == BoxTypes.VTX_S28
                    ? 10.5f
                    : 12.5f;
            }

            return res;
        }

        /// <summary>
        /// Warns when the mix of S25 and V20 boxes in the first _nBoxNum entries of _dataTM goes
        /// past set counts. The last counts are kept in _v20Num0 and _s25Num0, so the same mix is
        /// not reported twice in a row.
        /// </summary>
        private void CheckGS_V20()
        {
            // With _bShowError off, nothing is counted and the remembered counts are not updated.
            if (!_bShowError) return;
            var nv20 = 0;
            var ns25 = 0;

            for (var i = 0; i < _nBoxNum; i++)
            {
                if (_dataTM[i] == BoxTypes.VTX_V20)
                    nv20 += 1;
                if (_dataTM[i] == BoxTypes.VTX_S25)
                    ns25 += 1;
            }

            // With no S25 the method returns before storing the counts. Adding the first S25 later
            // therefore still compares against the counts from the last array that had one.
            if (ns25 == 0) return;
            // Once a mix has been seen, calling again without changing the array does nothing.
            // This holds even if the first call showed no message or was suppressed.
            if (nv20 == _v20Num0 && ns25 == _s25Num0) return;
            // The counts are stored before the message is chosen. An allowed mix is also
            // remembered, so removing and re-adding boxes triggers a fresh check.
            _v20Num0 = nv20;
            _s25Num0 = ns25;

            var s = string.Empty;
            // Limits per S25 count: 1 S25 allows up to 4 V20, 2 allow up to 2, and 3 allow none.
            // Four to six S25 always warn, and seven or more fall to default with no message.
            // Example: 2 S25 with 3 V20 gives the second message.
            switch (ns25)
            {
                case 1:
                    if (nv20 > 4) s = "WARNING: For 1 S25 - 4 V20 max recomeneded for stability";
                    break;
                case 2:
                    if (nv20 > 2) s = "WARNING: For 2 S25 - 2 V20 max recomeneded for stability";
                    break;
                case 3:
                    if (nv20 > 0) s = "WARNING: 3 S25 max (no V20) recomeneded for stability";
                    break;
                case 4:
                case 5:
                case 6:
                    s = "WARNING: 3 S25 max recomeneded for stability";
                    break;
                default:
                    break;
            }

            // Without a message, the box list and menu below stay as they are.
            if (s == string.Empty) return;
            // While bBusyOP or bPMset is set, the dialog is skipped but the box list is still
            // hidden below.
            if (!bBusyOP && !bPMset)
            {
                MessageBox.Show(s, "WARNING", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // The box list is closed, and the context menu with it if shown, whenever a warning
            // applies, even when the dialog was suppressed.
            if (lbBox.Visible)
            {
                lbBox.Enabled = false;
                lbBox.Visible = false;
                if (cntMenu.Visible)
                {
                    cntMenu.Enabled = false;
                    cntMenu.Visible = false;
                }
            }
        }

        // set frequency cbox items to default
        private void SetCrossFreqV20(int ind)
        {
            // The first three entries of both combo boxes become 60/80/120 for a V20 or S25 at
            // index ind, and X/60/80 for any other box. Each list must already hold at least three
            // items.
            if (_dataTM[ind] == BoxTypes.VTX_V20 || _dataTM[ind] == BoxTypes.VTX_S25)
            {
                // Checking only the first entry avoids rewriting the items when the list already
                // matches. This relies on "60" and "X" being the first entry of only one of the
                // two layouts.
                if (cbFreqTop.Items[0] as string != "60")
                {
                    cbFreqTop.Items[0] = "60";
                    cbFreqTop.Items[1] = "80";
                    cbFreqTop.Items[2] = "120";
                }

                if (cbFreqSub.Items[0] as string != "60")
                {
                    cbFreqSub.Items[0] = "60";
                    cbFreqSub.Items[1] = "80";
                    cbFreqSub.Items[2] = "120";
                }
            }
            else
            {
                // The same check is made for cbFreqSub on its own, so the two lists can be brought
                // back in line even if only one of them has the other layout.
                if (cbFreqTop.Items[0] as string != "X")
                {
                    cbFreqTop.Items[0] = "X";
                    cbFreqTop.Items[1] = "60";
                    cbFreqTop.Items[2] = "80";
                }

                if (cbFreqSub.Items[0] as string != "X")
                {
                    cbFreqSub.Items[0] = "X";
                    cbFreqSub.Items[1] = "60";
                    cbFreqSub.Items[2] = "80";
                }
            }
        }
    }
}
