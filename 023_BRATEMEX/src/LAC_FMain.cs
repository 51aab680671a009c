/*
 * Prepares the geometry and buffers for a coverage calculation and launches it on bgWorker.
 * CalcBoxAngs turns the box chain and the flagged planes into parallel arrays BoxPoints and
 * BoxAngles, with five samples per box plus padding at either end. It also sets the index window
 * nGrSt to nGrEnd that SmoothISO uses. SetMeshArr sizes the grid from the plane's pixel size and
 * reallocates the large arrays only when the grid size changes; CalcMesh then fills node
 * coordinates centred on zero. CalcLevelsDLL hands the scale and frequency indices to the worker,
 * and SetRoom passes temperature and humidity to the native library.
 */
using System;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Drawing;
using System.Drawing.Imaging;

namespace BRATEMEX
{
	public partial class LAC : Form
	{
		/// <summary>
		/// Returns the number of samples, or 0 when there are no boxes or no plane is flagged in
		/// bDrawPL. Every angle is an Atan2 result scaled by _data.RadDeg, so it can be compared
		/// directly with SA1 and SA_deg.
		/// </summary>
		private int CalcBoxAngs()
		{
			if (_nBoxNum == 0)
				return 0;
			int i;
			float pangs = 0;
			// XX1, YY1 is the chain origin shifted by _horDist and _verDist; XX2, YY2 is the
			// bottom of the last box in the same frame.
			float XX1 = _horDist;
			float YY1 = _verDist;
			float X2 = 0, Y2 = 0, X3 = 0, Y3 = 0;
			int nPlsNum = 0;
			for (i = 0; i < 4; i++)
			{
				if (bDrawPL[i])
					nPlsNum++;
			}
			if (nPlsNum == 0)
			{
				return 0;
			}
			float fAngMax = 0, fAngMin = 0;
			float XX2 = _boxBottomX[_nBoxNum - 1] + XX1;
			float YY2 = _boxBottomY[_nBoxNum - 1] + YY1;
			// With one plane its two angles are used directly. With several, the loop keeps the
			// smallest upper angle and the largest lower angle, the tightest pair.
			if (nPlsNum == 1)
			{
				for (i = 0; i < 4; i++)
				{
					if (bDrawPL[i])
					{
						X2 = PlaneCoords[i, 0];
						X3 = PlaneCoords[i, 2];
						Y2 = PlaneCoords[i, 1];
						Y3 = PlaneCoords[i, 3];
						break;
					}
				}
				fAngMax = (float)(Math.Atan2((YY1 - Y3), (Y2 - XX1)) * _data.RadDeg);
				fAngMin = (float)(Math.Atan2((YY2 - X3), (X2 - XX2)) * _data.RadDeg);
			}
			else
			{
				bool bFirst = true;
				for (i = 0; i < 4; i++)
				{
					if (bDrawPL[i])
					{
						X2 = PlaneCoords[i, 0];
						X3 = PlaneCoords[i, 2];
						Y2 = PlaneCoords[i, 1];
						Y3 = PlaneCoords[i, 3];
						float pangmax = (float)(Math.Atan2((YY1 - Y3), (Y2 - XX1)) * _data.RadDeg);
						float pangmin = (float)(Math.Atan2((YY2 - X3), (X2 - XX2)) * _data.RadDeg);
						if (bFirst)
						{
							fAngMax = pangmax;
							fAngMin = pangmin;
							bFirst = false;
						}
						else
						{
							if (fAngMax > pangmax)
								fAngMax = pangmax;
							if (fAngMin < pangmin)
								fAngMin = pangmin;
						}
					}
				}
			}

			// relAng is -SA1 plus SA_deg[1] through SA_deg[_nBoxNum - 1]. For example, SA1 = 5
			// with SA_deg[1] = 4 and SA_deg[2] = 6 gives -5 + 4 + 6 = 5.
			float absAng = -SA1;
			float rbgAng = absAng;
			int j;
			for (j = 1; j < _nBoxNum; j++)
				rbgAng += SA_deg[j];
			float relAng = rbgAng;
			// Note the crossing: correct_angMin is fAngMax less 30, and correct_angMax is fAngMin
			// plus 30.
			float correct_angMin = fAngMax - 30.0f;
			float correct_angMax = fAngMin + 30.0f;
			nHstPl = 0;
			nHendPl = 0;
			float maxXpl = 0;
			// Seeds of 10 and -10 mean nHstPl and nHendPl change only for plane angles below 10 or
			// above -10. The PlaneCoords[i, 3] test later in the same pass can override nHstPl
			// again, with ties going to the larger PlaneCoords[i, 1].
			double maxangMin = 10, minangMax = -10;
			for (i = 0; i < 4; i++)
			{
				if (bDrawPL[i])
				{
					double tpA = Math.Atan2((double)(YY1 - PlaneCoords[i, 2]), (double)(PlaneCoords[i, 0] - XX1)) * _data.RadDeg;
					double tpB = Math.Atan2((double)(YY1 - PlaneCoords[i, 3]), (double)(PlaneCoords[i, 1] - XX1)) * _data.RadDeg;
					if (maxangMin > tpA)
					{
						maxangMin = tpA;
						nHstPl = i;
					}
					if (maxangMin > tpB)
					{
						maxangMin = tpB;
						nHstPl = i;
					}
					if (minangMax < tpA)
					{
						minangMax = tpA;
						nHendPl = i;
					}
					if (minangMax < tpB)
					{
						minangMax = tpB;
						nHendPl = i;
					}
					if (maxXpl < PlaneCoords[i, 3])
					{
						maxXpl = PlaneCoords[i, 3];
						nHstPl = i;
					}
					else if (maxXpl == PlaneCoords[i, 3] && PlaneCoords[i, 1] >= PlaneCoords[nHstPl, 1])
					{
						nHstPl = i;
					}
				}
			}

			PointF pbEnd = new PointF(PlaneCoords[nHendPl, 0], PlaneCoords[nHendPl, 2]);
			PointF pEndHorz = new PointF(PlaneCoords[nHendPl, 1], PlaneCoords[nHendPl, 3]);
			PointF pbSt = new PointF(PlaneCoords[nHstPl, 0], PlaneCoords[nHstPl, 2]);
			PointF pStHorz = new PointF(PlaneCoords[nHstPl, 1], PlaneCoords[nHstPl, 3]);

			float angEnd = (float)(Math.Atan2(pEndHorz.Y - pbEnd.Y, pEndHorz.X - pbEnd.X) * _data.RadDeg);
			float angSt = (float)(Math.Atan2(pStHorz.Y - pbSt.Y, pStHorz.X - pbSt.X) * _data.RadDeg);
			// Starts with five slots per box. Leading slots are added when the leftmost sample
			// angle lies above correct_angMin, and trailing slots when the rightmost lies below
			// correct_angMax. For example, fAngRealLeft = -3.4 and correct_angMin = -6.8 truncate
			// to -3 and -6, giving 4 leading slots.
			int nCount = _nBoxNum * 5;
			int nHtShift = 0;
			int nLwShift = 0;
			float fAngRealLeft = absAng - 2.0f * SA_deg[1] / 5.0f;
			if (fAngRealLeft > correct_angMin)
			{
				nLwShift = (int)fAngRealLeft - (int)correct_angMin + 1;
				nCount += nLwShift;
			}
			float fAngRealRight = relAng + 2.0f * SA_deg[_nBoxNum - 1] / 5.0f;
			if (fAngRealRight < correct_angMax)
			{
				nHtShift = (int)correct_angMax - (int)fAngRealRight + 1;
				nCount += nHtShift;
			}
			//2 - Проверяем общий угол
			float ffAngleMin = 0, ffAngleMax = 0;
			// Works as a clamp: ffAngleMin is the larger of correct_angMin and 5 - angSt, and
			// ffAngleMax is the smaller of correct_angMax and 185 - angEnd.
			if (correct_angMin < -(angSt - 5))
			{
				ffAngleMin = -angSt + 5;
			}
			else
			{
				ffAngleMin = correct_angMin;
			}
			if (correct_angMax > 180 - (angEnd - 5))
				ffAngleMax = 180 - angEnd + 5;
			else
				ffAngleMax = correct_angMax;

			BoxPoints = new PointF[nCount];
			BoxAngles = new float[nCount];
			int ccount = 0;
			// Leading padding gets zero points, with angles falling by 1 from (int)fAngRealLeft
			// back to index 0. The first box below then overwrites slot nLwShift.
			if (nLwShift > 0)
			{
				i = nLwShift;
				BoxPoints[i].X = 0;
				BoxPoints[i].Y = 0;
				BoxAngles[i] = (int)fAngRealLeft;
				if (nLwShift >= 1)
				{
					i = nLwShift - 1;
					BoxPoints[i].X = 0;
					BoxPoints[i].Y = 0;
					BoxAngles[i] = (int)fAngRealLeft - 1;
					if (nLwShift >= 2)
					{
						i = nLwShift - 2;
						for (; i >= 0; i--)
						{
							BoxPoints[i].X = 0;
							BoxPoints[i].Y = 0;
							BoxAngles[i] = BoxAngles[i + 1] - 1;
						}
					}
				}
			}
			float fStx = 0, fSty = 0, fEndx = 0, fEndY = 0, fStShift = 0, fSmTemp;
			for (i = 0; i < _nBoxNum; i++)
			{
				fStx = _boxTopX[i];
				fSty = _boxTopY[i];
				fEndx = _boxBottomX[i];
				fSmTemp = 5;
				fEndY = _boxBottomY[i];
				// Each box's top-to-bottom segment is cut into five equal steps, starting two
				// steps before the midpoint so the points are centred. For example, top (0,0) to
				// bottom (10,0) gives x = 1, 3, 5, 7, 9.
				fStShift = (fEndx - fStx) / fSmTemp;
				float fShitY = (fEndY - fSty) / fSmTemp;
				if (i == 0)
				{
					BoxPoints[nLwShift].X = (fStx + fEndx) / 2 - 2 * fStShift;
					BoxPoints[nLwShift].Y = (fSty + fEndY) / 2 - 2 * fShitY;
					int j1;
					for (j1 = 1; j1 < 5; j1++)
					{
						ccount = nLwShift + j1;
						BoxPoints[ccount].X = BoxPoints[ccount - 1].X + fStShift;
						BoxPoints[ccount].Y = BoxPoints[ccount - 1].Y + fShitY;
					}
					float ang5;
					if (_nBoxNum > 1)
					{
						// The first box's middle sample gets absAng truncated toward zero, and its
						// neighbours step by a fifth of SA_deg[1]. The forward loop writes five
						// slots past the middle: two in this box and three in the next.
						pangs = SA_deg[1] / 5;
						BoxAngles[nLwShift + 2] = (int)absAng;
						BoxAngles[nLwShift + 1] = BoxAngles[nLwShift + 2] - pangs;
						BoxAngles[nLwShift] = BoxAngles[nLwShift + 1] - pangs;

						ccount = nLwShift + 2;
						for (j1 = 0; j1 < 5; j1++)
						{
							BoxAngles[ccount + j1 + 1] = BoxAngles[ccount + j1] + pangs;
						}
						// With leading padding and a step above 1, the padding angles are
						// rewritten to continue that step backwards instead of falling by 1.
						if (nLwShift > 0 && pangs > 1)
						{
							j1 = nLwShift - 1;
							for (; j1 >= 0; j1--)
							{
								BoxAngles[j1] = BoxAngles[j1 + 1] - pangs;
							}
						}
					}
					else
					{
						// With a single box, all five samples share the angle -SA1.
						ang5 = -SA1;
						for (j1 = 0; j1 < 5; j1++)
						{
							BoxAngles[nLwShift + j1] = ang5;
						}
					}
				}
				else
				{
					// Box i's middle sample was already written by the previous box's forward
					// loop, so angles continue from there. The last box instead fills only its
					// final two slots, using the step left from the previous box, and leaves
					// ccount one past its last sample.
					ccount = nLwShift + i * 5;
					BoxPoints[ccount].X = (fStx + fEndx) / 2 - 2 * fStShift;
					BoxPoints[ccount].Y = (fSty + fEndY) / 2 - 2 * fShitY;
					for (j = 1; j < 5; j++)
					{
						BoxPoints[ccount + 1].X = BoxPoints[ccount].X + fStShift;
						BoxPoints[ccount + 1].Y = BoxPoints[ccount].Y + fShitY;
						ccount++;
					}
					ccount = nLwShift + i * 5 + 2;
					if (i != _nBoxNum - 1)
					{
						pangs = SA_deg[i + 1] / 5; //Угловой шаг текущей ячейки

						for (j = 0; j < 5; j++)
						{
							BoxAngles[ccount + j + 1] = BoxAngles[ccount + j] + pangs;
						}
					}
					else
					{
						ccount++;
						BoxAngles[ccount] = BoxAngles[ccount - 1] + pangs;
						ccount++;
						BoxAngles[ccount] = BoxAngles[ccount - 1] + pangs;
						ccount++;
					}
				}
			}

			// Trailing slots repeat the last box's bottom point and keep stepping the angle by
			// pangs, or by 1 when pangs is at most 1. The index check stops at nCount.
			for (i = 0; i <= nHtShift; i++)
			{
				int nIndHStSh = ccount + i;
				if (nIndHStSh == nCount)
					break;
				BoxPoints[nIndHStSh].X = fEndx;
				BoxPoints[nIndHStSh].Y = fEndY;
				if (pangs > 1)
					BoxAngles[nIndHStSh] = BoxAngles[nIndHStSh - 1] + pangs;
				else
					BoxAngles[nIndHStSh] = BoxAngles[nIndHStSh - 1] + 1;
			}
			// nGrSt becomes the first sample reaching the smaller of absAng and ffAngleMin, and
			// nGrEnd the last sample below the larger of relAng and ffAngleMax. If no sample
			// qualifies, the previous value is kept.
			if (absAng < ffAngleMin)
			{
				for (i = 0; i < nCount; i++)
				{
					if (BoxAngles[i] >= absAng)
					{
						nGrSt = i;
						break;
					}
				}
			}
			else
			{
				for (i = 0; i < nCount; i++)
				{
					if (BoxAngles[i] >= ffAngleMin)
					{
						nGrSt = i;
						break;
					}
				}
			}
			if (relAng > ffAngleMax)
			{
				for (i = nCount - 1; i >= 0; i--)
				{
					if (BoxAngles[i] < relAng)
					{
						nGrEnd = i;
						break;
					}
				}
			}
			else
			{
				for (i = nCount - 1; i >= 0; i--)
				{
					if (BoxAngles[i] < ffAngleMax)
					{
						nGrEnd = i;
						break;
					}
				}
			}
			// Keeps the window non-empty, so the smoothing loops run over at least one row.
			if (nGrEnd < nGrSt)
			{
				nGrEnd = nGrSt + 1;
			}
			return nCount;

		}

		/// <summary>
		/// Returns false without changes when the plane has zero height or width. The grid step is
		/// two pixels, converted to the physical steps Step0X and Step0Z. The half-extent is the
		/// diagonal of Xlen by Zlen in both directions. For example, Xlen = 300, Zlen = 400 and a
		/// step of 1 give a half-extent of 500 and Xdim = 1000.
		/// </summary>
		private bool SetMeshArr()
		{
			if (nPlaneHeight == 0 || nPlaneWidth == 0)
				return false;

			nPixStepX = 2;
			nPixStepY = 2;

			npXrm = nPlaneWidth / nPixStepX;
			npZrm = nPlaneHeight / nPixStepY;

			Step0X = Xlen / npXrm; //Ширина пиксела в сантиметрах
			Step0Z = Zlen / npZrm; //Ширина пиксела в сантиметрах

			float dd = (Xlen * Xlen + Zlen * Zlen);
			DistX = (float)Math.Sqrt(dd);
			DistZ = DistX;

			// Xdim is rounded up to cover 2 * DistX and then to an even count, and DistX is
			// recomputed from it so the nodes sit symmetrically around zero.
			Xdim = (int)(2 * DistX / Step0X);
			if (Xdim * Step0X != 2 * DistX) Xdim++;
			if ((Xdim / 2) * 2 != Xdim) Xdim++;
			DistX = Xdim * Step0X / 2;

			Zdim = (int)(2 * DistZ / Step0Z);
			if (Zdim * Step0Z != 2 * DistZ) Zdim++;
			if ((Zdim / 2) * 2 != Zdim) Zdim++;
			DistZ = Zdim * Step0Z / 2;

			// If npZrm steps do not exactly span Zlen, it is raised by one and rounded up to a
			// multiple of 4; for example, 200 becomes 204.
			if (npZrm * Step0Z != Zlen)
			{
				npZrm++;
				int tempZ = npZrm / 4 * 4;
				if (tempZ != npZrm) npZrm = tempZ + 4;
			}

			// Reallocates only on a size change, with every array 17 larger than Xdim and Zdim in
			// its first two dimensions. Xdim0 and Zdim0 are updated only after all allocations
			// succeed, so a failed attempt is retried on the next call.
			if (Xdim != Xdim0 || Zdim != Zdim0)
			{
				try
				{
					int XX = Xdim + 17;
					int ZZ = Zdim + 17;
					Mesh = new float[XX, ZZ, 2];
					bCalc = new bool[XX, ZZ];
					Rp = new float[XX, ZZ];
					Gp = new float[XX, ZZ];
					Bp = new float[XX, ZZ];
					SPL = new float[XX, ZZ, 27];
				}
				catch (Exception e)
				{
					MessageBox.Show("Failed to assign memory for calculation. Reason(" + e.Message + ")", "CalcMesh", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				Xdim0 = Xdim;
				Zdim0 = Zdim;
			}
			// Rp, Gp, Bp and bCalc are zeroed on every call, reallocated or not; Mesh and SPL are
			// not cleared here.
			Array.Clear(Rp, 0, Rp.Length);
			Array.Clear(Gp, 0, Gp.Length);
			Array.Clear(Bp, 0, Bp.Length);
			Array.Clear(bCalc, 0, bCalc.Length);
			nXb1 = -1; nXb2 = -1; nZb1 = -1; nZb2 = -1;
			return true;
		}

		/// <summary>
		/// Must run after SetMeshArr has allocated Mesh. Node (i, j) gets x = i * Step0X - DistX
		/// and z = j * Step0Z - DistZ. Cancellation is checked at every node; on cancel it returns
		/// false and leaves Mesh partly filled.
		/// </summary>
		private bool CalcMesh()
		{
			for (int i = 0; i < Xdim; i++)
			{
				for (int j = 0; j < Zdim; j++)
				{
					if (bgWorker.CancellationPending)
					{
						return false;
					}
					Mesh[i, j, 0] = i * Step0X - DistX;
					Mesh[i, j, 1] = j * Step0Z - DistZ;
				}
			}

			return true;
		}

		/// <summary>
		/// When bgWorker is busy, this asks it to cancel, sets restartWorker, resets nCalcNum to 1
		/// and returns without starting anything. Otherwise it loads _prm and starts the worker.
		/// The exception is when LAC_OpensBy equals StrPM and bCalcNow is false; then nothing
		/// starts.
		/// </summary>
		private void CalcLevelsDLL() //Расчет уровней покрытия
		{
			nCalcNum++;
			if (bgWorker.IsBusy)
			{
				restartWorker = true;
				bgWorker.CancelAsync();
				nCalcNum = 1;
				return;
			}
			_prm.Scale = ScaleD;
			_prm.Ind1 = cbFreqSub.SelectedIndex;
			_prm.Ind2 = cbFreqTop.SelectedIndex;

			if (bgWorker.IsBusy)
			{
				bgWorker.CancelAsync();
				while (bgWorker.IsBusy)
					Application.DoEvents();
			}

			if (LAC_OpensBy == StrPM)
			{
				if (bCalcNow)
				{
					bgWorker.RunWorkerAsync(_prm);
				}
			}
			else
			{
				bgWorker.RunWorkerAsync(_prm);
			}
		}

		/// <summary>
		/// SetRoomParams takes its arguments by ref, humidity first, so the fields are copied into
		/// locals. Anything the native side writes back stays in the locals and never reaches
		/// _temperature or _humid.
		/// </summary>
		private void SetRoom()
		{
			float temp = _temperature;
			float humid = _humid;
			SetRoomParams?.Invoke(ref humid, ref temp);
		}
	}
}
