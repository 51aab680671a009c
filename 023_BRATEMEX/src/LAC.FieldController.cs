/*
 * Responds to a new cabinet type chosen in one slot of the array: it stores the type, then
 * rebuilds the dependent controls so that only valid choices remain. When the changed slot is the
 * first or last box, it rebuilds the top and bottom frame lists and the rigging state, with
 * separate branches for flown and ground-stack clusters. It then enables, locks or clamps the
 * splay-angle fields of the changed slot and the slot below it, according to the pair of types
 * that meet there. Next it passes the result on through SetCrossFreqV20, SetData, Check86 and, for
 * ground stacks, CalcSA1, and it may raise TypeBoxReset or BoxAngleReset. Last, it sets
 * orientation, polarity and the per-box edit fields, and recomputes the whole-array type flags.
 * Every step shares the per-slot arrays (_dataTM, SA_Arr, SA_deg, the text boxes and the scroll
 * bars), which all use the same slot index.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace BRATEMEX
{
    public partial class LAC : Form, IDisposable
    {
		#region ComboBox callbacks
		/// <summary>
		/// ind is the slot whose combo box changed, and cbArr is the combo array it belongs to; the
		/// selected string is turned into a BoxTypes value by GetBT. Index arithmetic below assumes
		/// ind lies within 0.._nBoxNum-1. The slot below (ind + 1) is written only when ind &lt; 23
		/// or ind + 1 &lt; 24, so slot indices never pass 23.
		/// </summary>
		private void CBBoxChanged(int ind, ComboBox[] cbArr)
		{
			// Assigned only near the end of the method, after all angle and frame handling, from
			// IsTopBox and the cluster type.
			bool bIsTopBox = false;
			// opp is the slot above the changed one and nex is the slot below; the joint between
			// two boxes is stored at the lower box's index.
			int opp, nex;

			// With no boxes, _nBoxNum - 1 would be -1 and index every array below out of range, so
			// events fired while the form is still being built change nothing.
			if (_nBoxNum == 0) return;			// precaution for startup.

			// The new type goes into both _dataTM and dataTMprev, so the two arrays agree after
			// every change.
			_dataTM[ind] = GetBT((String)cbArr[ind].SelectedItem);
			dataTMprev[ind] = _dataTM[ind];

			// When the top box is VT4886, the frame offset comes from _data.AFOffsetDepth for that
			// model. SF rigging takes 0.075 off it, so a depth of 0.5 gives 0.425. The bottom
			// entry (_nBoxNum - 1) is written only when the top rigging is AF or SF.
			if (_dataTM[0] == BoxTypes.VT4886)				// VT-4886
			{
				int ibx = GetBoxModelNum(_dataTM[0]);

				if (RiggingTop == Rigging.SF)
					AFFrameOffset[0] = _data.AFOffsetDepth[ibx] - 0.075f;
				else
					AFFrameOffset[0] = _data.AFOffsetDepth[ibx];

				if (RiggingTop == Rigging.AF || RiggingTop == Rigging.SF)
				{
					if (RiggingBot == Rigging.SF)
						AFFrameOffset[_nBoxNum - 1] = _data.AFOffsetDepth[ibx] - 0.075f;
					else
						AFFrameOffset[_nBoxNum - 1] = _data.AFOffsetDepth[ibx];
				}
			}
			else if (_clusterType == ClusterType.Flown)
				cbFrameTop.Enabled = true;			// for protection from the error of cursor direction key in fla case 

			// Runs after the new type is stored, so the order check sees the current list of
			// types.
			CheckBoxOrder(ind);				// check order of box type

			opp = ind - 1;
			nex = ind + 1;

			// Paired with ResumeLayout further down, so the many Items.Clear/Add calls cause a
			// single layout pass. No return sits between the two calls; any return added there
			// would leave the tab control suspended.
			tabCntrMain.SuspendLayout();

			// The frame lists depend only on the first and last box, so a change to a middle slot
			// skips this whole block.
			if (ind == 0 || ind == (_nBoxNum - 1))
			{
				if (_clusterType == ClusterType.Flown)
				{
					// A VT4883 on top disables the reversed top-frame group, and its frame lists
					// offer only None and SF.
					if (_dataTM[0] == BoxTypes.VT4883)
					{
						grbRevTopFr.Enabled = false;

						if (_dataTM[_nBoxNum - 1] == BoxTypes.VT4883)
						{
							// The list is rebuilt only when it is not already exactly None/SF, so
							// repeated calls keep the user's pick. On a rebuild the old index is
							// carried over: 2 becomes 1, and 0, 1 or -1 stay as they are.
							if (cbFrameTop.Items.Count != 2 || (string)cbFrameTop.Items[1] != FramesOptions[1])
							{
								int nIsTopPoint = cbFrameTop.SelectedIndex;

								cbFrameTop.Items.Clear();
								cbFrameTop.Items.Add(FramesOptions[0]);			// None
								cbFrameTop.Items.Add(FramesOptions[1]);			// SF

								if ((nIsTopPoint > 1)) cbFrameTop.SelectedIndex = 1;
								else cbFrameTop.SelectedIndex = nIsTopPoint;
							}
							// Unlike the top list, the bottom index is raised from -1 to 0, so the
							// bottom list always ends up with a selection after a rebuild.
							if (cbFrameBot.Items.Count != 2 || (string)cbFrameBot.Items[1] != FramesOptions[1])
							{
								int n = cbFrameBot.SelectedIndex;
								if (n < 0) n = 0;

								cbFrameBot.Items.Clear();
								cbFrameBot.Items.Add(FramesOptions[0]);			// None
								cbFrameBot.Items.Add(FramesOptions[1]);			// SF

								if ((n > 1)) cbFrameBot.SelectedIndex = 1;
								else cbFrameBot.SelectedIndex = n;
							}
						}
						else
						{
							if (cbFrameTop.Items.Count != 2 || (string)cbFrameTop.Items[1] != FramesOptions[1])
							{
								int n = cbFrameTop.SelectedIndex;

								cbFrameTop.Items.Clear();
								cbFrameTop.Items.Add(FramesOptions[0]);			// None
								cbFrameTop.Items.Add(FramesOptions[1]);			// SF

								if ((n > 1)) cbFrameTop.SelectedIndex = 1;
								else cbFrameTop.SelectedIndex = n;
							}
							// A mixed column (VT4883 on top, something else at the bottom) leaves
							// the bottom with None only, and RiggingBot is set to match.
							cbFrameBot.Items.Clear();
							cbFrameBot.Items.Add(FramesOptions[0]);			// None

							cbFrameBot.SelectedIndex = 0;
							RiggingBot = Rigging.No_Frame;
						}
					}
					else if (_dataTM[0] == BoxTypes.VT4886)
					{
						// VT4886 on top uses the first three frame options for both lists, and any
						// old index above 2 is clamped to 2.
						grbRevTopFr.Enabled = true;

						if (cbFrameTop.Items.Count != 3 || (string)cbFrameTop.Items[1] != FramesOptions[1]
							|| (string)cbFrameTop.Items[2] != FramesOptions[2])
						{
							int n = cbFrameTop.SelectedIndex;
							cbFrameTop.Items.Clear();

							for (int i = 0; i < 3; i++)
								cbFrameTop.Items.Add(FramesOptions[i]);

							if (n > 2) cbFrameTop.SelectedIndex = 2;
							else cbFrameTop.SelectedIndex = n;
						}
						if (cbFrameBot.Items.Count != 3 || (string)cbFrameBot.Items[1] != FramesOptions[1]
							|| (string)cbFrameBot.Items[2] != FramesOptions[2])
						{
							int n = cbFrameBot.SelectedIndex;
							if (n < 0) n = 0;

							cbFrameBot.Items.Clear();

							for (int i = 0; i < 3; i++)
								cbFrameBot.Items.Add(FramesOptions[i]);

							if (n > 2) cbFrameBot.SelectedIndex = 2;
							else cbFrameBot.SelectedIndex = n;
						}

						// After both lists are settled, a top choice of index 2 with a bottom
						// choice of index 1 moves the bottom to index 2 as well.
						if (cbFrameTop.SelectedIndex == 2 && cbFrameBot.SelectedIndex == 1)
							cbFrameBot.SelectedIndex = 2;
					}
					else if (_dataTM[0] == BoxTypes.VTX_V20 || _dataTM[0] == BoxTypes.VTX_S25)
					{
						// V20 or S25 on top: top gets None plus options 7 to 9, and bottom gets
						// None plus options 13 and 14. The fixed default selections are applied
						// only when the top list is not already in this form, so a later call
						// keeps what the user chose.
						if (cbFrameTop.Items.Count != 4 || (string)cbFrameTop.Items[1] != FramesOptions[7])
						{
							cbFrameTop.Items.Clear();
							cbFrameTop.Items.Add(FramesOptions[0]);				// None
							for (int i = 7; i <= 9; i++)						// V20 Adapters ...					
								cbFrameTop.Items.Add(FramesOptions[i]);

							cbFrameTop.SelectedIndex = 2;					// V20_SC

							cbFrameBot.Items.Clear();
							cbFrameBot.Items.Add(FramesOptions[0]);				// None
							cbFrameBot.Items.Add(FramesOptions[13]);			// V20_SC
							cbFrameBot.Items.Add(FramesOptions[14]);			// SP/V20_SC
							cbFrameBot.SelectedIndex = 2;						// default: SP / V20_SC
						}
					}
					else
					{
						grbRevTopFr.Enabled = true;

						// b86A becomes true if any slot's adapter lies at or above VT4800_UA in
						// the AdapterFrame order, except V20_DF. This depends on the enum's
						// declaration order.
						bool b86A = false;

						for (int i = 0; i < _nBoxNum; i++)
						{
							if (nAdapter[i] >= AdapterFrame.VT4800_UA && nAdapter[i] != AdapterFrame.V20_DF)
							{
								b86A = true;
								break;
							}
						}

						if (b86A)		// AF/SF for 4886A, 4800
						{
							if (cbFrameTop.Items.Count != 3)
							{
								int n = cbFrameTop.SelectedIndex;

								cbFrameTop.Items.Clear();

								for (int i = 0; i < 3; i++)
									cbFrameTop.Items.Add(FramesOptions[i]);

								if (n > 2)
									cbFrameTop.SelectedIndex = n = 2;
								else
									cbFrameTop.SelectedIndex = n;
							}

							cbFrameBot.Items.Clear();
							cbFrameBot.Items.Add(FramesOptions[0]);			// None

							cbFrameBot.SelectedIndex = 0;
							RiggingBot = Rigging.No_Frame;

							// The rear rigging point list holds the numbers 2..nNum, and the last
							// one is selected. For example, top index 1 gives nNum = 11, so the
							// items are "2" to "11", SelectedIndex is 9 and RearRigPoint is 11.
							// Otherwise nNum = 6 gives items "2" to "6" and index 4.
							cbRearPoint.Items.Clear();
							int nNum;

							if (cbFrameTop.SelectedIndex == 1)		// 4886/4800
								nNum = 11;
							else
							{
								nNum = 6;		// 4886A

								if (_dataTM[0] == BoxTypes.VT4886 || _dataTM[0] == BoxTypes.VT4883)
									nNum = 7;
							}

							for (int i = 2; i <= nNum; i++)
								cbRearPoint.Items.Add(i.ToString());

							cbRearPoint.SelectedIndex = nNum - 2;

							cbRearPoint.Enabled = true;
							RearRigPoint = nNum;
						}
						else if (_dataTM[0] == BoxTypes.VTX_V25 || _dataTM[0] == BoxTypes.VTX_V25_CS || _dataTM[0] == BoxTypes.VTX_V25_II_CS					// VTX-V25
							|| _dataTM[0] == BoxTypes.VTX_V25_II || _dataTM[0] == BoxTypes.VTX_S28)
						{
							grbRevTopFr.Enabled = true;

							// cfOP is the item count the top list must have. The non-CS build adds
							// seven entries and the CS build adds five, so switching between the
							// two changes the count and forces a rebuild.
							int cfOP = 7;				// for default
							bool b25CS = false;			// for default

							// One V25_CS or V25_II_CS anywhere in the column is enough to switch
							// the whole top list to the CS form.
							for (int i = 0; i < _nBoxNum; i++)
							{
								if (_dataTM[i] == BoxTypes.VTX_V25_CS || _dataTM[i] == BoxTypes.VTX_V25_II_CS)
								{
									b25CS = true;
									cfOP = 5;
									break;
								}
							}

							if (cbFrameTop.Items.Count != cfOP || (string)cbFrameTop.Items[1] != FramesOptions[4])
							{
								cbFrameTop.Items.Clear();
								cbFrameTop.Items.Add(FramesOptions[0]);				// None
								cbFrameTop.Items.Add(FramesOptions[4]);				// Front AF
								cbFrameTop.Items.Add(FramesOptions[5]);				// Extended AF Rear cut
								cbFrameTop.Items.Add(FramesOptions[6]);				// Extended AF Front cut

								if (b25CS)
								{
									cbFrameTop.Items.Add(FramesOptions[20]);		//	Wide extended AF with STRACC (18")
									cbFrameTop.SelectedIndex = 2;					// default: extended front
								}
								else
								{
									cbFrameTop.Items.Add(FramesOptions[3]);					// Extended AF	
									cbFrameTop.Items.Add(FramesOptions[18]);				// (Extended AF) No Frame, but needs 13" spread plate
									cbFrameTop.Items.Add(FramesOptions[19]);				// SF

									// These defaults also set cbFrontPoint and cbRearPoint.
									// WinForms throws ArgumentOutOfRangeException if those lists
									// hold fewer than 1 and 8 items at this point.
									cbFrameTop.SelectedIndex = 1;				// default: extended rear
									cbFrontPoint.SelectedIndex = 0;				// TP
									cbRearPoint.SelectedIndex = 7;				// 9C								
								}
							}

							// For CS columns the bottom list follows the current RiggingTop. A
							// RiggingTop value not named in the switch leaves the bottom list as
							// it was.
							if (b25CS)
							{
								switch (RiggingTop)
								{
									case Rigging.VTX_V25_AF:
										// An S28 at the bottom only ever gets None, whatever the
										// top frame is.
										if (_dataTM[_nBoxNum - 1] == BoxTypes.VTX_S28)
										{
											cbFrameBot.Items.Clear();
											cbFrameBot.Items.Add(FramesOptions[0]);				// None
											cbFrameBot.SelectedIndex = 0;
										}
										else if (cbFrameBot.Items.Count != 1 || (string)cbFrameBot.Items[0] != FramesOptions[15])
										{
											cbFrameBot.Items.Clear();
											cbFrameBot.Items.Add(FramesOptions[15]);				// Pigeon bars
											cbFrameBot.SelectedIndex = 0;
										}
										break;

									case Rigging.VTX_V25_AF_EXT_FRONT:
									case Rigging.VTX_V25_AF_EXT_REAR:
									case Rigging.VTX_V25_AF_2_EXT_FRONT:
									case Rigging.VTX_V25_AF_2_EXT_REAR:
										if (_dataTM[_nBoxNum - 1] == BoxTypes.VTX_S28)
										{
											cbFrameBot.Items.Clear();
											cbFrameBot.Items.Add(FramesOptions[0]);				// None
											cbFrameBot.SelectedIndex = 0;
										}
										else if (_dataTM[_nBoxNum - 1] == BoxTypes.VTX_V20)
										{
											if (cbFrameBot.Items.Count != 2 || (string)cbFrameBot.Items[0] != FramesOptions[21]
												|| (string)cbFrameBot.Items[1] != FramesOptions[22])
											{
												cbFrameBot.Items.Clear();
												cbFrameBot.Items.Add(FramesOptions[21]);			// Adapter for center
												cbFrameBot.Items.Add(FramesOptions[22]);			// Adapter for front/rear				
												cbFrameBot.SelectedIndex = 0;
											}
										}
										else
										{
											if (cbFrameBot.Items.Count != 3 || (string)cbFrameBot.Items[1] != FramesOptions[15])
											{
												cbFrameBot.Items.Clear();
												cbFrameBot.Items.Add(FramesOptions[0]);				// None
												cbFrameBot.Items.Add(FramesOptions[15]);			// Pigeon bars
												cbFrameBot.Items.Add(FramesOptions[17]);			// Flat U-shape bars
												cbFrameBot.SelectedIndex = 2;						// default: SP				
											}
										}
										break;
								}
							}
							else
							{
								// For non-CS columns: S28 at the bottom, or no top frame, reduces
								// the bottom to None. Otherwise the list is None/SF/Pigeon bars.
								if (_dataTM[_nBoxNum - 1] == BoxTypes.VTX_S28)
								{
									cbFrameBot.Items.Clear();
									cbFrameBot.Items.Add(FramesOptions[0]);				// None
									cbFrameBot.SelectedIndex = 0;
								}
								else if (RiggingTop == Rigging.No_Frame)
								{
									cbFrameBot.Items.Clear();
									cbFrameBot.Items.Add(FramesOptions[0]);				// None
									RiggingBot = Rigging.No_Frame;
									cbFrameBot.SelectedIndex = 0;
									RiggingBot = Rigging.No_Frame;
								}
								else if (cbFrameBot.Items.Count != 3 || (string)cbFrameBot.Items[1] != FramesOptions[19]
									|| (string)cbFrameBot.Items[2] != FramesOptions[15])
								{
									cbFrameBot.Items.Clear();
									cbFrameBot.Items.Add(FramesOptions[0]);				// None
									cbFrameBot.Items.Add(FramesOptions[19]);			// SF
									cbFrameBot.Items.Add(FramesOptions[15]);			// Pigeon bars					

									cbFrameBot.Enabled = true;

									// After a rebuild, the selection is taken from the current
									// RiggingBot, so an SF or pigeon-bar choice made earlier
									// survives.
									if (RiggingBot == Rigging.SF)
										cbFrameBot.SelectedIndex = 1;					// default: SF
									else if (RiggingBot == Rigging.VTX_V25_PB)
										cbFrameBot.SelectedIndex = 2;					// default: Pigeon bar
									else
										cbFrameBot.SelectedIndex = 0;
								}
							}
						}
						else if (_dataTM[0] == BoxTypes.VTX_V20 || _dataTM[0] == BoxTypes.VTX_S25)
						{
							if (cbFrameTop.Items.Count != 4 || (string)cbFrameTop.Items[1] != FramesOptions[7])
							{
								cbFrameTop.Items.Clear();
								cbFrameTop.Items.Add(FramesOptions[0]);				// None
								for (int i = 7; i <= 9; i++)						// V20 Adapters ...					
									cbFrameTop.Items.Add(FramesOptions[i]);
								cbFrameTop.SelectedIndex = 1;
							}
							if (cbFrameBot.Items.Count != 2 || (string)cbFrameBot.Items[1] != FramesOptions[9])
							{
								int n = cbFrameBot.SelectedIndex;
								if (n < 0) n = 0;

								cbFrameBot.Items.Clear();
								cbFrameBot.Items.Add(FramesOptions[0]);				// None
								cbFrameBot.Items.Add(FramesOptions[9]);				// STRACC & SpreadPlate 13/15"

								if (n > 1) cbFrameBot.SelectedIndex = 1;
								else cbFrameBot.SelectedIndex = n;
							}
						}
						else
						{
							// Remaining top types get the first three options on top and None plus
							// option 2 at the bottom. An old top index above 2 is clamped to 2.
							if (cbFrameTop.Items.Count != 3)
							{
								int n = cbFrameTop.SelectedIndex;

								cbFrameTop.Items.Clear();

								for (int i = 0; i < 3; i++)
									cbFrameTop.Items.Add(FramesOptions[i]);

								if (n > 2) cbFrameTop.SelectedIndex = n = 2;
								else cbFrameTop.SelectedIndex = n;
							}
							if (cbFrameBot.Items.Count != 2 || (string)cbFrameBot.Items[1] != FramesOptions[2])
							{
								cbFrameBot.Items.Clear();
								cbFrameBot.Items.Add(FramesOptions[0]);				// None
								cbFrameBot.Items.Add(FramesOptions[2]);				// SP /AF						

								cbFrameBot.SelectedIndex = 0;
							}
						}
					}

					// This second pass looks at the bottom box's own type. Because it runs after
					// the top-type branch, it replaces whatever bottom list that branch built when
					// the bottom is V20, S25 or a CS variant.
					if (_dataTM[_nBoxNum - 1] == BoxTypes.VTX_V20)			// V20
					{
						if (_dataTM[0] == BoxTypes.VTX_V25 || _dataTM[0] == BoxTypes.VTX_V25_II || _dataTM[0] == BoxTypes.VTX_V25_CS || _dataTM[0] == BoxTypes.VTX_V25_II_CS || _dataTM[0] == BoxTypes.VTX_S28)
						{
							// Under a V25-family or S28 top, the V20 bottom adapter follows the
							// top rigging: plain AF gives the center adapter, and front-plus-rear
							// extension gives the front/rear adapter.
							if (RiggingTop == Rigging.VTX_V25_AF)
							{
								if (cbFrameBot.Items.Count != 1 || (string)cbFrameBot.Items[0] != FramesOptions[21])
								{
									cbFrameBot.Items.Clear();
									cbFrameBot.Items.Add(FramesOptions[21]);			// Adapter for center point
									cbFrameBot.SelectedIndex = 0;
								}
							}
							else if (RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT_REAR)
							{
								if (cbFrameBot.Items.Count != 1 || (string)cbFrameBot.Items[0] != FramesOptions[22])
								{
									cbFrameBot.Items.Clear();
									cbFrameBot.Items.Add(FramesOptions[22]);			// Adapter for each front/rear				
									cbFrameBot.SelectedIndex = 0;
								}
							}
							else if (rbRevTopFrNo.Checked)
							{
								if (cbFrameBot.Items.Count != 2 || (string)cbFrameBot.Items[0] != FramesOptions[21]
									|| (string)cbFrameBot.Items[1] != FramesOptions[22])
								{
									cbFrameBot.Items.Clear();
									cbFrameBot.Items.Add(FramesOptions[21]);			// Adapter for center point
									cbFrameBot.Items.Add(FramesOptions[22]);			// Adapter for each front/rear

									cbFrameBot.SelectedIndex = 1;
								}
							}
							else
							{
								if (cbFrameBot.Items.Count != 1 || (string)cbFrameBot.Items[0] != FramesOptions[21])
								{
									cbFrameBot.Items.Clear();
									cbFrameBot.Items.Add(FramesOptions[21]);			// Adapter for center point
									cbFrameBot.SelectedIndex = 0;
								}
							}
						}
						else
						{
							// Under any other top type, a V20 bottom offers None and options 13
							// and 14, and RiggingBot is reset to No_Frame whenever the list is
							// rebuilt.
							if (cbFrameBot.Items.Count != 3 || (string)cbFrameBot.Items[1] != FramesOptions[13])
							{
								cbFrameBot.Items.Clear();
								cbFrameBot.Items.Add(FramesOptions[0]);				// None
								cbFrameBot.Items.Add(FramesOptions[13]);			// V20_AF
								cbFrameBot.Items.Add(FramesOptions[14]);			// V20_SP

								cbFrameBot.SelectedIndex = 0;
								RiggingBot = Rigging.No_Frame;
							}
						}
						cbFrameBot.Enabled = true;
					}
					else if (_dataTM[_nBoxNum - 1] == BoxTypes.VTX_S25)		// S25
					{
						// An S25 bottom has only None and the list is disabled. The rebuild, and
						// the RiggingBot reset with it, happens only when the item count is not
						// already 1.
						if (cbFrameBot.Items.Count != 1)
						{
							cbFrameBot.Items.Clear();
							cbFrameBot.Items.Add(FramesOptions[0]);				// None

							cbFrameBot.Enabled = false;

							cbFrameBot.SelectedIndex = 0;
							RiggingBot = Rigging.No_Frame;
						}
					}
					else if (_dataTM[_nBoxNum - 1] == BoxTypes.VTX_V25_CS || _dataTM[_nBoxNum - 1] == BoxTypes.VTX_V25_II_CS)
					{
						// A CS bottom takes its list from the top rigging. With no top frame, the
						// bottom is None only.
						if (RiggingTop == Rigging.No_Frame)
						{
							cbFrameBot.Items.Clear();
							cbFrameBot.Items.Add(FramesOptions[0]);				// None
							cbFrameBot.SelectedIndex = 0;
							RiggingBot = Rigging.No_Frame;
						}
						else if (RiggingTop == Rigging.VTX_V25_AF)
						{
							if (cbFrameBot.Items.Count != 1 || (string)cbFrameBot.Items[0] != FramesOptions[15])
							{
								cbFrameBot.Items.Clear();
								cbFrameBot.Items.Add(FramesOptions[15]);			// Pigeon Bars
								cbFrameBot.SelectedIndex = 0;
								RiggingBot = Rigging.VTX_V25_PB;
							}
						}
						else if (RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT
							|| RiggingTop == Rigging.VTX_V25_AF_2_EXT_FRONT || RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT_REAR)
						{
							if (cbFrameBot.Items.Count != 1 || (string)cbFrameBot.Items[0] != FramesOptions[15])
							{
								cbFrameBot.Items.Clear();
								cbFrameBot.Items.Add(FramesOptions[15]);			// Pigeon Bars

								cbFrameBot.SelectedIndex = 0;
							}
						}
						else if (RiggingTop == Rigging.VTX_V25_AF_EXT_REAR
							|| RiggingTop == Rigging.VTX_V25_AF_2_EXT_REAR)
						{
							if (cbFrameBot.Items.Count != 2 || (string)cbFrameBot.Items[0] != FramesOptions[15]
								|| (string)cbFrameBot.Items[1] != FramesOptions[17])
							{
								cbFrameBot.Items.Clear();
								cbFrameBot.Items.Add(FramesOptions[15]);			// Pigeon Bars
								cbFrameBot.Items.Add(FramesOptions[17]);			// Flat U-Shape Bars

								// When the rear-extension list is rebuilt, pigeon bars stay
								// selected if RiggingBot was already pigeon bars; otherwise the
								// flat U-shape bars are chosen.
								if (RiggingBot == Rigging.VTX_V25_PB)
									cbFrameBot.SelectedIndex = 0;
								else
									cbFrameBot.SelectedIndex = 1;
							}
						}

						cbFrameBot.Enabled = true;
					}
				}
				else if (_clusterType == ClusterType.GroundStack)
				{
					// In a ground stack the bottom list describes the frame under the last box,
					// slot nBx.
					int nBx = _nBoxNum - 1;

					// Besides a VT4886 or VT4883 at the bottom, the changed slot itself being
					// VT4883 also gives the single GS_AF entry. It is rebuilt only when the count
					// is not 1.
					if (_dataTM[nBx] == BoxTypes.VT4886 || _dataTM[nBx] == BoxTypes.VT4883 || _dataTM[ind] == BoxTypes.VT4883)
					{
						cbFrameBot.Enabled = true;

						if (cbFrameBot.Items.Count != 1)
						{
							cbFrameBot.Items.Clear();
							cbFrameBot.Items.Add(GS_AF);
							cbFrameBot.SelectedIndex = 0;
						}
					}
					else if (_dataTM[nBx] == BoxTypes.VTX_V20)
					{
						cbFrameBot.Enabled = true;

						if (cbFrameBot.Items.Count != 6 || (string)cbFrameBot.Items[0] != FramesOptions[7])
						{
							cbFrameBot.Items.Clear();

							for (int i = 7; i <= 9; i++)						// V20 Adapters ...					
								cbFrameBot.Items.Add(FramesOptions[i]);

							cbFrameBot.SelectedIndex = 0;
						}
					}
					else if (_dataTM[nBx] == BoxTypes.VTX_S25)
					{
						cbFrameBot.Enabled = true;

						if (cbFrameBot.Items.Count != 7 || (string)cbFrameBot.Items[1] != FramesOptions[7])
						{
							cbFrameBot.Items.Clear();
							cbFrameBot.Items.Add(FramesOptions[0]);				// None

							for (int i = 7; i <= 9; i++)						// V20 Adapters ...					
								cbFrameBot.Items.Add(FramesOptions[i]);

							cbFrameBot.SelectedIndex = 1;
						}
					}
					else if (_dataTM[0] == BoxTypes.VTX_G28)				// VTX-G28
					{
						cbFrameBot.Items.Clear();
						cbFrameBot.Enabled = false;
					}
					else
					{
						cbFrameBot.Enabled = true;

						// V25, V25_II or S28 at the bottom offers six frame choices, starting with
						// front AF.
						if (_dataTM[nBx] == BoxTypes.VTX_V25 || _dataTM[nBx] == BoxTypes.VTX_V25_II || _dataTM[nBx] == BoxTypes.VTX_S28)
						{
							if (cbFrameBot.Items.Count != 6 || (string)cbFrameBot.Items[0] != FramesOptions[4])
							{
								cbFrameBot.Items.Clear();
								cbFrameBot.Items.Add(FramesOptions[4]);			// front AF	
								cbFrameBot.Items.Add(FramesOptions[5]);			// extended AF
								cbFrameBot.Items.Add(FramesOptions[6]);			// extended2 AF
								cbFrameBot.Items.Add(FramesOptions[3]);			// extended AF
								cbFrameBot.Items.Add(FramesOptions[18]);		// no frame
								cbFrameBot.Items.Add(FramesOptions[19]);		// SF
								cbFrameBot.SelectedIndex = 0;
							}
						}
						else if (_dataTM[nBx] == BoxTypes.VTX_V25_CS || _dataTM[nBx] == BoxTypes.VTX_V25_II_CS)
						{
							if (cbFrameBot.Items.Count != 5 || (string)cbFrameBot.Items[0] != FramesOptions[4])
							{
								cbFrameBot.Items.Clear();
								cbFrameBot.Items.Add(FramesOptions[4]);			// front AF	
								cbFrameBot.Items.Add(FramesOptions[5]);			// extended AF
								cbFrameBot.Items.Add(FramesOptions[6]);			// extended AF (20 AF x 2)			
								cbFrameBot.Items.Add(FramesOptions[18]);		// no frame
								cbFrameBot.Items.Add(FramesOptions[19]);		// SF
								cbFrameBot.SelectedIndex = 0;
							}
						}
						else if (_dataTM[0] == BoxTypes.VTX_V20 || _dataTM[0] == BoxTypes.VTX_S25)
						{
							if (cbFrameBot.Items.Count != 6 || (string)cbFrameBot.Items[0] != FramesOptions[7])
							{
								cbFrameBot.Items.Clear();

								for (int i = 7; i <= 9; i++)						// V20 Adapters ...					
									cbFrameBot.Items.Add(FramesOptions[i]);

								cbFrameBot.SelectedIndex = 0;
							}
						}
						else
						{
							// The fallback ground-stack choice is GS_AF or GS_SF, with GS_AF
							// selected whenever the list is rebuilt.
							if (cbFrameBot.Items.Count != 2)
							{
								cbFrameBot.Items.Clear();
								cbFrameBot.Items.Add(GS_AF);
								cbFrameBot.Items.Add(GS_SF);
								cbFrameBot.SelectedIndex = 0;
							}
						}
					}
				}
			}

			tabCntrMain.ResumeLayout();

			// The joint below the changed slot is capped at GetAngTMax for that slot. For example,
			// with a maximum of 10 and a stored 12, SA_Arr becomes 10; only the stored value
			// changes here, not the text.
			if (ind < (_nBoxNum - 1))
			{
				int maxSABot = GetAngTMax(ind + 1);
				if (SA_Arr[ind + 1] > maxSABot)
				{
					SA_Arr[ind + 1] = maxSABot;
				}
			}

			// This range test relies on the BoxTypes declaration order: it covers every type from
			// VT4835 to VTX_V20_CS. For such a box, the joint above is enabled and capped at 5
			// only if the box above falls between VTX_V20 and VT4887ADP_DA; otherwise it is locked
			// at 0.
			if (_dataTM[ind] >= BoxTypes.VT4835 && _dataTM[ind] <= BoxTypes.VTX_V20_CS)
			{
				if (ind > 0)
				{
					if (_dataTM[opp] >= BoxTypes.VTX_V20 && _dataTM[opp] <= BoxTypes.VT4887ADP_DA)
					{
						tbSA_Arr[ind].Enabled = tbSA_ArrA[ind].Enabled = vsbSA_Arr[ind].Enabled = vsbSA_ArrA[ind].Enabled = true;						

						if (SA_Arr[ind] > 5)
						{
							SA_Arr[ind] = 5;
							tbSA_Arr[ind].Text = "5";
							tbSA_ArrA[ind].Text = tbSA_Arr[ind].Text;
							SA_deg[ind] = 5.0f;
						}
					}
					else
					{
						tbSA_Arr[ind].Text = "0";
						tbSA_Arr[ind].Enabled = false;
						vsbSA_Arr[ind].Enabled = false;
						SA_Arr[ind] = 0;
						SA_deg[ind] = 0;

						tbSA_ArrA[ind].Text = tbSA_Arr[ind].Text;
						tbSA_ArrA[ind].Enabled = false;
						vsbSA_ArrA[ind].Enabled = false;
					}
				}
				// Joint below: two boxes of the same range lock the joint at 0. A different box
				// below enables it and caps it at 5.
				if (ind < 23)
				{
					if (_dataTM[nex] >= BoxTypes.VT4835 && _dataTM[nex] <= BoxTypes.VTX_V20_CS)
					{
						tbSA_Arr[nex].Text = "0";
						tbSA_Arr[nex].Enabled = false;
						vsbSA_Arr[nex].Enabled = false;
						SA_Arr[nex] = 0;
						SA_deg[nex] = 0;

						tbSA_ArrA[nex].Text = tbSA_Arr[nex].Text;
						tbSA_ArrA[nex].Enabled = false;
						vsbSA_ArrA[nex].Enabled = false;
					}
					else
					{
						tbSA_Arr[nex].Enabled = vsbSA_Arr[nex].Enabled = tbSA_ArrA[nex].Enabled = vsbSA_ArrA[nex].Enabled = true;
						if (SA_Arr[nex] > 5)
						{
							SA_Arr[nex] = 5;
							tbSA_Arr[nex].Text = "5";
							tbSA_ArrA[nex].Text = tbSA_Arr[nex].Text;
							SA_deg[nex] = 5.0f;
						}
					}
				}
			}
			#region VT4886
			else if (_dataTM[ind] == BoxTypes.VT4886)
			{
				if (ind > 0)
				{
					// With a DF88 or DF89 adapter, SA_Arr is a step value, not the degrees. Text 7
					// becomes 7.5 with step 7, 9 gives 10, 10 gives 12, 11 gives 14, 12 becomes
					// 11.5 with step 15, and 12.5 gives 16.
					if (nAdapter[ind] == AdapterFrame.VT4886_DF89 || nAdapter[ind] == AdapterFrame.VT4886_DF88)
					{
						if (tbSA_Arr[ind].Text == "7")
						{
							tbSA_Arr[ind].Text = "7.5";
							tbSA_ArrA[ind].Text = tbSA_Arr[ind].Text;
							SA_deg[ind] = 7.5f;
							SA_Arr[ind] = 7;
						}
						else if (tbSA_Arr[ind].Text == "9")
							SA_Arr[ind] = 10;
						else if (tbSA_Arr[ind].Text == "10")
							SA_Arr[ind] = 12;
						else if (tbSA_Arr[ind].Text == "11")
							SA_Arr[ind] = 14;
						else if (tbSA_Arr[ind].Text == "12")
						{
							tbSA_Arr[ind].Text = "11.5";
							tbSA_ArrA[ind].Text = tbSA_Arr[ind].Text;
							SA_deg[ind] = 11.5f;
							SA_Arr[ind] = 15;
						}
						else if (tbSA_Arr[ind].Text == "12.5")
							SA_Arr[ind] = 16;

					}
					else if (tbSA_Arr[ind].Text == "7.5")
					{
						tbSA_Arr[ind].Text = "8";
						tbSA_ArrA[ind].Text = tbSA_Arr[ind].Text;
						SA_deg[ind] = 8.0f;
					}
					else if (tbSA_Arr[ind].Text == "12.5")
					{
						tbSA_Arr[ind].Text = "12";
						tbSA_ArrA[ind].Text = tbSA_Arr[ind].Text;
						SA_deg[ind] = 12.0f;
					}

					tbSA_Arr[ind].Enabled = true;
					tbSA_ArrA[ind].Enabled = true;
					vsbSA_Arr[ind].Enabled = true;
					vsbSA_ArrA[ind].Enabled = true;
				}
				// The joint below gets the same 7.5 and 12.5 rounding, but it is enabled only in
				// ground stacks.
				if (ind < 23)
				{
					if (tbSA_Arr[ind + 1].Text == "7.5")
					{
						tbSA_Arr[ind + 1].Text = "8";
						tbSA_ArrA[ind + 1].Text = tbSA_Arr[ind + 1].Text;
						SA_deg[ind + 1] = 8.0f;
					}
					else if (tbSA_Arr[ind + 1].Text == "12.5")
					{
						tbSA_Arr[ind + 1].Text = "12";
						tbSA_ArrA[ind + 1].Text = tbSA_Arr[ind + 1].Text;
						SA_deg[ind + 1] = 12.0f;
					}

					if (_clusterType == ClusterType.GroundStack)
					{
						tbSA_Arr[ind + 1].Enabled = true;
						tbSA_ArrA[ind + 1].Enabled = true;
						vsbSA_Arr[ind + 1].Enabled = true;
						vsbSA_ArrA[ind + 1].Enabled = true;
					}
				}
			}
			#endregion
			#region VT4883
			else if (_dataTM[ind] == BoxTypes.VT4883)
			{
				if (ind > 0)
				{
					// Two VT4883 boxes in a row lock their joint at 0. Otherwise a stored value of
					// 8 or more is set to 8 and shown as 7.5 degrees.
					if (_dataTM[opp] == BoxTypes.VT4883)
					{
						tbSA_Arr[ind].Text = "0";
						tbSA_Arr[ind].Enabled = false;
						vsbSA_Arr[ind].Enabled = false;
						SA_Arr[ind] = 0;
						SA_deg[ind] = 0;

						tbSA_ArrA[ind].Text = tbSA_Arr[ind].Text;
						tbSA_ArrA[ind].Enabled = false;
						vsbSA_ArrA[ind].Enabled = false;
					}
					else
					{
						tbSA_Arr[ind].Enabled = tbSA_ArrA[ind].Enabled = vsbSA_Arr[ind].Enabled = vsbSA_ArrA[ind].Enabled = true;

						if (SA_Arr[ind] >= 8)
						{
							SA_Arr[ind] = 8;
							tbSA_Arr[ind].Text = "7.5";
							tbSA_ArrA[ind].Text = tbSA_Arr[ind].Text;
							SA_deg[ind] = 7.5f;
						}
					}
				}
				if (ind < 23)
				{
					// Same pairing rule for the joint below, except that only a value above 8 is
					// clamped there.
					if (_dataTM[nex] == BoxTypes.VT4883)
					{
						tbSA_Arr[nex].Text = "0";
						tbSA_Arr[nex].Enabled = false;
						vsbSA_Arr[nex].Enabled = false;
						SA_Arr[nex] = 0;
						SA_deg[nex] = 0;

						tbSA_ArrA[nex].Text = tbSA_Arr[nex].Text;
						tbSA_ArrA[nex].Enabled = false;
						vsbSA_ArrA[nex].Enabled = false;
					}
					else
					{
						tbSA_Arr[nex].Enabled = vsbSA_Arr[nex].Enabled = tbSA_ArrA[nex].Enabled = vsbSA_ArrA[nex].Enabled = true;

						if (SA_Arr[nex] > 8)
						{
							SA_Arr[nex] = 8;
							tbSA_Arr[nex].Text = "7.5";
							tbSA_ArrA[nex].Text = tbSA_Arr[nex].Text;
							SA_deg[nex] = 7.5f;
						}
					}
				}
			}// VT4883
			#endregion
			#region S25
			else if (_dataTM[ind] == BoxTypes.VTX_S25)
			{
				if (ind > 0)
				{
					// An S25 under an S25 or a V20 has its joint locked at 0.
					if (_dataTM[opp] == BoxTypes.VTX_S25 || _dataTM[opp] == BoxTypes.VTX_V20)
					{
						tbSA_Arr[ind].Text = "0";
						tbSA_Arr[ind].Enabled = false;
						vsbSA_Arr[ind].Enabled = false;
						SA_Arr[ind] = 0;
						SA_deg[ind] = 0;

						tbSA_ArrA[ind].Text = tbSA_Arr[ind].Text;
						tbSA_ArrA[ind].Enabled = false;
						vsbSA_ArrA[ind].Enabled = false;
					}
				}
				if (ind < 23)
				{
					// Under an S25, another S25 locks the joint at 0. A V20 enables it and caps
					// the stored value at 1, shown as 10 degrees.
					if (_dataTM[nex] == BoxTypes.VTX_S25)
					{
						tbSA_Arr[nex].Text = "0";
						tbSA_Arr[nex].Enabled = false;
						vsbSA_Arr[nex].Enabled = false;
						SA_Arr[nex] = 0;
						SA_deg[nex] = 0;

						tbSA_ArrA[nex].Text = tbSA_Arr[nex].Text;
						tbSA_ArrA[nex].Enabled = false;
						vsbSA_ArrA[nex].Enabled = false;
					}
					else if (_dataTM[nex] == BoxTypes.VTX_V20)
					{
						tbSA_Arr[nex].Enabled = vsbSA_Arr[nex].Enabled = tbSA_ArrA[nex].Enabled = vsbSA_ArrA[nex].Enabled = true;

						if (SA_Arr[nex] > 1)
						{
							SA_Arr[nex] = 1;
							tbSA_Arr[nex].Text = "10";
							tbSA_ArrA[nex].Text = tbSA_Arr[nex].Text;
							SA_deg[nex] = 10.0f;
						}
					}
				}
			}// S25
			#endregion
			else if (_dataTM[ind] == BoxTypes.VTX_G28 && _clusterType == ClusterType.GroundStack)
			{
				// A ground-stack G28 has its joint controls disabled, but the stored angle is left
				// as it is.
				tbSA_Arr[ind].Enabled = false;
				tbSA_ArrA[ind].Enabled = false;
				vsbSA_Arr[ind].Enabled = false;
				vsbSA_ArrA[ind].Enabled = false;
			}
			else if (_dataTM[ind] == BoxTypes.VTX_V20 && _clusterType == ClusterType.GroundStack)
			{
				// In a ground stack, a V20 directly above an S25 enables the S25's joint.
				if (ind < _nBoxNum - 1)
				{
					int nx = ind + 1;
					if (_dataTM[nx] == BoxTypes.VTX_S25)
					{
						tbSA_Arr[nx].Enabled = true;
						tbSA_ArrA[nx].Enabled = true;
						vsbSA_Arr[nx].Enabled = true;
						vsbSA_ArrA[nx].Enabled = true;
					}
				}
			}
			else
			{
				tbSA_Arr[ind].Enabled = tbSA_ArrA[ind].Enabled = true;

				// The scroll bars are enabled only when the cluster-type combo reads Flown; the
				// text boxes are enabled in every case.
				if (cbClusterType.SelectedIndex == (int)ClusterType.Flown)
					vsbSA_Arr[ind].Enabled = vsbSA_ArrA[ind].Enabled = true;
				if (ind < 23)
				{
					tbSA_Arr[nex].Enabled = vsbSA_Arr[nex].Enabled = tbSA_ArrA[nex].Enabled = vsbSA_ArrA[nex].Enabled = true;
				}

				if (_clusterType == ClusterType.GroundStack)
				{
					// In a ground stack the limit applies to the joint below: a value above 10 is
					// set to 10, and 7.5 becomes 8.
					if (ind < _nBoxNum - 1)
					{
						int k = ind + 1;
						if (SA_Arr[k] > 10)
						{
							SA_Arr[k] = 10;
							tbSA_Arr[k].Text = "10";
							tbSA_ArrA[k].Text = tbSA_Arr[k].Text;
							SA_deg[k] = 10.0f;
						}
						else if (tbSA_Arr[k].Text == "7.5")
						{
							tbSA_Arr[k].Text = "8";
							tbSA_ArrA[k].Text = tbSA_Arr[k].Text;
							SA_deg[k] = 8.0f;
						}
					}
				}
				else
				{
					// In a flown array a V20 joint may go up to 12, shown as 12.5. Other types
					// stop at 10, and 7.5 becomes 8.
					if (_dataTM[ind] == BoxTypes.VTX_V20)
					{
						if (SA_Arr[ind] > 12)
						{
							SA_Arr[ind] = 12;
							tbSA_Arr[ind].Text = "12.5";
							tbSA_ArrA[ind].Text = tbSA_Arr[ind].Text;
							SA_deg[ind] = 12.5f;
						}
					}
					else
					{
						if (SA_Arr[ind] > 10)
						{
							SA_Arr[ind] = 10;
							tbSA_Arr[ind].Text = "10";
							tbSA_ArrA[ind].Text = tbSA_Arr[ind].Text;
							SA_deg[ind] = 10.0f;
						}
						else if (tbSA_Arr[ind].Text == "7.5")
						{
							tbSA_Arr[ind].Text = "8";
							tbSA_ArrA[ind].Text = tbSA_Arr[ind].Text;
							SA_deg[ind] = 8.0f;
						}
					}
				}
			}

			if (_clusterType == ClusterType.Flown)
			{
				// A V20 hung under a V25_II or V25_II_CS may have at most six boxes from itself to
				// the bottom. For example, with _nBoxNum 12 and ind 4, n is 8, so _nBoxNum drops
				// to 10 and TabInit receives both the old and the new count.
				if (_dataTM[ind] == BoxTypes.VTX_V20 && ind > 0)
				{
					if (_dataTM[opp] == BoxTypes.VTX_V25_II || _dataTM[opp] == BoxTypes.VTX_V25_II_CS)
					{
						int n = _nBoxNum - ind;

						if (n > 6)
						{
							MessageBox.Show(Properties.Resources.WarningVTX8, "WARNING", MessageBoxButtons.OK, MessageBoxIcon.Warning);

							int oldNum = _nBoxNum;
							_nBoxNum -= (n - 6);
							TabInit(oldNum, _nBoxNum);
						}
					}
				}


				// A flown joint with a VT4800_UA adapter is capped by the box's own size: size 2
				// allows 5 and size 3 allows 7. A VT4800_CA adapter always allows 7. The text is
				// rewritten from SA_Arr even when nothing was clamped.
				if (nAdapter[ind] == AdapterFrame.VT4800_UA)
				{
					if (nBoxSize[ind] == 2)
					{
						if (SA_Arr[ind] > 5)
						{
							SA_Arr[ind] = 5;
							SA_deg[ind] = 5.0f;
						}
						tbSA_Arr[ind].Text = SA_Arr[ind].ToString();
						tbSA_ArrA[ind].Text = tbSA_Arr[ind].Text;
					}
					else if (nBoxSize[ind] == 3)
					{
						if (SA_Arr[ind] > 7)
						{
							SA_Arr[ind] = 7;
							SA_deg[ind] = 7.0f;
						}
						tbSA_Arr[ind].Text = SA_Arr[ind].ToString();
						tbSA_ArrA[ind].Text = tbSA_Arr[ind].Text;
					}
				}
				else if (nAdapter[ind] == AdapterFrame.VT4800_CA)
				{
					if (SA_Arr[ind] > 7)
					{
						SA_Arr[ind] = 7;
						SA_deg[ind] = 7.0f;
					}
					tbSA_Arr[ind].Text = SA_Arr[ind].ToString();
					tbSA_ArrA[ind].Text = tbSA_Arr[ind].Text;
				}

				// The guard keeps nex inside slot 23; the joint below gets the same adapter
				// limits, using its own box's size.
				if (nex < 24)
				{
					if (nAdapter[nex] == AdapterFrame.VT4800_UA)
					{
						if (nBoxSize[nex] == 2)
						{
							if (SA_Arr[nex] > 5)
							{
								SA_Arr[nex] = 5;
								SA_deg[nex] = 5.0f;
							}
							tbSA_Arr[nex].Text = SA_Arr[nex].ToString();
							tbSA_ArrA[nex].Text = tbSA_Arr[nex].Text;
						}
						else if (nBoxSize[nex] == 3)
						{
							if (SA_Arr[nex] > 7)
							{
								SA_Arr[nex] = 7;
								SA_deg[nex] = 7.0f;
							}
							tbSA_Arr[nex].Text = SA_Arr[nex].ToString();
							tbSA_ArrA[nex].Text = tbSA_Arr[nex].Text;
						}
					}
					else if (nAdapter[nex] == AdapterFrame.VT4800_CA)
					{
						if (SA_Arr[nex] > 7)
						{
							SA_Arr[nex] = 7;
							SA_deg[nex] = 7.0f;
						}
						tbSA_Arr[nex].Text = SA_Arr[nex].ToString();
						tbSA_ArrA[nex].Text = tbSA_Arr[nex].Text;
					}
				}
			}
			else if (_clusterType == ClusterType.GroundStack)		// GroundStack
			{
				if (nAdapter[ind] == AdapterFrame.VT4800_UA && ind > 0)
				{
					// Ground stacks look up box size from the cabinet above (opp) for this joint.
					// When ind is 0 there is no cabinet above, so this joint is skipped.
					if (nBoxSize[opp] == 2)
					{
						if (SA_Arr[ind] > 5)
						{
							SA_Arr[ind] = 5;
							SA_deg[ind] = 5.0f;
						}
						tbSA_Arr[ind].Text = SA_Arr[ind].ToString();
						tbSA_ArrA[ind].Text = tbSA_Arr[ind].Text;
					}
					else if (nBoxSize[opp] == 3)
					{
						if (SA_Arr[ind] > 7)
						{
							SA_Arr[ind] = 7;
							SA_deg[ind] = 7.0f;
						}
						tbSA_Arr[ind].Text = SA_Arr[ind].ToString();
						tbSA_ArrA[ind].Text = tbSA_Arr[ind].Text;
					}
				}
				else if (nAdapter[ind] == AdapterFrame.VT4800_CA)
				{
					if (SA_Arr[ind] > 7)
					{
						SA_Arr[ind] = 7;
						SA_deg[ind] = 7.0f;
					}
					tbSA_Arr[ind].Text = SA_Arr[ind].ToString();
					tbSA_ArrA[ind].Text = tbSA_Arr[ind].Text;
				}

				if (nex < 24)
				{
					// In a ground stack the cabinet above joint nex is the changed slot ind, so
					// its size chooses the 5 or 7 limit.
					if (nAdapter[nex] == AdapterFrame.VT4800_UA)
					{
						if (nBoxSize[ind] == 2)
						{
							if (SA_Arr[nex] > 5)
							{
								SA_Arr[nex] = 5;
								SA_deg[nex] = 5.0f;
							}

							tbSA_Arr[nex].Text = SA_Arr[nex].ToString();
							tbSA_ArrA[nex].Text = tbSA_Arr[nex].Text;
						}
						else if (nBoxSize[ind] == 3)
						{
							if (SA_Arr[nex] > 7)
							{
								SA_Arr[nex] = 7;
								SA_deg[nex] = 7.0f;
							}

							tbSA_Arr[nex].Text = SA_Arr[nex].ToString();
							tbSA_ArrA[nex].Text = tbSA_Arr[nex].Text;
						}
					}
					else if (nAdapter[nex] == AdapterFrame.VT4800_CA)
					{
						if (SA_Arr[nex] > 7)
						{
							SA_Arr[nex] = 7;
							SA_deg[nex] = 7.0f;
						}

						tbSA_Arr[nex].Text = SA_Arr[nex].ToString();
						tbSA_ArrA[nex].Text = tbSA_Arr[nex].Text;
					}
				}

				// Both counters are zeroed on every ground-stack change, ahead of the CheckGS_V20
				// call that runs only when the changed slot is V20 or S25.
				_v20Num0 = 0;		// for multi V20CS, 0 is temp
				_s25Num0 = 0;       // for multi S25CS, 0 is temp

				if (_dataTM[ind] == BoxTypes.VTX_V20 || _dataTM[ind] == BoxTypes.VTX_S25)
					CheckGS_V20();
			}

			// Skipped when the form was opened by StrPM.
			if (LAC_OpensBy != StrPM)
				SetCrossFreqV20(ind);			// set x-ed freq. of V20

			// SetData runs after all the clamping above, so it receives the final angles and frame
			// choices for this slot.
			SetData(ind, true);

			Check86();

			if (_clusterType == ClusterType.GroundStack)
				CalcSA1();

			// Events go out only when bRecalc is set, the form was opened by StrPM and no project
			// is being opened. _bSetDataloc chooses the event: false raises TypeBoxReset and true
			// raises BoxAngleReset. With no subscriber, nothing is raised.
			if (bRecalc)
			{
				if (!_bSetDataloc)
				{
					if (LAC_OpensBy == StrPM && !_bOpenProj)	// for PowerPrediction
					{
						if (TypeBoxReset != null)
							TypeBoxReset(this, new EventArgs());
					}
				}
				else
				{
					if (LAC_OpensBy == StrPM && !_bOpenProj)
					{
						if (BoxAngleReset != null)
							BoxAngleReset(this, new EventArgs());
					}
				}
			}

			// This holds the negation of IsTopBox. Outside GSoE clusters it can stay true only for
			// VT4883, S28 and G28; every other type forces it to false.
			bIsTopBox = !IsTopBox(_dataTM[ind]);

			if (_clusterType != ClusterType.GSoE)
			{
				switch (_dataTM[ind])
				{
					case BoxTypes.VT4883:
					case BoxTypes.VTX_S28:
					case BoxTypes.VTX_G28:
						break;
					default:
						bIsTopBox = false;
						break;
				}
			}

			// Both branches set orientation to true. Polarity is false only for such a box when
			// _subMode is "X".
			if (bIsTopBox)
			{
				_bdat.bOrientation[ind] = true;		// true: inverse, false: normal

				if (_subMode == "X") _bdat.bPolarity[ind] = false;		// FLIP
				else _bdat.bPolarity[ind] = true;						// positive
			}
			else
			{
				_bdat.bOrientation[ind] = true;
				_bdat.bPolarity[ind] = true;
			}

			// In polarity or FR display mode, boxes with bIsTopBox false show "+" or "F", and
			// their edit field and scroll bar are disabled.
			if (rbPolar.Checked || rbFR.Checked)
			{
				if (bIsTopBox)
				{
					if (rbFR.Checked)
						_tbBoxAttEdArr[ind].Text = "F";
					else
						_tbBoxAttEdArr[ind].Text = _bdat.bPolarity[ind] ? "+" : "-";
				}
				else
				{
					if (rbPolar.Checked)
						_tbBoxAttEdArr[ind].Text = "+";
					else if (rbFR.Checked)
						_tbBoxAttEdArr[ind].Text = "F";

					_tbBoxAttEdArr[ind].Enabled = false;
					vsbBoxAttArr[ind].Enabled = false;
				}
			}

			// The four whole-array flags are cleared and rebuilt from every slot, so a type
			// removed by this change drops its flag. Each loop stops at its first match.
			_b86 = false;
			_b87 = false;
			_b87A = false;
			_bVTX = false;

			for (int i = 0; i < _nBoxNum; i++)
			{
				if (_dataTM[i] == BoxTypes.VTX_V25)
				{
					_bVTX = true;
					break;
				}
			}

			for (int i = 0; i < _nBoxNum; i++)
			{
				if (_dataTM[i] == BoxTypes.VT4886)
				{
					_b86 = true;
					break;
				}
			}

			for (int i = 0; i < _nBoxNum; i++)
			{
				if (_dataTM[i] == BoxTypes.VT4887)
				{
					_b87 = true;
					break;
				}
			}

			for (int i = 0; i < _nBoxNum; i++)
			{
				if (_dataTM[i] == BoxTypes.VT4887A || _dataTM[i] == BoxTypes.VT4887ADP_DA)
				{
					_b87A = true;
					break;
				}
			}

			// Any slot that is no longer a 4887-family box has its 4887 preset reset to -1.
			if (_dataTM[ind] != BoxTypes.VT4887 && _dataTM[ind] != BoxTypes.VT4887A && _dataTM[ind] != BoxTypes.VT4887ADP_DA)
				nPreset87Num[ind] = -1;

			// In delay mode, boxes for which IsTopBox is true get Del and DelDisp set to 0,
			// showing "0", and their controls are locked. All other boxes are re-enabled.
			if (rbDel.Checked)
			{
				if (IsTopBox(_dataTM[ind]))
				{
					_tbBoxAttEdArr[ind].Enabled = false;
					vsbBoxAttArr[ind].Enabled = false;

					_bdat.Del[ind] = _bdat.DelDisp[ind] = 0.0f;
					_tbBoxAttEdArr[ind].Text = "0";
				}
				else
				{
					_tbBoxAttEdArr[ind].Enabled = true;
					vsbBoxAttArr[ind].Enabled = true;
				}
			}
		}
		#endregion
    }
}
