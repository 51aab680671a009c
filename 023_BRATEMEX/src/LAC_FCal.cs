/*
 * Binds the native library's exported entry points to delegate fields, and prepares and drives the
 * calculations that use them. GetExportedFuncs has to succeed before the delegates are usable.
 * SetDSP_dll calls through a null-conditional, so it does nothing while SetDSP is unbound.
 * CalcCover copies the four frequency check boxes and combo selections into shared arrays, then
 * starts bgWorkerIso, or cancels the running job and sets restartWorkerIso. SmoothISO filters one
 * column of a 2-D result array over the row window nGrSt to nGrEnd that CalcBoxAngs sets, and
 * returns the smoothed column and its maximum.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Drawing.Imaging;

namespace BRATEMEX
{
	public partial class LAC
	{
		/// <summary>
		/// Resolves the exports by name in a fixed sequence and returns true only when all fourteen
		/// are bound. The first missing export shows a message box and returns false at once.
		/// Delegates resolved before it stay assigned, and the later ones are left untouched.
		/// </summary>
		private bool GetExportedFuncs(IntPtr dll)
		{
			IntPtr pFn;
			pFn = GetProcAddress(dll, "GetVersionDLL");
			if (pFn == IntPtr.Zero)
			{
				MessageBox.Show("Failed to find GetVersionDLL function");
				return false;
			}
			// GetDelegateForFunctionPointer wraps the raw address in a callable delegate, so the
			// declared delegate type must match the native function's signature and calling
			// convention.
			GetVersionDLL = (pGetVersionDLL)(System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(pFn, typeof(pGetVersionDLL)));

			pFn = GetProcAddress(dll, "GetDataValue");
			if (pFn == IntPtr.Zero)
			{
				MessageBox.Show("Failed to find GetDataValue function");
				return false;
			}
			GetDataValue = (pGetDataValue)(System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(pFn, typeof(pGetDataValue)));

			pFn = GetProcAddress(dll, "SetSpData");
			if (pFn == IntPtr.Zero)
			{
				MessageBox.Show("Failed to find SetSpData function");
				return false;
			}
			SetSpData = (pSetSpData)(System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(pFn, typeof(pSetSpData)));

			pFn = GetProcAddress(dll, "SetRoomParams");
			if (pFn == IntPtr.Zero)
			{
				MessageBox.Show("Failed to find SetRoomParams function");
				return false;
			}
			SetRoomParams = (pSetRoomParams)(System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(pFn, typeof(pSetRoomParams)));

			pFn = GetProcAddress(dll, "SetEQData");
			if (pFn == IntPtr.Zero)
			{
				MessageBox.Show("Failed to find SetEQData function");
				return false;
			}
			SetEQData = (pSetEQData)(System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(pFn, typeof(pSetEQData)));

			pFn = GetProcAddress(dll, "SetSpPosition");
			if (pFn == IntPtr.Zero)
			{
				MessageBox.Show("Failed to find SetSpPosition function");
				return false;
			}
			SetSpPosition = (pSetSpPosition)(System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(pFn, typeof(pSetSpPosition)));

			pFn = GetProcAddress(dll, "SetSeatPosition");
			if (pFn == IntPtr.Zero)
			{
				MessageBox.Show("Failed to find SetSeatPosition function");
				return false;
			}
			SetSeatPosition = (pSetSeatPosition)(System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(pFn, typeof(pSetSeatPosition)));

			pFn = GetProcAddress(dll, "GetCompFR");
			if (pFn == IntPtr.Zero)
			{
				MessageBox.Show("Failed to find CI_GetCompFR function");
				return false;
			}
			GetCompFR = (pGetCompFR)(System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(pFn, typeof(pGetCompFR)));

			pFn = GetProcAddress(dll, "SetFreqs");
			if (pFn == IntPtr.Zero)
			{
				MessageBox.Show("Failed to find SetFreqs function");
				return false;
			}
			SetFreqs = (pSetFreqs)(System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(pFn, typeof(pSetFreqs)));

			pFn = GetProcAddress(dll, "Set4SeatPosition");
			if (pFn == IntPtr.Zero)
			{
				MessageBox.Show("Failed to find Set4SeatPosition function");
				return false;
			}
			Set4SeatPosition = (pSet4SeatPosition)(System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(pFn, typeof(pSet4SeatPosition)));

			pFn = GetProcAddress(dll, "GetCompFR4");
			if (pFn == IntPtr.Zero)
			{
				MessageBox.Show("Failed to find GetCompFR4 function");
				return false;
			}
			GetCompFR4 = (pGetCompFR4)(System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(pFn, typeof(pGetCompFR4)));

			pFn = GetProcAddress(dll, "GetCompFR1");
			if (pFn == IntPtr.Zero)
			{
				MessageBox.Show("Failed to find GetCompFR1 function");
				return false;
			}
			GetCompFR1 = (pGetCompFR1)(System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(pFn, typeof(pGetCompFR1)));

			pFn = GetProcAddress(dll, "SetBoxesCoords");
			if (pFn == IntPtr.Zero)
			{
				MessageBox.Show("Failed to find SetBoxesCoords function");
				return false;
			}
			SetBoxesCoords = (pSetBoxesCoords)(System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(pFn, typeof(pSetBoxesCoords)));

			pFn = GetProcAddress(dll, "SetDSP");
			if (pFn == IntPtr.Zero)
			{
				MessageBox.Show("Failed to find SetDSP function");
				return false;
			}
			SetDSP = (pSetDSP)(System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(pFn, typeof(pSetDSP)));
			return true;
		}

		/// <summary>
		/// Sets Gr to 1, then sets each numbered field to 1 when its bSlNum entry is true: index 0
		/// maps to Gr1 and index 20 to Gr21. Fields for false entries are not written, so they keep
		/// their earlier value. bSlNum needs at least 21 elements or indexing throws.
		/// </summary>
		private void GrBitSet(GrDat groop, bool[] bSlNum)
		{
			groop.Gr = 1;
			if (bSlNum[0])
				groop.Gr1 = 1;
			if (bSlNum[1])
				groop.Gr2 = 1;
			if (bSlNum[2])
				groop.Gr3 = 1;
			if (bSlNum[3])
				groop.Gr4 = 1;
			if (bSlNum[4])
				groop.Gr5 = 1;
			if (bSlNum[5])
				groop.Gr6 = 1;
			if (bSlNum[6])
				groop.Gr7 = 1;
			if (bSlNum[7])
				groop.Gr8 = 1;
			if (bSlNum[8])
				groop.Gr9 = 1;
			if (bSlNum[9])
				groop.Gr10 = 1;
			if (bSlNum[10])
				groop.Gr11 = 1;
			if (bSlNum[11])
				groop.Gr12 = 1;
			if (bSlNum[12])
				groop.Gr13 = 1;
			if (bSlNum[13])
				groop.Gr14 = 1;
			if (bSlNum[14])
				groop.Gr15 = 1;
			if (bSlNum[15])
				groop.Gr16 = 1;
			if (bSlNum[16])
				groop.Gr17 = 1;
			if (bSlNum[17])
				groop.Gr18 = 1;
			if (bSlNum[18])
				groop.Gr19 = 1;
			if (bSlNum[19])
				groop.Gr20 = 1;
			if (bSlNum[20])
				groop.Gr21 = 1;
		}

		private void CalcCover()
		{
			bDataISO = false;
			_bFreq1to4[0] = chbFreq1.Checked;
			_bFreq1to4[1] = chbFreq2.Checked;
			_bFreq1to4[2] = chbFreq3.Checked;
			_bFreq1to4[3] = chbFreq4.Checked;
			// SelectedIndex is -1 when a combo box has no selection, and that value is stored as
			// is.
			_nFreqInd1to4[0] = cbFreq1.SelectedIndex;
			_nFreqInd1to4[1] = cbFreq2.SelectedIndex;
			_nFreqInd1to4[2] = cbFreq3.SelectedIndex;
			_nFreqInd1to4[3] = cbFreq4.SelectedIndex;

			// With PM_IMPORT_HACK set, the selections are still recorded but no calculation is
			// started.
			if (PM_IMPORT_HACK)
			{
				return;
			}

			// A BackgroundWorker throws if started while busy. So a running job is only asked to
			// cancel and flagged through restartWorkerIso, and RunWorkerAsync is called only when
			// the worker is idle.
			if (bgWorkerIso.IsBusy)
			{
				restartWorkerIso = true;
				bgWorkerIso.CancelAsync();
			}
			else
				bgWorkerIso.RunWorkerAsync();
		}

		/// <summary>
		/// Writes column ind of rsm from column ind of r over rows nGrSt through nGrEnd - 1, and
		/// keeps the largest output in rsmMax[ind]. The maximum starts from 0, so an all-negative
		/// column reports 0. nSm picks the filter: 0 copies, 1 is a weighted three-point average, 2
		/// a plain three-point mean, 3 a weighted five-point kernel, 4 a five-point mean. Any other
		/// nSm leaves rsm untouched.
		/// </summary>
		private void SmoothISO(float[,] r, float[,] rsm, float[] rsmMax, int ind)
		{
			rsmMax[ind] = 0;
			if (nSm == 0)
			{
				for (int i = nGrSt; i < nGrEnd; i++)
				{
					// Stops quietly when the window runs past the rows of r, leaving the remaining
					// rsm rows as they were.
					if (i >= r.GetLength(0))
					{
						return;
					}
					rsm[i, ind] = r[i, ind];
					if (rsmMax[ind] < rsm[i, ind])
						rsmMax[ind] = rsm[i, ind];
				}
			}
			else if (nSm == 1)
			{
				rsm[nGrSt, ind] = r[nGrSt, ind];
				if (rsmMax[ind] < rsm[nGrSt, ind])
					rsmMax[ind] = rsm[nGrSt, ind];
				// The loop stops one row short so the last row can be copied unsmoothed, since a
				// centred kernel there would need a row past the window.
				int nMax = nGrEnd - 1;
				bool bEnd = true;
				for (int i = nGrSt + 1; i < nMax; i++)
				{
					// If the right neighbour would fall outside r, the loop ends and bEnd is
					// cleared, so the last-row copy below is skipped too.
					if (i + 1 >= r.GetLength(0))
					{
						bEnd = false;
						break;
					}
					// Weights 0.15, 0.7 and 0.15 sum to 1. For example, neighbours 10 and 10
					// around a centre of 20 give 0.15*20 + 0.7*20 = 17.
					rsm[i, ind] = 0.15f * (r[i - 1, ind] + r[i + 1, ind]) + 0.7f * r[i, ind];
					if (rsmMax[ind] < rsm[i, ind])
						rsmMax[ind] = rsm[i, ind];
				}
				if (bEnd)
				{
					rsm[nGrEnd - 1, ind] = r[nGrEnd - 1, ind];
					if (rsmMax[ind] < rsm[nGrEnd - 1, ind])
						rsmMax[ind] = rsm[nGrEnd - 1, ind];
				}
			}
			else if (nSm == 2)
			{
				rsm[nGrSt, ind] = r[nGrSt, ind];
				if (rsmMax[ind] < rsm[nGrSt, ind])
					rsmMax[ind] = rsm[nGrSt, ind];
				int nMax = nGrEnd - 1;
				bool bEnd = true;
				for (int i = nGrSt + 1; i < nMax; i++)
				{
					if (i + 1 >= r.GetLength(0))
					{
						bEnd = false;
						break;
					}
					rsm[i, ind] = (r[i - 1, ind] + r[i, ind] + r[i + 1, ind]) / 3.0f;
					if (rsmMax[ind] < rsm[i, ind])
						rsmMax[ind] = rsm[i, ind];
				}
				if (bEnd)
				{
					rsm[nGrEnd - 1, ind] = r[nGrEnd - 1, ind];
					if (rsmMax[ind] < rsm[nGrEnd - 1, ind])
						rsmMax[ind] = rsm[nGrEnd - 1, ind];
				}
			}
			else if (nSm == 3)
			{
				rsm[nGrSt, ind] = r[nGrSt, ind];
				// The second row cannot take a kernel that reaches two rows each way, so it gets a
				// three-point mean. This requires nGrSt + 2 to be a valid row of r.
				rsm[nGrSt + 1, ind] = (r[nGrSt, ind] + r[nGrSt + 1, ind] + r[nGrSt + 2, ind]) / 3.0f;
				if (rsmMax[ind] < rsm[nGrSt, ind])
					rsmMax[ind] = rsm[nGrSt, ind];
				if (rsmMax[ind] < rsm[nGrSt + 1, ind])
					rsmMax[ind] = rsm[nGrSt + 1, ind];
				int nMax = nGrEnd - 2;
				bool bEnd = true;
				for (int i = nGrSt + 2; i < nMax; i++)
				{
					if (i + 2 >= r.GetLength(0))
					{
						bEnd = false;
						break;
					}
					// Weights 1/8, 1/4, 1/4, 1/4 and 1/8 add to 1, so a constant column is
					// unchanged. For example, values 0, 8, 8, 8, 0 give 24/4 + 0 = 6.
					rsm[i, ind] = (r[i - 1, ind] + r[i, ind] + r[i + 1, ind]) / 4.0f + (r[i - 2, ind] + r[i + 2, ind]) / 8.0f;
					if (rsmMax[ind] < rsm[i, ind])
						rsmMax[ind] = rsm[i, ind];
				}
				if (bEnd)
				{
					// Mirrors the start of the window: the second-to-last row uses a three-point
					// mean and the last row is copied as is.
					rsm[nGrEnd - 2, ind] = (r[nGrEnd - 1, ind] + r[nGrEnd - 2, ind] + r[nGrEnd - 3, ind]) / 3.0f;
					rsm[nGrEnd - 1, ind] = r[nGrEnd - 1, ind];
					if (rsmMax[ind] < rsm[nGrEnd - 2, ind])
						rsmMax[ind] = rsm[nGrEnd - 2, ind];
					if (rsmMax[ind] < rsm[nGrEnd - 1, ind])
						rsmMax[ind] = rsm[nGrEnd - 1, ind];
				}
			}
			else if (nSm == 4)
			{
				rsm[nGrSt, ind] = r[nGrSt, ind];
				rsm[nGrSt + 1, ind] = (r[nGrSt, ind] + r[nGrSt + 1, ind] + r[nGrSt + 2, ind]) / 3.0f;
				if (rsmMax[ind] < rsm[nGrSt, ind])
					rsmMax[ind] = rsm[nGrSt, ind];
				if (rsmMax[ind] < rsm[nGrSt + 1, ind])
					rsmMax[ind] = rsm[nGrSt + 1, ind];
				int nMax = nGrEnd - 2;
				bool bEnd = true;
				for (int i = nGrSt + 2; i < nMax; i++)
				{
					if (i + 2 >= r.GetLength(0))
					{
						bEnd = false;
						break;
					}
					// Equal fifths over two rows on each side, with the same edge handling as the
					// weighted five-point case.
					rsm[i, ind] = (r[i - 2, ind] + r[i - 1, ind] + r[i, ind] + r[i + 1, ind] + r[i + 2, ind]) / 5.0f;
					if (rsmMax[ind] < rsm[i, ind])
						rsmMax[ind] = rsm[i, ind];
				}
				if (bEnd)
				{
					rsm[nGrEnd - 2, ind] = (r[nGrEnd - 1, ind] + r[nGrEnd - 2, ind] + r[nGrEnd - 3, ind]) / 3.0f;
					rsm[nGrEnd - 1, ind] = r[nGrEnd - 1, ind];
					if (rsmMax[ind] < rsm[nGrEnd - 1, ind])
						rsmMax[ind] = rsm[nGrEnd - 1, ind];
					if (rsmMax[ind] < rsm[nGrEnd - 2, ind])
						rsmMax[ind] = rsm[nGrEnd - 2, ind];
				}
			}
		}

		/// <summary>
		/// Passes 0, 1 or 2 for rbMaxSPL, rbDSPSPL_LT or rbDSPSPL_ST, and 3 when none of them is
		/// checked. The call is skipped while SetDSP is unbound.
		/// </summary>
		private void SetDSP_dll()
		{
			if (rbMaxSPL.Checked)
				SetDSP?.Invoke(0);
			else if (rbDSPSPL_LT.Checked)
				SetDSP?.Invoke(1);
			else if (rbDSPSPL_ST.Checked)
				SetDSP?.Invoke(2);
			else
				SetDSP?.Invoke(3);
		}
	}
}
