/*
 * Handles mouse, paint, text-entry and scroll events for the room panel and the frequency-response
 * panels of the LAC form. Mouse handlers hit-test the planes in PlaneCoords and the markers on
 * them, held in _bFR, _mXw and _mYw. They open context menus, start drags or set a seat position,
 * and on release they choose a recalculation path. The distance text boxes parse and scale their
 * input, then write either PlaneCoords or the linked top and bottom distance pairs. Each of them
 * finishes through CheckForPanFRTextRefresh. The paint handlers draw a three-decade logarithmic
 * frequency axis, and on request they also record the chart into a metafile that goes to the
 * clipboard.
 */
namespace BRATEMEX
{
    using System;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Diagnostics.Contracts;
    using System.ServiceModel.Security.Tokens;
    using System.Diagnostics.Eventing.Reader;
    using System.Diagnostics.CodeAnalysis;
    using System.Resources;

    public partial class LAC : Form, IDisposable
    {
/// <summary>
/// Ends a drag on the room panel. It commits box positions, clears every plane hover flag and
/// recomputes plane midpoints. It then takes at most one recalculation path: source coordinates
/// changed, plane coordinates changed, or boxes or rays changed. Finally it pulls the selected
/// marker back onto its plane.
/// </summary>
private void panelRoom_MouseUp(Object sender, MouseEventArgs e)
{
	int i;
	// A box drag copies _mXb and _mYb into the distances, multiplied by M2Ft when UnitsFeet is
	// false. The flag is cleared so a later mouse-up does not commit it again.
	if(_bBoxes)
    {
		if(UnitsFeet)
		{
			_horDist = _mXb;
			_verDist = _mYb;
		}
		else
		{
			_horDist = _mXb * M2Ft;
			_verDist = _mYb * M2Ft;
		}
		_bBoxes = false;
	}
	else if(bBoxesBot && _clusterType == ClusterType.GroundStack)
	{
        if (UnitsFeet)
		{
			_horDist = _mXb;
			_verDist = _mYb;
			_horDistBot = _horDist + _boxBottomX[_nBoxNum - 1];
			_verDistBot = _verDist + _boxBottomY[_nBoxNum - 1];

			tbHorDist.Text = (Int32)_horDist == _horDist ? _horDist.ToString() : _horDist.ToString(Form01);
			tbHorDist.Refresh();
			tbVerDist.Text = (Int32)_verDist == _verDist ? _verDist.ToString() : _verDist.ToString(Form01);
			tbVerDist.Refresh();
			tbHorDistBot.Text = (Int32)_horDistBot == _horDistBot ? _horDistBot.ToString() : _horDistBot.ToString(Form01);
			tbHorDistBot.Refresh();
			tbVerDistBot.Text = (Int32)_verDistBot == _verDistBot ? _verDistBot.ToString() : _verDistBot.ToString(Form01);
			tbVerDistBot.Refresh();
		}
        else
		{
			_horDist = _mXb * M2Ft;
			_verDist = _mYb * M2Ft;
			_horDistBot = _horDist + _boxBottomX[_nBoxNum - 1] * M2Ft;
			_verDistBot = _verDist + _boxBottomY[_nBoxNum - 1] * M2Ft;

            float ftmTmp = _horDist / M2Ft;
            tbHorDist.Text = (Int32)ftmTmp == ftmTmp ? ftmTmp.ToString() : ftmTmp.ToString(Form01);
			tbHorDist.Refresh();
            ftmTmp = _verDist / M2Ft;
			tbVerDist.Text = (Int32)ftmTmp == ftmTmp ? ftmTmp.ToString() : ftmTmp.ToString(Form01);
			tbVerDist.Refresh();
            ftmTmp = _horDistBot / M2Ft;
			tbHorDistBot.Text = (Int32)ftmTmp == ftmTmp ? ftmTmp.ToString() : ftmTmp.ToString(Form01);
			tbHorDistBot.Refresh();
            ftmTmp = _verDistBot / M2Ft;
			tbVerDistBot.Text = (Int32)ftmTmp == ftmTmp ? ftmTmp.ToString() : ftmTmp.ToString(Form01);
			tbVerDistBot.Refresh();
		}
	}


	// A midpoint lies halfway between the two ends: with ends 10 and 4, (4 - 10)/2 + 10 = 7.
	for(i = 0; i < 4; i++)
	{
		bFrPl[i] = false;
		bRrPl[i] = false;
		bCntrPl[i] = false;
		CntrPlX[i] = (PlaneCoords[i, 0] - PlaneCoords[i, 1])/2 + PlaneCoords[i, 1];
		CntrPlY[i] = (PlaneCoords[i, 2] - PlaneCoords[i, 3])/2 + PlaneCoords[i, 3];
	}

    // -1 means no marker is being dragged. GLwin_MouseDown sets it to a marker index when a left
    // click starts a drag.
    nNmove = -1;
	// When the source coordinates changed, all cached iso and SPL results are invalidated and the
	// worker for the checked view is flagged to restart. The early return keeps the plane check
	// from running on the same release.
	if(CheckSpCoords())
	{
		for(i = 0; i < 4; i++)
		{
			bIsoDataGood[i] = false;
			bSPLDataGood[i] = false;
		}
		for(i = 0; i < 3; i++)
			bCalcIsoGL[i] = false;

		PanelTextCheck();
		if(rbISO.Checked)
			restartWorkerIso = true;
		else if(rbSPL1.Checked)
			restartWorkerSPL = true;

		AcousticRestart();

		return;
	}

	if(CheckPlaneCoords())
	{
		for(i = 0; i < 4; i++)
		{
			bIsoDataGood[i] = false;
			bSPLDataGood[i] = false;
		}
		for(i = 0; i < 3; i++)
			bCalcIsoGL[i] = false;

		// The room extents are saved so the code can tell whether CalcAutoSize changed them.
		float rwOld = _rw, rhOld = _rh, xGrminOld = _xGrmin, yGrminOld = _yGrmin;
		CalcAutoSize();

		// With unchanged extents, only nCalcNum is set to 2. Any change to the extents repaints
		// panelText instead.
		if(rwOld == _rw && rhOld == _rh && xGrminOld == _xGrmin && yGrminOld == _yGrmin)
			nCalcNum = 2;
		else
			panelText.Refresh();

		if(rbISO.Checked)
			restartWorkerIso = true;
		else if(rbSPL1.Checked)
			restartWorkerSPL = true;

		AcousticRestart();

		return;
	}
	else if(bBoxesBot || _nRayNum >= 0)
	{
		if(rbISO.Checked)
			restartWorkerIso = true;
		else if(rbSPL1.Checked)
			restartWorkerSPL = true;

		DLLInit(true);
		for(i = 0; i < 4; i++)
		{
			bIsoDataGood[i] = false;
			bSPLDataGood[i] = false;
		}
		for(i = 0; i < 3; i++)
			bCalcIsoGL[i] = false;

		AcousticRestart();
	}

	// Marker offsets are measured from the plane start, PlaneCoords[..,0] and [..,2]. A negative
	// product means the offset points against the plane direction. For example, with xl = 10 and
	// _mXw = -1 the product is -10, and the marker is reset to 10% of the length, an offset of 1.
	if(_nSelFr != -1)
	{
		float xl = PlaneCoords[nNumPlane[_nSelFr], 1]- PlaneCoords[nNumPlane[_nSelFr], 0];
		float yl = PlaneCoords[nNumPlane[_nSelFr], 3]- PlaneCoords[nNumPlane[_nSelFr], 2];
		if((_mXw[_nSelFr] * xl) < 0 || (_mYw[_nSelFr] * yl) < 0)
		{
			_mXw[_nSelFr] = 0.1f * xl;
			_mYw[_nSelFr] = 0.1f * yl;
			StartFRcalc();
			return;
		}
		// An offset beyond the plane end is moved to 90% of the length. The X and Y tests check
		// both signs because xl and yl can be negative.
		if((_mXw[_nSelFr] > xl && xl > 0) || (_mXw[_nSelFr] < xl && xl < 0) || (_mYw[_nSelFr] > yl && yl > 0) || (_mYw[_nSelFr] < yl && yl < 0))
		{
			// With xl = 10 and yl = 0, an X offset of 12 becomes 9 and the Y offset becomes 0.
			_mXw[_nSelFr] = 0.9f * xl;
			_mYw[_nSelFr] = 0.9f * yl;
			StartFRcalc();
		}
	}
}

        /// <summary>
        /// Leaving the panel drops every hover, selection and box-drag flag, so a drag that leaves
        /// the panel is abandoned. The panel is then repainted without highlights.
        /// </summary>
        private void panelRoom_MouseLeave(System.Object sender, System.EventArgs e)
		{
			for(Int32 i = 0; i < 4; i++)
			{
				bCntrPl[i] = false;
				bFrPl[i] = false;
				bRrPl[i] = false;
				bSel[i] = false;
			}

			_bBoxes = false;
			bBoxesBot = false;
			panelRoom.Refresh();
		}

        private void panelRoom_MouseMove(Object sender, MouseEventArgs e)
		{
			// All move handling is delegated to WinMouseMove, with 2 passed as its second
			// argument.
			WinMouseMove(e, 2);
		}


/// <summary>
/// Draws the axis labels for panFR onto panFRtxt. The labels lie outside panFR, so positions are
/// offset by panFR.Location. Nothing is drawn while PmaxFR is 0.
/// </summary>
private void panFRtxt_Paint(Object sender, PaintEventArgs e)
{
	if(PmaxFR == 0)
		return;

	// Any drawing exception is ignored, and panFR is still refreshed afterwards.
	try
	{
	Graphics gr = e.Graphics;
	StringFormat formatX = new StringFormat();
    using (Font f1 = new Font("Arial", _nFRsize))
    {
    float size = f1.GetHeight(gr);
	// Right-aligned Y labels end a quarter of a font height to the left of panFR.
	float locX = panFR.Location.X - size/4;
	float locY;
	Int32 i;
	formatX.Alignment = StringAlignment.Far;

		if(PmaxFR > 0)
		{
			// Five labels at quarter-height steps count down by 10 from the top: PmaxFR = 100
			// gives 100, 90, 80, 70 and 60.
			float n = PmaxFR;
			for(i = 0; i < 5; i++)
			{
				locY = panFR.Location.Y + i * panFR.Height/4; //distance from top border of panel1
				gr.DrawString(n.ToString(), f1, Brushes.Black, locX, locY - size / 2, formatX);
				n -= 10;
			}
		}
	    formatX.Alignment = StringAlignment.Center;
	    locY = panFR.Location.Y + panFR.Height;
        // The X axis spans three decades, so CoefX is the width divided by 3. A frequency ten
        // times Fmin lands at log10(10) * width/3, which is one third of the way across.
        CoefX = (float)(panFR.Width / Math.Log10(1000));

		for(i = 0; i < 10; i++)
		{
			locX = panFR.Location.X + (float)(CoefX * Math.Log10(nMF[i] / Fmin));
			gr.DrawString(strMF[i], f1, Brushes.Black, locX, locY, formatX);
		}
    }
	}
	catch(Exception)
	{
	}
	panFR.Refresh();
}

        /// <summary>
        /// Stores panel size and CoefX in the shared fields used by the drawing helpers. When
        /// bClipboardFR is set, it records the grid, the curve, a border and the labels into an
        /// EMF+ dual metafile, puts it on the clipboard, and clears the flag so later paints draw
        /// only to the screen.
        /// </summary>
        private void panFR_Paint(Object sender, PaintEventArgs e)
		{
			Xw = panFR.Width;
			Yh = panFR.Height;

            CoefX = (float)(Xw / Math.Log10(1000));
            // Get the graphics object
			Graphics gr = e.Graphics;
			if(bClipboardFR == true)
			{	
				// The metafile is created against the paint device context. The context is
				// released before Graphics.FromImage draws into it.
				IntPtr ip = e.Graphics.GetHdc();
				try
				{
					mf = new Metafile(ip, EmfType.EmfPlusDual);
				}
				catch(Exception e1)
				{
					MessageBox.Show(e1.Message);
					return;
				}
				e.Graphics.ReleaseHdc(ip);

				Graphics gr1 = Graphics.FromImage(mf);

                DrawGridFR(gr1);

                DrawFRmf(gr1);
				Pen pen = new Pen(Color.Black);
				pen.Width = 0.5F;
				gr1.DrawRectangle(pen, 0, 0, panFR.Width, panFR.Height);
                pen.Dispose();

                StringFormat formatX = new StringFormat();
                Font font = new Font("Arial", 8);
                float fontSize = font.GetHeight(gr1);
                // Coordinates in the metafile are relative to panFR itself, not offset by its
                // Location as in panFRtxt_Paint.
                float locX = -fontSize / 4;
                float locY;

                formatX.Alignment = StringAlignment.Far;

                bool bAnyPlane = false;

                // The Y labels are drawn only if at least one of the six markers is active and
                // PmaxFR is positive.
                for (int i = 0; i < 6; i++)
                {
                    if (_bFR[i])
                    {
                        bAnyPlane = true;
                    }

                }
                // Just draw Ymax on reflection plane FR
                if (bAnyPlane && PmaxFR > 0)
                {
                    float pMax = PmaxFR;
                    for (int i = 0; i < 5; i++)
                    {
                        locY = i * panFR.Height / 4f;
                        gr1.DrawString(pMax.ToString(), font, Brushes.Black, locX, locY - fontSize / 2, formatX);
                        pMax -= 10;
                    }
                }
                formatX.Alignment = StringAlignment.Center;
                // The frequency labels sit 2 units below the bottom edge of the recorded chart.
                locY = panFR.Height + 2;
                CoefX = (float)(panFR.Width / Math.Log10(1000));

                for (int i = 0; i < 10; i++)
                {
                    locX = (float)(CoefX * Math.Log10(nMF[i] / Fmin));
                    gr1.DrawString(strMF[i], font, Brushes.Black, locX, locY, formatX);
                }

                font.Dispose();
                gr1.Dispose();

                ClipboardMetafileHelper.PutEnhMetafileOnClipboard(this.Handle, mf);
				bClipboardFR = false;
				mf.Dispose();
                mf = null;
			}

			// The on-screen grid and curve are drawn on every paint, and any drawing exception is
			// ignored.
			try
			{
				DrawGridFR(gr);
				DrawFR(gr);
			}
			catch(Exception)
			{
			}
		}

        /// <summary>
        /// Enter commits the value through the same path as losing focus. Marking the key handled
        /// stops the text box from processing it.
        /// </summary>
        private void tbDist_KeyPress(Object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r') 
			{
				tbDist_Leave(sender, new System.EventArgs());
				e.Handled = true;
			}
		}

        /// <summary>
        /// The Tag holds {plane index, field}. In rbCoords mode the field indexes PlaneCoords
        /// directly: 0 and 1 are the start and end X, 2 and 3 the start and end Y. Otherwise fields
        /// 0 and 1 are the start and end distances from SLockX,SLockY, and fields 2 and 3 their
        /// angles, divided by _data.RadDeg before Cos and Sin.
        /// </summary>
        private void tbDist_Leave(Object sender, System.EventArgs e)
		{
			TextBox tb = (TextBox)sender;
			nInd2 = (Int32[])tb.Tag;
			Int32 n0 = nInd2[0], n2 = nInd2[1];
			strBuf = tb.Text;
			if (strBuf.Contains(_ngs))
				strBuf = strBuf.Replace(_ngs, chBad);
			float Dist;
			try
			{
				Dist = float.Parse(strBuf);
			}
			catch (Exception) {
				MessageBox.Show("Error! Please reenter value for distance.");
				tb.Focus();
				tb.SelectAll();
				return;
			}	
			if (rbCoords.Checked == true)
			{
				if (_nUnits == 2) Dist *= M2Ft; // convert distance value to meters for internal use
				// A value equal to the stored one returns early. Enter followed by a real focus
				// loss commits twice, and this stops the second recalculation.
				if (PlaneCoords[n0, n2] == Dist) return; // nothing to change - no recalculation
				PlaneCoords[n0, n2] = Dist;
			}
			else
			{
				// In polar mode only the distance fields are scaled. Angles are never scaled.
				if (n2 < 2 && _nUnits == 2) Dist *= M2Ft; // convert distance value to meters for internal use
				if (PlaneCoords[n0, 0] == 0 && PlaneCoords[n0, 2] == 0 && PlaneCoords[n0, 1] == 0 && 
							PlaneCoords[n0, 3] == 0 &&Dist == 0) return; // nothing to change - no recalculation
				float dRad;
				if(n2 == 0)
				{
					// An angle edit needs the matching distance, and a distance edit needs the
					// matching angle. Each is read from the other text box in tbPlArr. A parse
					// failure returns before PlaneCoords is written, so the plane stays unchanged.
					if(!TryParsePlText(tbPlArr[n0, 2].Text, out dRad)) return;
					// With SLockX = SLockY = 0, Dist = 5 and an angle of 0, the start point
					// becomes (5, 0).
					PlaneCoords[n0, 0] = SLockX + (float)(Dist * Math.Cos(dRad/_data.RadDeg));
					PlaneCoords[n0, 2] = SLockY + (float)(Dist * Math.Sin(dRad/_data.RadDeg));
				}
				else if(n2 == 1)
				{
					if(!TryParsePlText(tbPlArr[n0, 3].Text, out dRad)) return;
					PlaneCoords[n0, 1] = SLockX + (float)(Dist * Math.Cos(dRad/_data.RadDeg));
					PlaneCoords[n0, 3] = SLockY + (float)(Dist * Math.Sin(dRad/_data.RadDeg));
				}
				else if(n2 == 2)
				{
					dRad = Dist;
					if(!TryParsePlText(tbPlArr[n0, 0].Text, out Dist)) return;
					if(_nUnits == 2) Dist *= M2Ft;
					PlaneCoords[n0, 0] = SLockX + (float)(Dist * Math.Cos(dRad/_data.RadDeg));
					PlaneCoords[n0, 2] = SLockY + (float)(Dist * Math.Sin(dRad/_data.RadDeg));
				}
				else if(n2 == 3)
				{
					dRad = Dist;
					if(!TryParsePlText(tbPlArr[n0, 1].Text, out Dist)) return;
					if(_nUnits == 2) Dist *= M2Ft;
					PlaneCoords[n0, 1] = SLockX + (float)(Dist * Math.Cos(dRad/_data.RadDeg));
					PlaneCoords[n0, 3] = SLockY + (float)(Dist * Math.Sin(dRad/_data.RadDeg));
				}
			}

			// After an edit, each marker on this plane keeps its distance from the start but is
			// turned to the new direction dang. A marker that lies beyond the new length is
			// switched off: with rd = 4, a marker at distance 5 gets _bFR false.
			CntrPlX[n0] = (PlaneCoords[n0, 0] - PlaneCoords[n0, 1])/2 + PlaneCoords[n0, 1];
			CntrPlY[n0] = (PlaneCoords[n0, 2] - PlaneCoords[n0, 3])/2 + PlaneCoords[n0, 3];

			float xl = PlaneCoords[n0, 0] - PlaneCoords[n0, 1];
			float yl = PlaneCoords[n0, 2] - PlaneCoords[n0, 3];
			float rd = (float)Math.Sqrt(xl * xl + yl * yl);
			double dang = Math.Atan2(PlaneCoords[n0, 3] - PlaneCoords[n0, 2], PlaneCoords[n0, 1] - PlaneCoords[n0, 0]);
			
			for(Int32 nn = 0; nn < 6; nn++)
			{
				if(!_bFR[nn] || nNumPlane[nn] != n0)
					continue;

				float rdFR = (float)Math.Sqrt(_mXw[nn] * _mXw[nn] + _mYw[nn] * _mYw[nn]);
				if(rdFR < rd)
				{
					_mXw[nn] = (float)(rdFR * Math.Cos(dang));
					_mYw[nn] = (float)(rdFR * Math.Sin(dang));
				}
				else
					_bFR[nn] = false;
			}

			CheckForPanFRTextRefresh();
		}

		/// <summary>
		/// Applies the same _ngs to chBad replacement as the text handlers. It uses TryParse, shows
		/// a message on failure and returns false.
		/// </summary>
		private bool TryParsePlText(string s, out float val)
		{
			if (s.Contains(_ngs))
				s = s.Replace(_ngs, chBad);
			if (float.TryParse(s, out val))
				return true;
			MessageBox.Show("Error! Please reenter value.");
			return false;
		}

		/// <summary>
		/// The shared tail of every distance edit: it re-checks panel text, marks the data changed,
		/// restarts the calculation and repaints the axis labels.
		/// </summary>
		private void CheckForPanFRTextRefresh()
		{
			PanelTextCheck();
			DataChanged();
			AcousticRestart();
			panFRtxt.Refresh();
		}

        /// <summary>
        /// Parses the top horizontal distance and skips unchanged values. When boxes exist it
        /// rederives the bottom distance as top plus the last box's X offset, with the offset
        /// scaled by M2Ft unless UnitsFeet, the same rule panelRoom_MouseUp uses.
        /// </summary>
        private void tbHorDist_Leave(Object sender, System.EventArgs e)
		{
			strBuf = tbHorDist.Text;
			if (strBuf.Contains(_ngs))
				strBuf = strBuf.Replace(_ngs, chBad);
			float ftm;
			try 
			{
				ftm = float.Parse(strBuf);
			}
			catch (Exception) 
			{
				MessageBox.Show("Wrong value for horizontal distance");
				tbHorDist.Focus();
				tbHorDist.SelectAll();
				return;
			}	
			if(_nUnits == 2) ftm *= M2Ft; // convert distance value to meters for internal use
			if(_horDist == ftm) return; // nothing to change - no recalculation
			_horDist = ftm;
            if (_nBoxNum > 0)
            {
                if (UnitsFeet)
                {
                    _horDistBot = _horDist + _boxBottomX[_nBoxNum - 1];
                    tbHorDistBot.Text = (Int32)_horDistBot == _horDistBot ? _horDistBot.ToString() : _horDistBot.ToString(Form01);
                }
                else
                {
                    _horDistBot = _horDist + _boxBottomX[_nBoxNum - 1] * M2Ft;
                    float ftmTmp = _horDistBot / M2Ft;
                    tbHorDistBot.Text = (Int32)ftmTmp == ftmTmp ? ftmTmp.ToString() : ftmTmp.ToString(Form01);

                }
            }
            CheckForPanFRTextRefresh();
		}

        private void tbHorDist_KeyPress(Object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r') 
			{
				tbHorDist_Leave(sender, new System.EventArgs());
				e.Handled = true;
			}
		}

        /// <summary>
        /// The vertical counterpart of tbHorDist_Leave, using _boxBottomY.
        /// </summary>
        private void tbVerDist_Leave(Object sender, System.EventArgs e)
		{
			strBuf = tbVerDist.Text;
			if (strBuf.Contains(_ngs))
				strBuf = strBuf.Replace(_ngs, chBad);
			float ftm;
			try 
			{
				ftm = float.Parse(strBuf);
			}
			catch (Exception) 
			{
				MessageBox.Show("Wrong value for vertical distance");
				tbVerDist.Focus();
				tbVerDist.SelectAll();
				return;
			}	
			if(_nUnits == 2) ftm *= M2Ft; // convert distance value to meters for internal use
			if(_verDist == ftm) return; // nothing to change - no recalculation
			_verDist = ftm;
            if (_nBoxNum > 0)
            {
                if (UnitsFeet)
                {
                    _verDistBot = _verDist + _boxBottomY[_nBoxNum - 1];
                    tbVerDistBot.Text = (Int32)_verDistBot == _verDistBot ? _verDistBot.ToString() : _verDistBot.ToString(Form01);
                }
                else
                {
                    _verDistBot = _verDist + _boxBottomY[_nBoxNum - 1] * M2Ft;
                    float ftmTmp = _verDistBot / M2Ft;
                    tbVerDistBot.Text = (Int32)ftmTmp == ftmTmp ? ftmTmp.ToString() : ftmTmp.ToString(Form01);
                }
            }
            CheckForPanFRTextRefresh();
		}

        private void tbVerDist_KeyPress(Object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r') 
			{
				tbVerDist_Leave(sender, new System.EventArgs());
				e.Handled = true;
			}
		}

        /// <summary>
        /// The inverse of tbHorDist_Leave: the top distance becomes bottom minus the box offset.
        /// For example, with UnitsFeet, bottom 12 and offset 2 give a top distance of 10.
        /// </summary>
        private void tbHorDistBot_Leave(Object sender, System.EventArgs e)
		{
			strBuf = tbHorDistBot.Text;
			if (strBuf.Contains(_ngs))
				strBuf = strBuf.Replace(_ngs, chBad);
			float ftm;
			try 
			{
				ftm = float.Parse(strBuf);
			}
			catch (Exception) 
			{
				MessageBox.Show("Wrong value for horizontal distance");
				tbHorDistBot.Focus();
				tbHorDistBot.SelectAll();
				return;
			}	
			if(_nUnits == 2) ftm *= M2Ft; // convert distance value to meters for internal use
			if(_horDistBot == ftm) return; // nothing to change - no recalculation
			_horDistBot = ftm;
			if (_nBoxNum > 0)
			{
				if(UnitsFeet)
				{
					_horDist = _horDistBot - _boxBottomX[_nBoxNum - 1];
					tbHorDist.Text = (Int32)_horDist == _horDist ? _horDist.ToString() : _horDist.ToString(Form01);
				}
				else
				{
					_horDist = _horDistBot - _boxBottomX[_nBoxNum-1] * M2Ft;
					float ftmTmp = _horDist / M2Ft;
					tbHorDist.Text = (Int32)ftmTmp == ftmTmp ? ftmTmp.ToString() : ftmTmp.ToString(Form01);
				}
			}
            CheckForPanFRTextRefresh();
        }

        private void tbHorDistBot_KeyPress(Object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r') 
			{
				tbHorDistBot_Leave(sender, new System.EventArgs());
				e.Handled = true;
			}
		}

        /// <summary>
        /// The vertical counterpart of tbHorDistBot_Leave.
        /// </summary>
        private void tbVerDistBot_Leave(Object sender, System.EventArgs e)
		{
			strBuf = tbVerDistBot.Text;
			if (strBuf.Contains(_ngs))
				strBuf = strBuf.Replace(_ngs, chBad);
			float ftm;
			try 
			{
				ftm = float.Parse(strBuf);
			}
			catch (Exception) 
			{
				MessageBox.Show("Wrong value for vertical distance");
				tbVerDistBot.Focus();
				tbVerDistBot.SelectAll();
				return;
			}	
			if(_nUnits == 2) ftm *= M2Ft; // convert distance value to meters for internal use
			if(_verDistBot == ftm) return; // nothing to change - no recalculation
			_verDistBot = ftm;
			if (_nBoxNum > 0)
			{
				if(UnitsFeet)
				{
					_verDist = _verDistBot - _boxBottomY[_nBoxNum - 1];
					tbVerDist.Text = (Int32)_verDist == _verDist ? _verDist.ToString() : _verDist.ToString(Form01);
				}
				else
				{
					_verDist = _verDistBot - _boxBottomY[_nBoxNum-1] * M2Ft;
					float ftmTmp = _verDist / M2Ft;
					tbVerDist.Text = (Int32)ftmTmp == ftmTmp ? ftmTmp.ToString() : ftmTmp.ToString(Form01);
				}
			}
            CheckForPanFRTextRefresh();
        }

        private void tbVerDistBot_KeyPress(Object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r') 
			{
				tbVerDistBot_Leave(sender, new System.EventArgs());
				e.Handled = true;
			}
		}

/// <summary>
/// A press while any plane handle is hovered only records state and returns. Otherwise it hit-tests
/// the drawn planes within a tolerance w of _rw/100, so _rw = 20 gives 0.2. A hit opens the marker
/// menu or starts a marker drag. A miss opens the planes menu or sets the seat position.
/// </summary>
private void GLwin_MouseDown(Object sender, MouseEventArgs e)
{
	Int32 n, nCountPl = 0;
	
	XYCoords(e.X, e.Y, out mX0, out mY0);

	for(n = 0; n < 4; n++)
	{
		// A hovered centre handle saves the plane's endpoints in PlX1..PlY2 before returning.
		if(bCntrPl[n])
		{
			PlX1 = PlaneCoords[n, 0];
			PlY1 = PlaneCoords[n, 2];
			PlX2 = PlaneCoords[n, 1];
			PlY2 = PlaneCoords[n, 3];
			return;
		}
		else if(bFrPl[n] || bRrPl[n])
			return;
	}

	// A running bgWorker is asked to cancel before the hit test.
	if(bgWorker.IsBusy)
		bgWorker.CancelAsync();

	float w = _rw / 100;

    if (_nUnits == 2) w *= M2Ft;
	
	nNmove = -1;
	for(n = 0; n < 4; n++)
	{
		if(bDrawPL[n]) nCountPl++;
	}

	for(n = 0; n < 4; n++)
	{
		if(!bDrawPL[n]) continue;

		float xt, yt;
		if(UnitsFeet)
		{
			xt = mX0;
			yt = mY0;
		}
		else
		{
			xt = mX0 * M2Ft;
			yt = mY0 * M2Ft;
		}
		if(PntToSegmentDistance(xt, yt, PlaneCoords[n, 0], PlaneCoords[n, 2], PlaneCoords[n, 1], PlaneCoords[n, 3]) < w)
		{
			// The click is projected onto the plane. A vertical plane uses its own X. A signed
			// slope above 1 keeps Y and solves X with GetXcoord. Every other slope, including
			// steep negative ones, keeps X and uses GetYcoord.
			mXw0 = xt;
			if(PlaneCoords[n, 0] == PlaneCoords[n, 1])
			{
				mXw0 = PlaneCoords[n, 0];
				mYw0 = yt;
			}
			else if((PlaneCoords[n, 2] - PlaneCoords[n, 3])/(PlaneCoords[n, 0] - PlaneCoords[n, 1]) > 1)
			{
				mYw0 = yt;
				mXw0 = GetXcoord(n, yt);
			}
			else
				mYw0 = GetYcoord(n, xt);

			// A marker's absolute position is the plane start plus its offset. Item 0 is disabled
			// when all six markers exist, item 5 when only one plane is drawn, and item 4 when all
			// four are drawn. Item 1 is enabled only when a marker lies within w of the click.
			if(e.Button == MouseButtons.Right)
			{
				Boolean bPlFR = false;
				nNrem = -1;
				for(Int32 nn = 0; nn < 6; nn++)
				{
					if(_bFR[nn])
					{
						float xl = _mXw[nn] + PlaneCoords[nNumPlane[nn], 0] - mXw0;
						float yl = _mYw[nn] + PlaneCoords[nNumPlane[nn], 2] - mYw0;
						if((float)Math.Sqrt(xl * xl + yl * yl) < w)
						{
							bPlFR = true;
							nNrem = nn;
							break;
						}
					}
				}
				nSelPlane = n;
				Int32 nCount = 0;
				for(Int32 nn = 0; nn < 6; nn++) if(_bFR[nn]) nCount++;
				contMenuFR1.Items[0].Enabled = nCount == 6 ? false : true;
				contMenuFR1.Items[5].Enabled = nCountPl == 1 ? false : true;
				contMenuFR1.Items[4].Enabled = nCountPl == 4 ? false : true;
				contMenuFR1.Items[1].Enabled = bPlFR;
				contMenuFR1.Show(panelRoom, e.Location);
			}
			else if(e.Button == MouseButtons.Left)
			{
				// Grabbing a marker sets nNmove and the marker's plane. PlaneAng is the plane
				// angle plus π/2, or π for a vertical plane.
				for(Int32 nn = 0; nn < 6; nn++)
				{
					if(_bFR[nn])
					{
						float xl = _mXw[nn] + PlaneCoords[nNumPlane[nn], 0] - mXw0;
						float yl = _mYw[nn] + PlaneCoords[nNumPlane[nn], 2] - mYw0;
						if((float)Math.Sqrt(xl * xl + yl * yl) < w)
						{
							nNmove = nn;
							nSelPlane = nNumPlane[nn];
							if(PlaneCoords[nSelPlane, 1] == PlaneCoords[nSelPlane, 0])
								PlaneAng = Math.PI;
							else
								PlaneAng = Math.Atan((PlaneCoords[nSelPlane, 3] - PlaneCoords[nSelPlane, 2])/(PlaneCoords[nSelPlane, 1] - PlaneCoords[nSelPlane, 0])) + Math.PI/2;
							return;
						}
					}
				}
			}
			return;
		}
	}

	if(e.Button == MouseButtons.Right)
	{
		// On empty space, a right click shows no menu once all four planes are drawn. The menu's
		// last item is disabled while there are no boxes.
		if(nCountPl == 4)
			return;
		Int32 k = contMenuPlanes.Items.Count - 1;
		contMenuPlanes.Items[k].Enabled = _nBoxNum == 0 ? false : true;
		contMenuPlanes.Show(panelRoom, e.Location);
	}
	else if(e.Button == MouseButtons.Left)
	{
		// The seat offsets are measured from _horDist/_verDist, with X negated, and fv[0] stays 0.
		// The fmax returned by GetCompFR1 is shown in lblPos as "x<Sep> y: fmax dB", or 0 if no
		// handler is attached.
		float[] fv = new float[3];
		if(UnitsFeet)
		{
			fv[1] = -(mX0 - _horDist)/M2Ft;
			fv[2] = (mY0 - _verDist)/M2Ft;
		}
		else
		{
			fv[1] = -mX0 + _horDist/M2Ft;
			fv[2] = mY0 - _verDist/M2Ft;
		}
		SetSeatPosition?.Invoke(fv);

		float fq;
		float fmax = 0;
		GetCompFR1?.Invoke(1, iFr0, iFrSub, iFrTop, out fmax, out _, out fq);

		lblPos.Text = mX0.ToString(Form01) + Sep.ToString() + 
			" " + mY0.ToString(Form01) + ": " + fmax.ToString(Form01) + " dB";

		bShowP = true;
	}
}

        /// <summary>
        /// Hides the list box and its menu and returns focus to the scroll bar. SmallDecrement
        /// raises the combo index and SmallIncrement lowers it, clamped to the item range. Every
        /// scroll type still calls DataChanged.
        /// </summary>
        private void vsbFreq1_Scroll(System.Object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			if(lbBoxA.Visible)
			{
				lbBoxA.Enabled = false;
				lbBoxA.Visible = false;
				if(cntMenuA.Visible)
				{
					cntMenuA.Enabled = false;
					cntMenuA.Visible = false;
				}

				((VScrollBar)sender).Focus();
			}

			_bRedraw = false;
			if (e.Type == ScrollEventType.SmallDecrement)
			{
				if (cbFreq1.SelectedIndex < cbFreq1.Items.Count -1)
					cbFreq1.SelectedIndex++;
			}
			else if (e.Type == ScrollEventType.SmallIncrement)
			{
				if (cbFreq1.SelectedIndex>0)
					cbFreq1.SelectedIndex--;
			}
			DataChanged();
		}

        /// <summary>
        /// The same stepping as vsbFreq1_Scroll, applied to cbFreq2.
        /// </summary>
        private void vsbFreq2_Scroll(System.Object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			if(lbBoxA.Visible)
			{
				lbBoxA.Enabled = false;
				lbBoxA.Visible = false;
				if(cntMenuA.Visible)
				{
					cntMenuA.Enabled = false;
					cntMenuA.Visible = false;
				}

				((VScrollBar)sender).Focus();
			}

			_bRedraw = false;
			if (e.Type == ScrollEventType.SmallDecrement)
			{
				if (cbFreq2.SelectedIndex < cbFreq2.Items.Count -1)
					cbFreq2.SelectedIndex++;
			}
			else if (e.Type == ScrollEventType.SmallIncrement)
			{
				if (cbFreq2.SelectedIndex>0)
					cbFreq2.SelectedIndex--;
			}
			DataChanged();
		}

        /// <summary>
        /// The same stepping as vsbFreq1_Scroll, applied to cbFreq3.
        /// </summary>
        private void vsbFreq3_Scroll(System.Object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			if(lbBoxA.Visible)
			{
				lbBoxA.Enabled = false;
				lbBoxA.Visible = false;
				if(cntMenuA.Visible)
				{
					cntMenuA.Enabled = false;
					cntMenuA.Visible = false;
				}

				((VScrollBar)sender).Focus();
			}

			_bRedraw = false;
			if (e.Type == ScrollEventType.SmallDecrement)
			{
				if (cbFreq3.SelectedIndex < cbFreq3.Items.Count -1)
					cbFreq3.SelectedIndex++;
			}
			else if (e.Type == ScrollEventType.SmallIncrement)
			{
				if (cbFreq3.SelectedIndex>0)
					cbFreq3.SelectedIndex--;
			}
			DataChanged();
		}

        /// <summary>
        /// The same stepping as vsbFreq1_Scroll, applied to cbFreq4.
        /// </summary>
        private void vsbFreq4_Scroll(System.Object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			if(lbBoxA.Visible)
			{
				lbBoxA.Enabled = false;
				lbBoxA.Visible = false;
				if(cntMenuA.Visible)
				{
					cntMenuA.Enabled = false;
					cntMenuA.Visible = false;
				}

				((VScrollBar)sender).Focus();
			}

			_bRedraw = false;
			if (e.Type == ScrollEventType.SmallDecrement)
			{
				if (cbFreq4.SelectedIndex < cbFreq4.Items.Count -1)
					cbFreq4.SelectedIndex++;
			}
			else if (e.Type == ScrollEventType.SmallIncrement)
			{
				if (cbFreq4.SelectedIndex>0)
					cbFreq4.SelectedIndex--;
			}
			DataChanged();
		}

        /// <summary>
        /// Unlike the other scroll handlers, this one calls DataChanged before the index moves.
        /// </summary>
        private void vsbFreqSub_Scroll(System.Object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			if(lbBoxA.Visible)
			{
				lbBoxA.Enabled = false;
				lbBoxA.Visible = false;
				if(cntMenuA.Visible)
				{
					cntMenuA.Enabled = false;
					cntMenuA.Visible = false;
				}

				((VScrollBar)sender).Focus();
			}
			DataChanged();
			_bRedraw = false;
			if (e.Type == ScrollEventType.SmallDecrement)
			{
				// When LAC_LastOpensBy equals StrLAC, index 3 is skipped in both directions (2 to
				// 4 and 4 to 2) and the upper limit is 13. Otherwise the limit comes from
				// cbFreqTop's item count.
				if (LAC_LastOpensBy == StrLAC)
				{
					if (cbFreqSub.SelectedIndex == 2)
						cbFreqSub.SelectedIndex += 2;
					else if (cbFreqSub.SelectedIndex < 13)
						cbFreqSub.SelectedIndex++;
				}
				else
				{
					if (cbFreqSub.SelectedIndex < cbFreqTop.Items.Count - 1)
						cbFreqSub.SelectedIndex++;
				}
			}
			else if (e.Type == ScrollEventType.SmallIncrement)
			{
				if (LAC_LastOpensBy == StrLAC)
				{
					if (cbFreqSub.SelectedIndex == 4)
						cbFreqSub.SelectedIndex -= 2;
					else if (cbFreqSub.SelectedIndex > 0)
						cbFreqSub.SelectedIndex--;
				}
				else
				{
					if (cbFreqSub.SelectedIndex > 0)
						cbFreqSub.SelectedIndex--;
				}
			}
			// While cbLink is checked, the top combo follows the sub index whenever that index
			// exists in its list. Both selected items are then stored in _topMode and _subMode.
			if (cbLink.Checked)
			{
				if (cbFreqSub.SelectedIndex < cbFreqTop.Items.Count)
				{
					cbFreqTop.SelectedIndex = cbFreqSub.SelectedIndex;
				}
				_topMode = (String)cbFreqTop.SelectedItem;
				_subMode = (String)cbFreqSub.SelectedItem;
			}
		}
    }
}
