/*
 * Computes the coloured sound-level map over a room plane and the level curves at up to six seats.
 * ColMapCalc reads the selected frequency and the crossover indices from the combo boxes, copies
 * the current distances and plane coordinates, and then calls StartCalc. Calculate sets up the
 * room and the speaker, then GraphPlane works out grid bounds aligned to multiples of 4. Unless
 * only a recolour is asked for, it fills SPL through SPL_DllRD, and CalcPlane then turns each SPL
 * value into RGB with GetFillColor. The grid bounds nXb1/nXb2/nZb1/nZb2, iFr0 and Pmin/Pmax are
 * shared by these steps.
 */
using System;
using System.Runtime.InteropServices;

namespace BRATEMEX
{
    public partial class LAC : System.Windows.Forms.Form, IDisposable
    {
        /// <summary>
        /// Method for colormap calculating
        /// </summary>
        private void ColMapCalc(bool bInit)
        {
            // While PM_IMPORT_HACK is set, nothing is recalculated or hidden and the display stays
            // as it is.
            if (PM_IMPORT_HACK)
                return;
            if (rbColMap.Checked)
            {
                // If the room size or the grid intervals are still zero, CalcAutoSize derives them
                // first and panelText is repainted; Xlen and Zlen then take the room width and
                // height.
                if (_rw == 0 || _rh == 0 || Xint == 0 || Yint == 0)
                {
                    CalcAutoSize();
                    panelText.Refresh();
                }
                Xlen = _rw;
                Zlen = _rh;

                // Determining current frequency
                if (rbFreq1.Checked)
                    iFr0 = cbFreq1.SelectedIndex;
                else if (rbFreq2.Checked)
                    iFr0 = cbFreq2.SelectedIndex;
                else if (rbFreq3.Checked)
                    iFr0 = cbFreq3.SelectedIndex;
                else if (rbFreq4.Checked)
                    iFr0 = cbFreq4.SelectedIndex;
                else
                {
                    // With no frequency radio button selected, the first one is checked and the
                    // method returns without calculating.
                    rbFreq1.Checked = true; return;
                }
                // So, the indices have been determined for crossover frequencies.
                int iSubInd, iTopInd;
                // The first three combo entries map to fixed indices: 4, 5, 7 for VTX_V20/VTX_S25
                // boxes, and otherwise 5, 4, 5 for the sub and 1, 4, 5 for the top. Later entries
                // are shifted down by 4, so SelectedIndex 6 gives index 2.
                if (_dataTM[0] == BoxTypes.VTX_V20 || _dataTM[0] == BoxTypes.VTX_S25)
                {
                    // Subwoofer
                    if (cbFreqSub.SelectedIndex == 0)
                        iSubInd = 4;
                    else if (cbFreqSub.SelectedIndex == 1)
                        iSubInd = 5;
                    else if (cbFreqSub.SelectedIndex == 2)
                        iSubInd = 7;
                    else
                        iSubInd = cbFreqSub.SelectedIndex - 4;
                    // Top
                    if (cbFreqTop.SelectedIndex == 0)
                        iTopInd = 4;
                    else if (cbFreqTop.SelectedIndex == 1)
                        iTopInd = 5;
                    else if (cbFreqTop.SelectedIndex == 2)
                        iTopInd = 7;
                    else
                        iTopInd = cbFreqTop.SelectedIndex - 4;
                }
                else
                {
                    // Sub
                    if (cbFreqSub.SelectedIndex == 0)
                        iSubInd = 5;
                    else if (cbFreqSub.SelectedIndex == 1)
                        iSubInd = 4;
                    else if (cbFreqSub.SelectedIndex == 2)
                        iSubInd = 5;
                    else
                        iSubInd = cbFreqSub.SelectedIndex - 4;
                    // Top
                    if (cbFreqTop.SelectedIndex == 0)
                        iTopInd = 1;
                    else if (cbFreqTop.SelectedIndex == 1)
                        iTopInd = 4;
                    else if (cbFreqTop.SelectedIndex == 2)
                        iTopInd = 5;
                    else
                        iTopInd = cbFreqTop.SelectedIndex - 4;
                }
                // The crossover indices are kept in fields; CalcFR, for example, later passes them
                // to SetFreqs.
                iFrSub = iSubInd;
                iFrTop = iTopInd;
                // Start calculation process
                if (LAC_OpensBy == StrPM)
                    CheckCrossFreq();
                // Clearing bReColor makes GraphPlane reload SPL through SPL_DllRD instead of only
                // recolouring data it already has.
                bReColor = false;
                // Save initial values of distance and plane coordinates.
                _horDist0 = _horDist;
                _verDist0 = _verDist;
                for (int i = 0; i < 4; i++)
                    for (int j = 0; j < 4; j++)
                        PlaneCoords0[i, j] = PlaneCoords[i, j];

                StartCalc(bInit);
            }
            else
            {
                // When the colour map is unchecked, a running worker is cancelled with
                // restartWorker cleared, and nCalcNum and ScaleD are reset. The GL window is then
                // swapped for the room panel.
                if (bgWorker.IsBusy)
                {
                    restartWorker = false;
                    bgWorker.CancelAsync();
                    nCalcNum = 0;
                    ScaleD = 1;
                }
                GLwin.Visible = false;
                panelRoom.Visible = true;
            }
        }



        #region Colored map calculation

        /// <summary>
        /// Standard color map calculation function
        /// </summary>
        private bool Calculate(BGWargs calPrm)
        {
            // Initialization
            SetSpData?.Invoke(SpData.IPValue);
            // The speaker is placed at the origin (fP stays all zeros), with fPa[0] = -SpHor and
            // fPa[2] = SpRot.
            SetRoom();
            // Set the initial position for the speaker
            float[] fP = new float[3];
            float[] fPa = new float[3];
            fPa[0] = -SpData.SpHor;
            fPa[2] = SpData.SpRot;
            SetSpPosition?.Invoke(fP, fPa);

            // False comes back only when GraphPlane fails, which happens when SPL_DllRD reports
            // failure.
            if (!GraphPlane(_pha, calPrm))
                return false;

            return true;
        }

        /// <summary>
        /// Main procedure of colored map calculation
        /// </summary>
        private bool GraphPlane(float[] pha, BGWargs calPrm)
        {
            float x0, y0;
            // x0/y0 is where the plotted area starts on the grid. Feet mode uses the distances
            // directly, while metric mode first divides them by M2Ft.
            if (UnitsFeet)
            {
                x0 = DistX - (_horDist - _xGrmin);
                y0 = DistZ - (_verDist - _yGrmin);

            }
            else
            {
                x0 = DistX - (_horDist / M2Ft - _xGrmin);
                y0 = DistZ - (_verDist / M2Ft - _yGrmin);
            }
            float x = x0 + Xlen;
            float z = y0 + Zlen;
            // Coordinates of the main section subject to calculation
            int kx0 = (int)(x0 / Step0X);
            int kz0 = (int)(y0 / Step0Z);
            int kx = (int)(x / Step0X) + 1;
            int kz = (int)(z / Step0Z) + 1;
            // Overlay
            int k = kx0 / 4 * 4;
            if (nXb1 == -1 || nXb1 > k)
                nXb1 = k;
            int s = kx / 4 * 4;
            if (s == kx)
                k = kx;
            else
                k = s + 4;
            if (nXb2 < k)
                nXb2 = k;
            // npXrm is the width of the accumulated range in grid cells, and npZrm below is its
            // depth.
            npXrm = nXb2 - nXb1;
            k = kz0 / 4 * 4;
            if (nZb1 == -1 || nZb1 > k)
                nZb1 = k;
            s = kz / 4 * 4;
            if (s == kz)
                k = kz;
            else
                k = s + 4;
            if (nZb2 < k)
                nZb2 = k;
            npZrm = nZb2 - nZb1;
            if (!bReColor)
            {
                // SPL is filled for the whole accumulated range; a recolour skips this and reuses
                // the values already in SPL.
                if (!SPL_DllRD(pha, nXb1, nXb2, nZb1, nZb2))
                    return false;
            }



            // Calculation cycle
            nStep = 1;
            CalcPlane();

            return true;
        }

        #endregion Colored map calculation

        /// <summary>
        /// This function calculates the colored map
        /// </summary>
        private void CalcPlane()
        {
            int i, j;
            float R, G, B;
            int nXb2mk, nZb2mk;
            // In point mode the upper bounds grow by one so the last grid node gets a colour.
            // Patch mode keeps them as they are but reads neighbours up to nXb2 + nStep.
            nXb2mk = nXb2;
            nZb2mk = nZb2;
            if (!bPatches)
            {
                nXb2mk++;
                nZb2mk++;
            }
            if (bPatches)
            {
                // Calculation was made with a 0.5 m step, the nStep value is 1.
                for (i = nXb1; i <= nXb2mk; i++)
                    for (j = nZb1; j <= nZb2mk; j++)
                    {
                        // A negative lower bound, for example one still at -1, or a cancelled
                        // worker stops colouring at once, so only part of Rp/Gp/Bp may be updated.
                        if (nXb1 < 0 || nZb1 < 0)
                            return;
                        if (bgWorker.CancellationPending)
                            return;
                        float f0 = SPL[i, j, iFr0];
                        float f1 = SPL[i + nStep, j, iFr0];
                        float f2 = SPL[i + nStep, j + nStep, iFr0];
                        float f3 = SPL[i, j + nStep, iFr0];
                        // A patch is coloured by the mean of its four corners, e.g. 90, 92, 94 and
                        // 96 give 93.
                        float newP = (f0 + f1 + f2 + f3) / 4;
                        GetFillColor(newP, out R, out G, out B);
                        Rp[i, j] = R; Bp[i, j] = B; Gp[i, j] = G;
                    }
            }
            else
            {
                for (i = nXb1; i <= nXb2mk; i++)
                    for (j = nZb1; j <= nZb2mk; j++)
                    {
                        if (nXb1 < 0 || nZb1 < 0)
                            return;
                        if (bgWorker.CancellationPending)
                            return;
                        GetFillColor(SPL[i, j, iFr0], out R, out G, out B);
                        Rp[i, j] = R; Bp[i, j] = B; Gp[i, j] = G;
                    }
            }
        }

        /// <summary>
        /// Drawing the colored map after the end of the calculation process for high resolution mode
        /// </summary>
        private void CalcPlane2()
        {
            int i, j;
            float R, G, B;
            int nXb12, nXb22, nZb12, nZb22;
            // SPL2 has twice the resolution, so the bounds are doubled; nXb1 = 4 and nXb2 = 12
            // give 8..24, or 8..25 in point mode. Unlike CalcPlane, there is no cancellation or
            // negative-bound check here.
            nXb12 = nXb1 * 2;
            nZb12 = nZb1 * 2;
            nXb22 = nXb2 * 2;
            nZb22 = nZb2 * 2;
            if (!bPatches)
            {
                nXb22++;
                nZb22++;
            }
            if (bPatches)
            {
                for (i = nXb12; i <= nXb22; i++)
                    for (j = nZb12; j <= nZb22; j++)
                    {
                        float f0 = SPL2[i, j, iFr0];
                        float f1 = SPL2[i + 1, j, iFr0];
                        float f2 = SPL2[i + 1, j + 1, iFr0];
                        float f3 = SPL2[i, j + 1, iFr0];
                        float newP = (f0 + f1 + f2 + f3) / 4;
                        GetFillColor(newP, out R, out G, out B);
                        Rp2[i, j] = R; Bp2[i, j] = B; Gp2[i, j] = G;
                    }
            }
            else
            {
                for (i = nXb12; i <= nXb22; i++)
                    for (j = nZb12; j <= nZb22; j++)
                    {
                        GetFillColor(SPL2[i, j, iFr0], out R, out G, out B);
                        Rp2[i, j] = R; Bp2[i, j] = B; Gp2[i, j] = G;
                    }
            }
        }

        /// <summary>
        /// Calculation of color parameters by SPLs magnitude
        /// </summary>
        private void GetFillColor(float fP, out float fR, out float fG, out float fB)
        {
            // Values within 0.0001 of zero mean no data and give black.
            fR = 0; fG = 0; fB = 0;
            bool bIsZero = Math.Abs(fP) < 0.0001;
            if (bIsZero)
                return; // This corresponds to the lack of data in the array

            // aP is the value's relative place in the scale: with Pmin 60 and Pmax 100, fP 90
            // gives 0.75. Values above Pmax become red and values below Pmin black.
            float dP = Pmax - Pmin;
            float aP = (fP - Pmin) / dP;

            if (fP > Pmax)
            {
                fR = 1; fG = 0; fB = 0;
                return;
            }
            if (fP < Pmin)
            {
                fR = 0; fG = 0; fB = 0;
                return;
            }
            // nLev holds seven level points in percent, and nR/nG/nB hold their colours on a
            // 0..255 scale. The loop looks for the first level i with aP above it; pairs are only
            // matched when the levels descend. Between level i-1 and level i each channel is a*aP
            // + b, which gives colour i-1 at pL0 and colour i at pL1. Example: pL0 0.8, R1 1, pL1
            // 0.6, R2 0 and aP 0.7 give a = 5, b = -3 and fR = 0.5. If aP is above no level, the
            // colour stays black.
            float pL0 = nLev[0] / 100f;
            float R1 = (float)nR[0] / 255;
            float G1 = (float)nG[0] / 255;
            float B1 = (float)nB[0] / 255;
            for (int i = 1; i < 7; i++)
            {
                float pL1 = (float)nLev[i] / 100;
                float R2 = (float)nR[i] / 255;
                float G2 = (float)nG[i] / 255;
                float B2 = (float)nB[i] / 255;
                if (aP > pL1)
                {
                    float d10 = pL0 - pL1;
                    // A channel that is equal at both ends is copied, which skips the
                    // interpolation.
                    if (nR[i] == nR[i - 1]) fR = R2;
                    else
                    {
                        float a = (R1 - R2) / d10;
                        float b = (R2 * pL0 - R1 * pL1) / d10;
                        fR = a * aP + b;
                    }
                    if (nG[i] == nG[i - 1]) fG = G2;
                    else
                    {
                        float a = (G1 - G2) / d10;
                        float b = (G2 * pL0 - G1 * pL1) / d10;
                        fG = a * aP + b;
                    }
                    if (nB[i] == nB[i - 1]) fB = B2;
                    else
                    {
                        float a = (B1 - B2) / d10;
                        float b = (B2 * pL0 - B1 * pL1) / d10;
                        fB = a * aP + b;
                    }
                    return;
                }
                pL0 = pL1;
                R1 = R2;
                G1 = G2;
                B1 = B2;
            }
        }


        #region FR

        private void CalcFR()
        {
            // Level curves are needed only when at least one of the six seats is enabled in _bFR.
            // The crossover indices and CheckCrossFreq still run before that check.
            int i;
            // Check for FR needed
            bool bNeedFr = false;
            i = 0;
            for (; i < 6; i++)
                if (_bFR[i])
                    bNeedFr = true;

            // Calculating of crossover frequencies
            int iSubInd, iTopInd;
            // Same combo-to-index mapping as in ColMapCalc.
            if (_dataTM[0] == BoxTypes.VTX_V20 || _dataTM[0] == BoxTypes.VTX_S25)
            {
                // Subwoofer
                if (cbFreqSub.SelectedIndex == 0)
                    iSubInd = 4;
                else if (cbFreqSub.SelectedIndex == 1)
                    iSubInd = 5;
                else if (cbFreqSub.SelectedIndex == 2)
                    iSubInd = 7;
                else
                    iSubInd = cbFreqSub.SelectedIndex - 4;
                // Top panel
                if (cbFreqTop.SelectedIndex == 0)
                    iTopInd = 4;
                else if (cbFreqTop.SelectedIndex == 1)
                    iTopInd = 5;
                else if (cbFreqTop.SelectedIndex == 2)
                    iTopInd = 7;
                else
                    iTopInd = cbFreqTop.SelectedIndex - 4;
            }
            else
            {
                // Sub
                if (cbFreqSub.SelectedIndex == 0)
                    iSubInd = 5;
                else if (cbFreqSub.SelectedIndex == 1)
                    iSubInd = 4;
                else if (cbFreqSub.SelectedIndex == 2)
                    iSubInd = 5;
                else
                    iSubInd = cbFreqSub.SelectedIndex - 4;
                // Top panel
                if (cbFreqTop.SelectedIndex == 0)
                    iTopInd = 1;
                else if (cbFreqTop.SelectedIndex == 1)
                    iTopInd = 4;
                else if (cbFreqTop.SelectedIndex == 2)
                    iTopInd = 5;
                else
                    iTopInd = cbFreqTop.SelectedIndex - 4;
            }
            iFrSub = iSubInd;
            iFrTop = iTopInd;
            // So, indices are obtained for the speaker systems that are used.
            if (LAC_OpensBy == StrPM)
                CheckCrossFreq();
            // Setting room
            if (!bNeedFr)
                return;
            // The calculation state is set up for the seats, and the speaker sits at the origin
            // with zero angles.
            DLLInit(true);
            SetRoom();
            // Determining the initial coordinates:
            float[] fPrm = new float[3];
            float[] pos = new float[3];
            SetSpPosition?.Invoke(fPrm, pos);
            // Inner cycle on speakers
            PmaxFR = 0;
            SetFreqs?.Invoke(0, iFrSub, iFrTop);
            SetDSP_dll();
            i = 0;
            for (; i < 6; i++)
            {
                InitSeatPosition(i);
                GetCompFR?.Invoke(1, _lev, _pha, out _);
                for (int j = 0; j < 27; j++)
                {
                    _levFR[i, j] = _lev[j];
                    if (PmaxFR < _lev[j]) PmaxFR = _lev[j];
                }
            }
            // Determining the scale
            if (PmaxFR == 0)
                return;
            // The top of the scale is rounded up to the next multiple of 5, plus 5 more when
            // within 0.5 of the peak, and the range spans 40. For example, 97.3 gives 100 and 60,
            // while 99.7 gives 105 and 65.
            float ppmax = (int)(PmaxFR / 5) + 1;
            ppmax *= 5;
            if ((ppmax - PmaxFR) < 0.5)
                PmaxFR = ppmax + 5;
            else
                PmaxFR = ppmax;
            PminFR = PmaxFR - 40f;
            panFRtxt.Refresh();
        }

        void InitSeatPosition(int i)
        {
            // Disabled seats return at once. For enabled seats the level and phase buffers are
            // cleared, and the seat's wall offset plus the plane corner nNumPlane[i] become fP[1]
            // (negated) and fP[2]; fP[0] stays zero.
            if (!_bFR[i]) return;
            Array.Clear(_lev, 0, _lev.Length);
            Array.Clear(_pha, 0, _pha.Length);
            float[] fP = new float[3];
            // nNumPlane[i] has the position number of the tweeter for the i-th speaker
            if (UnitsFeet)
            {
                // With boxes, the offsets are taken relative to _mXb/_mYb; otherwise they are
                // relative to the distances. In feet mode everything is subtracted before dividing
                // by M2Ft. In metric mode with boxes, _mXb and _mYb are applied after the
                // division.
                if (_bBoxes)
                {
                    fP[1] = -(_mXw[i] + PlaneCoords[nNumPlane[i], 0] - _mXb) / M2Ft;
                    fP[2] = (_mYw[i] + PlaneCoords[nNumPlane[i], 2] - _mYb) / M2Ft;
                }
                else
                {
                    fP[1] = -(_mXw[i] + PlaneCoords[nNumPlane[i], 0] - _horDist) / M2Ft;
                    fP[2] = (_mYw[i] + PlaneCoords[nNumPlane[i], 2] - _verDist) / M2Ft;
                }
            }
            else
            {
                if (_bBoxes)
                {
                    fP[1] = -(_mXw[i] + PlaneCoords[nNumPlane[i], 0]) / M2Ft + _mXb;
                    fP[2] = (_mYw[i] + PlaneCoords[nNumPlane[i], 2]) / M2Ft - _mYb;
                }
                else
                {
                    fP[1] = -(_mXw[i] + PlaneCoords[nNumPlane[i], 0] - _horDist) / M2Ft;
                    fP[2] = (_mYw[i] + PlaneCoords[nNumPlane[i], 2] - _verDist) / M2Ft;
                }
            }
            SetSeatPosition?.Invoke(fP);
        }
        /// <summary>
        /// Puts the speaker at the origin with all angles zero.
        /// </summary>
        private void SetSpPosition0()
        {
            // Determining the speaker's positions
            // Initial value contains zero point
            float[] fP = new float[3];
            float[] fPa = new float[3];
            SetSpPosition?.Invoke(fP, fPa);
        }

        #endregion FR

        /// <summary>
        /// Uses the same rounding to multiples of 4 as GraphPlane, but stores the result in the *dr
        /// bounds and does not accumulate across calls. It also records _x0 and _y0. npXrm here
        /// still comes from the calculated bounds nXb2 - nXb1.
        /// </summary>
        private void CalcDrawCoords()
        {
            if (UnitsFeet)
            {
                _x0 = _horDist;
                _y0 = _verDist;
            }
            else
            {
                _x0 = _horDist / M2Ft;
                _y0 = _verDist / M2Ft;
            }
            float x0 = DistX - _x0 + _xGrmin;
            float y0 = DistZ - _y0 + _yGrmin;
            float x = x0 + Xlen;
            float z = y0 + Zlen;
            int kx0 = (int)(x0 / Step0X);
            int kz0 = (int)(y0 / Step0Z);
            int kx = (int)(x / Step0X) + 1;
            int kz = (int)(z / Step0Z) + 1;
            int k = kx0 / 4 * 4;
            nXb1dr = k;
            int s = kx / 4 * 4;
            if (s == kx)
                k = kx;
            else
                k = s + 4;
            nXb2dr = k;
            npXrm = nXb2 - nXb1;
            k = kz0 / 4 * 4;
            nZb1dr = k;
            s = kz / 4 * 4;
            if (s == kz)
                k = kz;
            else
                k = s + 4;
            nZb2dr = k;
        }
    }
}
