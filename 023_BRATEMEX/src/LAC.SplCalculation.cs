/*
 * Computes levels along up to four planes for up to four selected frequency slots on the
 * bgWorkerSPL background worker, then turns them into drawable curves. CalcSPL_BGW finds which
 * rays from the box points (BoxPoints, BoxAngles) reach each plane before any other plane. It
 * stores each hit point in PntsDr, the level there in SPLpl0 and the per-frequency maximum in
 * MaxSPL. SmoothSPLs then calls SmoothSPLGr for each good slot and drawn plane; that method can
 * smooth the levels through SmoothSPL into SPLsm, and it moves each curve point back along its ray
 * in proportion to its drop below the maximum. The methods share state through form fields: the
 * ray ranges nAngS/nAngE, the per-plane scale ZoomN, the corner data and the bSPLDataGood flags,
 * which let a later call skip slots already computed.
 */
namespace BRATEMEX
{
	using System;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class LAC : System.Windows.Forms.Form
    {
        /// <summary>
        /// Returns true when the work is done or was already done, and false only when it sees
        /// cancellation. Results go into form fields, not a return value. It must run on
        /// bgWorkerSPL, because it polls that worker's CancellationPending and calls its
        /// ReportProgress.
        /// </summary>
        private Boolean CalcSPL_BGW()
        {
            // Data counts as good only if every checked frequency checkbox already has its
            // bSPLDataGood flag set; an unchecked box never forces a recompute.
            Boolean bDataGood = true;
            if (_rw == 0)
            {
                CalcAutoSize();
            }
            if (chbFreq1.Checked && !bSPLDataGood[0])
            {
                bDataGood = false;
            }
            if (chbFreq2.Checked && !bSPLDataGood[1])
            {
                bDataGood = false;
            }
            if (chbFreq3.Checked && !bSPLDataGood[2])
            {
                bDataGood = false;
            }
            if (chbFreq4.Checked && !bSPLDataGood[3])
            {
                bDataGood = false;
            }
            // Early exit: nothing is recomputed and SmoothSPLs is not called, so the existing
            // curve points stay as they are.
            if (bDataGood)
            {
                return true;
            }
            // SetSpData is notified with SpData.IPValue only when a recompute is needed; the
            // null-conditional call skips it when no handler is attached.
            SetSpData?.Invoke(SpData.IPValue);
            if (bgWorkerSPL.CancellationPending)
            {
                return false;
            }
            SetRoom();
            SetSpPosition0();
            int ii, iCr;
            float alp;
            int jj;
            PointF p1 = new PointF(), p2 = new PointF();
            PointF[] pb1 = new PointF[4];
            PointF[] pb2 = new PointF[4];
            PointF pln1 = new PointF(), pln2 = new PointF();


            // nHPl and nLPl default to plane 0 and keep that value if no plane is drawn.
            nHPl = 0;
            nLPl = 0;
            // Each PlaneCoords row holds one plane segment. The code pairs columns 0 and 2 as the
            // first endpoint and columns 1 and 3 as the second, and a row of four zeros marks an
            // unused plane.
            for (jj = 0; jj < 4; jj++)
            {
                if ((PlaneCoords[jj, 0] != 0) || (PlaneCoords[jj, 1] != 0) || (PlaneCoords[jj, 2] != 0) ||
                    (PlaneCoords[jj, 3] != 0))
                {
                    bDrawPL[jj] = true;
                }
                else
                {
                    bDrawPL[jj] = false;
                }
            }

            // _nAng is the count returned by CalcBoxAngs; SmoothSPLGr compares nAngE with it when
            // it places corner points.
            _nAng =  CalcBoxAngs();

            // _x0 and _y0 keep the box origin for the zoom and curve steps; here they equal
            // _horDist and _verDist.
            _x0 = _horDist;
            _y0 = _verDist;
            double alpp, alpp2;
            float[] alp1 = new float[4];
            float[] alp2 = new float[4];
            // These start values lie outside the atan2 range of -π to π, so the first drawn plane
            // always replaces them.
            float rad191 = -2 * (float)Math.PI;
            float rad190 = 2 * (float)Math.PI;
            // ZoomN restarts at 1 for every plane. Only bCr[0..2] are cleared, because a corner
            // flag links plane jj - 1 to plane jj, so index 3 is never set here.
            for (jj = 0; jj < 4; jj++)
            {
                ZoomN[jj] = 1;
                if (jj != 3)
                {
                    bCr[jj] = false;
                }
                if (bDrawPL[jj])
                {
                    // alp1 is the angle to the plane's first endpoint seen from (_horDistBot,
                    // _verDistBot), and alp2 is the angle to its second endpoint seen from
                    // (_horDist, _verDist), both with the y difference reversed. nLPl ends as the
                    // drawn plane with the largest alp1 and nHPl as the one with the smallest
                    // alp2; ties keep the lower index.
                    alp1[jj] = (float)Math.Atan2((_verDistBot - PlaneCoords[jj, 2]), (PlaneCoords[jj, 0] - _horDistBot));
                    alp2[jj] = (float)Math.Atan2((_verDist - PlaneCoords[jj, 3]), (PlaneCoords[jj, 1] - _horDist));
                    if (alp1[jj] > rad191)
                    {
                        rad191 = alp1[jj];
                        nLPl = jj;
                    }
                    if (alp2[jj] < rad190)
                    {
                        rad190 = alp2[jj];
                        nHPl = jj;
                    }
                }
            }
            int iFr;
            float c, c0;
            int nn1;

            Boolean bInterSect;
            // For each drawn plane, this finds the first and last box rays in nGrSt..nGrEnd that
            // reach the plane before any other drawn plane, and records them in nAngS and nAngE.
            for (jj = 0; jj < 4; jj++)
            {
                if (bgWorkerSPL.CancellationPending)
                {
                    return false;
                }
                if (bDrawPL[jj])
                {
                    // Both ends start at -1, which later loops read as "no ray reaches this
                    // plane".
                    nAngS[jj] = -1;
                    nAngE[jj] = -1;
                    pb1[jj].X = PlaneCoords[jj, 0];
                    pb1[jj].Y = PlaneCoords[jj, 2];
                    pb2[jj].X = PlaneCoords[jj, 1];
                    pb2[jj].Y = PlaneCoords[jj, 3];
                    // PlAng is the plane direction in radians from pb1 to pb2; SmoothSPLGr and the
                    // ZoomN ratios add it to ray angles.
                    PlAng[jj] = (float)Math.Atan2((pb2[jj].Y - pb1[jj].Y), (pb2[jj].X - pb1[jj].X));
                    alpp2 = 0;
                    Boolean bFir = true;
                    // Rays are scanned from the start of the range; the loop ends at the first ray
                    // that reaches this plane unblocked.
                    for (ii = nGrSt; ii < nGrEnd; ii++)
                    {
                        if (ii >= BoxAngles.Length)
                        {
                            break;
                        }
                        if (bgWorkerSPL.CancellationPending)
                        {
                            return false;
                        }
                        // BoxAngles are in degrees, so dividing by _data.RadDeg gives radians, and
                        // the minus sign gives the ray direction (cos a, -sin a) for angle a. Box
                        // points are offsets from (_horDist, _verDist), converted with M2Ft unless
                        // UnitsFeet is set, and p2 lies 10 units along the ray.
                        alp = (-BoxAngles[ii] / _data.RadDeg);
                        if (UnitsFeet)
                        {
                            p1.X = _horDist + BoxPoints[ii].X;
                            p1.Y = _verDist + BoxPoints[ii].Y;
                        }
                        else
                        {
                            p1.X = _horDist + (BoxPoints[ii].X * M2Ft);
                            p1.Y = _verDist + (BoxPoints[ii].Y * M2Ft);
                        }
                        p2.X = p1.X + (float)(10 * Math.Cos(alp));
                        p2.Y = p1.Y + (float)(10 * Math.Sin(alp));
                        // The code treats alpp as the fraction along pb1→pb2 where the ray line
                        // crosses the plane. On the first hit alpp2 equals alpp. After that, pln2
                        // is built from the previous hitting ray's fraction, because alpp2 is
                        // updated only after pln2 is computed.
                        if (LineSLineS(pb1[jj], pb2[jj], p1, p2, out alpp))
                        {

                            if (bFir)
                            {
                                alpp2 = alpp;
                                bFir = false;
                            }
                            pln2.X = (float)(pb1[jj].X + alpp2 * (pb2[jj].X - pb1[jj].X));
                            pln2.Y = (float)(pb1[jj].Y + alpp2 * (pb2[jj].Y - pb1[jj].Y));
                            alpp2 = alpp;
                            float dis = Distance(p1, pln2);
                            // The ray counts as blocked when it crosses another drawn plane at a
                            // point nearer to its box point than this plane's point is.
                            Boolean bContinue = false;
                            for (iCr = 0; iCr < 4; iCr++)
                            {
                                if (bDrawPL[iCr] && iCr != jj)
                                {
                                    pln1.X = PlaneCoords[iCr, 0];
                                    pln1.Y = PlaneCoords[iCr, 2];
                                    pln2.X = PlaneCoords[iCr, 1];
                                    pln2.Y = PlaneCoords[iCr, 3];
                                    if (LineSLineS(pln1, pln2, p1, p2, out alpp))
                                    {
                                        pln2.X = (float)(pln1.X + alpp * (pln2.X - pln1.X));
                                        pln2.Y = (float)(pln1.Y + alpp * (pln2.Y - pln1.Y));
                                        if (Distance(p1, pln2) < dis)
                                        {
                                            bContinue = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            if (!bContinue)
                            {
                                // The start steps back one ray from the first unblocked ray so the
                                // range includes the transition, unless that ray is already the
                                // first ray of the range.
                                if (ii > nGrSt)
                                {
                                    if (ii > 1)
                                    {
                                        nAngS[jj] = ii - 1;
                                        break;
                                    }
                                    nAngS[jj] = 0;
                                    break;
                                }
                                nAngS[jj] = nGrSt;
                                break;
                            }
                        }
                    }
                    // For the nHPl plane the start is widened toward nGrSt. The target angle c is
                    // 30 degrees below the visible start's box angle but not below 5 - c0, where
                    // c0 is the plane's slope in degrees. nAngS then moves to the first ray in the
                    // range whose angle exceeds c. Example: a start angle of 10 gives c = -20, and
                    // a slope of 10 degrees sets the limit 5 - 10 = -5, which raises c to -5.
                    // nTopAng keeps the unwidened start.
                    if (nHPl == jj && nAngS[jj] != -1)
                    {
                        nTopAng = nAngS[jj];
                        c = BoxAngles[nAngS[jj]] - 30f;
                        c0 = (float)(Math.Atan2((PlaneCoords[jj, 3] - PlaneCoords[jj, 2]), (PlaneCoords[jj, 1] - PlaneCoords[jj, 0])) * _data.RadDeg);
                        if (c < -(c0 - 5))
                        {
                            c = -c0 + 5f;
                        }
                        if (c <= BoxAngles[nGrSt])
                        {
                            nAngS[jj] = nGrSt;
                        }
                        else
                        {
                            for (ii = nGrSt; ii < nAngS[jj]; ii++)
                            {
                                if (ii >= BoxAngles.Length)
                                {
                                    break;
                                }
                                if (c < BoxAngles[ii])
                                {
                                    nAngS[jj] = ii;
                                    break;
                                }
                            }
                        }
                    }

                    // The end is searched from nGrEnd - 1 back toward the start and takes the last
                    // ray that reaches this plane unblocked. The start ray itself is never tested,
                    // so nAngE stays -1 when no later ray qualifies. Here the distance uses the
                    // current ray's own hit point.
                    if (nAngS[jj] == -1)
                    {
                        nAngE[jj] = -1;
                    }
                    else
                    {
                        for (ii = (nGrEnd - 1); ii > nAngS[jj]; ii--)
                        {
                            if (ii >= BoxAngles.Length)
                            {
                                break;
                            }
                            if (bgWorkerSPL.CancellationPending)
                            {
                                return false;
                            }
                            alp = (-BoxAngles[ii] / _data.RadDeg);
                            if (UnitsFeet)
                            {
                                p1.X = _horDist + BoxPoints[ii].X;
                                p1.Y = _verDist + BoxPoints[ii].Y;
                            }
                            else
                            {
                                p1.X = _horDist + (BoxPoints[ii].X * M2Ft);
                                p1.Y = _verDist + (BoxPoints[ii].Y * M2Ft);
                            }
                            p2.X = p1.X + (float)(10 * Math.Cos(alp));
                            p2.Y = p1.Y + (float)(10 * Math.Sin(alp));
                            if (LineSLineS(pb1[jj], pb2[jj], p1, p2, out alpp))
                            {
                                pln2.X = (float)(pb1[jj].X + alpp * (pb2[jj].X - pb1[jj].X));
                                pln2.Y = (float)(pb1[jj].Y + alpp * (pb2[jj].Y - pb1[jj].Y));

                                float dis = Distance(p1, pln2);
                                Boolean bContinue = false;
                                for (iCr = 0; iCr < 4; iCr++)
                                {
                                    if (bDrawPL[iCr] && iCr != jj)
                                    {
                                        pln1.X = PlaneCoords[iCr, 0];
                                        pln1.Y = PlaneCoords[iCr, 2];
                                        pln2.X = PlaneCoords[iCr, 1];
                                        pln2.Y = PlaneCoords[iCr, 3];
                                        if (LineSLineS(pln1, pln2, p1, p2, out alpp))
                                        {
                                            pln2.X = (float)(pln1.X + alpp * (pln2.X - pln1.X));
                                            pln2.Y = (float)(pln1.Y + alpp * (pln2.Y - pln1.Y));
                                            if (Distance(p1, pln2) < dis)
                                            {
                                                bContinue = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                                if (!bContinue)
                                {
                                    nAngE[jj] = ii;
                                    break;
                                }
                            }
                        }
                        // For the nLPl plane the end is widened in the mirror way. c is 30 degrees
                        // past the visible end but not beyond c0 - 5, where c0 is 180 minus the
                        // plane's slope in degrees, or 90 when both x values are equal, which
                        // avoids a zero divisor. nAngE becomes the last ray from nGrEnd downward
                        // whose angle is below c, so it can reach nGrEnd, one past the scanned
                        // range. nBotAng keeps the unwidened end.
                        if (nLPl == jj && nAngE[jj] != -1)
                        {
                            nBotAng = nAngE[jj];
                            c = BoxAngles[nAngE[jj]] + 30f;
                            if (PlaneCoords[jj, 1] == PlaneCoords[jj, 0])
                            {
                                c0 = 90f;
                            }
                            else
                            {
                                c0 = (float)(180 - Math.Atan((PlaneCoords[jj, 3] - PlaneCoords[jj, 2]) / (PlaneCoords[jj, 1] - PlaneCoords[jj, 0])) * _data.RadDeg);
                            }
                            if (c > (c0 - 5))
                            {
                                c = c0 - 5f;
                            }
                            if (c >= BoxAngles[nGrEnd])
                            {
                                nAngE[jj] = nGrEnd;
                            }
                            else
                            {
                                for (ii = nGrEnd; ii > nAngE[jj]; ii--)
                                {
                                    if (ii >= BoxAngles.Length)
                                    {
                                        break;
                                    }
                                    if (c > BoxAngles[ii])
                                    {
                                        nAngE[jj] = ii;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    if (bgWorkerSPL.CancellationPending)
                    {
                        return false;
                    }
                    // When this plane starts exactly where the previous plane ends, the shared
                    // corner is flagged in bCr[jj - 1] and saved in PntsDrCr. It also gets its own
                    // level in SPLplCr for each pending checked frequency. The test runs only when
                    // plane jj is drawn.
                    if (jj > 0 && PlaneCoords[jj, 0] == PlaneCoords[jj - 1, 1] && PlaneCoords[jj, 2] == PlaneCoords[jj - 1, 3])
                    {
                        bCr[jj - 1] = true;
                        PntsDrCr[jj - 1] = new PointF(PlaneCoords[jj, 0], PlaneCoords[jj, 2]);
                        if (chbFreq1.Checked && (!bSPLDataGood[0]))
                        {
                            // CalcPlaneSPL writes the level for column iFr into _lev, which is
                            // read straight afterward; _nFreqInd1to4 maps a checkbox slot to its
                            // frequency column.
                            iFr = _nFreqInd1to4[0];
                            CalcPlaneSPL(PntsDrCr[jj - 1], _lev, iFr);
                            SPLplCr[jj - 1, iFr] = _lev[iFr];
                        }
                        if (chbFreq2.Checked && (!bSPLDataGood[1]))
                        {
                            iFr = _nFreqInd1to4[1];
                            CalcPlaneSPL(PntsDrCr[jj - 1], _lev, iFr);
                            SPLplCr[jj - 1, iFr] = _lev[iFr];
                        }
                        if (chbFreq3.Checked && (!bSPLDataGood[2]))
                        {
                            iFr = _nFreqInd1to4[2];
                            CalcPlaneSPL(PntsDrCr[jj - 1], _lev, iFr);
                            SPLplCr[jj - 1, iFr] = _lev[iFr];
                        }
                        if (chbFreq4.Checked && (!bSPLDataGood[3]))
                        {
                            iFr = _nFreqInd1to4[3];
                            CalcPlaneSPL(PntsDrCr[jj - 1], _lev, iFr);
                            SPLplCr[jj - 1, iFr] = _lev[iFr];
                        }
                    }
                }
            }

            // ZoomN chains a scale from plane to plane so that an offset meets at the join. The
            // ratio makes ZoomN[jj] / sin(a + PlAng[jj]) equal ZoomN[jj - 1] / sin(a + PlAng[jj -
            // 1]) along the shared ray angle a, and SmoothSPLGr divides by exactly that sine.
            // Plane 0 keeps 1.
            for (jj = 0; jj < 4; jj++)
            {
                if (bgWorkerSPL.CancellationPending)
                {
                    return false;
                }
                if (bDrawPL[jj] && nAngS[jj] != -1 && nAngE[jj] != -1)
                {
                    if (jj > 0)
                    {
                        if (bCr[jj - 1])
                        {
                            // At a corner, the join ray runs from the corner to the midpoint of
                            // box points nAngE and nAngE + 1, or to box point nAngE itself when
                            // that is the last ray. alp is its angle in the same sign sense as
                            // BoxAngles converted to radians.
                            if (nAngE[jj] < (nGrEnd - 1))
                            {
                                if (UnitsFeet)
                                {
                                    p2.X = (BoxPoints[nAngE[jj]].X + BoxPoints[nAngE[jj] + 1].X) / 2 + _x0;
                                    p2.Y = (BoxPoints[nAngE[jj]].Y + BoxPoints[nAngE[jj] + 1].Y) / 2 + _y0;
                                }
                                else
                                {
                                    p2.X = (BoxPoints[nAngE[jj]].X + BoxPoints[nAngE[jj] + 1].X) * M2Ft / 2 + _x0;
                                    p2.Y = (BoxPoints[nAngE[jj]].Y + BoxPoints[nAngE[jj] + 1].Y) * M2Ft / 2 + _y0;
                                }
                            }
                            else
                            {
                                if (UnitsFeet)
                                {
                                    p2.X = BoxPoints[nAngE[jj]].X + _x0;
                                    p2.Y = BoxPoints[nAngE[jj]].Y + _y0;
                                }
                                else
                                {
                                    p2.X = BoxPoints[nAngE[jj]].X * M2Ft + _x0;
                                    p2.Y = BoxPoints[nAngE[jj]].Y * M2Ft + _y0;
                                }
                            }
                            alp = (float)Math.Atan2((p2.Y - PntsDrCr[jj - 1].Y), (PntsDrCr[jj - 1].X - p2.X));
                            // An angle sum of exactly zero would make the sine in the divisor
                            // zero, so ZoomN becomes 0 instead.
                            if ((alp + PlAng[jj - 1]) == 0)
                            {
                                ZoomN[jj] = 0;
                            }
                            else
                            {
                                ZoomN[jj] = (float)(ZoomN[jj - 1] * Math.Sin(alp + PlAng[jj]) / Math.Sin(alp + PlAng[jj - 1]));
                            }
                        }
                        else if (nAngS[jj - 1] != -1 && nAngE[jj] != -1 && nAngS[jj - 1] >= nAngE[jj])
                        {
                            if (nAngE[jj] != -1)
                            {
                                // Without a corner, planes whose ray ranges meet or overlap (the
                                // previous start at or past this end) share ray nn1. When the
                                // previous start is one past this end, nn1 is this end and the
                                // previous start is pulled back onto it; otherwise nn1 is the
                                // midpoint of the two indices, so 12 and 8 give 10.
                                if (nAngS[jj - 1] == nAngE[jj] + 1)
                                {
                                    nAngS[jj - 1] = nAngE[jj];
                                    nn1 = nAngE[jj];
                                }
                                else
                                {
                                    nn1 = (nAngS[jj - 1] + nAngE[jj]) / 2;
                                }
                                alp = BoxAngles[nn1] / _data.RadDeg;
                                if ((alp + PlAng[jj - 1]) == 0)
                                {
                                    ZoomN[jj] = 0;
                                }
                                else
                                {
                                    ZoomN[jj] = (float)(ZoomN[jj - 1] * Math.Sin(alp + PlAng[jj]) / Math.Sin(alp + PlAng[jj - 1]));
                                }
                            }
                            else
                            {
                                ZoomN[jj] = 0;
                            }
                        }
                    }
                }
            }


            // Progress 0 marks the start of the level pass. MaxSPL is reset only for the slots
            // recomputed now, so the maxima of slots that are still good are kept.
            bgWorkerSPL.ReportProgress(0);
            for (iCr = 0; iCr < 4; iCr++)
            {
                if (_bFreq1to4[iCr] && (!bSPLDataGood[iCr]))
                { MaxSPL[_nFreqInd1to4[iCr]] = 0; }
            }
            for (jj = 0; jj < 4; jj++)
            {
                if (bgWorkerSPL.CancellationPending) { return false; }

                // Only planes with a non-empty range get arrays. Each array is reallocated when it
                // is missing or has a different size, which drops that plane's earlier values.
                // SPLpl0 and SPLsm have one row per ray and 27 columns indexed by frequency
                // column; the point arrays have one entry per ray.
                if (bDrawPL[jj] && nAngS[jj] != -1 && nAngE[jj] != -1 && nAngE[jj] >= nAngS[jj])
                {
                    int ppl0Length1 = nAngE[jj] - nAngS[jj] + 1;
                    int ppl0Length = (nAngE[jj] - nAngS[jj] + 1) * 27;
                    if (SPLpl0[jj] == null)
                    {
                        SPLpl0[jj] = new float[ppl0Length1, 27];
                    }
                    else if (SPLpl0[jj].Length != ppl0Length)
                    {
                        SPLpl0[jj] = new float[ppl0Length1, 27];
                    }
                    if (SPLsm[jj] == null)
                    {
                        SPLsm[jj] = new float[ppl0Length1, 27];
                    }
                    else if (SPLsm[jj].Length != ppl0Length)
                    {
                        SPLsm[jj] = new float[ppl0Length1, 27];
                    }
                    if (PntsPl1[jj] == null)
                    {
                        PntsPl1[jj] = new PointF[ppl0Length1];
                    }
                    else if (PntsPl1[jj].Length != ppl0Length1)
                    {
                        PntsPl1[jj] = new PointF[ppl0Length1];
                    }
                    if (PntsPl2[jj] == null)
                    {
                        PntsPl2[jj] = new PointF[ppl0Length1];
                    }
                    else if (PntsPl2[jj].Length != ppl0Length1)
                    {
                        PntsPl2[jj] = new PointF[ppl0Length1];
                    }
                    if (PntsPl3[jj] == null)
                    {
                        PntsPl3[jj] = new PointF[ppl0Length1];
                    }
                    else if (PntsPl3[jj].Length != ppl0Length1)
                    {
                        PntsPl3[jj] = new PointF[ppl0Length1];
                    }
                    if (PntsPl4[jj] == null)
                    {
                        PntsPl4[jj] = new PointF[ppl0Length1];
                    }
                    else if (PntsPl4[jj].Length != ppl0Length1)
                    {
                        PntsPl4[jj] = new PointF[ppl0Length1];
                    }
                    if (PntsDr[jj] == null)
                    {
                        PntsDr[jj] = new PointF[ppl0Length1];
                    }
                    else if (PntsDr[jj].Length != ppl0Length1)
                    {
                        PntsDr[jj] = new PointF[ppl0Length1];
                    }

                    if (nAngS[jj] != -1 && nAngE[jj] != -1 && nAngE[jj] >= nAngS[jj])
                    {
                        int ang21 = nAngE[jj] - nAngS[jj];
                        int ik = 5;
                        for (ii = nAngS[jj]; ii <= nAngE[jj]; ii++)
                        {
                            if (ii >= BoxAngles.Length)
                            {
                                break;
                            }
                            if (bgWorkerSPL.CancellationPending)
                            {
                                return false;
                            }
                            // Progress rises in 5 percent steps, at most one step per ray. With
                            // nAngS 0 and nAngE 20, ray 2 gives 100 * 2 / 20 = 10 > 5, so 5 is
                            // reported and the next threshold becomes 10.
                            if (((100 * (ii - nAngS[jj])) / ang21) > ik)
                            {
                                bgWorkerSPL.ReportProgress(ik);
                                ik = ik + 5;
                            }
                            alp = (-BoxAngles[ii] / _data.RadDeg);
                            if (UnitsFeet)
                            {
                                p1.X = _horDist + BoxPoints[ii].X;
                                p1.Y = _verDist + BoxPoints[ii].Y;
                            }
                            else
                            {
                                p1.X = _horDist + (BoxPoints[ii].X * M2Ft);
                                p1.Y = _verDist + (BoxPoints[ii].Y * M2Ft);
                            }
                            // A ray 100 units long is intersected with this plane, and the point
                            // at fraction alpp along the plane becomes this ray's plane point.
                            p2.X = p1.X + (float)(100 * Math.Cos(alp));
                            p2.Y = p1.Y + (float)(100 * Math.Sin(alp));
                            bInterSect = LineSLineS(pb1[jj], pb2[jj], p1, p2, out alpp);
                            pln2.X = (float)(pb1[jj].X + alpp * (pb2[jj].X - pb1[jj].X));
                            pln2.Y = (float)(pb1[jj].Y + alpp * (pb2[jj].Y - pb1[jj].Y));
                            
                           
                            // Row ii - nAngS ties each array row to its ray, so row 0 is the start
                            // ray.
                            PntsDr[jj][ii - nAngS[jj]] = pln2;
                            for (int kk = 0; kk < 4; kk++)
                            {
                                if (_bFreq1to4[kk] && (!bSPLDataGood[kk]))
                                {

                                    iFr = _nFreqInd1to4[kk];
                                    
                                    // A negative frequency column is skipped, and that entry is
                                    // left untouched.
                                    if (iFr >= 0)
                                    {
                                        CalcPlaneSPL(pln2, _lev, iFr);
                                        SPLpl0[jj][ii - nAngS[jj], iFr] = _lev[iFr];
                                        if (MaxSPL[iFr] < _lev[iFr])
                                        {
                                            MaxSPL[iFr] = _lev[iFr];
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (bgWorkerSPL.CancellationPending)
            {
                return false;
            }

            // Every slot flagged in _bFreq1to4 is marked good. Every good slot is then reshaped
            // with the current hsbSmooth value held in nSm.
            bgWorkerSPL.ReportProgress(100);
            nSm = hsbSmooth.Value;
            for (iCr = 0; iCr < 4; iCr++)
            {
                if (_bFreq1to4[iCr])
                {
                    bSPLDataGood[iCr] = true;
                }
            }
            SmoothSPLs();
            return true;
        }

        /// <summary>
        /// Rebuilds curve points for every good frequency slot on every drawn plane, so slots kept
        /// from an earlier run are also redrawn with the current nSm and ZoomN.
        /// </summary>
        private void SmoothSPLs()
        {
            for (int i = 0; i < 4; i++)
            {
                if (bSPLDataGood[i])
                {
                    for (int j = 0; j < 4; j++)
                    {
                        if (bDrawPL[j])
                        {
                            SmoothSPLGr(j, i);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Builds the curve for plane iPl and slot ind (0 to 3). Each ray's plane point in PntsDr
        /// is moved back toward its box point by a distance whose perpendicular part is the level's
        /// drop below MaxSPL times Zoom * ZoomN[iPl]. The method also places the corner point and
        /// the 3, 6 and 9 guide points at the range ends, so CalcSPL_BGW must first fill the
        /// ranges, PntsDr and the levels.
        /// </summary>
        private void SmoothSPLGr(int iPl, int ind)
        {
            int i, n;
            float angK, angM, c0, c5, c6, c7, c8;
            PointF p = new PointF(), q = new PointF();
            if (bgWorkerSPL.CancellationPending)
            {
                return;
            }
            if (nAngS[iPl] == -1 || nAngE[iPl] == -1)
            {
                return;
            }
            c6 = Zoom * ZoomN[iPl];
            int iFrSm = 0;

            // When the slot's column is negative, iFrSm stays 0 and column 0 is used. Smoothing
            // runs before maxspl is read because SmoothSPL can raise MaxSPL.
            if (_nFreqInd1to4[ind] >= 0)
            {
                iFrSm = _nFreqInd1to4[ind];
                if (nSm > 0)
                {
                    SmoothSPL(SPLpl0[iPl], SPLsm[iPl], iFrSm, nAngS[iPl], nAngE[iPl]);
                }
            }
            float maxspl = MaxSPL[iFrSm];
            for (n = nAngS[iPl]; n <= nAngE[iPl]; n++)
            {
                if (n >= BoxAngles.Length)
                {
                    break;
                }
                if (bgWorkerSPL.CancellationPending)
                {
                    return;
                }
                // nSm 0 uses the raw levels; any other value uses the smoothed copy.
                if (nSm == 0)
                {
                    c0 = maxspl - SPLpl0[iPl][n - nAngS[iPl], iFrSm];
                }
                else
                {
                    c0 = maxspl - SPLsm[iPl][n - nAngS[iPl], iFrSm];
                }
                // c8 is the distance along the ray whose perpendicular distance from the plane
                // line is c5, since the ray crosses the plane at angle angK + PlAng. Example: a
                // maximum of 100 and a level of 94 give c0 = 6; Zoom * ZoomN of 2 makes c5 = 12,
                // and a crossing angle of 30 degrees makes c8 = 12 / 0.5 = 24.
                c5 = c0 * c6;
                angK = BoxAngles[n] / _data.RadDeg;
                c8 = (float)(c5 / Math.Sin(angK + PlAng[iPl]));
                // Subtracting c8·(cos angK, -sin angK) steps back along the ray, from the plane
                // toward its box point.
                p.X = (float)(PntsDr[iPl][n - nAngS[iPl]].X - c8 * Math.Cos(angK));
                p.Y = (float)(PntsDr[iPl][n - nAngS[iPl]].Y + c8 * Math.Sin(angK));
                if (UnitsFeet)
                {
                    q.X = BoxPoints[n].X + _x0;
                    q.Y = BoxPoints[n].Y + _y0;
                }
                else
                {
                    q.X = BoxPoints[n].X * M2Ft + _x0;
                    q.Y = BoxPoints[n].Y * M2Ft + _y0;
                }
                // The point is clamped to the box point when it would lie farther from the plane
                // than the box point does, and also when -angK exceeds PlAng.
                if (Distance(PntsDr[iPl][n - nAngS[iPl]], q) < Distance(PntsDr[iPl][n - nAngS[iPl]], p))
                {
                    p = q;
                }
                if (-angK > PlAng[iPl])
                {
                    p = q;
                }
                // Slot ind picks the output array; an ind outside 0 to 3 computes points but
                // stores none.
                if (ind == 0)
                {
                    PntsPl1[iPl][n - nAngS[iPl]] = p;
                }
                else if (ind == 1)
                {
                    PntsPl2[iPl][n - nAngS[iPl]] = p;
                }
                else if (ind == 2)
                {
                    PntsPl3[iPl][n - nAngS[iPl]] = p;
                }
                else if (ind == 3)
                {
                    PntsPl4[iPl][n - nAngS[iPl]] = p;
                }
            }

            // A corner flagged with the previous plane gets its own point in PntsCr. It is placed
            // from the corner's level, along the same join ray and with the same step-back rule
            // used for ZoomN.
            if (iPl > 0 && bCr[iPl - 1])
            {
                c0 = maxspl - SPLplCr[iPl - 1, iFrSm];
                c5 = c0 * c6;
                if (nAngE[iPl] < (_nAng - 1))
                {
                    if (UnitsFeet)
                    {
                        p.X = (BoxPoints[nAngE[iPl]].X + BoxPoints[nAngE[iPl] + 1].X) / 2 + _x0;
                        p.Y = (BoxPoints[nAngE[iPl]].Y + BoxPoints[nAngE[iPl] + 1].Y) / 2 + _y0;
                    }
                    else
                    {
                        p.X = (BoxPoints[nAngE[iPl]].X + BoxPoints[nAngE[iPl] + 1].X) * M2Ft / 2 + _x0;
                        p.Y = (BoxPoints[nAngE[iPl]].Y + BoxPoints[nAngE[iPl] + 1].Y) * M2Ft / 2 + _y0;
                    }
                }
                else
                {
                    if (UnitsFeet)
                    {
                        p.X = BoxPoints[nAngE[iPl]].X + _x0;
                        p.Y = BoxPoints[nAngE[iPl]].Y + _y0;
                    }
                    else
                    {
                        p.X = BoxPoints[nAngE[iPl]].X * M2Ft + _x0;
                        p.Y = BoxPoints[nAngE[iPl]].Y * M2Ft + _y0;
                    }
                }

                angK = (float)Math.Atan2((p.Y - PntsDrCr[iPl - 1].Y), (PntsDrCr[iPl - 1].X - p.X));
                c8 = (float)(c5 / Math.Sin(angK + PlAng[iPl]));
                PntsCr[iPl - 1, ind].X = (float)(PntsDrCr[iPl - 1].X - c8 * Math.Cos(angK));
                PntsCr[iPl - 1, ind].Y = (float)(PntsDrCr[iPl - 1].Y + c8 * Math.Sin(angK));
            }
            // The guide points use the unwidened start nTopAng for the nHPl plane and the
            // unwidened end nBotAng for the nLPl plane, turned into rows by subtracting nAngS.
            // Other planes use their range ends, rows 0 and nAngE - nAngS.
            if (nHPl == iPl)
            {
                angK = BoxAngles[nTopAng] / _data.RadDeg;
                i = nTopAng - nAngS[iPl];
            }
            else
            {
                angK = BoxAngles[nAngS[iPl]] / _data.RadDeg;
                i = 0;
            }
            if (nLPl == iPl)
            {
                angM = BoxAngles[nBotAng] / _data.RadDeg;
                n = nBotAng - nAngS[iPl];
            }
            else
            {
                angM = BoxAngles[nAngE[iPl]] / _data.RadDeg;
                n = nAngE[iPl] - nAngS[iPl];
            }

            c7 = angK + PlAng[iPl];
            c0 = angM + PlAng[iPl];

            // Pnt3, Pnt6 and Pnt9 mark where a level 3, 6 or 9 below the maximum would plot at the
            // start ray (a) and the end ray (b). They use the same step-back formula as the curve,
            // without clamping.
            c5 = 3f * c6;
            c8 = (float)(c5 / Math.Sin(c7));
            Pnt3a[iPl].X = (float)(PntsDr[iPl][i].X - c8 * Math.Cos(angK));
            Pnt3a[iPl].Y = (float)(PntsDr[iPl][i].Y + c8 * Math.Sin(angK));
            c8 = (float)(c5 / Math.Sin(c0));
            Pnt3b[iPl].X = (float)(PntsDr[iPl][n].X - c8 * Math.Cos(angM));
            Pnt3b[iPl].Y = (float)(PntsDr[iPl][n].Y + c8 * Math.Sin(angM));

            c5 = 6 * c6;
            c8 = (float)(c5 / Math.Sin(c7));
            Pnt6a[iPl].X = (float)(PntsDr[iPl][i].X - c8 * Math.Cos(angK));
            Pnt6a[iPl].Y = (float)(PntsDr[iPl][i].Y + c8 * Math.Sin(angK));
            c8 = (float)(c5 / Math.Sin(c0));
            Pnt6b[iPl].X = (float)(PntsDr[iPl][n].X - c8 * Math.Cos(angM));
            Pnt6b[iPl].Y = (float)(PntsDr[iPl][n].Y + c8 * Math.Sin(angM));

            c5 = 9 * c6;
            c8 = (float)(c5 / Math.Sin(c7));
            Pnt9a[iPl].X = (float)(PntsDr[iPl][i].X - c8 * Math.Cos(angK));
            Pnt9a[iPl].Y = (float)(PntsDr[iPl][i].Y + c8 * Math.Sin(angK));
            c8 = (float)(c5 / Math.Sin(c0));
            Pnt9b[iPl].X = (float)(PntsDr[iPl][n].X - c8 * Math.Cos(angM));
            Pnt9b[iPl].Y = (float)(PntsDr[iPl][n].Y + c8 * Math.Sin(angM));
        }


        /// <summary>
        /// Smooths column iFr of spls into splsms by the method nSm selects (1 to 4) and raises
        /// MaxSPL[iFr] with the smoothed values; any other nSm value writes nothing. n is the row
        /// count the range implies and l is the number of rows the array has (its Length over 27
        /// columns); modes 1 to 3 cap their loops by both.
        /// </summary>
        private void SmoothSPL(float[,] spls, float[,] splsms, int iFr, int angS, int angE)
        {
            // Mode 1 is a weighted three-point filter with weights 0.15, 0.7 and 0.15, and it
            // copies the first and last rows. Example: 80, 86, 83 give a middle value of 0.15 ×
            // 163 + 0.7 × 86 = 84.65.
            if (nSm == 1)
            {
                splsms[0, iFr] = spls[0, iFr];
                if (MaxSPL[iFr] < splsms[0, iFr])
                {
                    MaxSPL[iFr] = splsms[0, iFr];
                }
                int n = angE - angS + 1;

                int l = spls.Length / 27;
                if (l == 1)
                {
                    return;
                }
                // m is the last row index, capped to the array size, so only rows 1 to m - 1 are
                // filtered, each of which has both neighbours.
                int m = n - 1;
                if (m >= l)
                {
                    m = l - 1;
                }
                for (int i = 1; i < m; i++)
                {
                    splsms[i, iFr] = 0.15f * (spls[i - 1, iFr] + spls[i + 1, iFr]) + 0.7f * spls[i, iFr];
                    if (MaxSPL[iFr] < splsms[i, iFr])
                    {
                        MaxSPL[iFr] = splsms[i, iFr];
                    }

                }
                // The last row is copied unfiltered, from row n - 1 or, if the array is shorter,
                // from the array's own last row.
                if (n <= l)
                {
                    splsms[(n - 1), iFr] = spls[(n - 1), iFr];
                    if (MaxSPL[iFr] < splsms[m - 1, iFr])
                    {
                        MaxSPL[iFr] = splsms[m - 1, iFr];
                    }
                }
                else
                {
                    splsms[(l - 1), iFr] = spls[(l - 1), iFr];
                    if (MaxSPL[iFr] < splsms[l - 1, iFr])
                    {
                        MaxSPL[iFr] = splsms[l - 1, iFr];
                    }
                }
            }
            else if (nSm == 2)
            {
                // Use a 3-point moving average smoothing: 
                splsms[0, iFr] = spls[0, iFr];
                if (MaxSPL[iFr] < splsms[0, iFr])
                {
                    MaxSPL[iFr] = splsms[0, iFr];
                }
                // As in mode 1, the last usable row is capped by the array size and the end rows
                // are copied. Example: 80, 86, 83 average to 83.
                int n = angE - angS + 1;

                int l = spls.Length / 27;
                int m = n - 1;
                if (m >= l)
                {
                    m = l - 1;
                }
                int i;
                for (i = 1; i < m; i++)
                {
                    splsms[i, iFr] = (spls[i - 1, iFr] + spls[i, iFr] + spls[i + 1, iFr]) / 3;
                    if (MaxSPL[iFr] < splsms[i, iFr])
                    {
                        MaxSPL[iFr] = splsms[i, iFr];
                    }

                }
                if (n <= l)
                {
                    splsms[(n - 1), iFr] = spls[(n - 1), iFr];
                    if (MaxSPL[iFr] < splsms[(i - 1), iFr])
                    {
                        MaxSPL[iFr] = splsms[(i - 1), iFr];
                    }
                }
                else
                {
                    splsms[(l - 1), iFr] = spls[(l - 1), iFr];
                    if (MaxSPL[iFr] < splsms[l - 1, iFr])
                    {
                        MaxSPL[iFr] = splsms[l - 1, iFr];
                    }
                }
            }
            else if (nSm == 3)
            {
                // Use a triangle moving average smoothing: 
                splsms[0, iFr] = spls[0, iFr];
                if (MaxSPL[iFr] < splsms[0, iFr])
                {
                    MaxSPL[iFr] = splsms[0, iFr];
                }

                // Arrays of one to three rows are copied as they are, because the five-point
                // weights need two neighbours on each side.
                int l = spls.Length / 27;
                if (l == 1)
                {
                    return;
                }
                if (l == 2)
                {
                    splsms[1, iFr] = spls[1, iFr];
                    if (MaxSPL[iFr] < splsms[1, iFr])
                    {
                        MaxSPL[iFr] = splsms[1, iFr];
                    }
                    return;
                }
                if (l == 3)
                {
                    splsms[1, iFr] = spls[1, iFr];
                    if (MaxSPL[iFr] < splsms[1, iFr])
                    {
                        MaxSPL[iFr] = splsms[1, iFr];
                    }
                    splsms[2, iFr] = spls[2, iFr];
                    if (MaxSPL[iFr] < splsms[1, iFr])
                    {
                        MaxSPL[iFr] = splsms[1, iFr];
                    }
                    return;
                }
                // Row 1 has only one neighbour on its left, so it gets a plain three-point mean.
                splsms[1, iFr] = (spls[0, iFr] + spls[1, iFr] + spls[2, iFr]) / 3;
                if (MaxSPL[iFr] < splsms[1, iFr])
                {
                    MaxSPL[iFr] = splsms[1, iFr];
                }
                int n = angE - angS + 1;
                int m = n - 2;
                if (m >= (l - 1))
                {
                    m = l - 2;
                }
                // Interior rows use weights 1/8, 1/4, 1/4, 1/4, 1/8, which sum to 1. Example: 80,
                // 82, 84, 86, 88 give (82 + 84 + 86) / 4 + (80 + 88) / 8 = 63 + 21 = 84.
                for (int i = 2; i < m; i++)
                {
                    splsms[i, iFr] = (spls[i - 1, iFr] + spls[i, iFr] + spls[i + 1, iFr]) / 4 + (spls[i - 2, iFr] + spls[i + 2, iFr]) / 8;
                    if (MaxSPL[iFr] < splsms[i, iFr])
                    {
                        MaxSPL[iFr] = splsms[i, iFr];
                    }
                }
                // Second moving length average for the last sample of the polyline:
                splsms[(n - 2), iFr] = (spls[n - 1, iFr] + spls[n - 2, iFr] + spls[n - 3, iFr]) / 3;
                splsms[(n - 1), iFr] = spls[(n - 1), iFr];

                if (MaxSPL[iFr] < splsms[(m - 2), iFr])
                {
                    MaxSPL[iFr] = splsms[(m - 2), iFr];
                }
                if (MaxSPL[iFr] < splsms[(m - 1), iFr])
                {
                    MaxSPL[iFr] = splsms[(m - 1), iFr];
                }
            }
            else if (nSm == 4)
            {
                // Use a 5-point moving average smoothing: 
                splsms[0, iFr] = spls[0, iFr];
                int l = spls.Length / 27; // number of FH values in the current polyline

                // Short arrays are copied as in mode 3. Longer ones get a three-point mean at rows
                // 1 and n - 2, an equal five-point mean at rows 2 to n - 3, and a copy of the last
                // row; here m comes from n alone.
                if (l == 1)
                {
                    return;
                }
                if (l == 2)
                {
                    splsms[1, iFr] = spls[1, iFr];
                    if (MaxSPL[iFr] < splsms[1, iFr])
                    {
                        MaxSPL[iFr] = splsms[1, iFr];
                    }
                    return;
                }
                if (l == 3)
                {
                    splsms[1, iFr] = spls[1, iFr];
                    if (MaxSPL[iFr] < splsms[1, iFr])
                    {
                        MaxSPL[iFr] = splsms[1, iFr];
                    }
                    splsms[2, iFr] = spls[2, iFr];
                    if (MaxSPL[iFr] < splsms[1, iFr])
                    {
                        MaxSPL[iFr] = splsms[1, iFr];
                    }
                    return;
                }
                splsms[1, iFr] = (spls[0, iFr] + spls[1, iFr] + spls[2, iFr]) / 3;
                if (MaxSPL[iFr] < splsms[0, iFr])
                {
                    MaxSPL[iFr] = splsms[0, iFr];
                }
                if (MaxSPL[iFr] < splsms[1, iFr])
                {
                    MaxSPL[iFr] = splsms[1, iFr];
                }
                int n = angE - angS + 1;

                int m = n - 2;
                for (int i = 2; i < m; i++)
                {
                    // Example: 80, 82, 84, 86, 88 average to 420 / 5 = 84.
                    splsms[i, iFr] = (spls[i - 2, iFr] + spls[i - 1, iFr] + spls[i, iFr] + spls[i + 1, iFr] + spls[i + 2, iFr]
                        ) / 5;
                    if (MaxSPL[iFr] < splsms[i, iFr])
                    {
                        MaxSPL[iFr] = splsms[i, iFr];
                    }

                }
                // Second moving length average for the last sample of the polyline:
                splsms[(n - 2), iFr] = (spls[(n - 1), iFr] + spls[(n - 2), iFr] + spls[(n - 3), iFr]) / 3;
                splsms[(n - 1), iFr] = spls[(n - 1), iFr];

                if (MaxSPL[iFr] < splsms[(m - 1), iFr])
                {
                    MaxSPL[iFr] = splsms[(m - 1), iFr];
                }
                if (MaxSPL[iFr] < splsms[(m - 2), iFr])
                {
                    MaxSPL[iFr] = splsms[(m - 2), iFr];
                }
            }
        }
    }
}
