/*
 * Computes the plotting scale for the acoustic mapping view, and handles adapter-frame changes and
 * entry into the mapping tab. CalcAutoSize picks grid steps nXst/nYst from the room width. It
 * calls CalcScale twice: first with default steps to measure the extent, then with the chosen
 * steps. CalcScale rounds the grid bounds outward to whole steps around the plane corners, the
 * array position and an optional lock point, then fixes a 32:15 width-to-height ratio and the
 * pixels-per-unit scale Xint. The adapter handler clamps splay angles before recalculating, and
 * tabMapping_Enter refreshes units, colours and coordinate text before restarting the acoustic
 * calculation.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Globalization;
using System.ServiceModel.PeerResolvers;

namespace BRATEMEX
{
    public partial class LAC
	{
        /// <summary>
        /// Handles a new adapter frame for one box row; the combo's Tag holds the row, so nId is
        /// Tag + 1. For VT4800_UA the splay angle is capped at 5 when the box size is 2 or 4 and at
        /// 7 when it is 3; for VT4800_CA it is capped at 7 whatever the size. Flown clusters check
        /// nBoxSize[nId], ground stacks check nBoxSize[nId - 1]. For example, size 2 with SA_Arr 8
        /// sets both SA_Arr and SA_deg to 5, and both angle text boxes show the clamped value.
        /// </summary>
        void cbAdaptFrame_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataChanged();
            BoxesInit();
            // For ground stacks CalcSA1 recomputes the angles and BoxesInit runs again, so the
            // clamp below reads angles that match the new frame.
            if (_clusterType == ClusterType.GroundStack)
            {
                CalcSA1();
                BoxesInit();
            }
            int nId = (int)((ComboBox)sender).Tag + 1;
            if (nAdapter[nId] == AdapterFrame.VT4800_UA)
            {
                if (_clusterType == ClusterType.Flown) 
                {
                    if (nBoxSize[nId] == 2 || nBoxSize[nId] == 4)
                    {
                        if (SA_Arr[nId] > 5) { SA_Arr[nId] = 5; SA_deg[nId] = 5f; }
                        tbSA_Arr[nId].Text = SA_Arr[nId].ToString();
                        tbSA_ArrA[nId].Text = tbSA_Arr[nId].Text;
                    }
                    else if (nBoxSize[nId] == 3)
                    {
                        if (SA_Arr[nId] > 7) { SA_Arr[nId] = 7; SA_deg[nId] = 7f; }
                        tbSA_Arr[nId].Text = SA_Arr[nId].ToString();
                        tbSA_ArrA[nId].Text = tbSA_Arr[nId].Text;
                    }
                }
                else
                {
                    if (nBoxSize[nId - 1] == 2 || nBoxSize[nId - 1] == 4)
                    {
                        if (SA_Arr[nId] > 5) { SA_Arr[nId] = 5; SA_deg[nId] = 5f; }
                        tbSA_Arr[nId].Text = SA_Arr[nId].ToString();
                        tbSA_ArrA[nId].Text = tbSA_Arr[nId].Text;
                    }
                    else if (nBoxSize[nId - 1] == 3)
                    {
                        if (SA_Arr[nId] > 7) { SA_Arr[nId] = 7; SA_deg[nId] = 7f; }
                        tbSA_Arr[nId].Text = SA_Arr[nId].ToString();
                        tbSA_ArrA[nId].Text = tbSA_Arr[nId].Text;
                    }
                }
            }
            else if (nAdapter[nId] == AdapterFrame.VT4800_CA)
            {
                if (SA_Arr[nId] > 7) { SA_Arr[nId] = 7; SA_deg[nId] = 7f; }
                tbSA_Arr[nId].Text = SA_Arr[nId].ToString();
                tbSA_ArrA[nId].Text = tbSA_Arr[nId].Text;
            }
            // Repeats the box and ground-stack angle update after clamping, so the boxes, the
            // recalculation and the repaint all use the clamped angles.
            BoxesInit();
            if (_clusterType == ClusterType.GroundStack)
            {
                CalcSA1();
                BoxesInit();
            }
            DataChanged();
            Recalculate();
            panelTextA.Refresh();
            panelTopFrame.Refresh();
        }

        /// <summary>
        /// Saves width, height and grid minimums before CalcAutoSize overwrites them. Returns true
        /// and repaints panelText only when any of the four changed.
        /// </summary>
        bool PanelTextCheck()
        {
            float tf1 = _rw;
            float tf2 = _rh;
            float tf3 = _xGrmin;
            float tf4 = _yGrmin;

            CalcAutoSize();
            if (tf1 != _rw || tf2 != _rh || tf3 != _xGrmin || tf4 != _yGrmin)
            {
                panelText.Refresh();
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Starts with steps 10/5, or 2/1 when _nUnits is 2, and runs CalcScale to measure _rw. It
        /// then picks steps from width thresholds and runs CalcScale again with them. In feet a
        /// width up to 80 keeps the starting steps; in metres a width up to 25 does. Example: a
        /// metric width of 260 gives steps 20/10. In every table entry the vertical step is half
        /// the horizontal one.
        /// </summary>
        void CalcAutoSize()
        {
            nXst = 10; nYst = 5;
            if (_nUnits == 2)
            {
                nXst = 2;
                nYst = 1;
            }
            CalcScale();

            if (UnitsFeet)
            {
                if (_rw > 1000) { nXst = 100; nYst = 50; }
                else if (_rw > 500) { nXst = 50; nYst = 25; }
                else if (_rw > 320) { nXst = 40; nYst = 20; }
                else if (_rw > 80) { nXst = 20; nYst = 10; }
            }
            else
            {
                if (_rw > 1000) { nXst = 100; nYst = 50; }
                else if (_rw > 500) { nXst = 50; nYst = 25; }
                else if (_rw > 320) { nXst = 40; nYst = 20; }
                else if (_rw > 200) { nXst = 20; nYst = 10; }
                else if (_rw > 50) { nXst = 10; nYst = 5; }
                else if (_rw > 25) { nXst = 4; nYst = 2; }
            }

            CalcScale();
        }

        /// <summary>
        /// Each input is converted to display units (divided by M2Ft when metric) and rounded
        /// outward to a whole step. Positive values go up and negative values go down, and a full
        /// step is added even on an exact multiple. With nXst 10: 23 gives 30, 30 gives 40, and -23
        /// gives -30. The bounds start at zero, so the origin always lies inside the grid.
        /// </summary>
        void CalcScale()
        {
            float tf;
            _rw = 1;
            _xGrmin = 0; _yGrmin = 0;
            _xGrmax = 0; _yGrmax = 0;
            // Columns 0 and 1 of the four PlaneCoords rows set the horizontal extent.
            for (int i = 0; i < 4; i++)
            {
                if (UnitsFeet)
                    tf = PlaneCoords[i, 1];
                else
                    tf = PlaneCoords[i, 1] / M2Ft;

                if (tf >= 0)
                {
                    float tf2 = (((int)(tf / nXst)) + 1) * nXst;
                    if (_xGrmax < tf2)
                        _xGrmax = tf2;
                }
                else
                {
                    float tf2 = (((int)(tf / nXst)) - 1) * nXst;
                    if (_xGrmin > tf2)
                        _xGrmin = tf2;
                }

                if (UnitsFeet)
                    tf = PlaneCoords[i, 0];
                else
                    tf = PlaneCoords[i, 0] / M2Ft;

                if (tf >= 0)
                {
                    float tf2 = (((int)(tf / nXst)) + 1) * nXst;
                    if (_xGrmax < tf2)
                        _xGrmax = tf2;
                }
                else
                {
                    float tf2 = (((int)(tf / nXst)) - 1) * nXst;
                    if (_xGrmin > tf2)
                        _xGrmin = tf2;
                }
            }
            if (UnitsFeet)
                tf = _horDist;
            else
                tf = _horDist / M2Ft;

            if (tf >= 0)
            {
                float tf2 = (((int)(tf / nXst)) + 1) * nXst;
                if (_xGrmax < tf2)
                    _xGrmax = tf2;
            }
            else
            {
                float tf2 = (((int)(tf / nXst)) - 1) * nXst;
                if (_xGrmin > tf2)
                    _xGrmin = tf2;
            }

            // _arrayMinX is added after _horDist is converted, so it is taken as already being in
            // display units.
            if (UnitsFeet)
                tf = _horDist + _arrayMinX;
            else
                tf = _horDist / M2Ft + _arrayMinX;

            if (tf >= 0)
            {
                float tf2 = (((int)(tf / nXst)) + 1) * nXst;
                if (_xGrmax < tf2)
                    _xGrmax = tf2;
            }
            else
            {
                float tf2 = (((int)(tf / nXst)) - 1) * nXst;
                if (_xGrmin > tf2)
                    _xGrmin = tf2;
            }

            // The lock point widens the extent only while the distance/angle option is selected.
            if (rbDistAngle.Checked)
            {
                if (UnitsFeet)
                    tf = SLockX;
                else
                    tf = SLockX / M2Ft;

                if (tf >= 0)
                {
                    float tf2 = (((int)(tf / nXst)) + 1) * nXst;
                    if (_xGrmax < tf2)
                        _xGrmax = tf2;
                }
                else
                {
                    float tf2 = (((int)(tf / nXst)) - 1) * nXst;
                    if (_xGrmin > tf2)
                        _xGrmin = tf2;
                }
            }

            // The starting height follows the 32:15 aspect, so _rw 64 gives _rh 30; the vertical
            // checks below can only raise it.
            _rw = _xGrmax - _xGrmin;
            _rh = 15f * _rw / 32f;

            // Columns 2 and 3 set the vertical extent, rounded with nYst.
            for (int i = 0; i < 4; i++)
            {
                if (UnitsFeet)
                    tf = PlaneCoords[i, 2];
                else
                    tf = PlaneCoords[i, 2] / M2Ft;

                if (tf >= 0)
                {
                    float tf2 = (((int)(tf / nYst)) + 1) * nYst;
                    if (_yGrmax < tf2)
                        _yGrmax = tf2;
                }
                else
                {
                    float tf2 = (((int)(tf / nYst)) - 1) * nYst;
                    if (_yGrmin > tf2)
                        _yGrmin = tf2;
                }

                if (UnitsFeet)
                    tf = PlaneCoords[i, 3];
                else
                    tf = PlaneCoords[i, 3] / M2Ft;

                if (tf >= 0)
                {
                    float tf2 = (((int)(tf / nYst)) + 1) * nYst;
                    if (_yGrmax < tf2)
                        _yGrmax = tf2;
                }
                else
                {
                    float tf2 = (((int)(tf / nYst)) - 1) * nYst;
                    if (_yGrmin > tf2)
                        _yGrmin = tf2;
                }
            }
            if (UnitsFeet)
                tf = _verDist;
            else
                tf = _verDist / M2Ft;

            if (tf >= 0)
            {
                float tf2 = (((int)(tf / nYst)) + 1) * nYst;
                // If the rounded top is less than half a step above the value, one more step is
                // added as headroom. With nYst 5, a value of 9 rounds to 10; the gap of 1 is below
                // 2.5, so the top becomes 15.
                if (tf2 - tf < (nYst / 2d))
                    tf2 = tf2 + nYst;
                if (_yGrmax < tf2)
                    _yGrmax = tf2;
            }
            else
            {
                float tf2 = (((int)(tf / nYst)) - 1) * nYst;
                if (_yGrmin > tf2)
                    _yGrmin = tf2;
            }

            if (rbDistAngle.Checked)
            {
                if (UnitsFeet)
                    tf = SLockY;
                else
                    tf = SLockY / M2Ft;

                if (tf >= 0)
                {
                    float tf2 = (((int)(tf / nYst)) + 1) * nYst;
                    if (_yGrmax < tf2) 
                        _yGrmax = tf2;
                }
                else
                {
                    float tf2 = (((int)(tf / nYst)) - 1) * nYst;
                    if (_yGrmin > tf2) 
                        _yGrmin = tf2;
                }
            }

            // The vertical span is widened by one step when it is within a quarter step of tf,
            // which at this point holds the value last rounded. If the result exceeds the
            // aspect-derived height, the height is raised to it.
            float tf3 = _yGrmax - _yGrmin;
            if (tf3 - tf < (nYst / 4d))
                tf3 = tf3 + nYst;

            if (_rh < tf3) 
                _rh = tf3;

            if (UnitsFeet)
                tf = _verDist + _arrayMinY;
            else
                tf = _verDist / M2Ft + _arrayMinY;

            if (tf >= 0)
            {
                float tf2 = (((int)(tf / nYst)) + 1) * nYst;
                if (tf2 - tf < (nYst / 2d))
                    tf2 = tf2 + nYst;
                if (_yGrmax < tf2) 
                    _yGrmax = tf2;
            }
            else
            {
                float tf2 = (((int)(tf / nYst)) - 1) * nYst;
                if (_yGrmin > tf2)
                    _yGrmin = tf2;
            }

            tf3 = _yGrmax - _yGrmin;
            if (tf3 - tf < (nYst / 4d))
                tf3 = tf3 + nYst;

            if (_rh < tf3) 
                _rh = tf3;

            // When the height would need a wider plot than _rw, the width is rounded up to a whole
            // nXst step and the height is recomputed at 32:15. With _rh 30 and nXst 10, 64 becomes
            // 70 and _rh becomes 32.8125.
            float tf4 = 32f * _rh / 15f;
            if (tf4 > _rw)
            {
                float tf5 = (((int)(tf4 / nXst)) + 1) * nXst;
                if (tf5 > _rw)
                {
                    _rw = tf5;
                    _rh = 15f * _rw / 32f;
                }
            }
            // Pixels per unit come from the panel width, and the same factor is used for both axes
            // so the plot keeps its proportions.
            Xint = (panelRoom.Width / _rw);
            Yint = Xint;
        }

        /// <summary>
        /// A negative CableWeight sends the user back to the array configuration tab without
        /// touching the mapping view. Otherwise the method copies project data, colours and the
        /// smoothing value, then rebuilds boxes and calculation state before filling in the
        /// unit-dependent text.
        /// </summary>
        private void tabMapping_Enter(object sender, EventArgs e)
        {
            if (CableWeight<0)
            {
                tabCntrMain.SelectedTab = tabArrayConf;
                return;
            }

            tbBoxNumA.Text = _nBoxNum.ToString();
            tbProjectM.Text = tbProjectA.Text;

            panelRoom.BackColor = Color.FromArgb(_panRoomR, panRoomG, _panRoomB);

            panelFrq1.BackColor = Color.FromArgb(nLineR[0], nLineG[0], nLineB[0]);
            panelFrq2.BackColor = Color.FromArgb(nLineR[1], nLineG[1], nLineB[1]);
            panelFrq3.BackColor = Color.FromArgb(nLineR[2], nLineG[2], nLineB[2]);
            panelFrq4.BackColor = Color.FromArgb(nLineR[3], nLineG[3], nLineB[3]);

            nPlaneWidth = panelRoom.Width;
            nPlaneHeight = panelRoom.Height;

            nSm = hsbSmooth.Value;
            CalcBoxes();
            CheckSubs();
            DLLInit(true);
            Recalculate();
            TabInit(_nBoxNum, _nBoxNum);

            if (UnitsFeet)
            {
                lblPl1.Text = "(ft)";
                lblPl2.Text = "(ft)";
                lblPl3.Text = "(ft)";
                lblPl4.Text = "(ft)";
                lblSp.Text = "(ft)";
                lblSpBot.Text = "(ft)";
                // Whole values are written with the invariant culture and no decimals; fractional
                // values use the Form01 format.
                tbHorDist.Text = ((int)(_horDist) == _horDist) ? _horDist.ToString(CultureInfo.InvariantCulture) : _horDist.ToString(Form01);
                tbVerDist.Text = ((int)(_verDist) == _verDist) ? _verDist.ToString(CultureInfo.InvariantCulture) : _verDist.ToString(Form01);
                tbHorDistBot.Text = ((int)(_horDistBot) == _horDistBot) ? _horDistBot.ToString(CultureInfo.InvariantCulture) : _horDistBot.ToString(Form01);
                tbVerDistBot.Text = ((int)(_verDistBot) == _verDistBot) ? _verDistBot.ToString(CultureInfo.InvariantCulture) : _verDistBot.ToString(Form01);
                for (int i = 0; i < 4; i++)
                    for (int j = 0; j < 4; j++)
                    {
                        // The feet branch shows PlaneCoords as stored, while the metric branch
                        // divides by M2Ft. An exact zero is always written as "0".
                        if (PlaneCoords[i, j] == 0)
                            tbPlArr[i, j].Text = "0";
                        else
                            tbPlArr[i, j].Text = ((int)(PlaneCoords[i, j]) == PlaneCoords[i, j]) ? PlaneCoords[i, j].ToString() : PlaneCoords[i, j].ToString(Form01);
                    }
            }
            else
            {
                float tf;
                lblPl1.Text = "(m)";
                lblPl2.Text = "(m)";
                lblPl3.Text = "(m)";
                lblPl4.Text = "(m)";
                lblSp.Text = "(m)";
                lblSpBot.Text = "(m)";
                tf = _horDist / M2Ft;
                tbHorDist.Text = ((int)(tf) == tf) ? tf.ToString(CultureInfo.InvariantCulture) : tf.ToString(Form01);
                tf = _verDist / M2Ft;
                tbVerDist.Text = ((int)(tf) == tf) ? tf.ToString(CultureInfo.InvariantCulture) : tf.ToString(Form01);
                tf = _horDistBot / M2Ft;
                tbHorDistBot.Text = ((int)(tf) == tf) ? tf.ToString(CultureInfo.InvariantCulture) : tf.ToString(Form01);
                tf = _verDistBot / M2Ft;
                tbVerDistBot.Text = ((int)(tf) == tf) ? tf.ToString(CultureInfo.InvariantCulture) : tf.ToString(Form01);
                for (int i = 0; i < 4; i++)
                    for (int j = 0; j < 4; j++)
                    {
                        if (PlaneCoords[i, j] == 0)
                            tbPlArr[i, j].Text = "0";
                        else
                        {
                            tf = PlaneCoords[i, j] / M2Ft;
                            tbPlArr[i, j].Text = ((int)(tf) == tf) ? tf.ToString(CultureInfo.InvariantCulture) : tf.ToString(Form01);
                        }
                    }
            }

            // ISO and SPL1 draw on panelRoom, and the colour map uses GLwin. When none of the
            // three is selected, the colour map option is checked.
            if (rbISO.Checked || rbSPL1.Checked)
            {
                panelRoom.Visible = true;
                GLwin.Visible = false;
                panelLegendText.Visible = false;
            }
            else if (rbColMap.Checked)
            {
                panelRoom.Visible = false;
                GLwin.Visible = true;
            }
            else if (!rbISO.Checked && !rbSPL1.Checked && !rbColMap.Checked)
                rbColMap.Checked = true;

            // _mXb/_mYb hold the array position in the current display units.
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

            // In colour-map mode, radio buttons are placed at the checkbox positions and enabled;
            // other modes enable the checkboxes.
            if (rbColMap.Checked)
            {
                rbFreq1.Location = new Point(chbFreq1.Location.X, chbFreq1.Location.Y);
                rbFreq2.Location = new Point(chbFreq2.Location.X, chbFreq2.Location.Y);
                rbFreq3.Location = new Point(chbFreq3.Location.X, chbFreq3.Location.Y);
                rbFreq4.Location = new Point(chbFreq4.Location.X, chbFreq4.Location.Y);
                rbFreq1.Visible = true; rbFreq2.Visible = true; rbFreq3.Visible = true; rbFreq4.Visible = true;
                rbFreq1.Enabled = true; rbFreq2.Enabled = true; rbFreq3.Enabled = true; rbFreq4.Enabled = true;
            }
            else
            {
                chbFreq1.Visible = true; chbFreq2.Visible = true; chbFreq3.Visible = true; chbFreq4.Visible = true;
                chbFreq1.Enabled = true; chbFreq2.Enabled = true; chbFreq3.Enabled = true; chbFreq4.Enabled = true;
            }

            copyAcoustMapToClipboardToolStripMenuItem.Enabled = true;
            copyFrRespToClipboardToolStripMenuItem.Enabled = true;
            copySuspToClipboardToolStripMenuItem.Enabled = false;

            SetCoords();
            // When the tab is opened by StrPM and bCalcNow is false, the method stops after the
            // coordinates are set, skipping the box layout, the acoustic restart and the Start
            // button update.
            if (LAC_OpensBy == StrPM && !bCalcNow) return;

            if (tableLayoutPanBoxes.Visible)
            {
                tableLayoutPanBoxes.SuspendLayout();
                // The table spans from cbBox1A to the right edge of vsbBoxAtt1. Its 24 labels go
                // into the third column, one per row, inside Suspend/ResumeLayout so the table is
                // laid out once.
                tableLayoutPanBoxes.Width = (vsbBoxAtt1.Location.X + vsbBoxAtt1.Width) - cbBox1A.Location.X;
                tableLayoutPanBoxes.ColumnCount = 3;
                for (int i = 0; i < 24; i++)
                {
                    tableLayoutPanBoxes.Controls.Add(lblBoxLabels[i], 2, i);
                }
                tableLayoutPanBoxes.ResumeLayout();
                tableLayoutPanBoxes.Refresh();
                tabMapping.Refresh();
            }

            AcousticRestart();
            tabMapping.Refresh();
            panFRtxt.Refresh();

            // Start is enabled only for flown clusters.
            btnStart.Enabled = _clusterType == ClusterType.Flown;
        }
    }
}
