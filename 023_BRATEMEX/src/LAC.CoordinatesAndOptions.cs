/*
 * Turns mouse positions into per-box angle values (GetRayAngle), maps panel pixels to plot
 * coordinates, measures point-to-segment distance, and reports whether coordinates differ from
 * their saved "0" snapshots. It also paints the legend text and handles keys on the main tab:
 * Escape cancels running background calculations, arrows move a frequency marker and switch
 * curves, and a NumPad1-2-3 sequence opens the options dialog. MirrorSub copies one box's settings
 * onto its opposite box. The two options dialogs hand values back through Apply events that
 * persist Settings and trigger recalculation or repaint. The equalizer Cancel handler restores
 * equalizer tables from snapshots when an Apply came before it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Xml.Serialization;
using BRATEMEX.Properties;
using System.ServiceModel;
namespace BRATEMEX
{
    public partial class LAC : Form
    {
        #region void
        /// <summary>
        /// Converts a mouse point (mX, mY in plot coordinates) into a new angle for the box being
        /// dragged (_nRayNum). Flown and GSoE clusters edit the angle of _nRayNum itself; other
        /// cluster types edit the angle of the next box (_nRayNum + 1). A change smaller than half
        /// a degree returns early, so jitter does not trigger a recalculation. The method ends by
        /// repainting GLwin or panelText.
        /// </summary>
        private void GetRayAngle(float mX, float mY)
        {
            // tA is the dragged box type; tA1 is its neighbour, the previous box for Flown/GSoE
            // and the next box otherwise. Both are later handed to SetAngle.
            BoxTypes tA, tA1;

            // In the Flown/GSoE branch _dataTM[nn1] is read, so _nRayNum must be at least 1 there;
            // otherwise nn2 must be a valid index.
            int nn1 = _nRayNum - 1;
            int nn2 = _nRayNum + 1;
            if (_clusterType == ClusterType.Flown || _clusterType == ClusterType.GSoE)
            {
                tA = _dataTM[_nRayNum];
                tA1 = _dataTM[nn1];
            }
            else
            {
                tA = _dataTM[_nRayNum];
                tA1 = _dataTM[nn2];
            }

            float dum;
            float drA;

            // dum accumulates the absolute direction reached before this box. It starts from -SA1
            // and adds each earlier box's SA_deg (boxes 1 to _nRayNum-1), subtracting instead when
            // that box's orientation flag is false.
            dum = -SA1;
            for (int k = 1; k < _nRayNum; k++)
            {
                if (_bdat.bOrientation[k])
                    dum += SA_deg[k];
                else
                    dum -= SA_deg[k];
            }
            // Mouse direction from the ray start of this box, in degrees, with the sign flipped.
            // _data.RadDeg converts radians to degrees.
            drA = (float)-(Math.Atan2(mY - _pRst[_nRayNum].Y, mX - _pRst[_nRayNum].X) * _data.RadDeg);
            float dr;
            // dr is the angle relative to the accumulated direction. The orientation flag of this
            // box decides which side the difference is taken from, so dr grows in the same sense
            // for either orientation.
            if (_bdat.bOrientation[_nRayNum])
                dr = drA - dum;
            else
                dr = dum - drA;
            // Returns with no change when dr lies within 0.5 degree of the current SA_deg, for
            // example 7.3 against a stored 7.
            if (dr > SA_deg[_nRayNum] - 0.5f && dr < SA_deg[_nRayNum] + 0.5f) return;
            int nn;
            if (_clusterType == ClusterType.Flown || _clusterType == ClusterType.GSoE)
            {
                // dr is clamped to the range 0 to GetAngMax for this box and its previous
                // neighbour before rounding.
                float dum1 = GetAngMax(_nRayNum, _dataTM[_nRayNum], _dataTM[nn1]);
                if (dr > dum1) dr = dum1;
                else if (dr < 0) dr = 0;
                // dr1 holds the angle that is compared with SA_deg at the end. It is the rounded
                // dr unless the adapter branch below snaps it to a table value.
                float dr1 = (int)(dr + 0.5f);


                // Rounds half up to an integer step. For example, dr = 7.6 gives 8 and dr = 7.4
                // gives 7.
                SA_Arr[_nRayNum] = (int)(dr + 0.5f);


                // Applies a second, per-box upper limit on the step index.
                int nTiltMax = GetAngTMax(_nRayNum);
                if (SA_Arr[_nRayNum] > nTiltMax)
                    SA_Arr[_nRayNum] = nTiltMax;
                // A VTX_V20 box below certain types uses coarser steps. After VTX_S25 any positive
                // value becomes step 1.
                if (_dataTM[_nRayNum] == BoxTypes.VTX_V20)
                {
                    if (_dataTM[nn1] == BoxTypes.VTX_S25)
                    {
                        if (SA_Arr[_nRayNum] > 0)
                            SA_Arr[_nRayNum] = 1;
                    }
                    else if (_dataTM[nn1] == BoxTypes.VTX_V25_II || _dataTM[nn1] == BoxTypes.VTX_V25_II_CS)
                    {
                        // After VTX_V25_II variants the step comes from fixed thresholds. For
                        // example, dr = 6.3 is not below 2 or 5 but is below 9, so the step is 2.
                        if (dr < 2)
                            SA_Arr[_nRayNum] = 0;
                        else if (dr < 5)
                            SA_Arr[_nRayNum] = 1;
                        else if (dr < 9)
                            SA_Arr[_nRayNum] = 2;
                        else
                            SA_Arr[_nRayNum] = 3;
                    }
                    else
                    {
                        // Otherwise the step is the first Angles7 index whose value is at least
                        // dr. If no entry qualifies, the value set earlier is kept.
                        for (int i = 0; i < Angles7.Length; i++)
                        {
                            if (dr <= Angles7[i])
                            {
                                SA_Arr[_nRayNum] = i;
                                break;
                            }
                        }
                    }
                }
                // With these adapter frames the angle snaps to the nearest entry of Angles6 (after
                // VTX_V25, VTX_V25_II or VTX_S28) or of Angles5 (after any other type). Values at
                // or above the top limit map straight to a fixed index.
                if (nAdapter[_nRayNum] == AdapterFrame.VT4886_DF89 ||
                    nAdapter[_nRayNum] == AdapterFrame.VT4886_DF88)
                {
                    if (tA1 == BoxTypes.VTX_V25 || tA1 == BoxTypes.VTX_V25_II || tA1 == BoxTypes.VTX_S28)
                    {
                        if (dr >= 10.5f)
                        {
                            dr1 = 10.5f;
                            SA_Arr[_nRayNum] = 15;
                        }
                        else
                        {
                            // The loop finds the first entry from index 1 that exceeds dr. The
                            // code then picks whichever of that entry and the one before it is
                            // closer, and a tie goes to the lower entry. n stays 0 only when no
                            // entry from index 1 exceeds dr, and then the angle is set to 0.
                            int n = 0;
                            for (int i = 1; i < Angles6.Length; i++)
                            {
                                if (dr < Angles6[i])
                                {
                                    n = i;
                                    break;
                                }
                            }
                            if (n == 0)
                            {
                                dr1 = 0;
                                SA_Arr[_nRayNum] = 0;
                            }
                            else if (Angles6[n] - dr < dr - Angles6[n - 1])
                            {
                                dr1 = Angles6[n];
                                SA_Arr[_nRayNum] = n;
                            }
                            else
                            {
                                dr1 = Angles6[n - 1];
                                SA_Arr[_nRayNum] = n - 1;
                            }
                        }
                    }
                    else
                    {

                        if (dr >= 12.5f)
                        {
                            dr1 = 12.5f;
                            SA_Arr[_nRayNum] = 16;
                        }
                        else
                        {
                            int n = 0;
                            // Same nearest-entry snap as above, using Angles5 and an upper limit
                            // of 12.5.
                            for (int i = 1; i < Angles5.Length; i++)
                            {
                                if (dr < Angles5[i])
                                {
                                    n = i;
                                    break;
                                }
                            }
                            if (n == 0)
                            {
                                dr1 = 0;
                                SA_Arr[_nRayNum] = 0;
                            }
                            else if (Angles5[n] - dr < dr - Angles5[n - 1])
                            {
                                dr1 = Angles5[n];
                                SA_Arr[_nRayNum] = n;
                            }
                            else
                            {
                                dr1 = Angles5[n - 1];
                                SA_Arr[_nRayNum] = n - 1;
                            }
                        }
                    }
                }
                // Stops when the resulting angle equals the stored one, which avoids a needless
                // rebuild. Otherwise SetAngle stores the step, then the boxes are re-initialised
                // and recalculated in that order.
                if (SA_deg[_nRayNum] == dr1) return;

                SetAngle(_nRayNum, tA, tA1, true);
                BoxesInit();
                CalcBoxes();
            }
            else
            {
                // Calculate Angle 2 ground
                float drOrA = (float)(Math.Atan2(_pRend[_nRayNum].Y - _pRst[_nRayNum].Y, _pRend[_nRayNum].X - _pRst[_nRayNum].X) * _data.RadDeg);
                // The mouse direction is compared with the current ray direction (_pRst to _pRend)
                // without a sign flip. A difference under 0.5 degree returns at once.
                drA = (float)(Math.Atan2(mY - _pRst[_nRayNum].Y, mX - _pRst[_nRayNum].X) * _data.RadDeg);
                if (Math.Abs(drA - drOrA) < 0.5) return;

                nn = nn2;

                // The angle of the next box is shifted by the mouse's angular change. The sign
                // follows that box's orientation flag: with the flag set, a change of +3 on a
                // stored 5 gives 8.
                if (_bdat.bOrientation[nn])
                    dum = SA_deg[nn] + (drA - drOrA);
                else
                    dum = SA_deg[nn] - (drA - drOrA);
                // The result is rounded, floored at 0 and capped by GetAngMax. It is then written
                // into both text boxes, which GetSA reads below.
                float dr1 = (int)(dum + 0.5f);
                if (dr1 < 0)
                    dr1 = 0;
                float dum1 = GetAngMax(nn2, _dataTM[_nRayNum], _dataTM[nn2]);
                if (dr1 > dum1) dr1 = dum1;
                tbSA_ArrA[nn].Text = dr1.ToString();
                tbSA_Arr[nn].Text = tbSA_ArrA[nn].Text;

                // A VTX_S25 box under a VTX_V20 box only takes 0 or 4.5 degrees (steps 0 or 1). It
                // then runs its own rebuild sequence; CalcSA1 sits between two BoxesInit calls
                // before Recalculate.
                if (_dataTM[nn] == BoxTypes.VTX_S25)
                {
                    if (_dataTM[_nRayNum] == BoxTypes.VTX_V20)
                    {
                        if (dr1 > 0)
                        {
                            tbSA_ArrA[nn].Text = "4.5";
                            SA_deg[nn] = 4.5f;
                            SA_Arr[nn] = 1;
                        }
                        else
                        {
                            tbSA_ArrA[nn].Text = "0";
                            SA_deg[nn] = 0;
                            SA_Arr[nn] = 0;
                        }
                        tbSA_Arr[nn].Text = tbSA_ArrA[nn].Text;
                        BoxesInit();
                        CalcSA1();
                        BoxesInit();
                        Recalculate();
                    }
                }
                else
                    if (_dataTM[nn] >= BoxTypes.VT40 && _dataTM[nn] <= BoxTypes.VT60)
                {
                    // For each pairing of types, GetSA parses the text box into SA_Arr[nn] using
                    // the mode number passed last. When it returns false, the method leaves before
                    // the final text copy and repaint.
                    if (!GetSA(nn, tbSA_Arr[nn], ref SA_Arr[nn], 2)) return;
                }
                else if (_dataTM[nn] == BoxTypes.VT4886)
                {
                    tA = _dataTM[_nRayNum];
                    if (tA == BoxTypes.VT4886)
                    {
                        // For two VT4886 boxes, values above 12.5 are replaced by 13.5 (below 14)
                        // or 15 before parsing. dum is the unrounded angle, so 13.9 gives 13.5 and
                        // 14.2 gives 15.
                        if (dum > 12.5f)
                        {
                            if (dum < 14)
                                dr1 = 13.5f;
                            else
                                dr1 = 15;
                            tbSA_ArrA[nn].Text = dr1.ToString();
                            tbSA_Arr[nn].Text = tbSA_ArrA[nn].Text;
                        }
                        if (!GetSA(nn, tbSA_Arr[nn], ref SA_Arr[nn], 3)) return;
                    }
                    else
                        if (tA == BoxTypes.VTX_V25 || tA == BoxTypes.VTX_V25_II || tA == BoxTypes.VTX_S28)
                    {
                        if (!GetSA(nn, tbSA_Arr[nn], ref SA_Arr[nn], 6)) return;
                    }
                    else
                        if (((int)tA <= 9) ||
                        ((int)tA >= (int)(BoxTypes.V212) && (int)tA <= 30))
                    {
                        if (!GetSA(nn, tbSA_Arr[nn], ref SA_Arr[nn], 5)) return;
                    }
                    else
                    {
                        if (!GetSA(nn, tbSA_Arr[nn], ref SA_Arr[nn], 4)) return;
                    }
                }
                else if (_dataTM[nn] == BoxTypes.VT4883)
                {
                    if (_dataTM[_nRayNum] == BoxTypes.VT4886)
                    {
                        if (!GetSA(nn, tbSA_Arr[nn], ref SA_Arr[nn], 4)) return;
                    }
                }
                else
                    if (_dataTM[nn] == BoxTypes.VTX_S25 || _dataTM[nn] == BoxTypes.VTX_V25_II || _dataTM[nn] == BoxTypes.VTX_S28)
                {
                    if (_dataTM[_nRayNum] == BoxTypes.VT4886)
                    {
                        if (!GetSA(nn, tbSA_Arr[nn], ref SA_Arr[nn], 6)) return;
                    }
                    else
                    {
                        if (!GetSA(nn, tbSA_Arr[nn], ref SA_Arr[nn], 1)) return;
                    }
                }
                else if (_dataTM[nn] == BoxTypes.VTX_V20)
                {
                    // A VTX_V20 next box takes the rounded dr1 directly as its step. The step is
                    // stored through SetAngle, followed by the same rebuild sequence as the
                    // VTX_S25 case.
                    SA_Arr[nn] = (int)(dr1 + 0.5f);
                    SetAngle(nn, tA, tA1, true);
                    BoxesInit();
                    CalcSA1();
                    BoxesInit();
                    Recalculate();
                }
                else
                {
                    tA = _dataTM[_nRayNum];
                    if (tA >= BoxTypes.VT40 && tA <= BoxTypes.VT60)
                    {
                        if (!GetSA(nn, tbSA_Arr[nn], ref SA_Arr[nn], 2)) return;
                    }
                    else if (tA == BoxTypes.VT4886)
                    {
                        // Under a VT4886 box, the unrounded dum snaps to the nearest Angles5 entry
                        // (capped at 12.5) and is written to the text box before GetSA reads it.
                        float dum3;
                        if (dum >= 12.5f)
                            dum3 = 12.5f;
                        else
                        {
                            int n = 0;
                            for (int i = 1; i < Angles5.Length; i++)
                            {
                                if (dum < Angles5[i])
                                {
                                    n = i;
                                    break;
                                }
                            }
                            if (n == 0)
                            {
                                dum3 = 0;
                            }
                            else if (Angles5[n] - dum < dum - Angles5[n - 1])
                            {
                                dum3 = Angles5[n];
                            }
                            else
                            {
                                dum3 = Angles5[n - 1];
                            }
                        }
                        tbSA_Arr[nn].Text = dum3.ToString();

                        if (!GetSA(nn, tbSA_Arr[nn], ref SA_Arr[nn], 5)) return;
                    }
                    else
                    {
                        if (!GetSA(nn, tbSA_Arr[nn], ref SA_Arr[nn], 1)) return;
                    }
                }
                // Keeps the second text box of the dragged box in step with the first.
                tbSA_ArrA[_nRayNum].Text = tbSA_Arr[_nRayNum].Text;
            }
            if (rbColMap.Checked)
            {
                GLwin.Refresh();
            }
            else
                panelText.Refresh();
        }
        /// <summary>
        /// Maps panel pixels to plot coordinates. x runs linearly from _xGrmin across _rw, and y is
        /// flipped so the top pixel row is the maximum: nY = 0 gives _rh + _yGrmin and nY =
        /// nPlaneHeight gives _yGrmin. For example, nX = 100, nPlaneWidth = 400, _rw = 20 and
        /// _xGrmin = -5 give x = 0.
        /// </summary>
        private void XYCoords(int nX, int nY, out float x, out float y)
        {
            x = (float)(nX * _rw / nPlaneWidth + _xGrmin);
            y = (float)((1 - (float)nY / nPlaneHeight) * _rh + _yGrmin);
        }
        /// <summary>
        /// Distance from point 0 to the closest point of segment 1-2. t is the projection of the
        /// point onto the segment direction, clamped by returning the end-point distances when it
        /// falls outside 0..1. For example, segment (0,0)-(10,0) and point (5,3) give t = 0.5, so
        /// the distance is measured to (5,0).
        /// </summary>
        private float PntToSegmentDistance(float x0, float y0, float x1, float y1, float x2, float y2)
        {
            // x0,y0 - zero point; x1,y1 - start point; x2,y2 - end point
            float dx = x2 - x1;
            float dy = y2 - y1;
            // A zero-length segment returns a very large distance, so it is never the nearest one
            // in a comparison.
            if ((dx == 0f) && (dy == 0f))
            {
                return 1e10f;
            }
            float t;
            t = ((x0 - x1) * dx + (y0 - y1) * dy) / (dx * dx + dy * dy);
            if (t < 0)
                return Distance(x0, y0, x1, y1);
            if (t > 1)
                return Distance(x0, y0, x2, y2);
            return Distance(x0, y0, (1 - t) * x1 + t * x2, (1 - t) * y1 + t * y2);
        }
        /// <summary>
        /// Treats PlaneCoords[nPl, 0..1] as the x values and [nPl, 2..3] as the y values of a line
        /// through two points. It returns the x on that line at height mY by linear interpolation;
        /// GetYcoord is the inverse.
        /// </summary>
        private float GetXcoord(int nPl, float mY)
        {
            return (PlaneCoords[nPl, 1] - PlaneCoords[nPl, 0]) / (PlaneCoords[nPl, 3] - PlaneCoords[nPl, 2]) *
                (mY - PlaneCoords[nPl, 2]) + PlaneCoords[nPl, 0];
        }
        private float GetYcoord(int nPl, float mX)
        {
            return (PlaneCoords[nPl, 3] - PlaneCoords[nPl, 2]) / (PlaneCoords[nPl, 1] - PlaneCoords[nPl, 0]) *
                (mX - PlaneCoords[nPl, 0]) + PlaneCoords[nPl, 2];
        }
        /// <summary>
        /// True when either speaker distance differs from the value saved in its "0" counterpart.
        /// </summary>
        private bool CheckSpCoords()
        {
            if (_horDist != _horDist0) return true;
            if (_verDist != _verDist0) return true;
            return false;
        }
        /// <summary>
        /// True when any of the 4x4 PlaneCoords entries differs from the PlaneCoords0 snapshot.
        /// </summary>
        private bool CheckPlaneCoords()
        {
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    if (PlaneCoords[i, j] != PlaneCoords0[i, j]) return true;
                }
            }
            return false;
        }

        #endregion
        #region Paint
        /// <summary>
        /// Draws the legend text only when boxes exist, the colour map is shown, the plot size is
        /// non-zero and the pressure range is not empty. The label column starts one fifth of the
        /// legend width left of the legend panel.
        /// </summary>
        private void panelLegendText_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            if (_nBoxNum == 0) return;
            if (!rbColMap.Checked) return;
            if (_rw == 0 || _rh == 0) return;
            if (Pmax == Pmin) return;

            int x = panelLegend.Location.X;
            int y = panelLegend.Location.Y;
            float x1 = x - panelLegend.Width / 5;
            DrawLegendText(g, x, y, x1, panelLegend.Width, panelLegend.Height);
        }
        #endregion
        #region tabControl
        /// <summary>
        /// Escape clears bold box labels on the visible tab and cancels whichever background worker
        /// belongs to the selected view. Other keys drive the frequency-response marker and the
        /// hidden options key sequence.
        /// </summary>
        private void tabCntrMain_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                for (int i = 0; i < _nBoxNum; i++)
                {
                    if (tabCntrMain.SelectedTab == tabArrayConf)
                    {
                        if (lblBoxA_Arr[i].Font.Style == FontStyle.Bold)
                            lblBoxA_Arr[i].Font = new Font(lblBoxA_Arr[i].Font, FontStyle.Regular);
                    }
                    else
                    {
                        if (lblBoxM_Arr[i].Font.Style == FontStyle.Bold)
                            lblBoxM_Arr[i].Font = new Font(lblBoxM_Arr[i].Font, FontStyle.Regular);
                    }
                }
                if (rbColMap.Checked)
                {
                    // CancelAsync only requests a stop. The loop pumps UI messages until the
                    // worker has really finished, so the worker's completion handling can run
                    // before state is reset. After the colour-map worker stops, nCalcNum and
                    // ScaleD are reset.
                    if (bgWorker.IsBusy != false)
                    {
                        bgWorker.CancelAsync();
                        while (bgWorker.IsBusy) { Application.DoEvents(); }
                        nCalcNum = 0;
                        ScaleD = 1;
                    }
                }
                if (rbISO.Checked)
                {
                    if (bgWorkerIso.IsBusy != false)
                    {
                        bgWorkerIso.CancelAsync();
                        while (bgWorkerIso.IsBusy) { Application.DoEvents(); }
                    }
                }
                if (rbSPL1.Checked)
                {
                    if (bgWorkerSPL.IsBusy != false)
                    {
                        bgWorkerSPL.CancelAsync();
                        while (bgWorkerSPL.IsBusy) { Application.DoEvents(); }
                    }
                }
            }
            else
            {
                // Marker keys work only when the marker is shown and the response panel has focus.
                // num counts how many of the 6 curves are enabled.
                if (bShowMarker)
                {
                    if (panFR.Focused)
                    {
                        int i;
                        int num = 0;
                        for (i = 0; i < 6; i++)
                        {
                            if (_bFR[i]) ++num;
                        }
                        int oldNum = NumCurve;
                        // Left and Right move the marker one step through the 27 frequency slots
                        // (index 0 to 26) and stop at either end.
                        if (e.KeyCode == Keys.Left)
                        {
                            if (Nmark > 0)
                            {
                                Nmark--;
                                _fmark = _frequency[Nmark];
                            }
                        }
                        else if (e.KeyCode == Keys.Right)
                        {
                            if (Nmark < (27 - 1))
                            {
                                Nmark++;
                                _fmark = _frequency[Nmark];
                            }
                        }
                        // Curve switching needs at least two enabled curves. Up moves to the next
                        // enabled curve above NumCurve and wraps to the lowest one. For example,
                        // with curves 0, 2 and 5 enabled and NumCurve = 5, no higher curve exists,
                        // so NumCurve becomes 0.
                        if (num > 1)
                        {
                            if (e.KeyCode == Keys.Up)
                            {
                                for (i = 0; i < 6; i++)
                                {
                                    if (_bFR[i] && i > NumCurve)
                                    {
                                        NumCurve = i;
                                        break;
                                    }
                                }
                                if (oldNum == NumCurve)
                                    for (i = 0; i < NumCurve; i++)
                                    {
                                        if (_bFR[i])
                                        {
                                            NumCurve = i;
                                            break;
                                        }
                                    }
                            }
                            else if (e.KeyCode == Keys.Down)
                            {
                                // Down is the mirror of Up. It moves to the nearest enabled curve
                                // below NumCurve, or wraps to the highest enabled curve.
                                for (i = 5; i >= 0; i--)
                                {
                                    if (_bFR[i] && i < NumCurve)
                                    {
                                        NumCurve = i;
                                        break;
                                    }
                                }
                                if (oldNum == NumCurve)
                                    for (i = 5; i > NumCurve; i--)
                                    {
                                        if (_bFR[i])
                                        {
                                            NumCurve = i;
                                            break;
                                        }
                                    }
                            }
                        }
                        e.Handled = true;
                        panFRtxt.Refresh();
                    }
                }
                #region Soft If pass code
                // While bPass is set, NumPad1, NumPad2 and NumPad3 must arrive in that order to
                // open the options dialog. Any out-of-order NumPad key clears all four flags. Any
                // other key clears only bPass, which stops the sequence from being checked.
                if (bPass)
                {
                    if (e.KeyCode == Keys.NumPad1 || e.KeyCode == Keys.NumPad2 || e.KeyCode == Keys.NumPad3)
                    {
                        if (e.KeyCode == Keys.NumPad1)
                        {
                            if (!bPass1)
                                bPass1 = true;
                            else
                            {
                                bPass = false;
                                bPass1 = false;
                                bPass2 = false;
                                bPass3 = false;
                            }
                        }
                        else
                            if (e.KeyCode == Keys.NumPad2)
                        {
                            if (bPass1 && !bPass2)
                                bPass2 = true;
                            else
                            {
                                bPass = false;
                                bPass1 = false;
                                bPass2 = false;
                                bPass3 = false;
                            }
                        }
                        else if (e.KeyCode == Keys.NumPad3)
                        {
                            if (bPass1 && bPass2 && !bPass3)
                            {
                                bPass3 = true;
                                OptionsStart();
                            }
                            else
                            {
                                bPass = false;
                                bPass1 = false;
                                bPass2 = false;
                                bPass3 = false;
                            }
                        }
                    }
                    else
                    {
                        bPass = false;
                    }
                }
                #endregion
            }
        }
        #endregion
        #region Mirror
        /// <summary>
        /// Copies box n's attenuation, delays, polarity and orientation onto its mirror box n1 =
        /// _nBoxNum - n - 1. For example, with 7 boxes n = 1 maps to 5, and n = 3 is the centre, so
        /// it returns without changes.
        /// </summary>
        private void MirrorSub(int n)
        {
            int n1 = _nBoxNum - n - 1;
            if (_nBoxNum % 2 == 1 && n == (_nBoxNum - 1) / 2) return;

            _bdat.Att[n1] = _bdat.Att[n];
            _bdat.Del[n1] = _bdat.Del[n];
            _bdat.DelDisp[n1] = _bdat.DelDisp[n];
            _bdat.bPolarity[n1] = _bdat.bPolarity[n];
            _bdat.bOrientation[n1] = _bdat.bOrientation[n];
            // In F/R mode the angle controls of n1 (and of n1+1) are enabled only when the box
            // beside them is also forward. A reversed box disables those controls and zeroes their
            // angles. The first box (n1 = 0) and the last box's n1+1 are skipped to stay inside
            // the arrays.
            if (rbFR.Checked)
            {
                if (_bdat.bOrientation[n1])
                {
                    if (n1 > 0)
                    {
                        if (_bdat.bOrientation[n1 - 1])
                        {
                            tbSA_Arr[n1].Enabled = true;
                            tbSA_ArrA[n1].Enabled = true;
                            vsbSA_Arr[n1].Enabled = true;
                            vsbSA_ArrA[n1].Enabled = true;
                        }
                    }
                    if (n1 < _nBoxNum - 1)
                    {
                        if (_bdat.bOrientation[n1 + 1])
                        {
                            tbSA_Arr[n1 + 1].Enabled = true;
                            tbSA_ArrA[n1 + 1].Enabled = true;
                            vsbSA_Arr[n1 + 1].Enabled = true;
                            vsbSA_ArrA[n1 + 1].Enabled = true;
                        }
                    }
                }
                else
                {
                    if (n1 > 0)
                    {
                        tbSA_Arr[n1].Enabled = false;
                        tbSA_ArrA[n1].Enabled = false;
                        vsbSA_Arr[n1].Enabled = false;
                        vsbSA_ArrA[n1].Enabled = false;
                        tbSA_Arr[n1].Text = "0";
                        tbSA_ArrA[n1].Text = "0";
                        SA_Arr[n1] = 0;
                    }
                    if (n1 < _nBoxNum - 1)
                    {
                        tbSA_Arr[n1 + 1].Enabled = false;
                        tbSA_ArrA[n1 + 1].Enabled = false;
                        vsbSA_Arr[n1 + 1].Enabled = false;
                        vsbSA_ArrA[n1 + 1].Enabled = false;
                        tbSA_Arr[n1 + 1].Text = "0";
                        tbSA_ArrA[n1 + 1].Text = "0";
                        SA_Arr[n1 + 1] = 0;
                    }
                }
            }

            // The attribute text box shows what the active view edits: polarity sign, F/R
            // orientation, or a plain copy of the source text.
            if (rbPolar.Checked)
            {
                if (_bdat.bPolarity[n1])
                    _tbBoxAttEdArr[n1].Text = "+";
                else
                    _tbBoxAttEdArr[n1].Text = "-";
            }
            else if (rbFR.Checked)
            {
                if (_bdat.bOrientation[n1])
                {
                    _tbBoxAttEdArr[n1].Text = "F";
                    // In F/R mode polarity is re-derived from the source box type and _subMode
                    // instead of copied. Top boxes are always true; otherwise "X" gives false for
                    // F and true for R, and any other mode gives false for R.
                    if (!IsTopBox(_dataTM[n]))
                    {
                        if (_subMode == "X")
                            _bdat.bPolarity[n1] = false;
                    }
                    else
                    {
                        _bdat.bPolarity[n1] = true;
                    }
                }
                else
                {
                    _tbBoxAttEdArr[n1].Text = "R";
                    if (!IsTopBox(_dataTM[n]))
                    {
                        if (_subMode == "X")
                            _bdat.bPolarity[n1] = true;
                        else
                            _bdat.bPolarity[n1] = false;
                    }
                    else
                    {
                        _bdat.bPolarity[n1] = true;
                    }
                }
            }
            else
            {
                _tbBoxAttEdArr[n1].Text = _tbBoxAttEdArr[n].Text;
            }
        }
        #endregion
        #region Options
        /// <summary>
        /// Clears the key-sequence flags so the sequence must start over. It then creates a fresh
        /// options dialog, copies in the 7 level colours, 3 iso colours, 4 line colours, room and
        /// plane colours and the other options, and shows it modally. Values come back only through
        /// DlgOpt_Apply.
        /// </summary>
        private void OptionsStart()
        {
            bPass = false;
            bPass1 = false;
            bPass2 = false;
            bPass3 = false;
            DlgOpt = new DlgOptions{ Owner = this };
            DlgOpt.Apply += new EventHandler(DlgOpt_Apply);
            for (int i = 0; i < 7; i++)
            {
                DlgOpt.nLev[i] = nLev[i];
                DlgOpt.nR[i] = nR[i];
                DlgOpt.nG[i] = nG[i];
                DlgOpt.nB[i] = nB[i];
            }
            for (int i = 0; i < 3; i++)
            {
                DlgOpt.nIsoR[i] = nIsoR[i];
                DlgOpt.nIsoG[i] = nIsoG[i];
                DlgOpt.nIsoB[i] = nIsoB[i];
            }
            for (int i = 0; i < 4; i++)
            {
                DlgOpt.nLineR[i] = nLineR[i];
                DlgOpt.nLineG[i] = nLineG[i];
                DlgOpt.nLineB[i] = nLineB[i];
            }
            DlgOpt.nNL = nNL;
            DlgOpt.panRoomR = _panRoomR;
            DlgOpt.panRoomG = panRoomG;
            DlgOpt.panRoomB = _panRoomB;
            DlgOpt.panRoomGridR = panRoomGridR;
            DlgOpt.panRoomGridG = panRoomGridG;
            DlgOpt.panRoomGridB = panRoomGridB;
            DlgOpt.ListPlaneR = ListPlaneR;
            DlgOpt.ListPlaneG = ListPlaneG;
            DlgOpt.ListPlaneB = ListPlaneB;
            DlgOpt.bSnapGrid = _bSnapGrid;
            DlgOpt.SnapSize = SnapSize;
            DlgOpt.nIsoMode = nIsoMode;
            DlgOpt.nDSP = nDSP;
            DlgOpt.nDefUnits = nDefUnits;
            DlgOpt.bRaysSh = bRaysSh;
            DlgOpt.OverAtt = _bdat.OverAtt;
            DlgOpt.ShowDialog();
        }
        /// <summary>
        /// Opens the second options dialog with the current settings. Some options are hidden when
        /// LAC_OpensBy equals StrPM. DlgOptN_Apply copies the results back.
        /// </summary>
        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DlgOptN = new DlgOptionsN{ Owner = this };
            DlgOptN.Apply += new EventHandler(DlgOptN_Apply);
            DlgOptN.bSnapGrid = _bSnapGrid;
            DlgOptN.SnapSize = SnapSize;
            DlgOptN.nIsoMode = nIsoMode;
            DlgOptN.nDefUnits = nDefUnits;
            DlgOptN.BRaysSh = bRaysSh;
            DlgOptN.BShowErr = bShowErr;
            DlgOptN.BEQgroup = bEQgroup;
            DlgOptN.NUnits = _nUnits;
            DlgOptN.bAlterConn = bAlterConn;//bool SqlServer
            DlgOptN.BUseParamEQ = bUseParamEQ;
            DlgOptN.BUseGroupMsgs = bUseGroupMsgs;//Use Group Msgs
            DlgOptN.BAutoUpdate = bAutoUpdate;
            if (LAC_OpensBy == StrPM)
            {
                DlgOptN.HideOptionsTM();
            }
            DlgOptN.NGS = _ngs;
            DlgOptN.chBad = chBad;
            DlgOptN.Temp = _temperature;//temperature
            DlgOptN.Humid = _humid;//humidity
            DlgOptN.ShowDialog();
        }
        private void DlgOptN_Apply(Object sender, EventArgs e)
        {
            _bSnapGrid = DlgOptN.bSnapGrid;
            SnapSize = DlgOptN.SnapSize;
            bEQgroup = DlgOptN.BEQgroup;
            nDefUnits = DlgOptN.nDefUnits;
            // bCh records whether ray display or error display changed, so that only those changes
            // cause a repaint.
            bool bCh = false;
            if (bRaysSh != DlgOptN.BRaysSh)
            {
                bRaysSh = DlgOptN.BRaysSh;
                bCh = true;
            }
            if (bShowErr != DlgOptN.BShowErr)
            {
                bShowErr = DlgOptN.BShowErr;
                bCh = true;
            }
            bAlterConn = DlgOptN.bAlterConn;//bool SqlServer
            bUseParamEQ = DlgOptN.BUseParamEQ;
            bUseGroupMsgs = DlgOptN.BUseGroupMsgs;//Use Group Msgs
            bAutoUpdate = DlgOptN.BAutoUpdate;
            // The database switch is handled only when LAC_LastOpensBy equals StrLAC. ReadData
            // loads the stored useSQL first, and WriteData runs only when the dialog's choice
            // differs from it, so the stored value and _sql.bServ stay in step.
            if (LAC_LastOpensBy == StrLAC)
            {
                ReadData();
                if (bAlterConn == true && useSQL == "False")//SqlServer
                {
                    useSQL = "True";
                    WriteData();
                    _sql.bServ = true;
                }
                else if (bAlterConn == false && useSQL == "True")
                {
                    useSQL = "False";
                    WriteData();
                    _sql.bServ = false;
                }
            }
            
            // A changed iso mode under the colour map restarts the colour-map calculation with
            // nCalcNum = 2 before settings are saved. The repaint and the temperature and humidity
            // comparison happen in the other branch.
            if (rbColMap.Checked && nIsoMode != DlgOptN.nIsoMode)
            {
                nIsoMode = DlgOptN.nIsoMode;
                restartWorker = true;
                nCalcNum = 2;
                ColMapCalc(false);
                Settings.Default.nDefUnits = nDefUnits;
                Settings.Default.bEQgroup = bEQgroup;
                Settings.Default.bSnapGrid = _bSnapGrid;
                Settings.Default.SnapSize = SnapSize;
                Settings.Default.nIsoMode = nIsoMode;
                Settings.Default.bRaysSh = bRaysSh;
                Settings.Default.bShowErr = bShowErr;
                Settings.Default.bUpdates = bUpdates;
                Settings.Default.bUseParamEQ = bUseParamEQ;
                Settings.Default.bUseGroupMsgs = bUseGroupMsgs;
                Settings.Default.bAutoUpdate = bAutoUpdate;
                Settings.Default.Save();
            }
            else
            {
                if (bCh)
                {
                    if (rbColMap.Checked)
                    {
                        this.GLwin.Refresh();
                    }
                    else
                        this.panelRoom.Refresh();
                }

                nIsoMode = DlgOptN.nIsoMode;
                Settings.Default.nDefUnits = nDefUnits;
                Settings.Default.bEQgroup = bEQgroup;
                Settings.Default.bSnapGrid = _bSnapGrid;
                Settings.Default.SnapSize = SnapSize;
                Settings.Default.nIsoMode = nIsoMode;
                Settings.Default.bRaysSh = bRaysSh;
                Settings.Default.bShowErr = bShowErr;
                Settings.Default.bUpdates = bUpdates;
                Settings.Default.bUseParamEQ = bUseParamEQ;
                Settings.Default.bUseGroupMsgs = bUseGroupMsgs;
                Settings.Default.bAutoUpdate = bAutoUpdate;
                Settings.Default.Save();
                // A change in temperature or humidity restarts the acoustic calculation.
                if (_temperature != DlgOptN.Temp || _humid != DlgOptN.Humid)
                {
                    _temperature = DlgOptN.Temp;
                    _humid = DlgOptN.Humid;
                    AcousticRestart();
                }
            }
        }
        /// <summary>
        /// Copies the first options dialog's colours and options back into the form. A changed iso
        /// mode in colour-map view restarts the calculation and returns at once, so the DSP, ray,
        /// attenuation and background steps below do not run on that call.
        /// </summary>
        private void DlgOpt_Apply(Object sender, EventArgs e)
        {
            for (int i = 0; i < 7; i++)
            {
                nLev[i] = DlgOpt.nLev[i];
                nR[i] = DlgOpt.nR[i];
                nG[i] = DlgOpt.nG[i];
                nB[i] = DlgOpt.nB[i];
            }
            for (int i = 0; i < 3; i++)
            {
                nIsoR[i] = DlgOpt.nIsoR[i];
                nIsoG[i] = DlgOpt.nIsoG[i];
                nIsoB[i] = DlgOpt.nIsoB[i];
            }
            for (int i = 0; i < 4; i++)
            {
                nLineR[i] = DlgOpt.nLineR[i];
                nLineG[i] = DlgOpt.nLineG[i];
                nLineB[i] = DlgOpt.nLineB[i];
            }
            nNL = DlgOpt.nNL;
            _panRoomR = DlgOpt.panRoomR;
            panRoomG = DlgOpt.panRoomG;
            _panRoomB = DlgOpt.panRoomB;
            panRoomGridR = DlgOpt.panRoomGridR;
            panRoomGridG = DlgOpt.panRoomGridG;
            panRoomGridB = DlgOpt.panRoomGridB;
            ListPlaneR = DlgOpt.ListPlaneR;
            ListPlaneG = DlgOpt.ListPlaneG;
            ListPlaneB = DlgOpt.ListPlaneB;
            _bSnapGrid = DlgOpt.bSnapGrid;
            SnapSize = DlgOpt.SnapSize;
            if (rbColMap.Checked)
            {
                if (nIsoMode != DlgOpt.nIsoMode)
                {
                    nIsoMode = DlgOpt.nIsoMode;
                    restartWorker = true;
                    nCalcNum = 2;
                    ColMapCalc(false);
                    return;
                }
                else
                {
                    bReColor = true;
                    nCalcNum = 0;
                    // Chooses Pmin so that MaxSPL sits L percent of the way from Pmin to Pmax,
                    // where L = nLev[nNL+1]. For example, MaxSPL 110, Pmax 120 and L = 50 give
                    // (110 - 60) / 0.5 = 100. nNL + 1 must index inside the 7 level entries.
                    Pmin = (MaxSPL[iFr0] - nLev[nNL + 1] * Pmax / 100) / (1 - nLev[nNL + 1] / 100f);
                    CalcLevelsDLL();
                }
            }
            if (nDSP != DlgOpt.nDSP)
            {
                nDSP = DlgOpt.nDSP;
                AcousticRestart();
            }
            if (bRaysSh != DlgOpt.bRaysSh)
            {
                bRaysSh = DlgOpt.bRaysSh;
                if (rbColMap.Checked)
                {
                    this.GLwin.Refresh();
                }
                else
                    this.panelRoom.Refresh();
            }
            // A changed OverAtt marks all four cached iso and SPL results as stale before the
            // acoustic restart recomputes them.
            if (_bdat.OverAtt != DlgOpt.OverAtt)
            {
                _bdat.OverAtt = DlgOpt.OverAtt;
                for (int i = 0; i < 4; i++)
                {
                    bIsoDataGood[i] = false;
                    bSPLDataGood[i] = false;
                }
                AcousticRestart();
            }
            nDefUnits = DlgOpt.nDefUnits;
            nIsoMode = DlgOpt.nIsoMode;
            // The room panel background is rebuilt from the stored RGB parts on every apply,
            // including when nothing changed.
            this.panelRoom.BackColor = Color.FromArgb(_panRoomR, panRoomG, _panRoomB);
            this.panelRoom.Refresh();
        }
        #endregion
        /// <summary>
        /// OK applies the equalizer, then clears bEqDlgApply so a later Cancel does not roll the
        /// values back.
        /// </summary>
        private void EqDlg_OK(object sender, EventArgs e)
        {
            EqDlg_Apply(sender, e);
            bEqDlgApply = false;
        }
        /// <summary>
        /// Cancel rolls back only when an Apply happened first. It restores the 24x27 attenuation
        /// table and its gains from nEqAttFr0, where a stored -19 is written to GainEQ as -200. It
        /// also restores the 24x8 group flags with their 27 slot flags, then restarts the
        /// calculation and repaints.
        /// </summary>
        private void EqDlg_Cancel(object sender, EventArgs e)
        {
            if (bEqDlgApply)
            {
                for (int i = 0; i < 24; i++)
                {
                    for (int j = 0; j < 27; j++)
                    {
                        nEqAttFr[i, j] = nEqAttFr0[i, j];
                        GainEQ[i, j] = nEqAttFr0[i, j];
                        if (nEqAttFr0[i, j] == -19) GainEQ[i, j] = -200;
                    }
                    for (int j = 0; j < 8; j++)
                    {
                        _nEqSlGroup[i, j].bGroup = _nEqSlGroup0[i, j].bGroup;
                        for (int k = 0; k < 27; k++)
                            _nEqSlGroup[i, j].bSlNum[k] = _nEqSlGroup0[i, j].bSlNum[k];
                    }
                }
                AcousticRestart();
                panFRtxt.Refresh();
                bEqDlgApply = false;
            }
        }
    }
}
