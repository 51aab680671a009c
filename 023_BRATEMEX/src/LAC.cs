/*
 * Lets an outside caller push array settings into the calculator window and read them back: box
 * count, first splay angle, cluster type, DSP and crossover modes, per-box filters, colour groups
 * and master delay. Most setters write both a state field and its paired controls (tbSA1 and
 * tbSA1A, cbBoxArr and cbBoxArrA), then call SetData unless an angle check or validity flag stops
 * them. The Is…Fixed properties disable the matching controls and keep the lock flag for later
 * checks. Filter changes also rebuild per-box EQ gain tables through eqgraphCalc, and the form can
 * rescale all its controls for screen DPI.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Collections.ObjectModel;

using Microsoft.Win32;

using EQGraphControl2;

namespace BRATEMEX
{
	public partial class LAC : System.Windows.Forms.Form
	{
		public bool bSetData
		{
			set
			{
				_bSetDataloc = value;
			}
		}

		public string TM_ArrayName
		{
			set
			{
				strTM_ArrayName = value;
				// The array name goes in brackets before the file name; an empty FileName, or one
				// equal to StrPM, is shown as "Untitled".
				if (value.Length > 0) {
					if (FileName.Length > 0 && FileName != StrPM)
						Text = "DRADETIA Line Array Calculator II    [" + strTM_ArrayName + "] - " + Path.GetFileName(FileName);
					else
						Text = "DRADETIA Line Array Calculator II    [" + strTM_ArrayName + "] - Untitled";
				}
				else if (FileName.Length > 0)
					Text = "DRADETIA Line Array Calculator II - " + Path.GetFileName(FileName);
				else
					Text = "DRADETIA Line Array Calculator II - Untitled";
			}
		}

		public int NumberOfBoxes
		{
			get
			{
				return _nBoxNum;
			}
			set
			{
				// The count is written into tbBoxNumA and NumBoxChange is called with that
				// control; _nBoxNum, which the getter returns, is not assigned here.
				tbBoxNumA.Text = value.ToString();
				NumBoxChange(tbBoxNumA);
			}
		}

		public string strSA1
		{
			get
			{
				return tbSA1A.Text;
			}
			set
			{
				tbSA1A.Text = value;
				tbSA1.Text = value;
				// float.Parse uses the current culture and throws on text that is not a number,
				// before any control besides the two text boxes is touched.
				SA1 = float.Parse(value);
				if (_clusterType == ClusterType.Flown || _clusterType == ClusterType.GSoE) {
					// The scrollbar uses half-degree steps offset by 90 degrees, but the cast
					// happens before doubling: SA1 = -2.5 gives (int)87.5 = 87, then 174.
					sbSA1.Value = (int)(SA1 + 90f) * 2;
				}
				else if ((int)RiggingBot >= 5) {
					if (!SetGSangV25(SA1))
						return;
				}
				else if (!SetGSang(SA1)) {
					return;
				}
				SetData();
			}
		}

		public int BoxNumber
		{
			set
			{
				_nBn = value;
			}
		}
		public void SetCalcEnable(bool bCalc)
		{
			bCalcNow = bCalc;
			bRecalc = bCalc;
			// bFileChange is always the opposite of the calculation flag.
			bFileChange = !bCalc;
			if (bCalc)
				SetData();
			// With no boxes and the colour map selected, the plot window replaces panelRoom at
			// plane size and the stored box coordinates are zeroed before repainting.
			if (_nBoxNum == 0 && rbColMap.Checked)
			{
				if (GLwin.Visible == false)
				{
					GLwin.Width = nPlaneWidth;
					GLwin.Height = nPlaneHeight;
					panelRoom.Visible = false;
					GLwin.Visible = true;
				}
				nXb1 = nZb1 = nXb2 = nZb2 = 0;
				GLwin.Refresh();
			}
			// OK is enabled only when the window was opened by StrPM, calculation is on and at
			// least one box exists.
			if (LAC_OpensBy == StrPM && bCalc && _nBoxNum > 0)
			{
				btnOK.Enabled = true;
			}
		}
		public void SetFilters(int n, bool[] enable,
			string[] type, int[] freq,
			double[] fgain, double[] q, double[] slope)
		{
			// The arrays must hold at least FilterCount entries; only box n's filters are
			// replaced.
			for (int j = 0; j < FilterCount; j++) {
				Flts[n, j].enable = enable[j];
				Flts[n, j].type = type[j];
				Flts[n, j].freq = freq[j];
				Flts[n, j].gain = fgain[j];
				Flts[n, j].q = q[j];
				Flts[n, j].slope = slope[j];
			}
			if (_eqgraph != null && !_eqgraph.IsDisposed) {
				for (int j = 0; j < FilterCount; j++)
					_eqgraph.updateControls(j, Flts[n, j]);
			}
			// Every box up to _nBoxNum, not just box n, is reloaded into eqgraphCalc and sampled
			// at _frequency; the first 27 sampled gains go to GainEQ and rounded copies to
			// nEqAttFr.
			for (int i = 0; i < _nBoxNum; i++) {
				for (int j = 0; j < FilterCount; j++)
					eqgraphCalc.updateControls(j, Flts[i, j]);
				eqgraphCalc.GetGain(_frequency, Dat48);
				for (int k = 0; k < 27; k++) {
					float fgain2 = Dat48[k];
					GainEQ[i, k] = fgain2;

					// Adding or subtracting 0.5 before the truncating cast rounds half away from
					// zero: 2.5 gives 3, -2.5 gives -3, -1.4 gives -1.
					sbyte wkbyte = (fgain2 >= 0) ?
						(sbyte)(fgain2 + 0.5f) :
						(sbyte)(fgain2 - 0.5f);
					nEqAttFr[i, k] = wkbyte;
				}
			}
			if (tabCntrMain.SelectedTab == tabMapping)
			{
				// The acoustic map is restarted only while the mapping tab is showing.
				AcousticRestartGEQ();
			}
		}
		public void SetEnableAll(bool[] bSet)
		{
			for (int n = 0; n < FilterCount; n++) {
				bEnableAllBtn[n] = bSet[n];
			}

			if ((_eqgraph != null)
				&& !_eqgraph.IsDisposed
				&& _eqgraph.Visible)
			{
				// All FilterCount flags are stored, but only the flag for the box open in the EQ
				// dialog (nDlgEq) reaches a visible graph.
				_eqgraph.SetEnableAll(bEnableAllBtn[nDlgEq]);
			}
		}
		public void SetClustType(bool bFlown)
		{
			// Choosing Flown only sets the field and touches no controls.
			if(bFlown)
			{
				_clusterType = ClusterType.Flown;
				return;
			}
			// Repeating a ground-stack request returns early, so the frame lists are not rebuilt.
			if (_clusterType == ClusterType.GroundStack)	return;

			_clusterType = ClusterType.GroundStack;
			// Ground stack limits the first-angle scrollbar to 0..7 in steps of 1 and locks the
			// angle scrollbars.
			sbSA1.Maximum = 7;
			sbSA1.LargeChange = 1;
			sbSA1.Value = 0;
			cbFrameTop.Items.Clear();
			cbFrameBot.Items.Clear();
			hsbSA1.Enabled = false;
			hsbSA1A.Enabled = false;
			SetEnable(false);

			if (_nBoxNum == 0) {
				cbFrameBot.Items.Add(GS_AF);
				cbFrameBot.Items.Add(GS_SF);
				CalcSA1();
				tbSA1.Text = SA1.ToString(Form01);
				tbSA1A.Text = tbSA1.Text;
			}
			else {
				// A last box of VT4886 or VT4883 allows only the AF frame; otherwise both AF and
				// SF are offered unless the first box is VTX_G28 or the last is VTX_S28, in which
				// case neither is added.
				if (_dataTM[_nBoxNum - 1] == BoxTypes.VT4886
					|| _dataTM[_nBoxNum - 1] == BoxTypes.VT4883)
					cbFrameBot.Items.Add(GS_AF);
				else if (_dataTM[0] != BoxTypes.VTX_G28
					&& _dataTM[_nBoxNum - 1] != BoxTypes.VTX_S28) {
					cbFrameBot.Items.Add(GS_AF);
					cbFrameBot.Items.Add(GS_SF);
				}
				CalcSA1();
				tbSA1.Text = SA1.ToString(Form01);
				tbSA1A.Text = tbSA1.Text;
			}
			cbFrameTop.SelectedIndex = 0;
			RiggingBot = Rigging.AF;

			if (LAC_OpensBy == StrPM && bTM_IsBoxCountFixed)
				cbFrameTop.Enabled = false;

			cbClusterType.SelectedIndex = 1;
		}
		public void SetClustType(ClusterType cluster, bool mirrorSubs)
		{
			// The mirror flag is cleared first and set again only in the mirror-subs branch.
			_bIsMirrorSubs = false;
			if (cluster == ClusterType.Flown) {
				cbClusterType.SelectedIndex = 0;		// Flown
				grbFrame.Enabled = true;
				btnStart.Enabled = true;
			}
			else if (cluster == ClusterType.GroundStack) {
				btnStart.Enabled = false;
				// Already ground-stacked: only the V20/S25 check runs, with both counters zeroed,
				// and the method returns before ClusterTypePM and ErrCGMessage are updated.
				if (_clusterType == ClusterType.GroundStack) {
					if (_dataTM[0] == BoxTypes.VTX_V20 || _dataTM[0] == BoxTypes.VTX_S25) {
						_v20Num0 = 0;
						_s25Num0 = 0;
						CheckGS_V20();
					}
					return;
				}
				bRecalc = true;
				cbClusterType.SelectedIndex = 1;	// GroundStack
				if (_nBoxNum > 0)
					_bdat.bOrientation[_nBoxNum - 1] = _bOrientationPM[_nBoxNum - 1];
				CheckSubs();
			}
			else {
				// MirrorCenter Subs
				btnStart.Enabled = false;
				_bIsMirrorSubs = mirrorSubs;
				bRecalc = true;
				cbClusterType.SelectedIndex = 2;	// MirrorCenterSubs
			}
			ClusterTypePM = cluster;
			ErrCGMessage = "";
		}

		public void GetFequencies(out int sub, out int top)
		{
			// Indexes outside 0..11 report 0 instead of reading _nFreq; iFrSub = -1 gives sub = 0.
			if (iFrSub < 0 || iFrSub > 11)
				sub = 0;
			else
				sub = _nFreq[iFrSub];

			if (iFrTop < 0 || iFrTop > 11)
				top = 0;
			else
				top = _nFreq[iFrTop];
		}

		public void SetDSP_Mode(DSPmode mode)
		{
			switch (mode)
			{
				case DSPmode.SHORTTHROW:
					rbDSPSPL_ST.Checked = true;
					break;
				// Long and extra-long throw share one radio button; _bXLT tells them apart, and
				// GetDSP_Mode reads it back the same way.
				case DSPmode.LONGTHROW:
					rbDSPSPL_LT.Checked = true;
					_bXLT = false;
					break;
				case DSPmode.EXTRALONGTHROW:
					rbDSPSPL_LT.Checked = true;
					_bXLT = true;
					break;
				case DSPmode.MAXSPL:
					rbMaxSPL.Checked = true;
					break;
			}
		}

		public DSPmode GetDSP_Mode()
		{
			if (rbDSPSPL_ST.Checked) {
				return DSPmode.SHORTTHROW;
			}
			else if (rbDSPSPL_LT.Checked) {
				if (!_bXLT)
					return DSPmode.LONGTHROW;
				else
					return DSPmode.EXTRALONGTHROW;
			}
			// MAXSPL is returned whenever neither throw button is checked.
			return DSPmode.MAXSPL;
		}

		public void SetCrossoverMode(
			CrossoverModes[] ModesValid, int Selection)
		{
			COModes = ModesValid;
			// bFileChange is forced true while both combos are refilled and reselected, then
			// restored to its earlier value.
			bool tmpb2 = bFileChange;
			bFileChange = true;
			cbFreqTop.Items.Clear();
			cbFreqSub.Items.Clear();
			for (int i = 0; i < ModesValid.Length; i++) {
				string str;
				switch (ModesValid[i]) {
					case CrossoverModes.NONE:
						str = "FR";
						break;
					case CrossoverModes.C5WX:
					case CrossoverModes.C4W80:
						str = "5W X";
						break;
					case CrossoverModes.C5W60:
						str = "5W 60";
						break;
					case CrossoverModes.C60_120:
						str = "60 120";
						break;
					case CrossoverModes.C60_160:
						str = "60 160";
						break;
					case CrossoverModes.C60_300:
						str = "60 300";
						break;
					case CrossoverModes.C2W:
						str = "ST";
						break;
					case CrossoverModes.C2WX:
						str = "LT";
						break;
					default:
						// TrimStart removes every leading 'C', so a name like C90_200 is shown as
						// 90_200.
						str = ModesValid[i].ToString().TrimStart('C');
						break;
				}
				cbFreqTop.Items.Add(str);
				cbFreqSub.Items.Add(str);
			}
			// Selection must be a valid index into ModesValid; the same index is used for both
			// combos and saved in iFrSub0 and iFrTop0.
			cbFreqTop.SelectedIndex = Selection;
			cbFreqSub.SelectedIndex = Selection;

			_topMode = (string)cbFreqTop.SelectedItem;
			_subMode = (string)cbFreqSub.SelectedItem;
			iFrSub0 = Selection;
			iFrTop0 = Selection;
			bFileChange = tmpb2;
		}

		public CrossoverModes GetCrossoverMode()
		{
			if (COModes == null)
				return CrossoverModes.NONE;
			// The top combo wins when enabled; its index maps back to COModes, so the combo order
			// must match the array passed to SetCrossoverMode.
			if (cbFreqTop.Enabled)
				return COModes[cbFreqTop.SelectedIndex];
			else if (cbFreqSub.Enabled)
				return COModes[cbFreqSub.SelectedIndex];
			else
				return CrossoverModes.NONE;
		}

		public void GetFilters(out int n,
			bool[] enable, string[] type, int[] freq,
			double[] gain, double[] q, double[] slope, out bool bSet)
		{
			n = nDlgEq;
			bSet = true;
			// With no box open in the EQ dialog, n is negative, bSet stays true and the arrays are
			// left untouched.
			if (nDlgEq < 0)
				return;
			for (int c = 0; c < FilterCount; c++) {
				enable[c] = Flts[n, c].enable;
				type[c] = Flts[n, c].type;
				freq[c] = Flts[n, c].freq;
				gain[c] = Flts[n, c].gain;
				q[c] = Flts[n, c].q;
				slope[c] = Flts[n, c].slope;
			}
			bSet = bEnableAllBtn[n];
		}

		public void GetFiltersN(int n,
			bool[] enable, string[] type, int[] freq,
			double[] gain, double[] q, double[] slope, out bool bSet)
		{
			// Unlike GetFilters, n is used directly with no range check.
			for (int c = 0; c < FilterCount; c++) {
				enable[c] = Flts[n, c].enable;
				type[c] = Flts[n, c].type;
				freq[c] = Flts[n, c].freq;
				gain[c] = Flts[n, c].gain;
				q[c] = Flts[n, c].q;
				slope[c] = Flts[n, c].slope;
			}
			bSet = bEnableAllBtn[n];
		}

		public void SetColGrups(Collection<Collection<int>> colGr)
		{
			colGroups = colGr;
			for (int i = 0; i < colGroups.Count; i++) {
				for (int j = 0; j < colGroups[i].Count; j++) {
					// Cab numbers in the groups are 1-based; cabs at or beyond the current box
					// count are skipped.
					int k = colGroups[i][j] - 1;	// Cab number
					if (k < _nBoxNum) {
						// Group colours repeat every eight groups: group index 10 uses colour 2.
						int n = i % 8;		// Convert Color ID to local Index
						btnBoxEQ_Arr[k].BackColor = ClrLines[n];
						lblBoxA_Arr[k].Text = (k + 1).ToString();
						lblBoxA_Arr[k].ForeColor = ClrLines[n];
						// Colours 0 and 7 get white button text and colours 3 and 5 a gray label
						// background; other button text colours are not reset.
						if (n == 0 || n == 7) {
							btnBoxEQ_Arr[k].ForeColor = Color.White;
						}
						if (n == 3 || n == 5) {
							lblBoxA_Arr[k].BackColor = Color.Gray;
						}
						else {
							lblBoxA_Arr[k].BackColor = SystemColors.Control;
						}
					}
				}
			}
		}

		public Collection<Collection<int>> GetGroups()
		{
			return colGroups;
		}

		public void SetMasterDel(float mastDel)
		{
			MasterDel = mastDel;
			// The text box is refreshed only while the delay view is selected; zero is shown as
			// "0", other values in Form03 format.
			if (rbDel.Checked)
				tbMasterDel.Text = MasterDel.ToString(MasterDel == 0f ? "0" : Form03);
		}

		public bool bIsArrayValidInTM
		{
			set
			{
				BSetTMerror = true;
				_bTourMgrError = !value;
				// OK needs both a valid array and at least one box.
				btnOK.Enabled = _nBoxNum > 0 && value;
				// An invalid array only repaints the visible view (array text, colour map or room)
				// and skips SetData.
				if (_bTourMgrError) {
					if (tabCntrMain.SelectedTab == tabArrayConf)
						panelTextA.Refresh();
					else if (rbColMap.Checked)
						GLwin.Refresh();
					else
						panelRoom.Refresh();
					return;
				}
				SetData();
			}
		}

		public bool bIsGroupValidInTM
		{
			set
			{
				bSetGroupTMerror = true;
				_bTourMgrGroupError = !value;
				// Same flow as bIsArrayValidInTM, but the OK button is left as it is.
				if (_bTourMgrGroupError) {
					if (tabCntrMain.SelectedTab == tabArrayConf)
						panelTextA.Refresh();
					else if (rbColMap.Checked)
						GLwin.Refresh();
					else
						panelRoom.Refresh();
					return;
				}
				SetData();
			}
		}

		public bool IsBoxCountFixed
		{
			set
			{
				tbBoxNumA.Enabled = !value;
				tbBoxNum.Enabled = !value;
				vsbBoxNumA.Enabled = !value;
				vsbBoxNum.Enabled = !value;
				// The bottom frame combo is locked only for ground stacks.
				if (_clusterType == ClusterType.GroundStack)
					cbFrameBot.Enabled = !value;
				bTM_IsBoxCountFixed = value;
			}
		}

		public bool IsBoxTypeFixed
		{
			set
			{
				// All 24 box slots are changed, not just the boxes in use.
				for (int i = 0; i < 24; i++) {
					cbBoxArr[i].Enabled = !value;
					cbBoxArrA[i].Enabled = !value;
				}
				btnSetAllM.Enabled = !value;
				btnSetAll.Enabled = !value;
				_bTMIsBoxTypeFixed = value;
			}
		}

		public bool IsGroupingFixed
		{
			set
			{
				for (int i = 0; i < 24; i++) {
					if (lblBoxA_Arr[i].Font.Style == FontStyle.Bold)
						lblBoxA_Arr[i].Font = new Font(lblBoxA_Arr[i].Font, FontStyle.Regular);
					if (lblBoxM_Arr[i].Font.Style == FontStyle.Bold)
						lblBoxM_Arr[i].Font = new Font(lblBoxM_Arr[i].Font, FontStyle.Regular);
				}
				bTM_IsGroupingFixed = value;
			}
		}

		public bool IsGainFixed
		{
			set
			{
				// The shared edit boxes and scrollbars are switched only while the attenuation
				// view is active; the flag is always stored.
				if (rbAtt.Checked) {
					for (int i = 0; i < 24; i++) {
						_tbBoxAttEdArr[i].Enabled = !value;
						vsbBoxAttArr[i].Enabled = !value;
					}
				}
				bTM_IsGainFixed = value;
			}
		}

		public bool IsDelayFixed
		{
			set
			{
				if (rbDel.Checked) {
					for (int i = 0; i < 24; i++) {
						_tbBoxAttEdArr[i].Enabled = !value;
						vsbBoxAttArr[i].Enabled = !value;
						if (!value && i < _nBoxNum) {
							// When unlocking, top boxes stay disabled with their delay forced to
							// 0; the other active boxes are enabled.
							if (IsTopBox(_dataTM[i])) {
								_tbBoxAttEdArr[i].Enabled = false;
								vsbBoxAttArr[i].Enabled = false;
								_bdat.Del[i] = 0f;
								_bdat.DelDisp[i] = 0f;
								_tbBoxAttEdArr[i].Text = "0";
							}
							else {
								_tbBoxAttEdArr[i].Enabled = true;
								vsbBoxAttArr[i].Enabled = true;
							}
						}
					}
				}
				_bTMIsDelayFixed = value;
			}
		}

		public bool IsEQFixed
		{
			set
			{
				for (int i = 0; i < _nBoxNum; i++)
					btnBoxEQ_Arr[i].Enabled = !value;
				bTM_IsEQFixed = value;
				// Unlocking stops here; locking also hides the graph and, if the EQ dialog is
				// open, detaches its five handlers before closing and disposing it.
				if (!bTM_IsEQFixed)
					return;
				if (_eqgraph != null && _eqgraph.Visible)
					_eqgraph.Hide();
				if (EqDlg == null || !EqDlg.Visible)
					return;
				EqDlg.OK -= new EventHandler(EqDlg_OK);
				EqDlg.Apply -= new EventHandler(EqDlg_Apply);
				EqDlg.Cancel -= new EventHandler(EqDlg_Cancel);
				EqDlg.EqCopy -= new EventHandler(EqDlg_Copy);
				EqDlg.EqPaste -= new EventHandler(EqDlg_EqPaste);
				EqDlg.Close();
				EqDlg.Dispose();
			}
		}

		public bool IsClusterTypeFixedByTM
		{
			set
			{
				bTM_IsClusterTypeFixed = value;
				grbClust.Enabled = !value;
			}
		}

		public bool IsOrientationFixedByPM
		{
			set
			{
				bPM_IsOrientationFixed = value;
				// In sub mode, rbFR follows the lock; a checked rbFR falls back to rbAtt when
				// unlocking in sub mode or whenever locked.
				if (bSub) {
					rbFR.Enabled = !value;
					if (!value && rbFR.Checked)
						rbAtt.Checked = true;
				}
				if (bPM_IsOrientationFixed && rbFR.Checked)
					rbAtt.Checked = true;
			}
		}

		public bool bIsPolarityFixedByPM
		{
			set
			{
				bPM_IsPolarityFixed = value;
				rbPolar.Enabled = !value;
				// Locking polarity moves a checked polarity view back to attenuation.
				if (bPM_IsPolarityFixed && rbPolar.Checked)
					rbAtt.Checked = true;
			}
		}

		public bool bIsInTorbevelMode
		{
			get
			{
				return bPM_IsInTorbevelMode;
			}
			set
			{
				bPM_IsInTorbevelMode = value;
				if (bPM_IsInTorbevelMode)
					strBoxTypes = strBoxTypesTM_M4;
				else
					strBoxTypes = strBoxTypesTM;
				int nTypes = strBoxTypes.Length;
				// Rigging, reversed top frame, extension bar and pick points are saved here and
				// written back after the type lists are rebuilt.
				Rigging riggingBot = RiggingBot;
				bool bRevTopFrNo = rbRevTopFrNo.Checked;
				int nExtBarCount = cbExtBar.Items.Count;
				int nExtBarSel = cbExtBar.SelectedIndex;
				int nFrontPoint = cbFrontPoint.SelectedIndex;
				int nRearPoint = cbRearPoint.SelectedIndex;
				for (int i = 0; i < 24; i++) {
					cbBoxArr[i].Items.Clear();
					cbBoxArrA[i].Items.Clear();
					for (int j = 0; j < nTypes; j++) {
						cbBoxArr[i].Items.Add(strBoxTypes[j]);
						cbBoxArrA[i].Items.Add(strBoxTypes[j]);
					}
				}
				bBusyOP = true;
				bFileChange = true;
				bRecalc = false;
				// Splay angles are copied before reselecting box types and restored afterwards for
				// every box except the first.
				int[] saArr = new int[24];
				float[] saDeg = new float[24];
				for (int i = 0; i < _nBoxNum; i++) {
					saArr[i] = SA_Arr[i];
					saDeg[i] = SA_deg[i];
				}
				for (int i = 0; i < _nBoxNum; i++) {
					cbBoxArr[i].SelectedItem = GetStrType(_dataTM[i]);
					cbBoxArrA[i].SelectedItem = cbBoxArr[i].SelectedItem;
					if (i > 0) {
						SA_Arr[i] = saArr[i];
						SA_deg[i] = saDeg[i];
					}
				}
				// Both flags end false rather than at their earlier values.
				bBusyOP = false;
				bFileChange = false;
				RiggingBot = riggingBot;
				FrameTypeChanged();
				cbFrontPoint.SelectedIndex = nFrontPoint;
				cbRearPoint.SelectedIndex = nRearPoint;
				// If FrameTypeChanged changed the extension bar count, the list is refilled as
				// 1..old count and the old selection restored.
				if (cbExtBar.Items.Count != nExtBarCount) {
					cbExtBar.Items.Clear();
					for (int i = 1; i <= nExtBarCount; i++)
						cbExtBar.Items.Add(i.ToString());
					cbExtBar.SelectedIndex = nExtBarSel;
				}
				SetFrameBot(RiggingBot);
				rbRevTopFrNo.Checked = bRevTopFrNo;
				rbRevTopFrYes.Checked = !bRevTopFrNo;
				lbBox.Items.Clear();
				lbBoxA.Items.Clear();
				for (int j = 0; j < nTypes; j++) {
					lbBox.Items.Add(strBoxTypes[j]);
					lbBoxA.Items.Add(strBoxTypes[j]);
				}
				// Each list box fits all types plus half an item: 10 types at ItemHeight 13 give
				// 130 + 6 = 136.
				lbBox.Height = lbBox.ItemHeight * nTypes + lbBox.ItemHeight / 2;
				lbBoxA.Height = lbBoxA.ItemHeight * nTypes + lbBoxA.ItemHeight / 2;
			}
		}

		private void AdjustSizeForDPI()
		{
			Graphics graphics = CreateGraphics();
			// The factor is 96 over the horizontal DPI: at 144 DPI it is 0.667, so a 300-pixel
			// width becomes 200.
			float adj = 96.0f / graphics.DpiX;
			// Scaling is skipped when the factor is within 1% of 1.
			if (Math.Abs(1.0 - adj) > 0.01)
			{
				SuspendLayout();

				Size = new Size((int)(Size.Width * adj), (int)(Size.Height * adj));
				foreach (Control ctrl in Controls)
				{
					AdjustSizeForDPI(ctrl, adj);
				}
				ResumeLayout();
			}
		}

		private void AdjustSizeForDPI(Control ctrl, float dpiAdj)
		{
			// Location and size are rounded, the font is recreated at the scaled size, and every
			// nested control is scaled the same way.
			ctrl.Location = new System.Drawing.Point((int)Math.Round(ctrl.Location.X * dpiAdj),
				(int)Math.Round(ctrl.Location.Y * dpiAdj));
			ctrl.Size = new Size((int)Math.Round(ctrl.Size.Width * dpiAdj),
				(int)Math.Round(ctrl.Size.Height * dpiAdj));
			ctrl.Font = new Font(ctrl.Font.Name, ctrl.Font.Size * dpiAdj, ctrl.Font.Style);

			foreach (Control subCtrl in ctrl.Controls)
			{
				AdjustSizeForDPI(subCtrl, dpiAdj);
			}
		}
	}
}
