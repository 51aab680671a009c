/*
 * Handles mouse movement over the layout views. With the left button up, it hit-tests the cursor
 * against draggable handles; with the left button held, it moves whichever handle was flagged. The
 * hover half is the only place that writes the flags _bBoxes, bBoxesBot, bFrPl, bRrPl, bCntrPl,
 * bSel, bSLock, _nSelFr and _nRayNum, and it records SAt and LAang as the baseline for a rotation,
 * so a handle chosen on hover stays chosen for the whole drag. Dragging updates the shared
 * geometry fields and mirrors them into text boxes and the sbSA1 scroll bar. It then calls
 * BoxesInit and CalcBoxes to rebuild the array, calls StartFRcalc, and refreshes GLwin when nType
 * is 1 or panelText otherwise. When UnitsFeet is false, multiplying a displayed coordinate by M2Ft
 * gives the stored value.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace BRATEMEX
{
    public partial class LAC : Form
    {
        /// <summary>
        /// Runs on every mouse move in either view and returns nothing; all results go into fields
        /// and controls. nType decides which control is refreshed: 1 means GLwin, any other value
        /// means panelText. The seat-position readout in the drag branch also runs only when nType
        /// is 1. The same fields are shared by both views, so a drag started in one view changes
        /// what the other one draws.
        /// </summary>
        private void WinMouseMove(MouseEventArgs e, int nType)
        {
            float xx, yy;

            // xx and yy are the cursor in displayed coordinates. Later code multiplies them by
            // M2Ft whenever it needs stored units, so XYCoords is expected to return values in the
            // units shown to the user.
            XYCoords(e.X, e.Y, out xx, out yy);
            float xx1, yy1;
            // Grid snapping rounds to the nearest multiple of SnapSize by adding 0.5 before the
            // int cast. For example, with SnapSize 0.5 and xx 1.3: 1.3 / 0.5 = 2.6, plus 0.5 gives
            // 3.1, truncated to 3, times 0.5 gives 1.5. Handle drags use xx1 and yy1; the seat
            // readout, control-point drag and ray drag use the raw xx and yy.
            if (_bSnapGrid)
            {
                xx1 = (int)((xx) / SnapSize + 0.5) * SnapSize;
                yy1 = (int)((yy) / SnapSize + 0.5) * SnapSize;
            }
            else
            {
                xx1 = xx;
                yy1 = yy;
            }
            // Presets _mXb and _mYb to the array top in displayed units before any branch runs. In
            // feet _horDist is used as is; otherwise the stored value is divided by M2Ft. Branches
            // that move the top overwrite these values again afterwards.
            if (UnitsFeet)
            {
                _mXb = _horDist;
                _mYb = _verDist;
            }
            else
            {
                _mXb = _horDist / M2Ft;
                _mYb = _verDist / M2Ft;
            }
            // A held left button means a drag is in progress; the else branch at the end is the
            // hover pass that decides what a drag will move.
            if (e.Button == MouseButtons.Left)
            {
                // Seat readout: when bShowP is set and the event comes from GLwin, the cursor is
                // turned into a listening position and the level there is queried.
                if (bShowP && nType == 1)
                {
                    // tp holds the cursor position relative to the array top (_horDist, _verDist),
                    // with the horizontal axis sign-flipped. Only elements 1 and 2 are written
                    // here.
                    float[] tp = new float[3];
                    if (UnitsFeet)
                    {
                        tp[1] = -(xx - _horDist) / M2Ft;
                        tp[2] = (yy - _verDist) / M2Ft;
                    }
                    else
                    {
                        tp[1] = -xx + _horDist / M2Ft;
                        tp[2] = yy - _verDist / M2Ft;
                    }
                    // SetSeatPosition and GetCompFR1 are optional delegates and are only invoked
                    // when assigned. If GetCompFR1 is unset, freq keeps its initial 0 and the
                    // label shows 0.
                    if (SetSeatPosition != null) SetSeatPosition(tp);
                    float db;
                    float freq = 0;
                    float sl;
                    if (GetCompFR1 != null) GetCompFR1(1, iFr0, iFrSub, iFrTop, out freq, out db, out sl);

                    // The label shows the cursor coordinates in displayed units followed by the
                    // value returned in GetCompFR1's freq output.
                    lblPos.Text = xx.ToString(Form01) + Sep + " " + yy.ToString(Form01) + ": " +
                      freq.ToString(Form01) + " dB";
                }

                // The box-handle drags need at least one box, because they index the last box with
                // _nBoxNum - 1. xS and yS are the bottom point of the last box in stored units:
                // the array top _horDist/_verDist plus that box's bottom offset. The offset is
                // scaled by M2Ft when not in feet, so _horDist is already in stored units.
                if (_nBoxNum > 0)
                {
                    float xS, yS;
                    if (UnitsFeet)
                    {
                        xS = _boxBottomX[_nBoxNum - 1] + _horDist;
                        yS = _boxBottomY[_nBoxNum - 1] + _verDist;
                    }
                    else
                    {
                        xS = _boxBottomX[_nBoxNum - 1] * M2Ft + _horDist;
                        yS = _boxBottomY[_nBoxNum - 1] * M2Ft + _verDist;
                    }
                    // _bBoxes is set on hover when the cursor was over the array top, so this
                    // branch handles dragging the top point.
                    if (_bBoxes)
                    {
                        // For Flown and GSoE the top simply follows the snapped cursor, with no
                        // change of angle.
                        if (_clusterType == ClusterType.Flown || _clusterType == ClusterType.GSoE)
                        {
                            _mXb = xx1;
                            _mYb = yy1;
                            // Only the four text boxes and _mXb/_mYb change in this branch;
                            // _horDist and _verDist are not written here. The bottom fields are
                            // the new top plus the last box's bottom offset, so the whole array is
                            // shown shifted as one piece.
                            tbHorDist.Text = (_mXb).ToString(Form01);
                            tbVerDist.Text = (_mYb).ToString(Form01);
                            tbHorDistBot.Text = (_mXb + _boxBottomX[_nBoxNum - 1]).ToString(Form01);
                            tbVerDistBot.Text = (_mYb + _boxBottomY[_nBoxNum - 1]).ToString(Form01);
                            StartFRcalc();
                            if (nType == 1) GLwin.Refresh();
                            else panelText.Refresh();
                            DataChanged();
                        }
                        else
                        {
                            // For the other cluster types, dragging the top rotates the array
                            // about its bottom point (xS, yS). newAng is the angle from vertical
                            // of the line from the bottom to the cursor. The yS == yy1 test avoids
                            // a division by zero and uses pi/2 for a horizontal line. In metres
                            // the cursor is scaled by M2Ft first so both points are in stored
                            // units.
                            float newAng;
                            if (UnitsFeet)
                            {
                                if (yS == yy1) newAng = (float)(Math.PI / 2.0f);
                                else newAng = (float)Math.Atan((xS - xx1) / (yS - yy1));
                            }
                            else
                            {
                                if (yS == yy1 * M2Ft) newAng = (float)(Math.PI / 2.0f);
                                else
                                    newAng = (float)Math.Atan((xS - xx1 * M2Ft) / (yS - yy1 * M2Ft));
                            }
                            // defl is how far the drag has turned the array since the hover pass,
                            // in degrees. It is the angle LAang, recorded on hover, minus the
                            // current angle, multiplied by _data.RadDeg.
                            float defl = (LAang - newAng) * _data.RadDeg;
                            // Sums the splay of every box after the first. A box on a VT4800_DA
                            // adapter frame adds a fixed 5 or 10 depending on the type of the box
                            // above it. Any other box adds its own Boxes[i].SA. For example, three
                            // boxes on plain frames with SA 2 and 3 at indices 1 and 2 give
                            // _cummBoxAng = 5.
                            _cummBoxAng = 0;
                            for (int i = 1; i < _nBoxNum; i++)
                            {
                                if (nAdapter[i] == AdapterFrame.VT4800_DA)
                                {
                                    // The fixed step depends on _dataTM[i - 1], the box above the
                                    // adapter. Types from VT4823 up to but not including VT4826
                                    // give 5; every other type gives 10.
                                    if ((int)_dataTM[i - 1] >= (int)BoxTypes.VT4823 && (int)_dataTM[i - 1] < (int)BoxTypes.VT4826) _cummBoxAng += 5;
                                    else _cummBoxAng += 10;
                                }
                                else _cummBoxAng += Boxes[i].SA;
                            }
                            SA1 = _cummBoxAng;
                            DataChanged();
                            // nn selects the row in the GSPosition tables for the model of the
                            // last box.
                            int nn = GetBoxModelNum(_dataTM[_nBoxNum - 1]);
                            // ang is the rigging-position angle the drag asks for: the position
                            // angle in use when the drag began (SAt minus the accumulated splay)
                            // plus the deflection.
                            float ang = SAt - _cummBoxAng + defl;
                            // Snaps ang to the nearest of eight rigging positions. The chain
                            // assumes GSPosition1A down to GSPosition8A are in descending order
                            // for this model. Anything above position 1 clamps to index 0, and
                            // anything below position 8 clamps to index 7. Between two neighbours,
                            // the nearer one wins.
                            if (ang > _data.GSPosition1A[nn]) sbSA1.Value = 0;
                            else if (ang < _data.GSPosition8A[nn]) sbSA1.Value = 7;
                            else if (ang > _data.GSPosition2A[nn])
                            {
                                // Example with position 1 at 10 and position 2 at 5: ang 8 gives
                                // 10 - 8 = 2, which is less than 8 - 5 = 3, so index 0 is chosen.
                                // At ang 7.5 both distances are 2.5, the test is false, and the
                                // tie goes to the lower position, index 1.
                                if (_data.GSPosition1A[nn] - ang < ang - _data.GSPosition2A[nn]) sbSA1.Value =0;
                                else sbSA1.Value = 1;
                            }
                            else if (ang > _data.GSPosition3A[nn])
                            {
                                if (_data.GSPosition2A[nn] - ang < ang - _data.GSPosition3A[nn]) sbSA1.Value = 1;
                                else sbSA1.Value = 2;
                            }
                            else if (ang > _data.GSPosition4A[nn])
                            {
                                if (_data.GSPosition3A[nn] - ang < ang - _data.GSPosition4A[nn]) sbSA1.Value = 2;
                                else sbSA1.Value = 3;
                            }
                            else if (ang > _data.GSPosition5A[nn])
                            {
                                if (_data.GSPosition4A[nn] - ang < ang - _data.GSPosition5A[nn]) sbSA1.Value = 3;
                                else sbSA1.Value = 4;
                            }
                            else if (ang > _data.GSPosition6A[nn])
                            {
                                if (_data.GSPosition5A[nn] - ang < ang - _data.GSPosition6A[nn]) sbSA1.Value = 4;
                                else sbSA1.Value = 5;
                            }
                            else if (ang > _data.GSPosition7A[nn])
                            {
                                if (_data.GSPosition6A[nn] - ang < ang - _data.GSPosition7A[nn]) sbSA1.Value = 5;
                                else sbSA1.Value = 6;
                            }
                            else if (ang > _data.GSPosition8A[nn])
                            {
                                if (_data.GSPosition7A[nn] - ang < ang - _data.GSPosition8A[nn]) sbSA1.Value = 6;
                                else sbSA1.Value = 7;
                            }
                            // The total angle becomes the accumulated splay plus the chosen
                            // position angle. For example, _cummBoxAng 5 with a position angle of
                            // -3 gives SA1 = 2.
                            switch (sbSA1.Value)
                            {
                                case 0: SA1 += _data.GSPosition1A[nn]; break;
                                case 1: SA1 += _data.GSPosition2A[nn]; break;
                                case 2: SA1 += _data.GSPosition3A[nn]; break;
                                case 3: SA1 += _data.GSPosition4A[nn]; break;
                                case 4: SA1 += _data.GSPosition5A[nn]; break;
                                case 5: SA1 += _data.GSPosition6A[nn]; break;
                                case 6: SA1 += _data.GSPosition7A[nn]; break;
                                case 7: SA1 += _data.GSPosition8A[nn]; break;
                            }
                            tbSA1.Text = SA1.ToString(Form01);
                            tbSA1A.Text = tbSA1.Text;
                            // SAt takes the snapped value so the next move event in the same drag
                            // measures its deflection from the new layout. The same happens to
                            // LAang further down.
                            SAt = SA1;
                            tbSA1A.Refresh();
                            // The array is rebuilt with the new angle before the bottom offsets
                            // are read below, because the rotation changes where the last box's
                            // bottom sits relative to the top.
                            BoxesInit();
                            CalcBoxes();
                            if (UnitsFeet)
                            {
                                // Keeps the bottom point fixed while the array turns: the new top
                                // is the old bottom minus the new bottom offset. For example, xS =
                                // 10 with a new offset of 2.5 gives _horDist = 7.5, while
                                // _horDistBot stays 10.
                                _horDist = xS - _boxBottomX[_nBoxNum - 1];
                                _verDist = yS - _boxBottomY[_nBoxNum - 1];
                                _horDistBot = xS;
                                _verDistBot = yS;
                                // Whole numbers are printed without a format, so 7.0 shows as "7";
                                // any fractional value uses Form01.
                                tbHorDist.Text = ((int)_horDist == _horDist) ? _horDist.ToString() : (_horDist).ToString(Form01);
                                tbHorDist.Refresh();
                                tbVerDist.Text = ((int)_verDist == _verDist) ? _verDist.ToString() : (_verDist).ToString(Form01);
                                tbVerDist.Refresh();
                                tbHorDistBot.Text = ((int)_horDistBot == _horDistBot) ? _horDistBot.ToString() : (_horDistBot).ToString(Form01);
                                tbHorDistBot.Refresh();
                                tbVerDistBot.Text = ((int)_verDistBot == _verDistBot) ? _verDistBot.ToString() : (_verDistBot).ToString(Form01);
                                tbVerDistBot.Refresh();
                            }
                            else
                            {
                                _horDist = xS - _boxBottomX[_nBoxNum - 1] * M2Ft;
                                _verDist = yS - _boxBottomY[_nBoxNum - 1] * M2Ft;
                                _horDistBot = xS;
                                _verDistBot = yS;
                                // In metres each stored value is divided by M2Ft for display. The
                                // horizontal top value counts as whole when it is within 1.0e-4 of
                                // its int cast; the other three need an exact match.
                                float qq = _horDist / M2Ft;
                                tbHorDist.Text = (Math.Abs((int)qq - qq) < 1.0e-4) ? qq.ToString() : (qq).ToString(Form01);
                                tbHorDist.Refresh();
                                qq = _verDist / M2Ft;
                                tbVerDist.Text = ((int)qq == qq) ? qq.ToString() : (qq).ToString(Form01);
                                tbVerDist.Refresh();
                                qq = _horDistBot / M2Ft;
                                tbHorDistBot.Text = ((int)qq == qq) ? qq.ToString() : (qq).ToString(Form01);
                                tbHorDistBot.Refresh();
                                qq = _verDistBot / M2Ft;
                                tbVerDistBot.Text = ((int)qq == qq) ? qq.ToString() : (qq).ToString(Form01);
                                tbVerDistBot.Refresh();
                            }
                            DataChanged();
                            // Refreshes _mXb/_mYb from the moved top, converted to displayed units
                            // as at the start of the method.
                            if (UnitsFeet)
                            {
                                _mXb = _horDist;
                                _mYb = _verDist;
                            }
                            else
                            {
                                _mXb = _horDist / M2Ft;
                                _mYb = _verDist / M2Ft;
                            }
                            // Records the new top-to-bottom angle as the baseline for the next
                            // event of this drag, measured from vertical as in the hover pass.
                            // When the two points share a height the value is pi/2.
                            if (_verDist == yS) LAang = (float)(Math.PI / 2.0f);
                            else LAang = (float)Math.Atan2(_horDist - xS, _verDist - yS);
                            // StartFRcalc and Recalculate run after the geometry is final,
                            // followed by a repaint of the view that raised the event.
                            StartFRcalc();
                            Recalculate();
                            if (nType == 1) GLwin.Refresh();
                            else panelText.Refresh();
                        }
                    }
                    else if (bBoxesBot)
                    {
                        // For Flown and GSoE, dragging the bottom rotates the array about its top.
                        // newAng is measured with Atan2 from the top towards the cursor, in the
                        // same form as LAang, so their difference is the turn made by the drag.
                        if (_clusterType == ClusterType.Flown || _clusterType == ClusterType.GSoE)
                        {
                            float newAng;
                            if (UnitsFeet)
                            {
                                if (_verDist == yy1) newAng = (float)(Math.PI / 2.0f);
                                else newAng = (float)Math.Atan2(_horDist - xx1, _verDist - yy1);
                            }
                            else
                            {
                                if (_verDist == yy1 * M2Ft)
                                    newAng = (float)(Math.PI / 2.0f);
                                else
                                    newAng = (float)Math.Atan2(_horDist - xx1 * M2Ft, _verDist - yy1 * M2Ft);
                            }
                            // SA1 is the angle at the start of the drag plus the deflection in
                            // degrees, clamped to the range -90 to 90. For example, SAt 4 with a
                            // turn of 0.1 rad and a RadDeg of about 57.3 gives about 9.73.
                            SA1 = SAt + (LAang - newAng) * _data.RadDeg;
                            if (SA1 > 90) SA1 = 90.0f;
                            else if (SA1 < -90) SA1 = -90.0f;
                            // The scroll bar works in half-degree steps offset by 180, so -90 maps
                            // to 0 and 90 maps to 360. For example, SA1 = -12.3 gives -24.6,
                            // truncated to -24, plus 180 = 156.
                            sbSA1.Value = (int)(SA1 * 2) + 180;
                            tbSA1A.Text = SA1.ToString(Form01);
                            DataChanged();
                            // The top stays where it is; only the bottom fields are recomputed, as
                            // the top plus the last box's bottom offset. In metres the stored
                            // values are divided by M2Ft before they are shown.
                            BoxesInit();
                            if (UnitsFeet)
                            {
                                _horDistBot = _horDist + _boxBottomX[_nBoxNum - 1];
                                _verDistBot = _verDist + _boxBottomY[_nBoxNum - 1];
                                tbHorDistBot.Text = ((int)_horDistBot == _horDistBot) ? _horDistBot.ToString() : (_horDistBot).ToString(Form01);
                                tbHorDistBot.Refresh();
                                tbVerDistBot.Text = ((int)_verDistBot == _verDistBot) ? _verDistBot.ToString() : (_verDistBot).ToString(Form01);
                                tbVerDistBot.Refresh();
                            }
                            else
                            {
                                _horDistBot = _horDist + _boxBottomX[_nBoxNum - 1] * M2Ft;
                                _verDistBot = _verDist + _boxBottomY[_nBoxNum - 1] * M2Ft;
                                float qq = _horDistBot / M2Ft;
                                tbHorDistBot.Text = ((int)qq == qq) ? qq.ToString() : (qq).ToString(Form01);
                                tbHorDistBot.Refresh();
                                qq = _verDistBot / M2Ft;
                                tbVerDistBot.Text = ((int)qq == qq) ? qq.ToString() : (qq).ToString(Form01);
                                tbVerDistBot.Refresh();
                            }
                            CalcBoxes();
                        }
                        else if (_clusterType == ClusterType.GroundStack)
                        {
                            // A GroundStack moves without rotating when its bottom is dragged. The
                            // top becomes the snapped cursor minus the last box's bottom offset,
                            // and the bottom text shows the cursor itself.
                            _mXb = xx1 - _boxBottomX[_nBoxNum - 1];
                            _mYb = yy1 - _boxBottomY[_nBoxNum - 1];
                            tbHorDist.Text = ((int)_mXb == _mXb) ? _mXb.ToString() : (_mXb).ToString(Form01);
                            tbHorDist.Refresh();
                            tbVerDist.Text = ((int)_mYb == _mYb) ? _mYb.ToString() : (_mYb).ToString(Form01);
                            tbVerDist.Refresh();
                            tbHorDistBot.Text = ((int)xx1 == xx1) ? xx1.ToString() : (xx1).ToString(Form01);
                            tbHorDistBot.Refresh();
                            tbVerDistBot.Text = ((int)yy1 == yy1) ? yy1.ToString() : (yy1).ToString(Form01);
                            tbVerDistBot.Refresh();
                            StartFRcalc();
                            if (nType == 1) GLwin.Refresh();
                            else panelText.Refresh();
                            DataChanged();
                        }
                        else
                        {
                            // The other cluster types pivot about the top. As in the top-drag
                            // case, the result is snapped to a rigging position. SAt is then
                            // updated, so further moves in the same drag are measured from the
                            // snapped value.
                            float newAng;
                            if (UnitsFeet)
                            {
                                if (_verDist == yy1) newAng = (float)(Math.PI / 2.0f);
                                else
                                    newAng = (float)Math.Atan2(_horDist - xx1, _verDist - yy1);
                            }
                            else
                            {
                                if (_verDist == yy1 * M2Ft) newAng = (float)(Math.PI / 2.0f);
                                else
                                    newAng = (float)Math.Atan2(_horDist - xx1 * M2Ft, _verDist - yy1 * M2Ft);
                            }
                            // Same deflection and splay summing as the top drag, but the angle is
                            // taken about the top, so the stack turns around the fixed top and the
                            // bottom follows.
                            float defl = (LAang - newAng) * _data.RadDeg;
                            _cummBoxAng = 0;
                            for (int i = 1; i < _nBoxNum; i++)
                            {
                                if (nAdapter[i] == AdapterFrame.VT4800_DA)
                                {
                                    if ((int)_dataTM[i - 1] >= (int)BoxTypes.VT4823 && (int)_dataTM[i - 1] < (int)BoxTypes.VT4826) _cummBoxAng += 5;
                                    else _cummBoxAng += 10;
                                }
                                else _cummBoxAng += Boxes[i].SA;
                            }
                            DataChanged();
                            SA1 = _cummBoxAng;
                            int nn = GetBoxModelNum(_dataTM[_nBoxNum - 1]);
                            float ang = SAt - _cummBoxAng + defl;
                            if (ang > _data.GSPosition1A[nn]) sbSA1.Value = 0;
                            else if (ang < _data.GSPosition8A[nn]) sbSA1.Value = 7;
                            else if (ang > _data.GSPosition2A[nn])
                            {
                                if (_data.GSPosition1A[nn] - ang < ang - _data.GSPosition2A[nn]) sbSA1.Value = 0;
                                else sbSA1.Value = 1;
                            }
                            else if (ang > _data.GSPosition3A[nn])
                            {
                                if (_data.GSPosition2A[nn] - ang < ang - _data.GSPosition3A[nn]) sbSA1.Value = 1;
                                else sbSA1.Value = 2;
                            }
                            else if (ang > _data.GSPosition4A[nn])
                            {
                                if (_data.GSPosition3A[nn] - ang < ang - _data.GSPosition4A[nn]) sbSA1.Value = 2;
                                else sbSA1.Value = 3;
                            }
                            else if (ang > _data.GSPosition5A[nn])
                            {
                                if (_data.GSPosition4A[nn] - ang < ang - _data.GSPosition5A[nn]) sbSA1.Value = 3;
                                else sbSA1.Value = 4;
                            }
                            else if (ang > _data.GSPosition6A[nn])
                            {
                                if (_data.GSPosition5A[nn] - ang < ang - _data.GSPosition6A[nn]) sbSA1.Value = 4;
                                else sbSA1.Value = 5;
                            }
                            else if (ang > _data.GSPosition7A[nn])
                            {
                                if (_data.GSPosition6A[nn] - ang < ang - _data.GSPosition7A[nn]) sbSA1.Value = 5;
                                else sbSA1.Value = 6;
                            }
                            else if (ang > _data.GSPosition8A[nn])
                            {
                                if (_data.GSPosition7A[nn] - ang < ang - _data.GSPosition8A[nn]) sbSA1.Value = 6;
                                else sbSA1.Value = 7;
                            }
                            switch (sbSA1.Value)
                            {
                                case 0: SA1 += _data.GSPosition1A[nn]; break;
                                case 1: SA1 += _data.GSPosition2A[nn]; break;
                                case 2: SA1 += _data.GSPosition3A[nn]; break;
                                case 3: SA1 += _data.GSPosition4A[nn]; break;
                                case 4: SA1 += _data.GSPosition5A[nn]; break;
                                case 5: SA1 += _data.GSPosition6A[nn]; break;
                                case 6: SA1 += _data.GSPosition7A[nn]; break;
                                case 7: SA1 += _data.GSPosition8A[nn]; break;
                            }
                            tbSA1.Text = SA1.ToString(Form01);
                            tbSA1A.Text = tbSA1.Text;
                            SAt = SA1;
                            BoxesInit();
                            // After BoxesInit the bottom point is recomputed from the unchanged
                            // top and the new offset, so that LAang describes the re-laid array
                            // and not the one before the snap.
                            if (UnitsFeet)
                            {
                                xS = _boxBottomX[_nBoxNum - 1] + _horDist;
                                yS = _boxBottomY[_nBoxNum - 1] + _verDist;
                            }
                            else
                            {
                                xS = _boxBottomX[_nBoxNum - 1] * M2Ft + _horDist;
                                yS = _boxBottomY[_nBoxNum - 1] * M2Ft + _verDist;
                            }
                            if (_verDist == yS) LAang = (float)(Math.PI / 2.0f);
                            else LAang = (float)Math.Atan2(_horDist - xS, _verDist - yS);
                        }
                        // Shared tail for all three bottom-drag branches: restart the calculation,
                        // recalculate and repaint. The GroundStack branch above has already called
                        // StartFRcalc once.
                        StartFRcalc();
                        Recalculate();
                        if (nType == 1) GLwin.Refresh();
                        else panelText.Refresh();
                    }
                    else if (bSLock)
                    {
                        if (UnitsFeet)
                        {
                            SLockX = xx1;
                            SLockY = yy1;
                        }
                        else
                        {
                            SLockX = xx1 * M2Ft;
                            SLockY = yy1 * M2Ft;
                        }
                        SLockRecalc();
                        tbSLockX.Text = xx1.ToString(Form01);
                        tbSLockY.Text = yy1.ToString(Form01);
                        if (nType == 1) GLwin.Refresh();
                        else panelText.Refresh();
                    }
                    else
                    {
                        // Otherwise the drag moves a plane handle. PlaneCoords[i, 0] and [i, 2]
                        // are the front end x and y; [i, 1] and [i, 3] are the rear end x and y,
                        // all in stored units. More than one plane can move in one event if
                        // several flags are set.
                        for (int i = 0; i < 4; i++)
                        {
                            if (bFrPl[i])
                            {
                                if (UnitsFeet)
                                {
                                    PlaneCoords[i, 0] = xx1;
                                    PlaneCoords[i, 2] = yy1;
                                }
                                else
                                {
                                    PlaneCoords[i, 0] = xx1 * M2Ft;
                                    PlaneCoords[i, 2] = yy1 * M2Ft;
                                }
                                // The text boxes for the moved end are written only when the
                                // coordinate view rbCoords is selected; otherwise SLockRecalc runs
                                // instead.
                                if (rbCoords.Checked)
                                {
                                    tbPlArr[i, 0].Text = xx1.ToString(Form01);
                                    tbPlArr[i, 2].Text = yy1.ToString(Form01);
                                }
                                else SLockRecalc();
                                DataChanged();
                                // r0 is the new plane length and angle is its new direction from
                                // front to rear.
                                float a = PlaneCoords[i, 0] - PlaneCoords[i, 1];
                                float b = PlaneCoords[i, 2] - PlaneCoords[i, 3];
                                float r0 = (float)Math.Sqrt(a * a + b * b);
                                double angle = Math.Atan2(PlaneCoords[i, 3] - PlaneCoords[i, 2],
                                  PlaneCoords[i, 1] - PlaneCoords[i, 0]);
                                // Each of the six points placed on this plane keeps its distance
                                // rr1 from the front end and is turned onto the new direction.
                                // _mXw/_mYw hold offsets from the plane's front end, so moving the
                                // front end also carries the points with it. A point farther out
                                // than the new length is switched off. For example, with length 5,
                                // a point at distance 3 is rotated and a point at distance 6 sets
                                // _bFR[k] false.
                                for (int k = 0; k < 6; k++)
                                {
                                    if (_bFR[k] && nNumPlane[k] == i)
                                    {
                                        float rr1 = (float)Math.Sqrt(_mXw[k] * _mXw[k] + _mYw[k] * _mYw[k]);
                                        if (rr1 < r0)
                                        {
                                            _mXw[k] = (float)(rr1 * Math.Cos(angle));
                                            _mYw[k] = (float)(rr1 * Math.Sin(angle));
                                        }
                                        else
                                        {
                                            _bFR[k] = false;
                                        }
                                    }
                                }
                                StartFRcalc();
                                if (nType == 1) GLwin.Refresh();
                                else panelText.Refresh();
                            }
                            // Dragging the rear end reprojects the points the same way as the
                            // front end, but StartFRcalc runs only if at least one point on this
                            // plane is still active.
                            if (bRrPl[i])
                            {
                                if (UnitsFeet)
                                {
                                    PlaneCoords[i, 1] = xx1;
                                    PlaneCoords[i, 3] = yy1;
                                }
                                else
                                {
                                    PlaneCoords[i, 1] = xx1 * M2Ft;
                                    PlaneCoords[i, 3] = yy1 * M2Ft;
                                }
                                if (rbCoords.Checked)
                                {
                                    tbPlArr[i, 1].Text = xx1.ToString(Form01);
                                    tbPlArr[i, 3].Text = yy1.ToString(Form01);
                                }
                                else SLockRecalc();
                                DataChanged();
                                float a = PlaneCoords[i, 0] - PlaneCoords[i, 1];
                                float b = PlaneCoords[i, 2] - PlaneCoords[i, 3];
                                float r0 = (float)Math.Sqrt(a * a + b * b);
                                double angle = Math.Atan2(PlaneCoords[i, 3] - PlaneCoords[i, 2],
                                  PlaneCoords[i, 1] - PlaneCoords[i, 0]);
                                bool bStartCalc = false;
                                for (int k = 0; k < 6; k++)
                                {
                                    if (_bFR[k] && nNumPlane[k] == i)
                                    {
                                        float rr1 = (float)Math.Sqrt(_mXw[k] * _mXw[k] + _mYw[k] * _mYw[k]);
                                        if (rr1 < r0)
                                        {
                                            _mXw[k] = (float)(rr1 * Math.Cos(angle));
                                            _mYw[k] = (float)(rr1 * Math.Sin(angle));
                                        }
                                        else
                                        {
                                            _bFR[k] = false;
                                        }
                                        if (_bFR[k]) bStartCalc = true;
                                    }
                                }
                                if (bStartCalc)
                                {
                                    StartFRcalc();
                                }
                                if (nType == 1) GLwin.Refresh();
                                else panelText.Refresh();
                            }
                            // Dragging the centre handle moves the whole plane. The cursor's
                            // offset from mX0/mY0 is added to the endpoints saved in PlX1 to PlY2.
                            // Measuring from these fixed values, not from the previous event,
                            // keeps repeated events from adding up rounding errors.
                            if (bCntrPl[i])
                            {
                                float dx, dy;
                                dx = xx - mX0;
                                dy = yy - mY0;
                                // The offset is scaled by M2Ft when _nUnits is 2 so it matches the
                                // stored units of PlaneCoords.
                                if (_nUnits == 2)
                                {
                                    dx *= M2Ft;
                                    dy *= M2Ft;
                                }
                                // With snapping on, each endpoint is rounded on its own. A plane
                                // whose ends are off the grid therefore lands with both ends on
                                // grid points, and its length can change by up to one SnapSize.
                                if (_bSnapGrid)
                                {
                                    PlaneCoords[i, 0] = (int)((PlX1 + dx) / SnapSize + 0.5) * SnapSize;
                                    PlaneCoords[i, 2] = (int)((PlY1 + dy) / SnapSize + 0.5) * SnapSize;
                                    PlaneCoords[i, 1] = (int)((PlX2 + dx) / SnapSize + 0.5) * SnapSize;
                                    PlaneCoords[i, 3] = (int)((PlY2 + dy) / SnapSize + 0.5) * SnapSize;
                                }
                                else
                                {
                                    PlaneCoords[i, 0] = PlX1 + dx;
                                    PlaneCoords[i, 2] = PlY1 + dy;
                                    PlaneCoords[i, 1] = PlX2 + dx;
                                    PlaneCoords[i, 3] = PlY2 + dy;
                                }
                                if (rbCoords.Checked)
                                {
                                    if (UnitsFeet)
                                    {
                                        tbPlArr[i, 0].Text = PlaneCoords[i, 0].ToString(Form01);
                                        tbPlArr[i, 1].Text = PlaneCoords[i, 1].ToString(Form01);
                                        tbPlArr[i, 2].Text = PlaneCoords[i, 2].ToString(Form01);
                                        tbPlArr[i, 3].Text = PlaneCoords[i, 3].ToString(Form01);
                                    }
                                    else
                                    {
                                        tbPlArr[i, 0].Text = (PlaneCoords[i, 0] / M2Ft).ToString(Form01);
                                        tbPlArr[i, 1].Text = (PlaneCoords[i, 1] / M2Ft).ToString(Form01);
                                        tbPlArr[i, 2].Text = (PlaneCoords[i, 2] / M2Ft).ToString(Form01);
                                        tbPlArr[i, 3].Text = (PlaneCoords[i, 3] / M2Ft).ToString(Form01);
                                    }
                                }
                                else SLockRecalc();
                                DataChanged();
                                StartFRcalc();
                                if (nType == 1) GLwin.Refresh();
                                else panelText.Refresh();
                            }
                        }
                    }
                }
                // movement of control points
                if (nNmove != -1)
                {
                    // nNmove is the point being dragged and nn is the plane it sits on. The point
                    // slides along its plane instead of following the cursor freely.
                    int nn = nNumPlane[nNmove];
                    // A second point 100 units from the cursor along PlaneAng defines a line
                    // through the cursor. It is scaled into stored units together with the cursor
                    // when _nUnits is 2.
                    float dirX = (float)(xx + 100 * Math.Cos(PlaneAng));
                    float dirY = (float)(yy + 100 * Math.Sin(PlaneAng));
                    float ptX = xx, ptY = yy;
                    if (_nUnits == 2)
                    {
                        dirX *= M2Ft;
                        dirY *= M2Ft;
                        ptX *= M2Ft;
                        ptY *= M2Ft;
                    }
                    double s;

                    // s is used as the parameter along the cursor line where it meets the plane
                    // segment, so pt + (dir - pt) * s is the crossing point.
                    LineSLineS(new PointF(ptX, ptY), new PointF(dirX, dirY), new PointF(PlaneCoords[nn, 0], PlaneCoords[nn, 2]),
                      new PointF(PlaneCoords[nn, 1], PlaneCoords[nn, 3]), out s);
                    // The crossing is stored as an offset from the plane's front end. For example,
                    // a crossing at (12, 3) on a plane whose front end is (10, 1) gives _mXw = 2
                    // and _mYw = 2.
                    _mXw[nNmove] = (float)(ptX + (dirX - ptX) * s) - PlaneCoords[nNumPlane[nNmove], 0];
                    _mYw[nNmove] = (float)(ptY + (dirY - ptY) * s) - PlaneCoords[nNumPlane[nNmove], 2];
                    StartFRcalc();
                    if (nType == 1) GLwin.Refresh();
                    else panelText.Refresh();
                }
                // Ray dragging needs a ray chosen on hover; without one the method ends here.
                if (_nRayNum < 0) return;
                // For Flown and GSoE, ray 0 sets the angle of the whole array directly from the
                // cursor direction. Any other ray is handed to GetRayAngle.
                if (_clusterType == ClusterType.Flown || _clusterType == ClusterType.GSoE)
                {
                    if (_nRayNum == 0)
                    {
                        // The angle from the ray start to the cursor is clamped to the range -90
                        // to 90. Otherwise it is rounded to one decimal, with the 0.5 added or
                        // subtracted to match the sign: 12.36 gives 124.1, truncated to 124, which
                        // is 12.4; -12.34 gives -123.9, truncated to -123, which is -12.3.
                        float ang = (float)(Math.Atan2(yy - _pRst[_nRayNum].Y, xx - _pRst[_nRayNum].X) * _data.RadDeg);
                        if (ang > 90) ang = 90;
                        else if (ang < -90) ang = -90;
                        else
                        {
                            int nn;
                            if (ang < 0) nn = (int)(ang * 10 - 0.5);
                            else nn = (int)(ang * 10 + 0.5);
                            ang = (float)nn / 10;
                        }
                        tbSA1A.Text = ang.ToString(Form01);
                        tbSA1.Text = tbSA1A.Text;
                        DataChanged();
                        SA1 = ang;
                        // The scroll value is twice the angle plus 90, truncated first. For
                        // example, ang 12.4 gives (int)102.4 = 102, times 2 = 204.
                        sbSA1.Value = (int)(ang + 90) * 2;
                        BoxesInit();
                        CalcBoxes();
                        if (nType == 1) GLwin.Refresh();
                        else panelText.Refresh();
                    }
                    else if (_nRayNum >= 0)
                    {
                        GetRayAngle(xx, yy);
                    }
                }
                else
                {
                    // For the other cluster types, a1 is the ray's current direction and a2 is the
                    // direction from its start to the cursor. The difference turns the ray. For
                    // example, a1 = -30 and a2 = -25 add 5 to SA1.
                    float a1 = (float)(Math.Atan2(_pRend[_nRayNum].Y - _pRst[_nRayNum].Y,
                      _pRend[_nRayNum].X - _pRst[_nRayNum].X) * _data.RadDeg);
                    float a2 = (float)(Math.Atan2(yy - _pRst[_nRayNum].Y, xx - _pRst[_nRayNum].X) * _data.RadDeg);
                    // The last ray sets the angle through SetGSangV25 for rigging at or above
                    // SpeedFlyV25, and through SetGSang otherwise. A false result ends the method
                    // before the text and layout are updated.
                    if (_nRayNum == _nBoxNum - 1)
                    {
                        if ((int)RiggingBot >= (int)Rigging.SpeedFlyV25)
                        {
                            if (!SetGSangV25(SA1 + (a2 - a1))) return;
                        }
                        else
                        {
                            if (!SetGSang(SA1 + (a2 - a1))) return;
                        }
                    }
                    else
                    {
                        // A ray other than the last one is handled by GetRayAngle, and the two
                        // extra panels are repainted.
                        GetRayAngle(xx, yy);
                        panelTextA.Refresh();
                        panelTopFrame.Refresh();
                    }
                    tbSA1A.Text = SA1.ToString(Form01);
                    tbSA1.Text = tbSA1A.Text;
                    BoxesInit();
                    CalcBoxes();
                    if (nType == 1) GLwin.Refresh();
                    else panelText.Refresh();
                }
            }
            else
            {
                // Hover pass. The cursor is scaled into stored units so it can be compared with
                // the stored handle positions; xx1 and yy1 stay unscaled.
                if (_nUnits == 2)
                {
                    xx *= M2Ft;
                    yy *= M2Ft;
                }
                // r0 is the hit radius, _rw / 100. It is multiplied by M2Ft only inside the box
                // block below, when not in feet.
                float r0 = _rw / 100f;
                if (_nBoxNum > 0)
                {
                    float xS, yS;
                    if (UnitsFeet)
                    {
                        xS = _boxBottomX[_nBoxNum - 1] + _horDist;
                        yS = _boxBottomY[_nBoxNum - 1] + _verDist;
                    }
                    else
                    {
                        xS = _boxBottomX[_nBoxNum - 1] * M2Ft + _horDist;
                        yS = _boxBottomY[_nBoxNum - 1] * M2Ft + _verDist;
                        r0 *= M2Ft;
                    }
                    // Hovering within r0 of the array top arms a top drag, unless it is already
                    // armed or cbLockSp is checked.
                    if (Distance(xx, yy, _horDist, _verDist) < r0)
                    {
                        if (!_bBoxes && !cbLockSp.Checked)
                        {
                            // SAt and LAang record the current angle and the top-to-bottom
                            // direction. The drag branches measure their deflection against these
                            // two values.
                            SAt = SA1;
                            if (_verDist == yS) LAang = (float)(Math.PI / 2.0f);
                            else LAang = (float)Math.Atan2(_horDist - xS, _verDist - yS);
                            _bBoxes = true;
                            if (UnitsFeet)
                            {
                                _mXb = _horDist;
                                _mYb = _verDist;
                            }
                            else
                            {
                                _mXb = _horDist / M2Ft;
                                _mYb = _verDist / M2Ft;
                            }
                            if (nType == 1) GLwin.Refresh();
                            else panelText.Refresh();
                        }
                    }
                    else if (_bBoxes)
                    {
                        _bBoxes = false;
                        if (nType == 1) GLwin.Refresh();
                        else panelText.Refresh();
                    }
                    // Hovering within r0 of the last box's bottom arms a bottom drag in the same
                    // way, with the same baseline capture and the same lock check.
                    if (Distance(xx, yy, xS, yS) < r0)
                    {
                        if (!bBoxesBot && !cbLockSp.Checked)
                        {
                            SAt = SA1;
                            if (_verDist == yS) LAang = (float)(Math.PI / 2.0f);
                            else LAang = (float)Math.Atan2(_horDist - xS, _verDist - yS);
                            bBoxesBot = true;
                            if (nType == 1) GLwin.Refresh();
                            else panelText.Refresh();
                        }
                    }
                    else if (bBoxesBot)
                    {
                        bBoxesBot = false;
                        if (nType == 1) GLwin.Refresh();
                        else panelText.Refresh();
                    }
                }
                // iDr keeps the previous point selection so a repaint is made only when it
                // changes.
                int iDr = _nSelFr;
                _nSelFr = -1;
                for (int i = 0; i < 6; i++)
                {
                    if (_bFR[i])
                    {
                        float dx, dy;
                        // A point's position is its offset plus the front end of the plane it sits
                        // on. The first active point within r0 wins, so when points overlap the
                        // lowest index is chosen.
                        dx = _mXw[i] + PlaneCoords[nNumPlane[i], 0] - xx;
                        dy = _mYw[i] + PlaneCoords[nNumPlane[i], 2] - yy;
                        float r1 = (float)Math.Sqrt(dx * dx + dy * dy);
                        if (r1 < r0)
                        {
                            _nSelFr = i;
                            break;
                        }
                        if (_nSelFr == -1) lblPos.Text = "";
                        else
                        {
                            if (iDr != _nSelFr)
                            {
                                if (nType == 1) GLwin.Refresh();
                                else panelText.Refresh();
                            }
                            return;
                        }
                    }
                }
                // For each drawn plane, checks its front end, rear end and centre handle, then the
                // segment itself. Arming a handle repaints and returns at once, so later handles,
                // the SLock point and the ray search wait for the next move event. cbLockPlanes
                // blocks arming but not disarming.
                for (int i = 0; i < 4; i++)
                {
                    if (bDrawPL[i])
                    {
                        float rr = Distance(xx, yy, PlaneCoords[i, 0], PlaneCoords[i, 2]);
                        if (rr < r0)
                        {
                            if (!bFrPl[i] && !cbLockPlanes.Checked)
                            {
                                bFrPl[i] = true;
                                if (nType == 1) GLwin.Refresh();
                                else panelText.Refresh();
                                return;
                            }
                        }
                        else
                        {
                            if (bFrPl[i])
                            {
                                bFrPl[i] = false;
                                if (nType == 1) GLwin.Refresh();
                                else panelText.Refresh();
                            }
                        }
                        rr = Distance(xx, yy, PlaneCoords[i, 1], PlaneCoords[i, 3]);
                        if (rr < r0)
                        {
                            if (!bRrPl[i] && !cbLockPlanes.Checked)
                            {
                                bRrPl[i] = true;
                                if (nType == 1) GLwin.Refresh();
                                else panelText.Refresh();
                                return;
                            }
                        }
                        else
                        {
                            if (bRrPl[i])
                            {
                                bRrPl[i] = false;
                                if (nType == 1) GLwin.Refresh();
                                else panelText.Refresh();
                            }
                        }
                        rr = Distance(xx, yy, CntrPlX[i], CntrPlY[i]);
                        if (rr < r0)
                        {
                            if (!bCntrPl[i] && !cbLockPlanes.Checked)
                            {
                                bCntrPl[i] = true;
                                if (nType == 1) GLwin.Refresh();
                                else panelText.Refresh();
                                return;
                            }
                        }
                        else
                        {
                            if (bCntrPl[i])
                            {
                                bCntrPl[i] = false;
                                if (nType == 1) GLwin.Refresh();
                                else panelText.Refresh();
                            }
                        }
                        // The segment highlight bSel is not blocked by cbLockPlanes and does not
                        // return, so several planes can be highlighted at the same time.
                        float r1 = PntToSegmentDistance(xx, yy, PlaneCoords[i, 0], PlaneCoords[i, 2],
                          PlaneCoords[i, 1], PlaneCoords[i, 3]);
                        if (r1 < r0)
                        {
                            if (!bSel[i])
                            {
                                bSel[i] = true;
                                if (nType == 1) GLwin.Refresh();
                                else panelText.Refresh();
                            }
                        }
                        else
                        {
                            if (bSel[i])
                            {
                                bSel[i] = false;
                                if (nType == 1) GLwin.Refresh();
                                else panelText.Refresh();
                            }
                        }
                    }
                }
                // The SLock handle has no lock checkbox; it is armed whenever the cursor is within
                // r0.
                if (Distance(xx, yy, SLockX, SLockY) < r0)
                {
                    if (!bSLock)
                    {
                        bSLock = true;
                        if (nType == 1) GLwin.Refresh();
                        else panelText.Refresh();
                    }
                }
                else
                {
                    if (bSLock)
                    {
                        bSLock = false;
                        if (nType == 1) GLwin.Refresh();
                        else panelText.Refresh();
                    }
                }
                if (_nSelFr == -1) lblPos.Text = "";
                // nLoc keeps the previous ray so the view is repainted only when the hovered ray
                // changes.
                int nLoc = _nRayNum;
                _nRayNum = -1;
                // Rays are searched only when neither box handle and no plane end or centre handle
                // is armed, so those handles take priority over rays.
                if (!bBoxesBot && !_bBoxes && !bCntrPl[0] && !bCntrPl[1] && !bCntrPl[2] && !bCntrPl[3])
                {
                    if (!bFrPl[0] && !bFrPl[1] && !bFrPl[2] && !bFrPl[3])
                    {
                        if (!bRrPl[0] && !bRrPl[1] && !bRrPl[2] && !bRrPl[3])
                        {
                            for (int i = 0; i < _nBoxNum; i++)
                            {
                                // The ray test uses the snapped, unscaled cursor xx1, yy1. When
                                // the cursor is within r0 of ray i but even closer to ray i + 1,
                                // ray i is skipped so the next iteration can pick the closer ray.
                                // For example, distances 0.3 and 0.1 select ray i + 1.
                                float r1 = PntToSegmentDistance(xx1, yy1, _pRst[i].X, _pRst[i].Y, _pRend[i].X, _pRend[i].Y);
                                if (r1 < r0)
                                {
                                    if (i < _nBoxNum - 1)
                                    {
                                        int k = i + 1;
                                        if (PntToSegmentDistance(xx1, yy1, _pRst[k].X, _pRst[k].Y, _pRend[k].X, _pRend[k].Y) < r1)
                                            continue;
                                    }
                                    // A cursor within BoxDepth[i] of the box's top corner is
                                    // treated as over the box body, so no ray is chosen for it.
                                    if (Distance(xx1, yy1, _horDist + Boxes[i].X_top_of_box, _verDist + Boxes[i].Y_top_of_box) <
                                      BoxDepth[i])
                                    {
                                        _nRayNum = -1;
                                    }
                                    else
                                    {
                                        // A selected point within r0 of the cursor takes priority,
                                        // and the search moves on without picking this ray.
                                        if (_nSelFr >= 0)
                                        {
                                            float x1 = _mXw[_nSelFr] + PlaneCoords[nNumPlane[_nSelFr], 0];
                                            float y1 = _mYw[_nSelFr] + PlaneCoords[nNumPlane[_nSelFr], 2];
                                            if (_nUnits == 2)
                                            {
                                                x1 /= M2Ft;
                                                y1 /= M2Ft;
                                            }
                                            if (Distance(xx1, yy1, x1, y1) < r0)
                                            {
                                                _nRayNum = -1;
                                                continue;
                                            }
                                        }
                                        // For a GroundStack, ray i can be chosen only if the splay
                                        // box of the box below, tbSA_Arr[i + 1], is enabled. The
                                        // first and last rays are then excluded for certain box
                                        // types, and the search stops after the first candidate.
                                        if (_clusterType == ClusterType.GroundStack)
                                        {
                                            _nRayNum = i;
                                            int id = _nBoxNum - 1;
                                            if (i < id)
                                            {
                                                if (!tbSA_Arr[i + 1].Enabled) _nRayNum = -1;
                                            }
                                            // The first ray is excluded if the single box, or both
                                            // of the first two boxes, are in the VT4823 to VT4826
                                            // range or both are VT4883. It is also excluded if the
                                            // first box is VTX_G28.
                                            if (_nRayNum == 0)
                                            {
                                                if (_nBoxNum == 1)
                                                {
                                                    if ((int)_dataTM[0] >= (int)BoxTypes.VT4823 &&
                                                      (int)_dataTM[0] <= (int)BoxTypes.VT4826) _nRayNum = -1;
                                                    if (_dataTM[0] == BoxTypes.VT4883) _nRayNum = -1;
                                                }
                                                else
                                                {
                                                    if ((int)_dataTM[0] >= (int)BoxTypes.VT4823 &&
                                                      (int)_dataTM[0] <= (int)BoxTypes.VT4826 &&
                                                      (int)_dataTM[1] >= (int)BoxTypes.VT4823 &&
                                                      (int)_dataTM[1] <= (int)BoxTypes.VT4826)
                                                    {
                                                        _nRayNum = -1;
                                                    }
                                                    if (_dataTM[0] == BoxTypes.VT4883 &&
                                                      _dataTM[1] == BoxTypes.VT4883) _nRayNum = -1;
                                                }
                                                if (_dataTM[0] == BoxTypes.VTX_G28) _nRayNum = -1;
                                                break;
                                            }
                                            // The last ray is excluded if its box is in the VT4823
                                            // to VT4826 range, or is VT4883 or VTX_G28.
                                            if (_nRayNum == id)
                                            {
                                                if ((int)_dataTM[id] >= (int)BoxTypes.VT4823 &&
                                                  (int)_dataTM[id] <= (int)BoxTypes.VT4826) _nRayNum = -1;
                                                if (_dataTM[id] == BoxTypes.VT4883) _nRayNum = -1;
                                                if (_dataTM[id] == BoxTypes.VTX_G28) _nRayNum = -1;
                                                break;
                                            }
                                            break;
                                        }
                                        else
                                        {
                                            // For the other cluster types a ray is chosen only if
                                            // its own splay box is enabled. The search stops after
                                            // the first ray within reach.
                                            if (tbSA_Arr[i].Enabled)
                                            {
                                                _nRayNum = i;
                                            }
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Repaints once if the hovered ray changed, and again if the point selection
                // changed.
                if (nLoc != _nRayNum)
                {
                    if (nType == 1) GLwin.Refresh();
                    else panelText.Refresh();
                }
                if (iDr != _nSelFr)
                {
                    if (nType == 1) GLwin.Refresh();
                    else panelText.Refresh();
                }
            }
        }
    }
}
