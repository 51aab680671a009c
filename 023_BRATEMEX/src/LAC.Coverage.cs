/*
 * Finds, for each box angle in a range, how far along a ray the predicted level stays above a
 * limit returned by CalcPlanesSPLmax, and stores those distances for smoothing. CheckCount
 * separately validates the box arrangement in _dataTM. CalcCoverBGW runs on bgWorkerIso for up to
 * four frequency slots that CalcSPL1 fills, writing R1. CalcCoverGL runs on bgWorker for frequency
 * iFr0 and one threshold offset ind, writing R2. Both march outward in coarse steps, then narrow
 * the crossing with three passes whose step shrinks fivefold each time; every probe calls GetSPL4,
 * which returns four levels through the shared _lev4 buffer.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace BRATEMEX
{
    public partial class LAC : Form
    {
        /// <summary>
        /// Returns false and sets ErrMessage when the box list breaks a count limit, true
        /// otherwise; an empty list passes. The checks run in order and the first failing one wins.
        /// Example: with 14 boxes and the first VT4886 at index 1, 13 boxes run from there to the
        /// end, more than 12, so the VT4886 message is set.
        /// </summary>
        private bool CheckCount()
        {
            if (_nBoxNum == 0) {
                return true;
            }
            // Rule on the last box: a VT4883 at the end is allowed only when the total is 16 or
            // fewer.
            if (_dataTM[_nBoxNum - 1] == BoxTypes.VT4883 && _nBoxNum > 16) {
                ErrMessage = "Maximum box count exceeded for VT4883";
                return false;
            }
            // A VT4886 at the end is rejected when index 6, the seventh box, is VT4883.
            if (_dataTM[_nBoxNum - 1] == BoxTypes.VT4886 && _dataTM[6] == BoxTypes.VT4883) {
                ErrMessage = "Maximum box count exceeded for VT4883";
                return false;
            }
            int i;
            // Finds the first VT4886 from index 1 on; it and every box after it must number at
            // most 12. Index 0 is never examined, and the loop stops at the first match either
            // way.
            for (i = 1; i < _nBoxNum; i++) {
                if (_dataTM[i] == BoxTypes.VT4886) {
                    if (_nBoxNum - i <= 12) {
                        break;
                    }
                    ErrMessage = "Maximum box count exceeded for VT4886";
                    return false;
                }
            }
            // Walks the leading run of VT4883 boxes; the first box of another type must sit at
            // index 16 or lower, so at most 16 VT4883 boxes may precede it. A list made only of
            // VT4883 boxes passes this loop and is limited by the last-box rule instead.
            for (i = 0; i < _nBoxNum; i++) {
                if (_dataTM[i] != BoxTypes.VT4883) {
                    if (i <= 16) {
                        break;
                    }
                    ErrMessage = "Maximum box count exceeded for VT4883";
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns false only when bgWorkerIso requests cancellation, otherwise true, including the
        /// early exit when nothing needs computing. A slot whose pass was cancelled keeps
        /// bIsoDataGood false, so the next run computes it again.
        /// </summary>
        private bool CalcCoverBGW()  // метод выполняется в процессе
        {
            bool bOldGood = true;
            // A zero _rw would make every step below zero, so CalcAutoSize runs first.
            if (_rw == 0f) {
                CalcAutoSize();
            }
            int i;
            // Skips all work when every enabled slot already holds good data; disabled slots never
            // force a recalculation.
            for (i = 0; i < 4; i++) {
                if (_bFreq1to4[i] && !bIsoDataGood[i]) {
                    bOldGood = false;
                }
            }
            if (bOldGood) {
                return true;
            }
            SetSpData?.Invoke(SpData.IPValue);  // = _data.IPValue   вызывается метод из LMS методом SetSpData(_data.IPValue);
            SetRoom();
            SetSpPosition0();
            int j;
            // Clears 27 MaxSPL entries before the passes; this method does not write them again.
            for (j = 0; j < 27; j++) {
                MaxSPL[j] = 0f;
            }
            i = 0;
            // A plane is marked for drawing when any of its four coordinates is non-zero.
            while (i < 4) {
                if (PlaneCoords[i, 0] != 0f || PlaneCoords[i, 1] != 0f || PlaneCoords[i, 2] != 0f || PlaneCoords[i, 3] != 0f) {
                    bDrawPL[i] = true;
                } else {
                    bDrawPL[i] = false;
                }
                i++;
            }
            _nAng = CalcBoxAngs();
            // R1.Length counts every element of the two-dimensional array, so comparing it with
            // _nAng * 4 detects a change in angle count. Reallocation discards all earlier results
            // in R1 and R1sm.
            if (R1 == null || R1sm == null || R1.Length != _nAng * 4) {
                R1 = new float[_nAng, 4];
                R1sm = new float[_nAng, 4];
            }

            int kAng = nGrEnd - nGrSt;
            for (int iFreqSec4 = 0; iFreqSec4 < 4; iFreqSec4++) {
                // Only slots that are enabled, not yet valid and have a selection are computed;
                // SelectedIndex is -1 when no item is chosen, which the last test excludes.
                if (!bIsoDataGood[iFreqSec4] && _bFreq1to4[iFreqSec4] && _nFreqInd1to4[iFreqSec4] >= 0) {
                    int iFreq = _nFreqInd1to4[iFreqSec4];
                    float fMaxSPL = CalcPlanesSPLmax(iFreq);
                    // A zero limit skips the slot and leaves bIsoDataGood false for it.
                    if (fMaxSPL == 0f) {
                        continue;
                    }
                    // The first angle of the range is solved from r = 0; later angles start from
                    // the previous angle's result.
                    int iAng = nGrSt;
                    float el = -BoxAngles[iAng] / _data.RadDeg;
                    PointF ptAng = BoxPoints[iAng];
                    if (UnitsFeet) {
                        ptAng.X = ptAng.X / M2Ft;
                        ptAng.Y = ptAng.Y / M2Ft;
                    }
                    double ang1 = Math.Cos(el) / M2Ft;
                    double ang2 = Math.Sin(el) / M2Ft;
                    // The coarse step is one hundredth of _rw, scaled by M2Ft when _nUnits is 2.
                    // Example: _rw = 200 in other units gives rInc = 2, so a probe covers r, r+2,
                    // r+4, r+6 and the march moves by 8.
                    float rInc = _rw / 100f;
                    if (_nUnits == 2) {  // 2 - meters
                        rInc *= M2Ft;  // 1фут * 3.281 = метр 
                    }
                    float rInc1 = 4f * rInc;
                    float r = 0f;
                    // Marches outward until the farthest of the four points is at or below the
                    // limit, capped at r = 10000.
                    while (r < 10000f) {
                        if (bgWorkerIso.CancellationPending) {
                            return false;
                        }
                        GetSPL4(r, ang1, ang2, ptAng, rInc, _lev4, iFreq);
                        if (_lev4[3] <= fMaxSPL) {
                            break;
                        }
                        r += rInc1;
                    }
                    int i3;
                    // When the first probe already ends at or below the limit, the search starts
                    // at the loudest of the four points. iMax starts at 1, so index 0 is never
                    // chosen even when it is loudest; r becomes iMax * rInc and advances over
                    // points still above the limit.
                    if (r == 0f) {
                        int iMax = 1;
                        float lMax = _lev4[0];
                        for (i3 = 1; i3 < 4; i3++) {
                            if (_lev4[i3] > lMax) {
                                lMax = _lev4[i3];
                                iMax = i3;
                            }
                        }
                        r = iMax * rInc;
                        for (i3 = iMax; i3 < 4; i3++) {
                            if (_lev4[i3] <= fMaxSPL) {
                                break;
                            }
                            r += rInc;
                        }
                    } else {
                        // Advances r one step for each leading point still above the limit; the
                        // step back after the loop leaves r at the last point known to be above
                        // it.
                        for (i3 = 0; i3 < 4; i3++) {
                            if (_lev4[i3] <= fMaxSPL) {
                                break;
                            }
                            r += rInc;
                        }
                    }
                    r -= rInc;
                    if (r < 0f) {
                        R1[iAng, iFreqSec4] = 0f;
                    } else {
                        // Three refinement passes follow with steps of rInc/5, rInc/25 and
                        // rInc/125. Each starts one substep past the last point above the limit,
                        // moves over points still above it and steps back. With rInc = 2 the final
                        // step is 0.016.
                        float rInc2 = rInc / 5f;
                        r += rInc2;
                        GetSPL4(r, ang1, ang2, ptAng, rInc2, _lev4, iFreq);
                        for (i3 = 0; i3 < 4; i3++) {
                            if (_lev4[i3] <= fMaxSPL) {
                                break;
                            }
                            r += rInc2;
                        }
                        r -= rInc2;
                        rInc2 /= 5f;
                        r += rInc2;
                        GetSPL4(r, ang1, ang2, ptAng, rInc2, _lev4, iFreq);
                        for (i3 = 0; i3 < 4; i3++) {
                            if (_lev4[i3] <= fMaxSPL) {
                                break;
                            }
                            r += rInc2;
                        }
                        r -= rInc2;
                        rInc2 /= 5f;
                        r += rInc2;
                        GetSPL4(r, ang1, ang2, ptAng, rInc2, _lev4, iFreq);
                        for (i3 = 0; i3 < 4; i3++) {
                            if (_lev4[i3] <= fMaxSPL) {
                                break;
                            }
                            r += rInc2;
                        }
                        r -= rInc2;
                        // The stored distance is reduced by 1 percent.
                        R1[iAng, iFreqSec4] = r * 0.99f;
                    }
                    // Progress restarts from 0 for each slot and rises in 5 percent steps over the
                    // angle range.
                    int progr = 5;
                    bgWorkerIso.ReportProgress(0);

                    iAng = nGrSt + 1;
                    for (; iAng < nGrEnd; iAng++) {
                        if (iAng >= BoxAngles.Length || iAng >= BoxAngles.Length) {
                            break;
                        }
                        if (bgWorkerIso.CancellationPending) {
                            return false;
                        }

                        // Integer division: with kAng = 40, offset 3 gives 300/40 = 7, which
                        // passes 5, so 5 is reported and progr moves to 10.
                        if (100 * (iAng - nGrSt) / kAng > progr) {
                            bgWorkerIso.ReportProgress(progr);
                            progr += 5;
                        }
                        // Warm start: the previous angle's crossing, floored at 4, is the first
                        // guess; after a zero result the floor restarts the search at 4.
                        if (r < 4f) {
                            r = 4f;
                        }

                        el = -BoxAngles[iAng] / _data.RadDeg;
                        ptAng = BoxPoints[iAng];
                        if (UnitsFeet) {
                            ptAng.X = ptAng.X / M2Ft;
                            ptAng.Y = ptAng.Y / M2Ft;
                        }
                        ang1 = Math.Cos(el) / M2Ft; ;
                        ang2 = Math.Sin(el) / M2Ft;
                        // Later angles begin with a step five times finer than the first angle's,
                        // rInc/5.
                        float rInc3 = rInc / 5f;
                        rInc1 = rInc3 * 4f;
                        GetSPL4(r, ang1, ang2, ptAng, rInc3, _lev4, iFreq);
                        // If the nearest point is above the limit the crossing lies at or beyond
                        // the guess, and the march moves only while all four points are still
                        // above it.
                        if (_lev4[0] > fMaxSPL) {
                            if (_lev4[3] > fMaxSPL) {
                                while (r < 10000f) {
                                    GetSPL4(r, ang1, ang2, ptAng, rInc3, _lev4, iFreq);
                                    if (_lev4[3] <= fMaxSPL) {
                                        break;
                                    }
                                    r += rInc1;
                                }
                            }
                        } else {
                            // If even the guess is at or below the limit the crossing lies closer
                            // in, so the span from 0 to the guess is split into four points.
                            // Example: a guess of 20 probes 0, 5, 10 and 15.
                            rInc3 = r / 4f;
                            r = 0f;
                            GetSPL4(r, ang1, ang2, ptAng, rInc3, _lev4, iFreq);
                        }
                        if (r == 0f) {
                            int iMax = 1; ;
                            float lMax = _lev4[0];
                            for (i3 = 1; i3 < 4; i3++) {
                                if (_lev4[i3] > lMax) {
                                    lMax = _lev4[i3];
                                    iMax = i3;
                                }
                            }
                            // When none of the four points reaches the limit the angle gets 0, and
                            // the next angle restarts from the floor of 4.
                            if (lMax < fMaxSPL) {
                                R1[iAng, iFreqSec4] = 0f;
                                continue;
                            }
                            r = iMax * rInc3;
                            for (i3 = iMax; i3 < 4; i3++) {
                                if (_lev4[i3] <= fMaxSPL) {
                                    break;
                                }
                                r += rInc3;
                            }
                        } else {
                            for (i3 = 0; i3 < 4; i3++) {
                                if (_lev4[i3] <= fMaxSPL) {
                                    break;
                                }
                                r += rInc3;
                            }
                        }
                        // Three passes shrink the step fivefold each time, as for the first angle;
                        // here the last pass does not step back before storing.
                        r -= rInc3;
                        rInc3 /= 5f;
                        r += rInc3;
                        GetSPL4(r, ang1, ang2, ptAng, rInc3, _lev4, iFreq);
                        for (i3 = 0; i3 < 4; i3++) {
                            if (_lev4[i3] <= fMaxSPL) {
                                break;
                            }
                            r += rInc3;
                        }
                        r -= rInc3;
                        rInc3 /= 5f;
                        r += rInc3;
                        GetSPL4(r, ang1, ang2, ptAng, rInc3, _lev4, iFreq);
                        for (i3 = 0; i3 < 4; i3++) {
                            if (_lev4[i3] <= fMaxSPL) {
                                break;
                            }
                            r += rInc3;
                        }
                        r -= rInc3;
                        rInc3 /= 5f;
                        r += rInc3;
                        GetSPL4(r, ang1, ang2, ptAng, rInc3, _lev4, iFreq);
                        for (i3 = 0; i3 < 4; i3++) {
                            if (_lev4[i3] <= fMaxSPL) {
                                break;
                            }
                            r += rInc3;
                        }
                        R1[iAng, iFreqSec4] = r * 0.99f;
                    }
                    bgWorkerIso.ReportProgress(0);
                    // Marks the slot valid, then passes R1, R1sm and R1smMax to SmoothISO for this
                    // slot and records nSm in nSmIso.
                    bIsoDataGood[iFreqSec4] = true;
                    SmoothISO(R1, R1sm, R1smMax, iFreqSec4);
                    nSmIso = nSm;

                }
            }

            return true;
        }

        /// <summary>
        /// Computes crossings for frequency index iFr0 into column ind of R2, with ind choosing the
        /// threshold offset. Returns false when BoxAngles is null or bgWorker requests
        /// cancellation, true after smoothing. R2 is not allocated here, so it must already hold
        /// rows up to nGrEnd and a column for ind.
        /// </summary>
        private bool CalcCoverGL(int ind)  // метод выполняется в процессе
        {
            if (BoxAngles == null) {
                return false;
            }
            SetSpData?.Invoke(SpData.IPValue);  // = _data.IPValue   вызывается метод из LMS методом SetSpData(_data.IPValue);
            SetRoom();
            SetSpPosition0();

            // MaxSPL[iFr0] is cleared, then stores the limit before the ind offset is added.
            MaxSPL[iFr0] = 0f;
            for (int i = 0; i < 4; i++) {
                if (bgWorker.CancellationPending) {
                    return false;
                }
            }
            float fMaxSPL = CalcPlanesSPLmax(iFr0);
            MaxSPL[iFr0] = fMaxSPL;
            // _x0 and _y0 take the distances unchanged when UnitsFeet is set and divided by M2Ft
            // otherwise.
            if (UnitsFeet) {
                _x0 = _horDist;
                _y0 = _verDist;
            } else {
                _x0 = _horDist / M2Ft;
                _y0 = _verDist / M2Ft;
            }
            // Raises the limit by ind steps for the mode: 3 each in mode 1, 2 in mode 2, 1 in mode
            // 3, none otherwise. Example: ind = 2 in mode 1 adds 6.
            if (nIsoMode == 1) {    // 1 - 5.1
                fMaxSPL += ind * 3f;
            } else if (nIsoMode == 2) {   // 2 - 7.1
                fMaxSPL += ind * 2f;
            } else if (nIsoMode == 3) {   //  3 - stereo 4dB
                fMaxSPL += ind;
            }
            int iAng = nGrSt;
            float el = -BoxAngles[iAng] / _data.RadDeg;
            PointF ptAng = BoxPoints[iAng];
            if (UnitsFeet) {
                ptAng.X = ptAng.X / M2Ft;
                ptAng.Y = ptAng.Y / M2Ft;
            }
            double ang1 = Math.Cos(el) / M2Ft; ;
            double ang2 = Math.Sin(el) / M2Ft;
            float rInc = _rw / 100f;
            if (_nUnits == 2) {  // 2 - meters
                rInc *= M2Ft;  // 1фут * 3.281 = метр 
            }
            float rInc4 = 4f * rInc;
            // Reports -1 for ind 0, -2 for ind 1 and -3 for any other ind before angle progress
            // begins.
            if (ind == 0) {
                bgWorker.ReportProgress(-1);
            } else if (ind == 1) {
                bgWorker.ReportProgress(-2);
            } else {
                bgWorker.ReportProgress(-3);
            }
            // Same coarse march as CalcCoverBGW, with cancellation tested on each probe and
            // between the later steps.
            float r = 0f;
            while (r < 10000f) {
                if (bgWorker.CancellationPending) {
                    return false;
                }
                GetSPL4(r, ang1, ang2, ptAng, rInc, _lev4, iFr0);
                if (_lev4[3] <= fMaxSPL) {
                    break;
                }
                r += rInc4;
            }
            if (bgWorker.CancellationPending) {
                return false;
            }
            int i2;
            int i3;
            if (r == 0f) {
                int iMax = 1;
                float lMax = _lev4[0];
                for (i2 = 1; i2 < 4; i2++) {
                    if (_lev4[i2] > lMax) {
                        lMax = _lev4[i2];
                        iMax = i2;
                    }
                }
                r = iMax * rInc;
                for (i2 = iMax; i2 < 4; i2++) {
                    if (_lev4[i2] <= fMaxSPL) {
                        break;
                    }
                    r += rInc;
                }
            } else {
                for (i2 = 0; i2 < 4; i2++) {
                    if (_lev4[i2] <= fMaxSPL) {
                        break;
                    }
                    r += rInc;
                }
            }
            r -= rInc;
            if (bgWorker.CancellationPending) {
                return false;
            }
            // A negative r stores 0, and any negative stored value is clamped to 0 just after.
            if (r < 0f) {
                R2[iAng, ind] = 0f;
            } else {
                float rInc0 = rInc / 5f;
                r += rInc0;
                GetSPL4(r, ang1, ang2, ptAng, rInc0, _lev4, iFr0);
                for (i2 = 0; i2 < 4; i2++) {
                    if (_lev4[i2] <= fMaxSPL) {
                        break;
                    }
                    r += rInc0;
                }
                r -= rInc0;
                rInc0 /= 5f;
                r += rInc0;
                if (bgWorker.CancellationPending) {
                    return false;
                }
                GetSPL4(r, ang1, ang2, ptAng, rInc0, _lev4, iFr0);
                for (i2 = 0; i2 < 4; i2++) {
                    if (_lev4[i2] <= fMaxSPL) {
                        break;
                    }
                    r += rInc0;
                }
                r -= rInc0;
                rInc0 /= 5f;
                r += rInc0;
                if (bgWorker.CancellationPending) {
                    return false;
                }
                GetSPL4(r, ang1, ang2, ptAng, rInc0, _lev4, iFr0);
                for (i2 = 0; i2 < 4; i2++) {
                    if (_lev4[i2] <= fMaxSPL) {
                        break;
                    }
                    r += rInc0;
                }
                r -= rInc0;
                R2[iAng, ind] = r * 0.99f;
            }
            if (R2[iAng, ind] < 0f) {
                R2[iAng, ind] = 0f;
            }
            int kAng = nGrEnd-nGrSt;
            int progr = 5;
            bgWorker.ReportProgress(0);

            iAng = nGrSt + 1;
            for (; iAng < nGrEnd; iAng++) {
                if (bgWorker.CancellationPending) {
                    return false;
                }

                if (iAng >= BoxAngles.Length) {
                    break;
                }
                // Progress rises in 5 percent steps; 100 is reported once all angles are done.
                if (100 * (iAng - nGrSt) / kAng > progr) {
                    bgWorker.ReportProgress(progr);
                    progr += 5;
                }
                if (r < 4f) {
                    r = 4f;
                }
                el = -BoxAngles[iAng] / _data.RadDeg;
                ptAng = BoxPoints[iAng];
                if (UnitsFeet) {
                    ptAng.X = ptAng.X / M2Ft;
                    ptAng.Y = ptAng.Y / M2Ft;
                }
                ang1 = Math.Cos(el) / M2Ft; ;
                ang2 = Math.Sin(el) / M2Ft;
                float rInc1 = rInc / 5f;
                rInc4 = rInc1 * 4f;
                GetSPL4(r, ang1, ang2, ptAng, rInc1, _lev4, iFr0);
                if (_lev4[0] > fMaxSPL) {
                    if (_lev4[3] > fMaxSPL) {
                        while (r < 10000f) {
                            GetSPL4(r, ang1, ang2, ptAng, rInc1, _lev4, iFr0);
                            if (_lev4[3] <= fMaxSPL) {
                                break;
                            }
                            r += rInc4;
                        }
                    }
                } else {
                    rInc1 = r / 4f;
                    r = 0f;
                    GetSPL4(r, ang1, ang2, ptAng, rInc1, _lev4, iFr0);
                }
                // Tolerant zero test: r below 0.0001 counts as a restart from the source.
                if (Math.Abs(r) < 0.0001) {
                    int iMax = 1;
                    float lMax = _lev4[0];
                    for (i2 = 1; i2 < 4; i2++) {
                        if (_lev4[i2] > lMax) {
                            lMax = _lev4[i2];
                            iMax = i2;
                        }
                    }
                    if (lMax < fMaxSPL) {
                        R2[iAng, ind] = 0f;
                        continue;
                    }
                    r = iMax * rInc1;
                    for (i2 = iMax; i2 < 4; i2++) {
                        if (_lev4[i2] <= fMaxSPL) {
                            break;
                        }
                        r += rInc1;
                    }
                } else {
                    for (i2 = 0; i2 < 4; i2++) {
                        if (_lev4[i2] <= fMaxSPL) {
                            break;
                        }
                        r += rInc1;
                    }
                }
                r -= rInc1;
                rInc1 /= 5f;
                r += rInc1;
                GetSPL4(r, ang1, ang2, ptAng, rInc1, _lev4, iFr0);
                for (i3 = 0; i3 < 4; i3++) {
                    if (_lev4[i3] <= fMaxSPL) {
                        break;
                    }
                    r += rInc1;
                }
                r -= rInc1;
                rInc1 /= 5f;
                r += rInc1;
                GetSPL4(r, ang1, ang2, ptAng, rInc1, _lev4, iFr0);
                for (i3 = 0; i3 < 4; i3++) {
                    if (_lev4[i3] <= fMaxSPL) {
                        break;
                    }
                    r += rInc1;
                }
                r -= rInc1;
                rInc1 /= 5f;
                r += rInc1;
                GetSPL4(r, ang1, ang2, ptAng, rInc1, _lev4, iFr0);
                for (i3 = 0; i3 < 4; i3++) {
                    if (_lev4[i3] <= fMaxSPL) {
                        break;
                    }
                    r += rInc1;
                }
                // As in CalcCoverBGW, the last pass is not stepped back before the 1 percent
                // reduction.
                R2[iAng, ind] = r * 0.99f;
            }
            if (bgWorker.CancellationPending) {
                return false;
            }
            bgWorker.ReportProgress(100);
            // Passes column ind to SmoothISO with R2sm and R2smMax, records nSm in nSmMap and
            // flags this ind in bCalcIsoGL.
            SmoothISO(R2, R2sm, R2smMax, ind);
            nSmMap = nSm;
            bCalcIsoGL[ind] = true;
            return true;
        }

        /// <summary>
        /// Builds four probe points along a ray and asks the delegates for their levels at
        /// frequency index iFr. The first point is pnt moved by r along (c1, c2) with X negated;
        /// each further point moves by ri the same way, so levSpl[k] belongs to distance r + k*ri,
        /// which the callers' step arithmetic relies on. Index 0 of each point array stays 0.
        /// </summary>
        private void GetSPL4(float r, double c1, double c2, PointF pnt, float ri, float[] levSpl, int iFr)  // get 4 pressure levels at 4 points on the rays
        {
            // Per-step offsets are computed once; X offsets are subtracted because X is negated.
            float ri2 = (float) (ri * c1);
            float ri3 = (float)(ri * c2);

            float[] pnts2 = new float[3];
            float[] pnts3 = new float[3];
            float[] pnts4 = new float[3];
            float[] pnts5 = new float[3];
            pnts2[1] = -(pnt.X + (float)(r * c1));
            pnts2[2] = pnt.Y + (float)(r * c2);
            pnts3[1] = pnts2[1] - ri2;
            pnts3[2] = pnts2[2] + ri3;
            pnts4[1] = pnts3[1] - ri2;
            pnts4[2] = pnts3[2] + ri3;
            pnts5[1] = pnts4[1] - ri2;
            pnts5[2] = pnts4[2] + ri3;
            // Null-conditional calls: an unset delegate is skipped.
            Set4SeatPosition?.Invoke(pnts2, pnts3, pnts4, pnts5);

            // Cleared before the call, so if GetCompFR4 is not set the caller sees four zero
            // levels, at or below any non-negative limit.
            levSpl[0] = 0f;
            levSpl[1] = 0f;
            levSpl[2] = 0f;
            levSpl[3] = 0f;
            _pha[iFr] = 0f;
            // lev2 is a fresh scratch array; nothing here reads it after the call.
            float[] lev2 = new float[4];
            // Frequency indices are pushed and SetDSP_dll runs on every probe, before GetCompFR4
            // fills levSpl and _pha.
            SetFreqs?.Invoke(iFr, iFrSub, iFrTop);
            SetDSP_dll();
            GetCompFR4?.Invoke(1, iFr, iFrSub, iFrTop, levSpl, _pha, lev2);
        }

        /// <summary>
        /// Copies the four frequency checkboxes and combo selections into _bFreq1to4 and
        /// _nFreqInd1to4, the slots CalcCoverBGW reads, and clears bDataSPL. A combo with no
        /// selection stores -1.
        /// </summary>
        private void CalcSPL1()  // Запомнить выбранные чек-боксы и комбо-боксы и перезапустить BackgroundWorker, если он запущен
        {
            bDataSPL = false;
            _bFreq1to4[0] = chbFreq1.Checked;
            _bFreq1to4[1] = chbFreq2.Checked;
            _bFreq1to4[2] = chbFreq3.Checked;
            _bFreq1to4[3] = chbFreq4.Checked;
            _nFreqInd1to4[0] = cbFreq1.SelectedIndex;
            _nFreqInd1to4[1] = cbFreq2.SelectedIndex;
            _nFreqInd1to4[2] = cbFreq3.SelectedIndex;
            _nFreqInd1to4[3] = cbFreq4.SelectedIndex;
            // With PM_IMPORT_HACK set, selections are stored but no calculation starts.
            if (PM_IMPORT_HACK) {
                return;
            }
            
            // RunWorkerAsync throws InvalidOperationException while the worker is busy, so a
            // running worker is cancelled and restartWorkerSPL is set instead of starting a second
            // run.
            if (bgWorkerSPL.IsBusy)  // если фоновый поток выполняется, то остановить его
            {
                restartWorkerSPL = true;
                bgWorkerSPL.CancelAsync();  // остановить фоновый процесс
            } else  {
                bgWorkerSPL.RunWorkerAsync();  // запустить поток
            }
        }

    }
}
