/*
 * Handles mouse release and leave over the GL view, and the per-box editors for attenuation,
 * delay, polarity and front/rear orientation, each with a text box and a scroll bar. The radio
 * buttons rbAtt, rbDel, rbPolar and rbFR pick which field of _bdat both editors change. After a
 * change the editors copy it to related boxes (same BoxTypes, top boxes, MirrorSub, colGroups),
 * update the enabled state of the SA controls and call CheckEnableAngle, DataChanged and
 * AcousticRestart. They then raise the matching reset event. _nBoxNum bounds every per-box array,
 * and controls at or above it are treated as unused. The mouse-up handler recomputes plane centres
 * and picks between a full and a partial colour-map recalculation depending on which check reports
 * a change.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Windows.Forms;
namespace BRATEMEX
{
	public partial class LAC : Form, IDisposable
	{
		/// <summary>
		/// Ends any drag in the GL view and clears the per-plane front, rear and centre flags. In
		/// colour-map mode it then copies the dragged box position into the distance fields. It
		/// invalidates cached iso/SPL results and restarts the calculation that matches what
		/// changed.
		/// </summary>
		private void GLwin_MouseUp(object sender, MouseEventArgs e)
		{
			// Setting nNmove to -1 and clearing bShowP resets the drag state, whatever the release
			// outcome.
			this.nNmove = -1;
			this.bShowP = false;
			for (int i = 0; i < 4; i++)
			{
				this.bFrPl[i] = false;
				this.bRrPl[i] = false;
				this.bCntrPl[i] = false;
				// Each plane centre is the midpoint of its two coordinate pairs. For example,
				// PlaneCoords[i,0]=10 and PlaneCoords[i,1]=2 give (10-2)/2+2 = 6. The same holds
				// when the first value is the smaller one.
				this.CntrPlX[i] = (this.PlaneCoords[i, 0] - this.PlaneCoords[i, 1]) / 2f + this.PlaneCoords[i, 1];
				this.CntrPlY[i] = (this.PlaneCoords[i, 2] - this.PlaneCoords[i, 3]) / 2f + this.PlaneCoords[i, 3];
			}
			// Outside colour-map mode the release only resets flags; none of the recalculation
			// below runs.
			if (!this.rbColMap.Checked)
			{
				return;
			}
			// Needs at least one box, because the bottom distance adds the bottom offset of the
			// last box (_boxBottomX/_boxBottomY at index _nBoxNum-1) to the top distance.
			if (this._nBoxNum > 0)
			{
				if (this.UnitsFeet)
				{
					this._horDist = this._mXb;
					this._verDist = this._mYb;
					// Whole values are shown without a format string, so 12 prints as "12";
					// fractional values use Form01.
					this.tbHorDist.Text = ((this._horDist == (float)((int)this._horDist)) ? this._horDist.ToString() : this._horDist.ToString(this.Form01));
					this.tbVerDist.Text = ((this._verDist == (float)((int)this._verDist)) ? this._verDist.ToString() : this._verDist.ToString(this.Form01));
					this._horDistBot = this._horDist + this._boxBottomX[this._nBoxNum - 1];
					this._verDistBot = this._verDist + this._boxBottomY[this._nBoxNum - 1];
					this.tbHorDistBot.Text = ((this._horDistBot == (float)((int)this._horDistBot)) ? this._horDistBot.ToString() : this._horDistBot.ToString(this.Form01));
					this.tbVerDistBot.Text = ((this._verDistBot == (float)((int)this._verDistBot)) ? this._verDistBot.ToString() : this._verDistBot.ToString(this.Form01));
				}
				else
				{
					// In this branch the stored distances are _mXb and _mYb multiplied by M2Ft,
					// and the text boxes show them divided back by M2Ft. So with _mXb = 3,
					// tbHorDist shows 3 while _horDist holds 3*M2Ft.
					this._horDist = this._mXb * this.M2Ft;
					this._verDist = this._mYb * this.M2Ft;
					float dispVal = this._horDist / this.M2Ft;
					this.tbHorDist.Text = ((dispVal == (float)((int)dispVal)) ? dispVal.ToString() : dispVal.ToString(this.Form01));
					dispVal = this._verDist / this.M2Ft;
					this.tbVerDist.Text = ((dispVal == (float)((int)dispVal)) ? dispVal.ToString() : dispVal.ToString(this.Form01));
					// The last box's bottom offset is scaled by the same M2Ft factor, so top and
					// bottom distances stay in one unit before display.
					this._horDistBot = this._horDist + this._boxBottomX[this._nBoxNum - 1] * this.M2Ft;
					this._verDistBot = this._verDist + this._boxBottomY[this._nBoxNum - 1] * this.M2Ft;
					dispVal = this._horDistBot / this.M2Ft;
					this.tbHorDistBot.Text = ((dispVal == (float)((int)dispVal)) ? dispVal.ToString() : dispVal.ToString(this.Form01));
					dispVal = this._verDistBot / this.M2Ft;
					this.tbVerDistBot.Text = ((dispVal == (float)((int)dispVal)) ? dispVal.ToString() : dispVal.ToString(this.Form01));
				}
			}
			// When CheckSpCoords reports a change, all four iso/SPL cache flags and the three
			// bCalcIsoGL flags are cleared before DLLInit(true). This means ColMapCalc(true)
			// cannot reuse stale results.
			if (this.CheckSpCoords())
			{
				for (int i = 0; i < 4; i++)
				{
					this.bIsoDataGood[i] = false;
					this.bSPLDataGood[i] = false;
				}
				for (int i = 0; i < 3; i++)
				{
					this.bCalcIsoGL[i] = false;
				}
				this.PanelTextCheck();
				this.restartWorker = true;
				this.DLLInit(true);
				this.ColMapCalc(true);
				return;
			}
			// When CheckPlaneCoords reports a change, the caches are invalidated the same way, but
			// DLLInit is not called. PanelTextCheck decides between ColMapCalc(true) and nCalcNum
			// = 2 with ColMapCalc(false).
			if (this.CheckPlaneCoords())
			{
				for (int i = 0; i < 4; i++)
				{
					this.bIsoDataGood[i] = false;
					this.bSPLDataGood[i] = false;
				}
				for (int i = 0; i < 3; i++)
				{
					this.bCalcIsoGL[i] = false;
				}
				this.restartWorker = true;
				if (this.PanelTextCheck())
				{
					this.ColMapCalc(true);
					return;
				}
				this.nCalcNum = 2;
				this.ColMapCalc(false);
				return;
			}
			else
			{
				// Neither check reported a change. A drag of the box bottoms (bBoxesBot) or of a
				// ray (_nRayNum >= 0) still needs DLLInit and a full colour-map pass.
				if (this.bBoxesBot || this._nRayNum >= 0)
				{
					this.restartWorker = true;
					this.DLLInit(true);
					for (int i = 0; i < 4; i++)
					{
						this.bIsoDataGood[i] = false;
						this.bSPLDataGood[i] = false;
					}
					for (int i = 0; i < 3; i++)
					{
						this.bCalcIsoGL[i] = false;
					}
					this.ColMapCalc(true);
				}
				// When _nSelFr is not -1, its point (_mXw, _mYw) is kept inside the plane it sits
				// on. planeW and planeH are signed extents, so a plane can run in either
				// direction.
				if (this._nSelFr != -1)
				{
					float planeW = this.PlaneCoords[this.nNumPlane[this._nSelFr], 1] - this.PlaneCoords[this.nNumPlane[this._nSelFr], 0];
					float planeH = this.PlaneCoords[this.nNumPlane[this._nSelFr], 3] - this.PlaneCoords[this.nNumPlane[this._nSelFr], 2];
					// A negative product means the point lies on the opposite side of the plane's
					// origin from its extent. Both coordinates then move to 10% of the extent; for
					// example, planeW = 20 and _mXw = -3 give -60 < 0, so _mXw becomes 2.
					if (this._mXw[this._nSelFr] * planeW < 0f || this._mYw[this._nSelFr] * planeH < 0f)
					{
						this._mXw[this._nSelFr] = 0.1f * planeW;
						this._mYw[this._nSelFr] = 0.1f * planeH;
						this.StartFRcalc();
						return;
					}
					// A point past the far edge moves to 90% of the extent, with the height tested
					// for either sign. For example, planeH = -10 and _mYw = -12 satisfy -12 < -10
					// with planeH < 0, so _mYw becomes -9. Both coordinates are reset together,
					// and StartFRcalc runs only when a reset happened.
					if (this._mXw[this._nSelFr] > planeW || (this._mYw[this._nSelFr] > planeH && planeH > 0f) || (this._mYw[this._nSelFr] < planeH && planeH < 0f))
					{
						this._mXw[this._nSelFr] = 0.9f * planeW;
						this._mYw[this._nSelFr] = 0.9f * planeH;
						this.StartFRcalc();
					}
				}
			}
		}

		/// <summary>
		/// All GL-view mouse movement is passed to WinMouseMove with 1 as its second argument.
		/// </summary>
		private void GLwin_MouseMove(object sender, MouseEventArgs e)
		{
			this.WinMouseMove(e, 1);
		}

		/// <summary>
		/// Leaving the view clears every plane hover and selection flag, the box and bottom
		/// highlights and the ray index, then repaints so no highlight stays drawn.
		/// </summary>
		private void GLwin_MouseLeave(object sender, EventArgs e)
		{
			for (int i = 0; i < 4; i++)
			{
				this.bCntrPl[i] = false;
				this.bFrPl[i] = false;
				this.bRrPl[i] = false;
				this.bSel[i] = false;
			}
			this._bBoxes = false;
			this.bBoxesBot = false;
			this._nRayNum = -1;
			this.GLwin.Refresh();
		}
		/// <summary>
		/// Enter commits the entry through the same path as losing focus; Handled keeps the Enter
		/// character from being processed by the text box.
		/// </summary>
		private void tbBoxAttEd_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				this.tbBoxAttEd_Leave(sender, new EventArgs());
				e.Handled = true;
			}
		}

		/// <summary>
		/// Commits the text of one box editor into _bdat for the current mode, with the box index
		/// taken from the control's Tag. Invalid numbers bring up a message and return focus to the
		/// text box without touching data.
		/// </summary>
		private void tbBoxAttEd_Leave(object sender, EventArgs e)
		{
			int boxIdx = (int)((TextBox)sender).Tag;
			// Editors at or above _nBoxNum belong to no box, so their text is reset to the neutral
			// value for the mode ("0", "+" or "F") and nothing is recalculated.
			if (boxIdx >= this._nBoxNum)
			{
				if (this.rbAtt.Checked || this.rbDel.Checked)
				{
					this._tbBoxAttEdArr[boxIdx].Text = "0";
				}
				else if (this.rbPolar.Checked)
				{
					this._tbBoxAttEdArr[boxIdx].Text = "+";
				}
				else if (this.rbFR.Checked)
				{
					this._tbBoxAttEdArr[boxIdx].Text = "F";
				}
				return;
			}
			else if (this.rbAtt.Checked || this.rbDel.Checked)
			{
				// Occurrences of _ngs are swapped for chBad before float.Parse. Any parse
				// exception becomes a message box; the entry is then refocused and fully selected,
				// so the user can retype.
				this.strBuf = this._tbBoxAttEdArr[boxIdx].Text;
				if (this.strBuf.Contains(this._ngs))
				{
					this.strBuf = this.strBuf.Replace(this._ngs, this.chBad);
				}
				float val;
				try
				{
					val = float.Parse(this.strBuf);
				}
				catch (Exception ex)
				{
					MessageBox.Show("Wrong input data. Reason: " + ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					this._tbBoxAttEdArr[boxIdx].Focus();
					this._tbBoxAttEdArr[boxIdx].SelectAll();
					return;
				}
				// Att stores attenuation as a positive number while the editor shows it as a
				// negative gain. An unchanged value therefore compares Att against -val and
				// returns early, skipping every recalculation.
				if (this.rbAtt.Checked)
				{
					if (this._bdat.Att[boxIdx] == -val)
					{
						return;
					}
					if (val > 0f)
					{
						MessageBox.Show("Gain value can not be more than " + 0f.ToString() + " dB", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						this._tbBoxAttEdArr[boxIdx].Focus();
						this._tbBoxAttEdArr[boxIdx].SelectAll();
						return;
					}
				}
				else if (this.rbDel.Checked)
				{
					// In _b86, _b87 or _b87A mode the shown value is DelDisp, so the no-change
					// test compares against it; otherwise it compares against Del.
					if (this._b86 || this._b87 || this._b87A)
					{
						if (this._bdat.DelDisp[boxIdx] == val)
						{
							return;
						}
					}
					else if (this._bdat.Del[boxIdx] == val)
					{
						return;
					}
					if (val < 0f)
					{
						MessageBox.Show("Delay value can not be negative", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						this._tbBoxAttEdArr[boxIdx].Focus();
						this._tbBoxAttEdArr[boxIdx].SelectAll();
						return;
					}
				}
				if (this.rbAtt.Checked)
				{
					// Gains below -100 dB are clamped. An entry of -150 is stored as Att = 100 and
					// shown as "-100".
					if (val < -100f)
					{
						val = -100f;
					}
					this._bdat.Att[boxIdx] = -val;
					this._tbBoxAttEdArr[boxIdx].Text = ((val == (float)((int)val)) ? val.ToString() : val.ToString(this.Form01));
				}
				else if (this.rbDel.Checked)
				{
					// Delay writes depend on box kind. For a non-top box in a GroundStack every
					// box of the same BoxTypes gets the value; otherwise only the edited box
					// changes. Both cases set Del and DelDisp to the same value.
					if (!this.IsTopBox(this._dataTM[boxIdx]))
					{
						if (this._clusterType == LAC.ClusterType.GroundStack)
						{
							BoxTypes boxType = this._dataTM[boxIdx];
							for (int i = 0; i < this._nBoxNum; i++)
							{
								if (this._dataTM[i] == boxType)
								{
									this._bdat.Del[i] = val;
									this._bdat.DelDisp[i] = val;
									this._tbBoxAttEdArr[i].Text = this._bdat.Del[i].ToString(this._bdat.Del[boxIdx] == 0f ? "0" : this.Form03);
								}
							}
						}
						else
						{
							this._bdat.Del[boxIdx] = val;
							this._bdat.DelDisp[boxIdx] = this._bdat.Del[boxIdx];
							this._tbBoxAttEdArr[boxIdx].Text = this._bdat.Del[boxIdx].ToString(this._bdat.Del[boxIdx] == 0f ? "0" : this.Form03);
						}
					}
					else if ((this._b86 || this._b87 || this._b87A) && this._bVTX)
					{
						// For a top box in _b86/_b87/_b87A mode with _bVTX set, every box of the
						// same type is shifted by the difference from the shown delay, which keeps
						// each box's Del-to-DelDisp offset. For example, DelDisp 2, Del 1.5 and
						// entry 3 give delta 1, so Del becomes 2.5 and DelDisp becomes 3.
						BoxTypes topType = this._dataTM[boxIdx];
						float delta = val - this._bdat.DelDisp[boxIdx];
						for (int j = 0; j < this._nBoxNum; j++)
						{
							if (this._dataTM[j] == topType)
							{
								this._bdat.Del[j] += delta;
								this._bdat.DelDisp[j] += delta;
								this._tbBoxAttEdArr[j].Text = ((this._bdat.DelDisp[j] == 0f) ? "0" : this._bdat.DelDisp[j].ToString(this.Form03));
							}
						}
					}
					else
					{
						// In the remaining top-box case every top box, whatever its type, gets the
						// same delay.
						for (int k = 0; k < this._nBoxNum; k++)
						{
							if (this.IsTopBox(this._dataTM[k]))
							{
								this._bdat.Del[k] = val;
								this._bdat.DelDisp[k] = this._bdat.Del[k];
								this._tbBoxAttEdArr[k].Text = this._bdat.Del[k].ToString(this._bdat.Del[k] == 0f ? "0" : this.Form03);
							}
						}
					}
				}
			}
			else if (this.rbPolar.Checked)
			{
				// Only "+" and "-" change polarity; any other text is overwritten with the stored
				// sign.
				if (this._tbBoxAttEdArr[boxIdx].Text == "+")
				{
					this._bdat.bPolarity[boxIdx] = true;
				}
				else if (this._tbBoxAttEdArr[boxIdx].Text == "-")
				{
					this._bdat.bPolarity[boxIdx] = false;
				}
				this._tbBoxAttEdArr[boxIdx].Text = (this._bdat.bPolarity[boxIdx] ? "+" : "-");
			}
			else if (this.rbFR.Checked)
			{
				// F/f and R/r set orientation, while any other text leaves it unchanged and is
				// then overwritten with "F" or "R".
				if (this._tbBoxAttEdArr[boxIdx].Text == "F" || this._tbBoxAttEdArr[boxIdx].Text == "f")
				{
					this._bdat.bOrientation[boxIdx] = true;
					this._bdat.bPolarity[boxIdx] = (this._subMode != "X");
				}
				else if (this._tbBoxAttEdArr[boxIdx].Text == "R" || this._tbBoxAttEdArr[boxIdx].Text == "r")
				{
					this._bdat.bOrientation[boxIdx] = false;
					this._bdat.bPolarity[boxIdx] = (this._subMode != "X");
				}
				this._tbBoxAttEdArr[boxIdx].Text = (this._bdat.bOrientation[boxIdx] ? "F" : "R");
				// SA controls at index i sit between boxes i-1 and i. Each is enabled only when
				// both neighbouring boxes face front, so a front box checks its predecessor and
				// its successor.
				if (this._bdat.bOrientation[boxIdx])
				{
					if (boxIdx > 0 && this._bdat.bOrientation[boxIdx - 1])
					{
						this.tbSA_Arr[boxIdx].Enabled = true;
						this.tbSA_ArrA[boxIdx].Enabled = true;
						this.vsbSA_Arr[boxIdx].Enabled = true;
						this.vsbSA_ArrA[boxIdx].Enabled = true;
					}
					if (boxIdx < this._nBoxNum - 1)
					{
						int nextIdx = boxIdx + 1;
						if (this._bdat.bOrientation[nextIdx])
						{
							this.tbSA_Arr[nextIdx].Enabled = true;
							this.tbSA_ArrA[nextIdx].Enabled = true;
							this.vsbSA_Arr[nextIdx].Enabled = true;
							this.vsbSA_ArrA[nextIdx].Enabled = true;
						}
					}
				}
				else
				{
					// For a rear box, polarity ends as _subMode == "X", replacing the value set
					// above, so a front box and a rear box get opposite polarity in either sub
					// mode.
					this._tbBoxAttEdArr[boxIdx].Text = "R";
					this._bdat.bPolarity[boxIdx] = (this._subMode == "X");
					// A rear box disables the SA controls on both of its sides and zeroes their
					// text and SA_Arr. Index 0 has no control before it, and the last box has none
					// after it.
					if (boxIdx > 0)
					{
						this.tbSA_Arr[boxIdx].Enabled = false;
						this.tbSA_ArrA[boxIdx].Enabled = false;
						this.vsbSA_Arr[boxIdx].Enabled = false;
						this.vsbSA_ArrA[boxIdx].Enabled = false;
						this.tbSA_Arr[boxIdx].Text = "0";
						this.tbSA_ArrA[boxIdx].Text = "0";
						this.SA_Arr[boxIdx] = 0;
					}
					if (boxIdx < this._nBoxNum - 1)
					{
						int nextIdx = boxIdx + 1;
						this.tbSA_Arr[nextIdx].Enabled = false;
						this.tbSA_ArrA[nextIdx].Enabled = false;
						this.vsbSA_Arr[nextIdx].Enabled = false;
						this.vsbSA_ArrA[nextIdx].Enabled = false;
						this.tbSA_Arr[nextIdx].Text = "0";
						this.tbSA_ArrA[nextIdx].Text = "0";
						this.SA_Arr[nextIdx] = 0;
					}
				}
			}
			// For a GSoE cluster with mirrored subs, MirrorSub is called with the edited index
			// after the box's own data is final.
			if (this._clusterType == LAC.ClusterType.GSoE && this._bIsMirrorSubs)
			{
				this.MirrorSub(boxIdx);
			}
			// colGroups holds 1-based box numbers, so the edited index matches the entry equal to
			// boxIdx + 1. Only the first group containing it is used; for example, group {2, 5}
			// and boxIdx 1 copy the value to index 4.
			if (this.colGroups.Count > 0)
			{
				int groupIdx = -1;
				for (int j = 0; j < this.colGroups.Count; j++)
				{
					for (int l = 0; l < this.colGroups[j].Count; l++)
					{
						if (boxIdx == this.colGroups[j][l] - 1)
						{
							groupIdx = j;
							break;
						}
					}
					if (groupIdx != -1)
					{
						break;
					}
				}
				if (groupIdx != -1)
				{
					for (int j = 0; j < this.colGroups[groupIdx].Count; j++)
					{
						int member = this.colGroups[groupIdx][j] - 1;
						if (member != boxIdx)
						{
							if (this.rbAtt.Checked)
							{
								this._bdat.Att[member] = this._bdat.Att[boxIdx];
							}
							else if (this.rbDel.Checked)
							{
								// In this path both Del and DelDisp are copied to group members,
								// as in the scrollbar path.
								this._bdat.Del[member] = this._bdat.Del[boxIdx];
								this._bdat.DelDisp[member] = this._bdat.DelDisp[boxIdx];
							}
							else if (this.rbPolar.Checked)
							{
								this._bdat.bPolarity[member] = this._bdat.bPolarity[boxIdx];
							}
							else if (this.rbFR.Checked)
							{
								this._bdat.bOrientation[member] = this._bdat.bOrientation[boxIdx];
							}
							// The member's text is copied verbatim, so the member shows exactly
							// what the edited box shows, including the format.
							this._tbBoxAttEdArr[member].Text = this._tbBoxAttEdArr[boxIdx].Text;
							// Only Enabled is updated for group members here, using the same
							// neighbour rule as for the edited box.
							if (this._bdat.bOrientation[member])
							{
								if (member > 0 && this._bdat.bOrientation[member - 1])
								{
									this.tbSA_Arr[member].Enabled = true;
									this.tbSA_ArrA[member].Enabled = true;
									this.vsbSA_Arr[member].Enabled = true;
									this.vsbSA_ArrA[member].Enabled = true;
								}
								if (member < this._nBoxNum - 1 && this._bdat.bOrientation[member + 1])
								{
									this.tbSA_Arr[member + 1].Enabled = true;
									this.tbSA_ArrA[member + 1].Enabled = true;
									this.vsbSA_Arr[member + 1].Enabled = true;
									this.vsbSA_ArrA[member + 1].Enabled = true;
								}
							}
							else
							{
								if (member > 0)
								{
									this.tbSA_Arr[member].Enabled = false;
									this.tbSA_ArrA[member].Enabled = false;
									this.vsbSA_Arr[member].Enabled = false;
									this.vsbSA_ArrA[member].Enabled = false;
								}
								if (member < this._nBoxNum - 1)
								{
									this.tbSA_Arr[member + 1].Enabled = false;
									this.tbSA_ArrA[member + 1].Enabled = false;
									this.vsbSA_Arr[member + 1].Enabled = false;
									this.vsbSA_ArrA[member + 1].Enabled = false;
								}
							}
						}
					}
				}
			}
			// Every box is rechecked, because orientation and group changes can affect neighbours
			// other than the edited box.
			for (int m = 0; m < this._nBoxNum; m++)
			{
				this.CheckEnableAngle(m);
			}
			// Orientation changes rebuild box geometry. In a GroundStack, CalcSA1 runs between two
			// BoxesInit calls so that CalcBoxes sees the recomputed angles.
			if (this.rbFR.Checked)
			{
				this.BoxesInit();
				if (this._clusterType == LAC.ClusterType.GroundStack)
				{
					this.CalcSA1();
					this.BoxesInit();
				}
				this.CalcBoxes();
			}
			// Values are final here, so the change is published and the acoustic calculation
			// restarted before the listeners are notified.
			this.DataChanged();
			this.AcousticRestart();
			this.panFRtxt.Refresh();
			if (this.rbAtt.Checked)
			{
				if (this.BoxAttnReset != null)
				{
					this.BoxAttnReset(this, new EventArgs());
					return;
				}
			}
			else if (this.rbDel.Checked)
			{
				if (this.BoxDelReset != null)
				{
					this.BoxDelReset(this, new EventArgs());
					return;
				}
			}
			else if (this.rbPolar.Checked)
			{
				if (this.BoxPolarityReset != null)
				{
					this.BoxPolarityReset(this, new EventArgs());
					return;
				}
			}
			else if (this.rbFR.Checked)
			{
				if (this.BoxOrientationReset != null)
				{
					this.BoxOrientationReset(this, new EventArgs());
				}
				if (this.BoxPolarityReset != null)
				{
					this.BoxPolarityReset(this, new EventArgs());
					return;
				}
			}
		}
		/// <summary>
		/// Steps the value of one box by one increment per arrow click, then runs the same copying,
		/// recalculation and notification sequence as the text editor.
		/// </summary>
		private void vsbBoxAtt_Scroll(object sender, ScrollEventArgs e)
		{
			// A visible lbBoxA list, and the cntMenuA menu with it, is hidden on any scroll event,
			// and focus moves to the scroll bar.
			if (this.lbBoxA.Visible)
			{
				this.lbBoxA.Enabled = false;
				this.lbBoxA.Visible = false;
				if (this.cntMenuA.Visible)
				{
					this.cntMenuA.Enabled = false;
					this.cntMenuA.Visible = false;
				}
				((VScrollBar)sender).Focus();
			}
			// An arrow click arrives as a step event followed by EndScroll; returning here keeps
			// the end event from repeating the recalculation. Other event types change no value
			// but still reach the refresh steps below.
			if (e.Type == ScrollEventType.EndScroll)
			{
				return;
			}
			int boxIdx = (int)((VScrollBar)sender).Tag;
			if (boxIdx >= this._nBoxNum)
			{
				return;
			}
			// On this vertical scroll bar SmallDecrement lowers the attenuation by fStep, clamped
			// at 0, and raises the delay by DelStep. For example, Att 0.5 with fStep 1 becomes 0;
			// an Att already at 0 returns with no recalculation.
			if (e.Type == ScrollEventType.SmallDecrement)
			{
				if (this.rbAtt.Checked)
				{
					if (this._bdat.Att[boxIdx] <= 0f)
					{
						return;
					}
					this._bdat.Att[boxIdx] = Math.Max(0f, this._bdat.Att[boxIdx] - this.fStep);
				}
				else if (this.rbDel.Checked)
				{
					float newDel = this._bdat.Del[boxIdx] + this.DelStep;
					if (!this.IsTopBox(this._dataTM[boxIdx]))
					{
						if (this._clusterType == LAC.ClusterType.GroundStack)
						{
							BoxTypes boxType = this._dataTM[boxIdx];
							for (int i = 0; i < this._nBoxNum; i++)
							{
								if (this._dataTM[i] == boxType)
								{
									this._bdat.Del[i] += this.DelStep;
									this._bdat.DelDisp[i] = this._bdat.Del[i];
									this._tbBoxAttEdArr[i].Text = this._bdat.Del[i].ToString(this._bdat.Del[boxIdx] == 0f ? "0" : this.Form03);
								}
							}
						}
						else
						{
							this._bdat.Del[boxIdx] = newDel;
							this._bdat.DelDisp[boxIdx] = this._bdat.Del[boxIdx];
							this._tbBoxAttEdArr[boxIdx].Text = this._bdat.Del[boxIdx].ToString(this._bdat.Del[boxIdx] == 0f ? "0" : this.Form03);
						}
					}
					else if ((this._b86 || this._b87 || this._b87A) && this._bVTX)
					{
						BoxTypes topType = this._dataTM[boxIdx];
						for (int j = 0; j < this._nBoxNum; j++)
						{
							if (this._dataTM[j] == topType)
							{
								this._bdat.Del[j] += this.DelStep;
								this._bdat.DelDisp[j] += this.DelStep;
								this._tbBoxAttEdArr[j].Text = ((this._bdat.DelDisp[j] == 0f) ? "0" : this._bdat.DelDisp[j].ToString(this.Form03));
							}
						}
					}
					else
					{
						for (int k = 0; k < this._nBoxNum; k++)
						{
							if (this.IsTopBox(this._dataTM[k]))
							{
								this._bdat.Del[k] += this.DelStep;
								this._bdat.DelDisp[k] = this._bdat.Del[k];
								this._tbBoxAttEdArr[k].Text = this._bdat.Del[k].ToString(this._bdat.Del[k] == 0f ? "0" : this.Form03);
							}
						}
					}
				}
				else if (this.rbPolar.Checked)
				{
					// Polarity and orientation simply toggle, whichever arrow is pressed.
					this._bdat.bPolarity[boxIdx] = !this._bdat.bPolarity[boxIdx];
				}
				else if (this.rbFR.Checked)
				{
					this._bdat.bOrientation[boxIdx] = !this._bdat.bOrientation[boxIdx];
					if (this._bdat.bOrientation[boxIdx])
					{
						if (boxIdx > 0 && this._bdat.bOrientation[boxIdx - 1])
						{
							this.tbSA_Arr[boxIdx].Enabled = true;
							this.tbSA_ArrA[boxIdx].Enabled = true;
							this.vsbSA_Arr[boxIdx].Enabled = true;
							this.vsbSA_ArrA[boxIdx].Enabled = true;
						}
						if (boxIdx < this._nBoxNum - 1 && this._bdat.bOrientation[boxIdx + 1])
						{
							this.tbSA_Arr[boxIdx + 1].Enabled = true;
							this.tbSA_ArrA[boxIdx + 1].Enabled = true;
							this.vsbSA_Arr[boxIdx + 1].Enabled = true;
							this.vsbSA_ArrA[boxIdx + 1].Enabled = true;
						}
					}
					else
					{
						if (boxIdx > 0)
						{
							this.tbSA_Arr[boxIdx].Enabled = false;
							this.tbSA_ArrA[boxIdx].Enabled = false;
							this.vsbSA_Arr[boxIdx].Enabled = false;
							this.vsbSA_ArrA[boxIdx].Enabled = false;
							this.tbSA_Arr[boxIdx].Text = "0";
							this.tbSA_ArrA[boxIdx].Text = "0";
							this.SA_Arr[boxIdx] = 0;
						}
						if (boxIdx < this._nBoxNum - 1)
						{
							this.tbSA_Arr[boxIdx + 1].Enabled = false;
							this.tbSA_ArrA[boxIdx + 1].Enabled = false;
							this.vsbSA_Arr[boxIdx + 1].Enabled = false;
							this.vsbSA_ArrA[boxIdx + 1].Enabled = false;
							this.tbSA_Arr[boxIdx + 1].Text = "0";
							this.tbSA_ArrA[boxIdx + 1].Text = "0";
							this.SA_Arr[boxIdx + 1] = 0;
						}
					}
				}
			}
			else if (e.Type == ScrollEventType.SmallIncrement)
			{
				// SmallIncrement raises attenuation with no upper limit here, while the delay
				// steps down with a floor of 0.
				if (this.rbAtt.Checked)
				{
					this._bdat.Att[boxIdx] += this.fStep;
				}
				else if (this.rbDel.Checked)
				{
					float newDel = this._bdat.Del[boxIdx] - this.DelStep;
					if (newDel < 0f)
					{
						newDel = 0f;
					}
					if (!this.IsTopBox(this._dataTM[boxIdx]))
					{
						if (this._clusterType == LAC.ClusterType.GroundStack)
						{
							BoxTypes boxType = this._dataTM[boxIdx];
							for (int l = 0; l < this._nBoxNum; l++)
							{
								if (this._dataTM[l] == boxType)
								{
									this._bdat.Del[l] -= this.DelStep;
									this._bdat.DelDisp[l] = this._bdat.Del[l];
									if (this._bdat.Del[l] < 0f)
									{
										this._bdat.Del[l] = 0f;
									}
									this._tbBoxAttEdArr[l].Text = this._bdat.Del[l].ToString(this._bdat.Del[l] == 0f ? "0" : this.Form03);
								}
							}
						}
						else
						{
							this._bdat.Del[boxIdx] = newDel;
							this._bdat.DelDisp[boxIdx] = this._bdat.Del[boxIdx];
							this._tbBoxAttEdArr[boxIdx].Text = this._bdat.Del[boxIdx].ToString(this._bdat.Del[boxIdx] == 0f ? "0" : this.Form03);
						}
					}
					else if ((this._b86 || this._b87 || this._b87A) && this._bVTX)
					{
						BoxTypes topType = this._dataTM[boxIdx];
						for (int m = 0; m < this._nBoxNum; m++)
						{
							if (this._dataTM[m] == topType)
							{
								// The offset between DelDisp and Del is kept while DelDisp is
								// clamped at 0. For example, DelDisp 3, Del 2.4 and step 1 give
								// DelDisp 2 and Del 1.4.
								float offset = this._bdat.DelDisp[m] - this._bdat.Del[m];
								this._bdat.DelDisp[m] -= this.DelStep;
								if (this._bdat.DelDisp[m] < 0f)
								{
									this._bdat.DelDisp[m] = 0f;
								}
								this._bdat.Del[m] = this._bdat.DelDisp[m] - offset;
								this._tbBoxAttEdArr[m].Text = ((this._bdat.DelDisp[m] == 0f) ? "0" : this._bdat.DelDisp[m].ToString(this.Form03));
							}
						}
					}
					else
					{
						for (int n = 0; n < this._nBoxNum; n++)
						{
							if (this.IsTopBox(this._dataTM[n]))
							{
								this._bdat.Del[n] -= this.DelStep;
								this._bdat.DelDisp[n] = this._bdat.Del[n];
								if (this._bdat.Del[n] < 0f)
								{
									this._bdat.Del[n] = 0f;
								}
								this._tbBoxAttEdArr[n].Text = this._bdat.Del[n].ToString(this._bdat.Del[n] == 0f ? "0" : this.Form03);
							}
						}
					}
				}
				else if (this.rbPolar.Checked)
				{
					this._bdat.bPolarity[boxIdx] = !this._bdat.bPolarity[boxIdx];
				}
				else if (this.rbFR.Checked)
				{
					this._bdat.bOrientation[boxIdx] = !this._bdat.bOrientation[boxIdx];
					if (this._bdat.bOrientation[boxIdx])
					{
						if (boxIdx > 0 && this._bdat.bOrientation[boxIdx - 1])
						{
							this.tbSA_Arr[boxIdx].Enabled = true;
							this.tbSA_ArrA[boxIdx].Enabled = true;
							this.vsbSA_Arr[boxIdx].Enabled = true;
							this.vsbSA_ArrA[boxIdx].Enabled = true;
						}
						if (boxIdx < this._nBoxNum - 1 && this._bdat.bOrientation[boxIdx + 1])
						{
							this.tbSA_Arr[boxIdx + 1].Enabled = true;
							this.tbSA_ArrA[boxIdx + 1].Enabled = true;
							this.vsbSA_Arr[boxIdx + 1].Enabled = true;
							this.vsbSA_ArrA[boxIdx + 1].Enabled = true;
						}
					}
					else
					{
						if (boxIdx > 0)
						{
							this.tbSA_Arr[boxIdx].Enabled = false;
							this.tbSA_ArrA[boxIdx].Enabled = false;
							this.vsbSA_Arr[boxIdx].Enabled = false;
							this.vsbSA_ArrA[boxIdx].Enabled = false;
							this.tbSA_Arr[boxIdx].Text = "0";
							this.tbSA_ArrA[boxIdx].Text = "0";
							this.SA_Arr[boxIdx] = 0;
						}
						if (boxIdx < this._nBoxNum - 1)
						{
							this.tbSA_Arr[boxIdx + 1].Enabled = false;
							this.tbSA_ArrA[boxIdx + 1].Enabled = false;
							this.vsbSA_Arr[boxIdx + 1].Enabled = false;
							this.vsbSA_ArrA[boxIdx + 1].Enabled = false;
							this.tbSA_Arr[boxIdx + 1].Text = "0";
							this.tbSA_ArrA[boxIdx + 1].Text = "0";
							this.SA_Arr[boxIdx + 1] = 0;
						}
					}
				}
			}
			// Attenuation text is rewritten as the negated stored value; delay text was already
			// set in the branches above.
			if (this.rbAtt.Checked)
			{
				this._tbBoxAttEdArr[boxIdx].Text = (-this._bdat.Att[boxIdx]).ToString();
			}
			else if (this.rbPolar.Checked)
			{
				this._tbBoxAttEdArr[boxIdx].Text = (this._bdat.bPolarity[boxIdx] ? "+" : "-");
			}
			else if (this.rbFR.Checked)
			{
				// In orientation mode, polarity follows orientation and _subMode only for non-top
				// boxes; top boxes keep their polarity.
				if (this._bdat.bOrientation[boxIdx])
				{
					this._tbBoxAttEdArr[boxIdx].Text = "F";
					if (!this.IsTopBox(this._dataTM[boxIdx]))
					{
						this._bdat.bPolarity[boxIdx] = (this._subMode != "X");
					}
				}
				else
				{
					this._tbBoxAttEdArr[boxIdx].Text = "R";
					if (!this.IsTopBox(this._dataTM[boxIdx]))
					{
						this._bdat.bPolarity[boxIdx] = (this._subMode == "X");
					}
				}
			}
			if (this._clusterType == LAC.ClusterType.GSoE && this._bIsMirrorSubs)
			{
				this.MirrorSub(boxIdx);
			}
			// The group copy matches the one in tbBoxAttEd_Leave: 1-based numbers in colGroups,
			// the first matching group only, and Enabled-only SA updates for the members.
			if (this.colGroups.Count > 0)
			{
				int groupIdx = -1;
				for (int n = 0; n < this.colGroups.Count; n++)
				{
					for (int o = 0; o < this.colGroups[n].Count; o++)
					{
						if (boxIdx == this.colGroups[n][o] - 1)
						{
							groupIdx = n;
							break;
						}
					}
					if (groupIdx != -1)
					{
						break;
					}
				}
				if (groupIdx != -1)
				{
					for (int n = 0; n < this.colGroups[groupIdx].Count; n++)
					{
						int member = this.colGroups[groupIdx][n] - 1;
						if (member != boxIdx)
						{
							if (this.rbAtt.Checked)
							{
								this._bdat.Att[member] = this._bdat.Att[boxIdx];
							}
							else if (this.rbDel.Checked)
							{
								this._bdat.Del[member] = this._bdat.Del[boxIdx];
								this._bdat.DelDisp[member] = this._bdat.DelDisp[boxIdx];
							}
							else if (this.rbPolar.Checked)
							{
								this._bdat.bPolarity[member] = this._bdat.bPolarity[boxIdx];
							}
							else if (this.rbFR.Checked)
							{
								this._bdat.bOrientation[member] = this._bdat.bOrientation[boxIdx];
							}
							this._tbBoxAttEdArr[member].Text = this._tbBoxAttEdArr[boxIdx].Text;
							if (this._bdat.bOrientation[member])
							{
								if (member > 0 && this._bdat.bOrientation[member - 1])
								{
									this.tbSA_Arr[member].Enabled = true;
									this.tbSA_ArrA[member].Enabled = true;
									this.vsbSA_Arr[member].Enabled = true;
									this.vsbSA_ArrA[member].Enabled = true;
								}
								if (member < this._nBoxNum - 1 && this._bdat.bOrientation[member + 1])
								{
									this.tbSA_Arr[member + 1].Enabled = true;
									this.tbSA_ArrA[member + 1].Enabled = true;
									this.vsbSA_Arr[member + 1].Enabled = true;
									this.vsbSA_ArrA[member + 1].Enabled = true;
								}
							}
							else
							{
								if (member > 0)
								{
									this.tbSA_Arr[member].Enabled = false;
									this.tbSA_ArrA[member].Enabled = false;
									this.vsbSA_Arr[member].Enabled = false;
									this.vsbSA_ArrA[member].Enabled = false;
								}
								if (member < this._nBoxNum - 1)
								{
									this.tbSA_Arr[member + 1].Enabled = false;
									this.tbSA_ArrA[member + 1].Enabled = false;
									this.vsbSA_Arr[member + 1].Enabled = false;
									this.vsbSA_ArrA[member + 1].Enabled = false;
								}
							}
						}
					}
				}
			}
			for (int b = 0; b < this._nBoxNum; b++)
			{
				this.CheckEnableAngle(b);
			}
			if (this.rbFR.Checked)
			{
				this.BoxesInit();
				if (this._clusterType == LAC.ClusterType.GroundStack)
				{
					this.CalcSA1();
					this.BoxesInit();
				}
				this.CalcBoxes();
			}
			// This handler clears only the iso and SPL cache flags before DataChanged; bCalcIsoGL
			// is left as it is.
			for (int i = 0; i < 4; i++)
			{
				this.bIsoDataGood[i] = false;
				this.bSPLDataGood[i] = false;
			}
			this.DataChanged();
			this.AcousticRestart();
			this.panFRtxt.Refresh();
			if (this.rbAtt.Checked)
			{
				// Scroll edits raise the attenuation and delay reset events only when LAC_OpensBy
				// equals StrPM and _bOpenProj is false, while the text-box path raises them
				// whenever a handler is attached.
				if (this.LAC_OpensBy == this.StrPM && !this._bOpenProj && this.BoxAttnReset != null)
				{
					this.BoxAttnReset(this, new EventArgs());
					return;
				}
			}
			else if (this.rbDel.Checked)
			{
				if (this.LAC_OpensBy == this.StrPM && !this._bOpenProj && this.BoxDelReset != null)
				{
					this.BoxDelReset(this, new EventArgs());
					return;
				}
			}
			else if (this.rbPolar.Checked)
			{
				if (this.BoxPolarityReset != null)
				{
					this.BoxPolarityReset(this, new EventArgs());
					return;
				}
			}
			else if (this.rbFR.Checked)
			{
				if (this.BoxOrientationReset != null)
				{
					this.BoxOrientationReset(this, new EventArgs());
				}
				if (this.BoxPolarityReset != null)
				{
					this.BoxPolarityReset(this, new EventArgs());
					return;
				}
			}
		}
	}
}
