/*
 * Computes a per-box angle for a stack of boxes so that their aim points spread along up to four
 * visible planes, then runs the result through the layout and recalculation routines. It also
 * holds small menu and key handlers for the box combo boxes. btnStart_Click works in stages: it
 * sorts the visible planes by the angle of their end points, closes small gaps and overlaps
 * between neighbouring planes, and divides the trimmed total length by the number of spacing
 * intervals. It then walks down the stack and gives each top box the angle step that lands its aim
 * nearest the next evenly spaced point, calling BoxesInit and CalcBoxes after each choice and
 * re-reading positions from _boxBottomX and _boxBottomY. The preset menu handlers find the combo
 * through the opening ContextMenuStrip's SourceControl, use its Tag as the box index, and relabel
 * the selected item in the paired cbBoxArr and cbBoxArrA lists.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


namespace BRATEMEX
{
    public partial class LAC : System.Windows.Forms.Form
    {
        #region Recalculate
        /// <summary>
        /// Sets SA1 and each SA_Arr entry, refreshes the layout, clears the iso and SPL validity
        /// flags and raises ArrayAngleReset. It returns early, with no recalculation, in three
        /// cases: bSub is set without bTop, bSub finds no top box, or no plane is visible.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            if (bSub && !bTop) return;

            int i, j, k;
            // fdx, fdy, fDist and fStartAngle hold one slot per plane. They are first indexed by
            // original plane number and later reused by sorted position j.
            float[] fdx = new float[4];
            float[] fdy = new float[4];
            float[] fDist = new float[4];
            float fTotL = 0.0F;
            float[] fStartAngle = new float[4];
            // nNum ends as the number of top boxes when bSub is set, and as all boxes otherwise.
            int nNum = _nBoxNum;
            // nFirst becomes the index of the first top box. Boxes above it only contribute height
            // to the reference point.
            int nFirst = -1;

            // Reset boxes angles
            for (i = 0; i < _nBoxNum; i++)
            {
                SA_Arr[i] = 0;
                tbSA_ArrA[i].Text = "0";
                tbSA_Arr[i].Text = "0";
            }

            if (bSub)
            {
                // Subwoofers
                for (i = 0; i < _nBoxNum; i++)
                {
                    // Each non-top box is removed from the count nNum, and the first top box found
                    // becomes nFirst.
                    if (!IsTopBox(_dataTM[i]))
                    {
                        nNum--;
                    }
                    else
                    {
                        if (nFirst == -1) nFirst = i;
                    }
                }
                // With no top box there is nothing to place, so the zeroed angles from the reset
                // loop remain.
                if (nFirst == -1) return;
            }
            else
            {
                // Without bSub every box counts, so placement starts at box 0.
                if (nFirst == -1) nFirst = 0;
            }           

            // fPos is half the height of box nFirst plus the full heights of the boxes before it.
            // Example: heights 1.0, 0.8, 0.8 with nFirst 1 give 0.4 + 1.0 = 1.4.
            float fPos = HeightBox[nFirst] / 2.0F;
            if (nFirst != 0)
            {
                for (i = 0; i < nFirst; i++)
                {
                    fPos += HeightBox[i];
                }
            }
            // Scaled by M2Ft when _nUnits is 2, the same scaling this method applies to every box
            // height it uses.
            if (_nUnits == 2) fPos *= M2Ft;

            // fTempAngle starts at 100, above any Math.Atan2 result (at most π), so the first
            // visible plane always replaces it. It ends as the smallest start angle in radians,
            // with arrPlanes[0] holding that plane's index.
            float fTempAngle = 100;
            int f = 0;
            int[] arrPlanes = new int[4];
            for (i = 0; i < 4; i++)
            {
                if (bDrawPL[i])
                {
                    f++;
                    // PlaneCoords columns as used here: 0 and 1 are the start and end x, 2 and 3
                    // are the start and end y.
                    fdx[i] = PlaneCoords[i, 1] - PlaneCoords[i, 0];
                    fdy[i] = PlaneCoords[i, 3] - PlaneCoords[i, 2];
                    fDist[i] = (float)Math.Sqrt(fdx[i] * fdx[i] +
                        fdy[i] * fdy[i]);
                    // The start angle is measured to the plane's end point (columns 1 and 3) from
                    // the point at _horDist, fPos below _verDist. An end point with smaller y
                    // gives a larger angle.
                    fStartAngle[i] = (float)Math.Atan2(
                        _verDist - fPos - PlaneCoords[i, 3],
                        PlaneCoords[i, 1] - _horDist);
                    if (fTempAngle > fStartAngle[i])
                    {
                        fTempAngle = fStartAngle[i];
                        arrPlanes[0] = i;
                    }
                    // fTotL is reset and summed again after the planes are trimmed, so only that
                    // later total feeds the spacing.
                    fTotL += fDist[i];
                }
            }

            // With no visible plane there is nothing to aim at, so all angles stay at zero.
            if (f == 0) return;

            // SA1 is the negated smallest start angle converted to degrees, since _data.RadDeg
            // turns radians into degrees here.
            SA1 = -fTempAngle * _data.RadDeg;
            tbSA1A.Text = SA1.ToString(Form01);
            tbSA1.Text = tbSA1A.Text;
            // The scroll bar counts half-degree steps offset by 180. Example: SA1 = -5.3 gives
            // (int)(-10.6) = -10, so Value is 170; the cast truncates toward zero.
            sbSA1.Value = (int)(SA1 * 2.0F) + 180;

            // BoxesInit and CalcBoxes run with the new SA1 before the box bottoms are read below.
            BoxesInit();
            CalcBoxes();

            // Selection passes place the remaining visible planes into arrPlanes in ascending
            // start-angle order, each pass skipping indices already taken. Only arrPlanes[0..f-1]
            // are meaningful.
            if (f > 1)
            {
                float fTempAngle2 = 100;
                for (i = 0; i < 4; i++)
                {
                    if (bDrawPL[i] && i != arrPlanes[0] &&
                        fTempAngle2 > fStartAngle[i])
                    {
                        fTempAngle2 = fStartAngle[i];
                        arrPlanes[1] = i;
                    }
                }
                
                if (f > 2)
                {
                    // 4.0 also exceeds π, so it serves as the same kind of sentinel as 100.
                    fTempAngle2 = 4.0F;
                    for (i = 0; i < 4; i++)
                    {
                        if (bDrawPL[i] && i != arrPlanes[0] &&
                            i != arrPlanes[1] && fTempAngle2 > fStartAngle[i])
                        {
                            fTempAngle2 = fStartAngle[i];
                            arrPlanes[2] = i;
                        }
                    }

                    if (f > 3)
                    {
                        // With four planes visible exactly one is left unpicked, so the first
                        // remaining one is taken without comparing.
                        for (i = 0; i < 4; i++)
                        {
                            if (bDrawPL[i] && i != arrPlanes[0] &&
                                i != arrPlanes[1] && i != arrPlanes[2])
                            {
                                arrPlanes[3] = i;
                                break;
                            }
                        }
                    }
                }
            }

            // Rows 0..f-1 of PlaneCoordsGMS get copies of the planes in sorted order. All later
            // edits touch these copies, not PlaneCoords.
            for (j = 0; j < f; j++)
            {
                for (i = 0; i < 4; i++)
                {
                    PlaneCoordsGMS[j, i] = PlaneCoords[arrPlanes[j], i];
                }
            }

            bool[] merged = new bool[4];
            PointF ptrLineStart = new PointF();
            PointF ptrLineEnd = new PointF();
            PointF borderPtrStart = new PointF();
            PointF borderPtrEnd = new PointF();
            PointF ptIntersec = new PointF();
            
            float fx, fy;

            // (fx, fy) is the bottom of box 0, scaled by M2Ft unless UnitsFeet is set and offset
            // by _horDist and _verDist.
            if (UnitsFeet)
            {
                fx = _horDist + _boxBottomX[0];
                fy = _verDist + _boxBottomY[0];
            }
            else
            {
                fx = _horDist + _boxBottomX[0] * M2Ft;
                fy = _verDist + _boxBottomY[0] * M2Ft;
            }
            if (nFirst > 0)
            {
                // The last pass of the loop wins, so for nFirst > 0 (fx, fy) ends as the bottom of
                // box nFirst.
                for (j = 1; j <= nFirst; j++)
                {
                    if (UnitsFeet)
                    {
                        fx = _horDist + _boxBottomX[j];
                        fy = _verDist + _boxBottomY[j];
                    }
                    else
                    {
                        fx = _horDist + _boxBottomX[j] * M2Ft;
                        fy = _verDist + _boxBottomY[j] * M2Ft;
                    }
                }
            }

            for (j = 0; j < f; j++)
            {
                ptrLineStart.X = PlaneCoordsGMS[j, 0];
                ptrLineStart.Y = PlaneCoordsGMS[j, 2];
                ptrLineEnd.X = PlaneCoordsGMS[j, 1];
                ptrLineEnd.Y = PlaneCoordsGMS[j, 3];

                // Lengths and start angles are rebuilt per sorted row, so fDist[j] and
                // fStartAngle[j] now refer to row j of PlaneCoordsGMS.
                fdx[j] = PlaneCoordsGMS[j, 1] - PlaneCoordsGMS[j, 0];
                fdy[j] = PlaneCoordsGMS[j, 3] - PlaneCoordsGMS[j, 2];
                fDist[j] = (float)Math.Sqrt(fdx[j] * fdx[j] +
                    fdy[j] * fdy[j]);
                fStartAngle[j] = (float)Math.Atan2(
                    _verDist - fPos - PlaneCoordsGMS[j, 3],
                    PlaneCoordsGMS[j, 1] - _horDist);
                merged[j] = false;

                // Each plane except the last is compared with the next one. The comparison uses
                // the angles, seen from (fx, fy), of this plane's start and the next plane's end.
                if (j < (f - 1))
                {
                    int l = j + 1;
                    double fAngleStart = Math.Atan2(fy - ptrLineStart.Y,
                        ptrLineStart.X - fx);
                    double fAngleEnd = Math.Atan2(
                        fy - PlaneCoordsGMS[l, 3], PlaneCoordsGMS[l, 1] - fx);
                    // t is the angular gap. A value from 0 up to 0.0523598... (π/60, 3 degrees)
                    // counts as a small gap. Below 0, the next plane's end lies at a smaller angle
                    // than this plane's start, so the two overlap. Larger gaps leave merged[j]
                    // false.
                    double t = fAngleEnd - fAngleStart;
                    if (t >= 0.0 && t < 0.052359877559829883)
                    {
                        // In the gap case, both planes are cut by a 100-unit ray from (fx, fy)
                        // along the mean of the two angles. LineSLineS returns t as the parameter
                        // along the first segment passed to it, which the next lines use to
                        // interpolate the crossing point.
                        double fAVal = fAngleStart + (fAngleEnd - fAngleStart) / 2.0;

                        borderPtrStart = new PointF(fx, fy);
                        borderPtrEnd = new PointF(
                            (float)(fx + 100.0 * Math.Cos(fAVal)),
                            (float)(fy - 100.0 * Math.Sin(fAVal)));

                        LineSLineS(ptrLineStart, ptrLineEnd, borderPtrStart,
                            borderPtrEnd, out t);
                        ptIntersec.X = (float)(ptrLineStart.X + t *
                            (ptrLineEnd.X - ptrLineStart.X));
                        ptIntersec.Y = (float)(ptrLineStart.Y + t *
                            (ptrLineEnd.Y - ptrLineStart.Y));

                        // This plane's start and the next plane's end both move onto the same ray,
                        // so the two rows meet there.
                        PlaneCoordsGMS[j, 0] = ptIntersec.X;
                        PlaneCoordsGMS[j, 2] = ptIntersec.Y;

                        ptrLineStart.X = PlaneCoordsGMS[l, 0];
                        ptrLineStart.Y = PlaneCoordsGMS[l, 2];
                        ptrLineEnd.X = PlaneCoordsGMS[l, 1];
                        ptrLineEnd.Y = PlaneCoordsGMS[l, 3];

                        LineSLineS(ptrLineStart, ptrLineEnd, borderPtrStart,
                            borderPtrEnd, out t);
                        ptIntersec.X = (float)(ptrLineStart.X + t *
                            (ptrLineEnd.X - ptrLineStart.X));
                        ptIntersec.Y = (float)(ptrLineStart.Y + t *
                            (ptrLineEnd.Y - ptrLineStart.Y));

                        PlaneCoordsGMS[l, 1] = ptIntersec.X;
                        PlaneCoordsGMS[l, 3] = ptIntersec.Y;

                        merged[j] = true;
                    }
                    else if (t < 0.0)
                    {
                        // In the overlap case, the sight line from (fx, fy) to the next plane's
                        // end is tested against this plane.
                        borderPtrStart = new PointF(fx, fy);
                        borderPtrEnd = new PointF(PlaneCoordsGMS[l, 1],
                            PlaneCoordsGMS[l, 3]);

                        bool bIntersec = LineSLineS(ptrLineStart, ptrLineEnd,
                            borderPtrStart, borderPtrEnd, out t);
                        
                        if (bIntersec)
                        {
                            borderPtrEnd = new PointF(PlaneCoordsGMS[j, 0],
                                PlaneCoordsGMS[j, 2]);
                            // The sight line to this plane's start is then intersected with the
                            // next plane. t > 1 means the next plane lies beyond this plane's
                            // start along that line, so the next plane's end is pulled back onto
                            // it.
                            LineSLineS(borderPtrStart,
                                borderPtrEnd,
                                new PointF(PlaneCoordsGMS[l, 0],
                                PlaneCoordsGMS[l, 2]),
                                new PointF(PlaneCoordsGMS[l, 1],
                                PlaneCoordsGMS[l, 3]),
                                out t);
                            if (t > 1.0)
                            {
                                ptIntersec.X = (float)(borderPtrStart.X +
                                    t * (borderPtrEnd.X - borderPtrStart.X));
                                ptIntersec.Y = (float)(borderPtrStart.Y +
                                    t * (borderPtrEnd.Y - borderPtrStart.Y));
                                PlaneCoordsGMS[l, 1] = ptIntersec.X;
                                PlaneCoordsGMS[l, 3] = ptIntersec.Y;
                            }
                            else
                            {
                                // Otherwise this plane's start is moved to where the sight line
                                // toward the next plane's end crosses this plane.
                                borderPtrEnd = new PointF(PlaneCoordsGMS[l, 1],
                                    PlaneCoordsGMS[l, 3]);
                                LineSLineS(borderPtrStart, borderPtrEnd, 
                                    new PointF(PlaneCoordsGMS[j, 0],
                                    PlaneCoordsGMS[j, 2]),
                                    new PointF(PlaneCoordsGMS[j, 1],
                                    PlaneCoordsGMS[j, 3]), out t);
                                ptIntersec.X = (float)(borderPtrStart.X +
                                    t * (borderPtrEnd.X - borderPtrStart.X));
                                ptIntersec.Y = (float)(borderPtrStart.Y +
                                    t * (borderPtrEnd.Y - borderPtrStart.Y));
                                PlaneCoordsGMS[j, 0] = ptIntersec.X;
                                PlaneCoordsGMS[j, 2] = ptIntersec.Y;
                            }
                        }

                        // The pair is flagged merged even when the test above found no
                        // intersection and no coordinate changed.
                        merged[j] = true;
                    }
                }
            }
            // numTop counts spacing intervals: one fewer than the counted boxes, minus one for
            // each neighbouring pair that was not merged. Example: nNum 12, f 3, merged[0] true
            // and merged[1] false give 11 - 1 = 10.
            int numTop = nNum - 1;
            for (j = 0; j < (f - 1); j++)
            {
                if (!merged[j])
                {
                    numTop--;
                }
            }

            // With a single counted box no spacing is done. The same refresh sequence as at the
            // end of the method runs, and the method returns.
            if (nNum == 1)
            {
                BoxesInit();
                // For GroundStack, CalcSA1 runs between two BoxesInit calls and before CalcBoxes.
                if (_clusterType == ClusterType.GroundStack)
                {
                    CalcSA1();
                    BoxesInit();
                }
                CalcBoxes();
                // All four iso and SPL flags are cleared before DataChanged, Recalculate and
                // AcousticRestart run.
                for (i = 0; i < 4; i++)
                {
                    bIsoDataGood[i] = false;
                    bSPLDataGood[i] = false;
                }
                DataChanged();
                Recalculate();
                AcousticRestart();
                if (ArrayAngleReset != null)
                    ArrayAngleReset(this, new EventArgs());

                return;
            }

            // nCountStacks is the index of the next box to handle; nFirst is added on the first
            // pass. fTempAngle3 is the running tilt in radians, starting from the smallest start
            // angle.
            int nCountStacks = 1;
            float fTempAngle3 = fTempAngle;
            for (j = 0; j < f; j++)
            {
                ptrLineStart.X = PlaneCoordsGMS[j, 0];
                ptrLineStart.Y = PlaneCoordsGMS[j, 2];
                ptrLineEnd.X = PlaneCoordsGMS[j, 1];
                ptrLineEnd.Y = PlaneCoordsGMS[j, 3];

                if (j == 0)
                {
                    nCountStacks += nFirst;
                }
                // A top box at nCountStacks is left for the spacing pass. Otherwise the run of
                // non-top boxes starting there is skipped, and (fx, fy) moves along the current
                // tilt by their heights.
                if (IsTopBox(_dataTM[nCountStacks]))
                {
                    continue;
                }
                float fTempY = HeightBox[nCountStacks];
                if (_nUnits == 2) fTempY *= M2Ft;

                // Stepping past a box of height h at tilt a changes x by -h·sin(a) and y by
                // -h·cos(a). Every box walk below uses this same step.
                fx = (float)(fx - fTempY * Math.Sin(fTempAngle3));
                fy = (float)(fy - fTempY * Math.Cos(fTempAngle3));

                nCountStacks++;
                for (i = nCountStacks; i < _nBoxNum; i++)
                {
                    if (IsTopBox(_dataTM[i]))
                    {
                        break;
                    }
                    fTempY = HeightBox[i];
                    if (_nUnits == 2) fTempY *= M2Ft;
                    fx = (float)(fx - fTempY * Math.Sin(fTempAngle3));
                    fy = (float)(fy - fTempY * Math.Cos(fTempAngle3));
                    nCountStacks++;
                }
            }

            // The trimmed plane lengths are summed, and fChordLength becomes the target spacing
            // between aim points. Example: a total of 50 with numTop 10 gives 5.
            fTotL = 0.0F;
            for (j = 0; j < f; j++)
            {
                fdx[j] = PlaneCoordsGMS[j, 1] - PlaneCoordsGMS[j, 0];
                fdy[j] = PlaneCoordsGMS[j, 3] - PlaneCoordsGMS[j, 2];
                fDist[j] = (float)Math.Sqrt(fdx[j] * fdx[j] +
                    fdy[j] * fdy[j]);
                fTotL += fDist[j];
            }
            float fChordLength = fTotL / numTop;

            for (j = 0; j < f; j++)
            {
                // A plane merged with the previous one was handled as part of that earlier group,
                // so only the first plane of each group starts a pass.
                if (j <= 0 || !merged[j - 1])
                {
                    ptrLineStart.X = PlaneCoordsGMS[j, 0];
                    ptrLineStart.Y = PlaneCoordsGMS[j, 2];
                    ptrLineEnd.X = PlaneCoordsGMS[j, 1];
                    ptrLineEnd.Y = PlaneCoordsGMS[j, 3];
                    // This is the same skip of a non-top run as in the earlier pass, leaving
                    // nCountStacks at the next top box.
                    if (!IsTopBox(_dataTM[nCountStacks]))
                    {
                        float fTempY = HeightBox[nCountStacks];
                        if (_nUnits == 2) fTempY *= M2Ft;
                        fx = (float)(fx - fTempY * Math.Sin(fTempAngle3));
                        fy = (float)(fy - fTempY * Math.Cos(fTempAngle3));

                        nCountStacks++;
                        for (i = nCountStacks; i < _nBoxNum; i++)
                        {
                            if (IsTopBox(_dataTM[i]))
                            {
                                break;
                            }
                            fTempY = HeightBox[i];
                            if (_nUnits == 2) fTempY *= M2Ft;
                            fx = (float)(fx - fTempY * Math.Sin(fTempAngle3));
                            fy = (float)(fy - fTempY * Math.Cos(fTempAngle3));
                            nCountStacks++;
                        }
                    }

                    int nBoxCount;
                    if (merged[j])
                    {
                        // A merged group's length runs from plane j through the first plane that
                        // is not merged, inclusive.
                        fTotL = 0.0F;
                        for (i = j; i < f; i++)
                        {
                            fTotL += fDist[i];
                            if (!merged[i]) break;
                        }
                        // nBoxCount is the rounded number of spacings plus one, which is the
                        // number of aim points. Example: length 23 with spacing 5 gives (int)4.6 +
                        // 1 = 5; the remainder 3 exceeds 2.5, so the count becomes 6.
                        nBoxCount = (int)(fTotL / fChordLength) + 1;
                        if (fTotL - fChordLength * (nBoxCount - 1) >
                            0.5F * fChordLength)
                        {
                            nBoxCount++;
                        }
                    }
                    else
                    {
                        nBoxCount = (int)(fDist[j] / fChordLength) + 1;
                        if (fDist[j] - fChordLength * (nBoxCount - 1) >
                            0.5F * fChordLength)
                        {
                            nBoxCount++;
                        }
                    }

                    // The last group takes every counted box still unplaced when its own count
                    // falls short of nNum.
                    if (j == (f - 1) && (nCountStacks + nBoxCount) < nNum)
                    {
                        nBoxCount = nNum - nCountStacks;
                    }
                    // At least two aim points are kept, so nBoxCount - 1 is at least one at this
                    // point.
                    if (nBoxCount == 1) nBoxCount++;
                    // With several planes, the count is capped from _nBoxNum, nCountStacks and
                    // nFirst. Example: _nBoxNum 12, nCountStacks 9, nFirst 0 and nBoxCount 6 give
                    // 9 + 6 - 1 = 14 > 12, so nBoxCount becomes 12 - 9 + 1 = 4.
                    if (f > 1 && (nCountStacks + nBoxCount - 1) > _nBoxNum)
                    {
                        nBoxCount = _nBoxNum - (nCountStacks - nFirst) + 1;
                    }

                    // Correct position of box beginning
                    if (j > 0)
                    {
                        // For groups after the first, the angle from the middle of the next box to
                        // this plane's end decides that box's angle. If it lies below the current
                        // tilt, the box gets 0; otherwise it gets the relative angle in degrees,
                        // limited by GetMaxAngle.
                        float fTempY = HeightBox[nCountStacks] / 2.0F;
                        if (_nUnits == 2) fTempY *= M2Ft;
                        float curx = (float)(fx - fTempY * Math.Sin(
                            fTempAngle3));
                        float cury = (float)(fy - fTempY * Math.Cos(
                            fTempAngle3));
                        
                        float ang = (float)Math.Atan2(cury -
                            PlaneCoordsGMS[j, 3], PlaneCoordsGMS[j, 1] - curx);
                        bool bIsPlaneAngle = false;
                        if (ang < fTempAngle3)
                        {
                            SA_Arr[nCountStacks] = 0;
                        }
                        else
                        {
                            int gg = GetMaxAngle(nCountStacks);
                            float fAngRel = (ang - fTempAngle3) * _data.RadDeg;
                            float tx = curx;
                            float ty = cury;
                            bool bTermAngle = false;
                            BoxTypes type;
                            BoxTypes prevtype;
                            // When the needed angle exceeds the box's maximum, the box takes that
                            // maximum (through GetAngV20 for VTX_V20). The tilt then grows by
                            // GetRAng's result, and the walk steps one box and measures again.
                            if (fAngRel > gg)
                            {
                                bTermAngle = true;

                                type = _dataTM[nCountStacks];
                                if (type == BoxTypes.VTX_V20)
                                {
                                    SA_Arr[nCountStacks] = GetAngV20(gg);
                                }
                                else
                                {
                                    SA_Arr[nCountStacks] = gg;
                                }
                                // Box 0 has no predecessor, so BoxTypes.None is passed as the
                                // previous type.
                                prevtype = nCountStacks == 0 ? BoxTypes.None :
                                    _dataTM[nCountStacks - 1];

                                tx = curx;
                                ty = cury;
                                ang = GetRAng(gg, type, prevtype);
                                // GetRAng's result is treated as degrees; dividing by _data.RadDeg
                                // turns it into radians for fTempAngle3.
                                fTempAngle3 += ang / _data.RadDeg;

                                fTempY = HeightBox[nCountStacks];
                                if (_nUnits == 2) fTempY *= M2Ft;
                                
                                fx = (float)(fx - fTempY * Math.Sin(
                                    fTempAngle3));
                                fy = (float)(fy - fTempY * Math.Cos(
                                    fTempAngle3));

                                curx = (float)(fx - fTempY / 2.0F * Math.Sin(
                                    fTempAngle3));
                                cury = (float)(fy - fTempY / 2.0F * Math.Cos(
                                    fTempAngle3));

                                ang = (float)Math.Atan2(cury -
                                    PlaneCoordsGMS[j, 3],
                                    PlaneCoordsGMS[j, 1] - curx);
                                fAngRel = (ang - fTempAngle3) *
                                    _data.RadDeg;

                                nCountStacks++;
                                nBoxCount--;

                                // Further boxes take their maxima while the remeasured angle still
                                // exceeds them. Each such box decrements nBoxCount in the
                                // iterator, so the loop also ends once k reaches the shrinking
                                // nBoxCount.
                                for (k = 0; k < nBoxCount;
                                    nBoxCount--, k++)
                                {
                                    gg = GetMaxAngle(nCountStacks);
                                    if (!(fAngRel > gg))
                                    {
                                        break;
                                    }
                                    type = _dataTM[nCountStacks];
                                    prevtype =
                                        _dataTM[nCountStacks - 1];
                                    if (type == BoxTypes.VTX_V20)
                                    {
                                        SA_Arr[nCountStacks] =
                                            GetAngV20(gg);
                                    }
                                    else
                                    {
                                        SA_Arr[nCountStacks] = gg;
                                    }

                                    tx = curx;
                                    ty = cury;
                                    ang = GetRAng(gg, type, prevtype);
                                    fTempAngle3 += ang / _data.RadDeg;

                                    fTempY = HeightBox[nCountStacks];
                                    if (_nUnits == 2) fTempY *= M2Ft;
                                    
                                    fx = (float)(fx - fTempY * Math.Sin(
                                        fTempAngle3));
                                    fy = (float)(fy - fTempY * Math.Cos(
                                        fTempAngle3));

                                    curx = (float)(fx - fTempY / 2.0F *
                                        Math.Sin(fTempAngle3));
                                    cury = (float)(fy - fTempY / 2.0F *
                                        Math.Cos(fTempAngle3));

                                    ang = (float)Math.Atan2(cury -
                                        PlaneCoordsGMS[j, 3],
                                        PlaneCoordsGMS[j, 1] - curx);
                                    fAngRel = (ang - fTempAngle3) *
                                        _data.RadDeg;

                                    nCountStacks++;
                                }
                            }

                            // If maxima were used and less than 3 degrees remain, no further box
                            // is angled here. Instead the plane's end moves to where a 1000-unit
                            // ray along the tilt from the saved middle point (tx, ty) meets the
                            // plane; its length is recomputed and nBoxCount regains one.
                            if (fAngRel < 3.0F && bTermAngle)
                            {
                                float xloc = (float)(tx + 1000.0 *
                                    Math.Cos(fTempAngle3));
                                float yloc = (float)(ty - 1000.0 *
                                    Math.Sin(fTempAngle3));

                                ptIntersec.X = tx;
                                ptIntersec.Y = ty;
                                borderPtrEnd.X = xloc;
                                borderPtrEnd.Y = yloc;

                                double t;
                                LineSLineS(ptrLineStart, ptrLineEnd,
                                    ptIntersec, borderPtrEnd, out t);

                                float xim = (float)(ptrLineStart.X + t *
                                    (ptrLineEnd.X - ptrLineStart.X));
                                float yim = (float)(ptrLineStart.Y + t *
                                    (ptrLineEnd.Y - ptrLineStart.Y));

                                PlaneCoordsGMS[j, 1] = xim;
                                PlaneCoordsGMS[j, 3] = yim;

                                fdx[j] = PlaneCoordsGMS[j, 1] -
                                    PlaneCoordsGMS[j, 0];
                                fdy[j] = PlaneCoordsGMS[j, 3] -
                                    PlaneCoordsGMS[j, 2];
                                fDist[j] = (float)Math.Sqrt(fdx[j] * fdx[j] +
                                    fdy[j] * fdy[j]);

                                bIsPlaneAngle = true;
                                
                                nBoxCount++;
                                if (!merged[j])
                                {
                                    fTotL = 0.0F;
                                    for (i = j; i < f; i++)
                                    {
                                        fTotL += fDist[i];
                                        if (!merged[i]) break;
                                    }
                                }
                            }
                            else
                            {
                                // Otherwise the box at nCountStacks takes the remaining relative
                                // angle truncated to whole degrees (through GetAngV20 for
                                // VTX_V20). SetAngle is then called for that box.
                                type = _dataTM[nCountStacks];
                                if (type == BoxTypes.VTX_V20)
                                {
                                    SA_Arr[nCountStacks] = GetAngV20((int)fAngRel);
                                }
                                else
                                {
                                    SA_Arr[nCountStacks] = (int)fAngRel;
                                }
                                prevtype = nCountStacks == 0 ? BoxTypes.None :
                                    _dataTM[nCountStacks - 1];
                                SetAngle(nCountStacks, type, prevtype, true);
                            }
                        }

                        // Unless the plane end was moved, the box's SA_Arr value divided by
                        // _data.RadDeg is added to the tilt, and the walk steps past the box.
                        if (!bIsPlaneAngle)
                        {
                            fTempAngle3 += SA_Arr[nCountStacks] /
                                _data.RadDeg;
                            fTempY = HeightBox[nCountStacks];
                            if (_nUnits == 2) fTempY *= M2Ft;
                            fx = (float)(fx - fTempY * Math.Sin(
                                fTempAngle3));
                            fy = (float)(fy - fTempY * Math.Cos(
                                fTempAngle3));
                            nCountStacks++;
                        }
                    }

                    float fTofL;
                    // fTofL is the even spacing between this group's aim points: the length
                    // divided by nBoxCount - 1. Example: 23 over 5 gives 4.6.
                    if (merged[j])
                    {
                        fTofL = fTotL / (nBoxCount - 1);
                    }
                    else
                    {
                        fTofL = fDist[j] / (nBoxCount - 1);
                    }
                    
                    // nCountA counts the top boxes placed, and the loop stops after nBoxCount - 1
                    // of them. nCountC is the plane row being aimed at. fLA is the target distance
                    // measured back from that row's end point (columns 1 and 3).
                    int nCountA = nCountStacks;
                    int nCountC = j;
                    float fLA = 0.0F;
                    for (i = nCountStacks; nCountA < (nCountStacks + nBoxCount - 1);
                        i++)
                    {
                        // Stops when the stack runs out before the group's count is filled.
                        if (i >= _nBoxNum) break;
                        
                        float fTempY = HeightBox[i];
                        if (_nUnits == 2) fTempY *= M2Ft;
                        
                        // Non-top boxes inside a group get no angle here; they only move (fx, fy)
                        // along the current tilt.
                        if (!IsTopBox(_dataTM[i]))
                        {
                            fx = (float)(fx - fTempY * Math.Sin(
                                fTempAngle3));
                            fy = (float)(fy - fTempY * Math.Cos(
                                fTempAngle3));
                            continue;
                        }

                        fLA += fTofL;
                        // When the target passes the length of a merged row, the leftover distance
                        // carries into the next row of the group. Example: fLA 6 on a row of
                        // length 4 becomes 2 on the next row.
                        if (fLA > fDist[nCountC] && merged[nCountC])
                        {
                            fLA -= fDist[nCountC];
                            nCountC++;
                            ptrLineStart.X = PlaneCoordsGMS[nCountC, 0];
                            ptrLineStart.Y = PlaneCoordsGMS[nCountC, 2];
                            ptrLineEnd.X = PlaneCoordsGMS[nCountC, 1];
                            ptrLineEnd.Y = PlaneCoordsGMS[nCountC, 3];
                        }
                        nCountA++;
                        
                        float fDelta = 0.0F;
                        int gg2 = 0;
                        // Inside a group, a box of the same type as its predecessor starts its
                        // search at the predecessor's angle, so angles never step back within such
                        // a run; otherwise the search starts at 0.
                        if (i > nCountStacks)
                        {
                            if (_dataTM[i] == _dataTM[i - 1])
                            {
                                gg2 = SA_Arr[i - 1];
                            }
                        }
                        int gg = GetMaxAngle(i);
                        BoxTypes type = _dataTM[i];
                        BoxTypes prevtype = _dataTM[i - 1];
                        float ang;
                        // Each candidate m becomes a tilt, and a 1000-unit ray is cast along it
                        // from the box middle. fAX is the distance from the row's end point to
                        // where that ray's line meets the plane line, negated when the hit lies
                        // past the end point.
                        for (int m = gg2; m <= gg; m++)
                        {
                            ang = GetRAng(m, type, prevtype);
                            float ang3 = fTempAngle3 + ang / _data.RadDeg;

                            float curx = (float)(fx - fTempY / 2.0F *
                                Math.Sin(ang3));
                            float cury = (float)(fy - fTempY / 2.0F *
                                Math.Cos(ang3));

                            float curx2 = (float)(curx + 1000.0 *
                                Math.Cos(ang3));
                            float cury2 = (float)(cury - 1000.0 *
                                Math.Sin(ang3));

                            ptIntersec.X = curx;
                            ptIntersec.Y = cury;
                            borderPtrEnd.X = curx2;
                            borderPtrEnd.Y = cury2;

                            double t;
                            LineSLineS(ptrLineStart, ptrLineEnd, ptIntersec,
                                borderPtrEnd, out t);

                            float xim = (float)(ptrLineStart.X + t *
                                (ptrLineEnd.X - ptrLineStart.X));
                            float yim = (float)(ptrLineStart.Y + t *
                                (ptrLineEnd.Y - ptrLineStart.Y));
                            
                            float fDelta2 = PlaneCoordsGMS[nCountC, 1] -
                                xim;
                            float fDelta3 = PlaneCoordsGMS[nCountC, 3] -
                                yim;

                            float fAX = (float)Math.Sqrt(fDelta2 * fDelta2 +
                                fDelta3 * fDelta3);

                            if (t > 1.0) fAX = -fAX;

                            // The first candidate whose fAX passes fLA ends the search, and the
                            // nearer of it and the previous candidate wins. Example: with fLA 4.6,
                            // a previous fAX of 4.1 and a current one of 5.0, 0.4 < 0.5, so m is
                            // kept.
                            if (fAX > fLA)
                            {
                                if ((fAX - fLA) < (fLA - fDelta))
                                {
                                    SA_Arr[i] = m;
                                    break;
                                }
                                else if (m > gg2)
                                {
                                    // When the previous candidate is nearer, m - 1 is taken, or
                                    // gg2 if m was the first candidate. SetAngle is called for
                                    // index nCountStacks.
                                    SA_Arr[i] = m - 1;
                                    SetAngle(nCountStacks, type, prevtype,
                                        true);
                                    break;
                                }
                                else
                                {
                                    SA_Arr[i] = gg2;
                                    SetAngle(nCountStacks, type, prevtype,
                                        true);
                                    break;
                                }
                            }
                            else
                            {
                                fDelta = fAX;
                                // If no candidate reaches fLA, the largest angle gg is used.
                                if (m == gg)
                                {
                                    SA_Arr[i] = m;
                                    SetAngle(nCountStacks, type, prevtype,
                                        true);
                                }
                            }
                        }

                        type = _dataTM[i];
                        prevtype = _dataTM[i - 1];

                        // The chosen step is converted by GetRAng, shown in both text boxes with
                        // the default number format, and added to the tilt.
                        ang = GetRAng(SA_Arr[i], type, prevtype);

                        tbSA_Arr[i].Text = ang.ToString();
                        tbSA_ArrA[i].Text = tbSA_Arr[i].Text;
                        fTempAngle3 += ang / _data.RadDeg;

                        // The layout is recomputed after each placed box, and (fx, fy) is reset to
                        // box i's computed bottom, so the next box starts from the recalculated
                        // position rather than the stepped estimate.
                        BoxesInit();
                        CalcBoxes();
                        if (UnitsFeet)
                        {
                            fx = _horDist + _boxBottomX[i];
                            fy = _verDist + _boxBottomY[i];
                        }
                        else
                        {
                            fx = _horDist + _boxBottomX[i] * M2Ft;
                            fy = _verDist + _boxBottomY[i] * M2Ft;
                        }
                    }
                    // i is now one past the last box handled (or _nBoxNum), so the next group
                    // starts there.
                    nCountStacks = i;
                }
            }

            // Final refresh, in the same order as the single-box case.
            BoxesInit();
            if (_clusterType == ClusterType.GroundStack)
            {
                CalcSA1();
                BoxesInit();
            }
            CalcBoxes();
            for (i = 0; i < 4; i++)
            {
                bIsoDataGood[i] = false;
                bSPLDataGood[i] = false;
            }
            DataChanged();
            Recalculate();
            AcousticRestart();
            if (ArrayAngleReset != null)
                ArrayAngleReset(this, new EventArgs());
        }
        #endregion

        #region UI handlers
        /// <summary>
        /// Flips the menu check and stores its opposite in bLegendTop before repainting panFRtxt,
        /// so a checked item means bLegendTop is false.
        /// </summary>
        private void legendAtBottomToolStripMenuItem_Click(object sender,
            EventArgs e)
        {
            legendAtBottomToolStripMenuItem.Checked = !legendAtBottomToolStripMenuItem.Checked;
            bLegendTop = !legendAtBottomToolStripMenuItem.Checked;
            panFRtxt.Refresh();
        }

        private void cbBox1A_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Swallows 'v' and 'V' keystrokes in the combo.
        /// </summary>
        private void cbBoxA_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 'v' || e.KeyChar == 'V') e.Handled = true;
        }

        private void panelPlotA_MouseDown(object sender, MouseEventArgs e)
        {
            // A right-click assigns contMenuSusp as the panel's menu when there is at least one
            // box and clears the menu otherwise.
            if (e.Button == MouseButtons.Right)
            {
                panelPlotA.ContextMenuStrip = _nBoxNum == 0 ? null : contMenuSusp;
            }
        }

        private void cbBoxA_KeyDown(object sender, KeyEventArgs e)
        {
            // Marks the Up and Down keys as handled in the combo.
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
                e.Handled = true;
        }

        private void openToolStripButton_DoubleClick(object sender, EventArgs e)
        {
        }

        private void tbHorDist_TextChanged(object sender, EventArgs e)
        {
        }

        private void v4ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The clicked item's owning ContextMenuStrip gives the combo it was opened on. That
            // combo's Tag must hold its box index as an int, and its item order must match
            // strBoxTypes.
            ToolStripItem mnu = sender as ToolStripItem;
            if (mnu != null)
            {
                ContextMenuStrip strip = mnu.Owner as ContextMenuStrip;
                if (strip != null)
                {
                    Control source = strip.SourceControl;
                    if (source != null)
                    {
                        int j = (int)source.Tag;
                        int tmpInd = ((ComboBox)source).SelectedIndex;
                        string str = strBoxTypes[tmpInd] + StrV4;
                        // The selected item is removed and reinserted with the new text, and
                        // SelectedIndex is set again on both lists so the relabeled item stays
                        // selected. The row's cbBoxArr and cbBoxArrA lists are kept identical.
                        cbBoxArr[j].Items.RemoveAt(tmpInd);
                        cbBoxArrA[j].Items.RemoveAt(tmpInd);
                        cbBoxArr[j].Items.Insert(tmpInd, str);
                        cbBoxArrA[j].Items.Insert(tmpInd, str);
                        cbBoxArr[j].SelectedIndex = tmpInd;
                        cbBoxArrA[j].SelectedIndex = tmpInd;
                        // Every box of the same type whose nPresetNum is 5 is relabeled with the
                        // StrV4 suffix as well.
                        BoxTypes tempVar = _dataTM[j];
                        for (int i = 0; i < _nBoxNum; i++)
                        {
                            if (nPresetNum[i] == 5 && _dataTM[i] == tempVar)
                            {
                                tmpInd = cbBoxArrA[i].SelectedIndex;
                                str = strBoxTypes[tmpInd] + StrV4;
                                cbBoxArr[i].Items.RemoveAt(tmpInd);
                                cbBoxArrA[i].Items.RemoveAt(tmpInd);
                                cbBoxArr[i].Items.Insert(tmpInd, str);
                                cbBoxArrA[i].Items.Insert(tmpInd, str);
                                cbBoxArr[i].SelectedIndex = tmpInd;
                                cbBoxArrA[i].SelectedIndex = tmpInd;
                            }
                            // When the chosen type is VT4889, VT4889_1 or VT4888, each VT4886,
                            // VT4887A or VT4887 box gets its plain type name back and loses the
                            // context menu on both combos.
                            if ((tempVar == BoxTypes.VT4889 || tempVar == BoxTypes.VT4889_1 || tempVar == BoxTypes.VT4888))
                            {
                                if ((_dataTM[i] == BoxTypes.VT4886 || _dataTM[i] == BoxTypes.VT4887A || _dataTM[i] == BoxTypes.VT4887))
                                {
                                    tmpInd = cbBoxArrA[i].SelectedIndex;
                                    cbBoxArr[i].Items[tmpInd] = strBoxTypes[tmpInd];
                                    cbBoxArrA[i].Items[tmpInd] = strBoxTypes[tmpInd];
                                    cbBoxArr[i].ContextMenuStrip = null;
                                    cbBoxArrA[i].ContextMenuStrip = null;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Performs the same relabel as the V4 handler, using StrV5 and targeting same-type boxes
        /// whose nPresetNum is 4.
        /// </summary>
        private void v5ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripItem mnu = sender as ToolStripItem;
            if (mnu != null)
            {
                ContextMenuStrip strip = mnu.Owner as ContextMenuStrip;
                if (strip != null)
                {
                    Control source = strip.SourceControl;
                    if (source != null)
                    {
                        int j = (int)source.Tag;
                        int tmpInd = ((ComboBox)source).SelectedIndex;
                        string str = strBoxTypes[tmpInd] + StrV5;
                        cbBoxArr[j].Items.RemoveAt(tmpInd);
                        cbBoxArrA[j].Items.RemoveAt(tmpInd);
                        cbBoxArr[j].Items.Insert(tmpInd, str);
                        cbBoxArrA[j].Items.Insert(tmpInd, str);
                        cbBoxArr[j].SelectedIndex = tmpInd;
                        cbBoxArrA[j].SelectedIndex = tmpInd;
                        BoxTypes tempVar = _dataTM[j];
                        for (int i = 0; i < _nBoxNum; i++)
                        {
                            if (nPresetNum[i] == 4 && _dataTM[i] == tempVar)
                            {
                                tmpInd = cbBoxArrA[i].SelectedIndex;
                                str = strBoxTypes[tmpInd] + StrV5;
                                cbBoxArr[i].Items.RemoveAt(tmpInd);
                                cbBoxArrA[i].Items.RemoveAt(tmpInd);
                                cbBoxArr[i].Items.Insert(tmpInd, str);
                                cbBoxArrA[i].Items.Insert(tmpInd, str);
                                cbBoxArr[i].SelectedIndex = tmpInd;
                                cbBoxArrA[i].SelectedIndex = tmpInd;
                            }
                            // Every VT4886 box is relabeled from its own nPresetNum: 4 gives StrV4
                            // and 5 gives StrV5. Any other value inserts an empty string.
                            if (_dataTM[i] == BoxTypes.VT4886)
                            {
                                tmpInd = cbBoxArr[i].SelectedIndex;
                                str = string.Empty;
                                if (nPresetNum[i] == 4)
                                {
                                    str = strBoxTypes[tmpInd] + StrV4;
                                }
                                else if (nPresetNum[i] == 5)
                                {
                                    str = strBoxTypes[tmpInd] + StrV5;
                                }
                                cbBoxArr[i].Items.RemoveAt(tmpInd);
                                cbBoxArrA[i].Items.RemoveAt(tmpInd);
                                cbBoxArr[i].Items.Insert(tmpInd, str);
                                cbBoxArrA[i].Items.Insert(tmpInd, str);
                                cbBoxArr[i].SelectedIndex = tmpInd;
                                cbBoxArrA[i].SelectedIndex = tmpInd;
                            }
                            else if (_dataTM[i] == BoxTypes.VT4887A || _dataTM[i] == BoxTypes.VT4887)
                            {
                                tmpInd = cbBoxArr[i].SelectedIndex;
                                str = string.Empty;
                                // VT4887A and VT4887 boxes follow nPreset87Num: 1 gives StrDF, 2
                                // gives StrST or StrLT depending on _bDspSplSt, and 3 gives StrV5.
                                // Any other value inserts an empty string.
                                if (nPreset87Num[i] == 1)
                                {
                                    str = strBoxTypes[tmpInd] + StrDF;
                                }
                                else if (nPreset87Num[i] == 2)
                                {
                                    if (_bDspSplSt)
                                        str = strBoxTypes[tmpInd] + StrST;
                                    else
                                        str = strBoxTypes[tmpInd] + StrLT;
                                }
                                else if (nPreset87Num[i] == 3)
                                {
                                    str = strBoxTypes[tmpInd] + StrV5;
                                }
                                cbBoxArr[i].Items.RemoveAt(tmpInd);
                                cbBoxArrA[i].Items.RemoveAt(tmpInd);
                                cbBoxArr[i].Items.Insert(tmpInd, str);
                                cbBoxArrA[i].Items.Insert(tmpInd, str);
                                cbBoxArr[i].SelectedIndex = tmpInd;
                                cbBoxArrA[i].SelectedIndex = tmpInd;
                            }
                        }
                    }
                }
            }
        }

        private void contMenuPresets_Opening(object sender, 
            System.ComponentModel.CancelEventArgs e)
        {
            // Opening the presets menu hides and disables whichever of lbBoxA or lbBox is visible,
            // together with its visible cntMenuA or cntMenu, and moves focus to the opening strip.
            if (lbBoxA.Visible)
            {
                lbBoxA.Enabled = false;
                lbBoxA.Visible = false;
                if (cntMenuA.Visible)
                {
                    cntMenuA.Enabled = false;
                    cntMenuA.Visible = false;
                }
                ((ContextMenuStrip)sender).Focus();
            }
            if (lbBox.Visible)
            {
                lbBox.Enabled = false;
                lbBox.Visible = false;
                if (cntMenu.Visible)
                {
                    cntMenu.Enabled = false;
                    cntMenu.Visible = false;
                }
                ((ContextMenuStrip)sender).Focus();
            }
        }

        /// <summary>
        /// Applies the StrDF label to the combo's box and to every same-type box not already at
        /// nPreset87Num 1. It returns early if the source combo cannot be found or if this box is
        /// already at 1.
        /// </summary>
        private void DFtoolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripItem mnu = sender as ToolStripItem;
            if (mnu == null) return;

            ContextMenuStrip strip = mnu.Owner as ContextMenuStrip;
            if (strip == null) return;

            Control source = strip.SourceControl;
            if (source == null) return;

            int j = (int)source.Tag;
            if (nPreset87Num[j] == 1) return;
            
            int i = ((ComboBox)source).SelectedIndex;
            string str = strBoxTypes[i] + StrDF;

            cbBoxArr[j].Items.RemoveAt(i);
            cbBoxArrA[j].Items.RemoveAt(i);
            cbBoxArr[j].Items.Insert(i, str);
            cbBoxArrA[j].Items.Insert(i, str);
            cbBoxArr[j].SelectedIndex = i;
            cbBoxArrA[j].SelectedIndex = i;

            BoxTypes tempVar = _dataTM[j];
            // i is reused here as the box index, after serving above as the item index.
            for (i = 0; i < _nBoxNum; i++)
            {
                if (nPreset87Num[i] != 1 && _dataTM[i] == tempVar)
                {
                    int tmpInd = cbBoxArrA[i].SelectedIndex;
                    str = strBoxTypes[tmpInd] + StrDF;
                    cbBoxArr[i].Items.RemoveAt(tmpInd);
                    cbBoxArrA[i].Items.RemoveAt(tmpInd);
                    cbBoxArr[i].Items.Insert(tmpInd, str);
                    cbBoxArrA[i].Items.Insert(tmpInd, str);
                    cbBoxArr[i].SelectedIndex = tmpInd;
                    cbBoxArrA[i].SelectedIndex = tmpInd;
                }
            }
        }
        #endregion
    }
}
