using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CyriTix;
using Foundation;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Graphs;
using TELTANEX.VALRIBEX.Storage;
using Utilities;

namespace GarlaRa
{
    using Storage = TELTANEX.VALRIBEX.Storage;
	public partial class VRProductForm : CrownRecallSupportMasterProductForm
	{
		protected void DetachBypassSVHandlers()
		{
			//unhook SVChange events for input/output eq graph bypass
			if (this.cNode == null)
				return;

			Storage.Object inputEQObj = this.cNode.GetInputEQObject(1);
			if (inputEQObj != null)
			{
				inputEQObj.StateVariables[this.cNode.InputEqFiltersBypass1Thru8SVID].SvChanged -= new SvChangeHandler(BypassSVChanged);
				inputEQObj.StateVariables[this.cNode.InputEqFiltersBypass9Thru16SVID].SvChanged -= new SvChangeHandler(BypassSVChanged);
			}

			Storage.Object outputEQObj = this.cNode.GetOutputEQObject(1);
			if (outputEQObj != null)
			{
				outputEQObj.StateVariables[this.cNode.OutputEqFiltersBypassSVID].SvChanged -= new SvChangeHandler(BypassSVChanged);
			}
		}

		protected void BypassSVChanged(object Sender, StateVariable sv, eSvChangeType type)
		{
			if (this.cNode != null && this.compositeGraphAll != null)
			{
				if (type == eSvChangeType.Update)
				{
					//re-read and redraw
					this.cNode.CreateCompositeEQ(true, 1, compositeGraphAll);
					this.compositeGraphAll.SetSelectedCurve(0, 0, this);

					if (this.compositeGraph1to8 != null)
					{
						this.compositeGraph1to8.Channels = this.compositeGraphAll.Channels;
						this.compositeGraph1to8.SetSelectedCurve(0, 0, this);
					}
					if (this.compositeGraph9to16 != null)
					{
						this.compositeGraph9to16.Channels = this.compositeGraphAll.Channels;
						this.compositeGraph9to16.SetSelectedCurve(0, 0, this);
					}
				}
			}
		}

		private void AttachNodeSVsToGraph_eqGraphAll(StateVariableItem[] filterEnableSVs)
		{
			if (this.eqGraphAll.Channels != null)
			{
				PEQ_Params[] params1 = new PEQ_Params[_NodeList.Count * 2];
				PEQ_Params[] params2 = new PEQ_Params[_NodeList.Count * 2];
				PEQ_Params[] params3 = new PEQ_Params[_NodeList.Count * 2];
				PEQ_Params[] params4 = new PEQ_Params[_NodeList.Count * 2];
				PEQ_Params[] params5 = new PEQ_Params[_NodeList.Count * 2];
				PEQ_Params[] params6 = new PEQ_Params[_NodeList.Count * 2];
				PEQ_Params[] params7 = new PEQ_Params[_NodeList.Count * 2];
				PEQ_Params[] params8 = new PEQ_Params[_NodeList.Count * 2];

				PEQ_Params[] params9 = new PEQ_Params[_NodeList.Count * 2];
				PEQ_Params[] params10 = new PEQ_Params[_NodeList.Count * 2];
				PEQ_Params[] params11 = new PEQ_Params[_NodeList.Count * 2];
				PEQ_Params[] params12 = new PEQ_Params[_NodeList.Count * 2];
				PEQ_Params[] params13 = new PEQ_Params[_NodeList.Count * 2];
				PEQ_Params[] params14 = new PEQ_Params[_NodeList.Count * 2];
				PEQ_Params[] params15 = new PEQ_Params[_NodeList.Count * 2];
				PEQ_Params[] params16 = new PEQ_Params[_NodeList.Count * 2];

				TeltaNexParametricEQCurve curve1 = (TeltaNexParametricEQCurve)eqGraphAll.Channels[0].Curves[0];
				TeltaNexParametricEQCurve curve2 = (TeltaNexParametricEQCurve)eqGraphAll.Channels[0].Curves[1];
				TeltaNexParametricEQCurve curve3 = (TeltaNexParametricEQCurve)eqGraphAll.Channels[0].Curves[2];
				TeltaNexParametricEQCurve curve4 = (TeltaNexParametricEQCurve)eqGraphAll.Channels[0].Curves[3];
				TeltaNexParametricEQCurve curve5 = (TeltaNexParametricEQCurve)eqGraphAll.Channels[0].Curves[4];
				TeltaNexParametricEQCurve curve6 = (TeltaNexParametricEQCurve)eqGraphAll.Channels[0].Curves[5];
				TeltaNexParametricEQCurve curve7 = (TeltaNexParametricEQCurve)eqGraphAll.Channels[0].Curves[6];
				TeltaNexParametricEQCurve curve8 = (TeltaNexParametricEQCurve)eqGraphAll.Channels[0].Curves[7];

				TeltaNexParametricEQCurve curve9 = (TeltaNexParametricEQCurve)eqGraphAll.Channels[1].Curves[0];
				TeltaNexParametricEQCurve curve10 = (TeltaNexParametricEQCurve)eqGraphAll.Channels[1].Curves[1];
				TeltaNexParametricEQCurve curve11 = (TeltaNexParametricEQCurve)eqGraphAll.Channels[1].Curves[2];
				TeltaNexParametricEQCurve curve12 = (TeltaNexParametricEQCurve)eqGraphAll.Channels[1].Curves[3];
				TeltaNexParametricEQCurve curve13 = (TeltaNexParametricEQCurve)eqGraphAll.Channels[1].Curves[4];
				TeltaNexParametricEQCurve curve14 = (TeltaNexParametricEQCurve)eqGraphAll.Channels[1].Curves[5];
				TeltaNexParametricEQCurve curve15 = (TeltaNexParametricEQCurve)eqGraphAll.Channels[1].Curves[6];
				TeltaNexParametricEQCurve curve16 = (TeltaNexParametricEQCurve)eqGraphAll.Channels[1].Curves[7];

				// Get addresses for each channel and curve for each node
				ushort i = 0, i2 = 0, i3 = 0;
				foreach (PanelNode pn in _NodeList)
				{
					IQNetAddress qaddr = null;
					PEQ_Params[] cp = null;
					Storage.Node node = pn.GetNode();
					if (node == null)
						continue;

					for (int j = 0; j < 2; ++j)
					{
						if (filterEnableSVs[i3] != null)
						{
							qaddr = new IQNetAddress(node.Address, 0, filterEnableSVs[i3].OBJ.Address);
							cp = this.GetEQCurveParams_MCH(filterEnableSVs[i3], qaddr);
							params1[i] = new PEQ_Params();
							this.SetEQFilterStateVariableItems(node, cp, params1, i);
						}

						if (filterEnableSVs[i3 + 1] != null)
						{
							qaddr = new IQNetAddress(node.Address, 0, filterEnableSVs[i3 + 1].OBJ.Address);
							cp = this.GetEQCurveParams_MCH(filterEnableSVs[i3 + 1], qaddr);
							params2[i] = new PEQ_Params();
							this.SetEQFilterStateVariableItems(node, cp, params2, i);
						}

						if (filterEnableSVs[i3 + 2] != null)
						{
							qaddr = new IQNetAddress(node.Address, 0, filterEnableSVs[i3 + 2].OBJ.Address);
							cp = this.GetEQCurveParams_MCH(filterEnableSVs[i3 + 2], qaddr);
							params3[i] = new PEQ_Params();
							this.SetEQFilterStateVariableItems(node, cp, params3, i);
						}

						if (filterEnableSVs[i3 + 3] != null)
						{
							qaddr = new IQNetAddress(node.Address, 0, filterEnableSVs[i3 + 3].OBJ.Address);
							cp = this.GetEQCurveParams_MCH(filterEnableSVs[i3 + 3], qaddr);
							params4[i] = new PEQ_Params();
							this.SetEQFilterStateVariableItems(node, cp, params4, i);
						}

						if (filterEnableSVs[i3 + 4] != null)
						{
							qaddr = new IQNetAddress(node.Address, 0, filterEnableSVs[i3 + 4].OBJ.Address);
							cp = this.GetEQCurveParams_MCH(filterEnableSVs[i3 + 4], qaddr);
							params5[i] = new PEQ_Params();
							this.SetEQFilterStateVariableItems(node, cp, params5, i);
						}

						if (filterEnableSVs[i3 + 5] != null)
						{
							qaddr = new IQNetAddress(node.Address, 0, filterEnableSVs[i3 + 5].OBJ.Address);
							cp = this.GetEQCurveParams_MCH(filterEnableSVs[i3 + 5], qaddr);
							params6[i] = new PEQ_Params();
							this.SetEQFilterStateVariableItems(node, cp, params6, i);
						}

						if (filterEnableSVs[i3 + 6] != null)
						{
							qaddr = new IQNetAddress(node.Address, 0, filterEnableSVs[i3 + 6].OBJ.Address);
							cp = this.GetEQCurveParams_MCH(filterEnableSVs[i3 + 6], qaddr);
							params7[i] = new PEQ_Params();
							this.SetEQFilterStateVariableItems(node, cp, params7, i);
						}

						if (filterEnableSVs[i3 + 7] != null)
						{
							qaddr = new IQNetAddress(node.Address, 0, filterEnableSVs[i3 + 7].OBJ.Address);
							cp = this.GetEQCurveParams_MCH(filterEnableSVs[i3 + 7], qaddr);
							params8[i] = new PEQ_Params();
							this.SetEQFilterStateVariableItems(node, cp, params8, i);
						}

						i3 += 8;
						++i;
					}

					for (int j = 0; j < 2; ++j)
					{
						if (filterEnableSVs[i3] != null)
						{
							qaddr = new IQNetAddress(node.Address, 0, filterEnableSVs[i3].OBJ.Address);
							cp = this.GetEQCurveParams_MCH(filterEnableSVs[i3], qaddr);
							params9[i2] = new PEQ_Params();
							this.SetEQFilterStateVariableItems(node, cp, params9, i2);
						}

						if (filterEnableSVs[i3 + 1] != null)
						{
							qaddr = new IQNetAddress(node.Address, 0, filterEnableSVs[i3 + 1].OBJ.Address);
							cp = this.GetEQCurveParams_MCH(filterEnableSVs[i3 + 1], qaddr);
							params10[i2] = new PEQ_Params();
							this.SetEQFilterStateVariableItems(node, cp, params10, i2);
						}

						if (filterEnableSVs[i3 + 2] != null)
						{
							qaddr = new IQNetAddress(node.Address, 0, filterEnableSVs[i3 + 2].OBJ.Address);
							cp = this.GetEQCurveParams_MCH(filterEnableSVs[i3 + 2], qaddr);
							params11[i2] = new PEQ_Params();
							this.SetEQFilterStateVariableItems(node, cp, params11, i2);
						}

						if (filterEnableSVs[i3 + 3] != null)
						{
							qaddr = new IQNetAddress(node.Address, 0, filterEnableSVs[i3 + 3].OBJ.Address);
							cp = this.GetEQCurveParams_MCH(filterEnableSVs[i3 + 3], qaddr);
							params12[i2] = new PEQ_Params();
							this.SetEQFilterStateVariableItems(node, cp, params12, i2);
						}

						if (filterEnableSVs[i3 + 4] != null)
						{
							qaddr = new IQNetAddress(node.Address, 0, filterEnableSVs[i3 + 4].OBJ.Address);
							cp = this.GetEQCurveParams_MCH(filterEnableSVs[i3 + 4], qaddr);
							params13[i2] = new PEQ_Params();
							this.SetEQFilterStateVariableItems(node, cp, params13, i2);
						}

						if (filterEnableSVs[i3 + 5] != null)
						{
							qaddr = new IQNetAddress(node.Address, 0, filterEnableSVs[i3 + 5].OBJ.Address);
							cp = this.GetEQCurveParams_MCH(filterEnableSVs[i3 + 5], qaddr);
							params14[i2] = new PEQ_Params();
							this.SetEQFilterStateVariableItems(node, cp, params14, i2);
						}

						if (filterEnableSVs[i3 + 6] != null)
						{
							qaddr = new IQNetAddress(node.Address, 0, filterEnableSVs[i3 + 6].OBJ.Address);
							cp = this.GetEQCurveParams_MCH(filterEnableSVs[i3 + 6], qaddr);
							params15[i2] = new PEQ_Params();
							this.SetEQFilterStateVariableItems(node, cp, params15, i2);
						}

						if (filterEnableSVs[i3 + 7] != null)
						{
							qaddr = new IQNetAddress(node.Address, 0, filterEnableSVs[i3 + 7].OBJ.Address);
							cp = this.GetEQCurveParams_MCH(filterEnableSVs[i3 + 7], qaddr);
							params16[i2] = new PEQ_Params();
							this.SetEQFilterStateVariableItems(node, cp, params16, i2);
						}

						i3 += 8;
						++i2;
					}
				}

				curve1.Parameters = this.AttachPEQParamsArray(params1);
				curve2.Parameters = this.AttachPEQParamsArray(params2);
				curve3.Parameters = this.AttachPEQParamsArray(params3);
				curve4.Parameters = this.AttachPEQParamsArray(params4);
				curve5.Parameters = this.AttachPEQParamsArray(params5);
				curve6.Parameters = this.AttachPEQParamsArray(params6);
				curve7.Parameters = this.AttachPEQParamsArray(params7);
				curve8.Parameters = this.AttachPEQParamsArray(params8);

				curve9.Parameters = this.AttachPEQParamsArray(params9);
				curve10.Parameters = this.AttachPEQParamsArray(params10);
				curve11.Parameters = this.AttachPEQParamsArray(params11);
				curve12.Parameters = this.AttachPEQParamsArray(params12);
				curve13.Parameters = this.AttachPEQParamsArray(params13);
				curve14.Parameters = this.AttachPEQParamsArray(params14);
				curve15.Parameters = this.AttachPEQParamsArray(params15);
				curve16.Parameters = this.AttachPEQParamsArray(params16);

				this.RemoveProtectedGraphControls(ref this.eqGraphAll);
			}
		}

		private void AttachNodeSVsToGraph_InputEQ_8(TeltaNexEQGraph graph, StateVariableItem[] filterEnableSVs)
		{
			if (graph.Channels != null)
			{
				PEQ_Params[] params1 = new PEQ_Params[_NodeList.Count * 2];
				PEQ_Params[] params2 = new PEQ_Params[_NodeList.Count * 2];
				PEQ_Params[] params3 = new PEQ_Params[_NodeList.Count * 2];
				PEQ_Params[] params4 = new PEQ_Params[_NodeList.Count * 2];
				PEQ_Params[] params5 = new PEQ_Params[_NodeList.Count * 2];
				PEQ_Params[] params6 = new PEQ_Params[_NodeList.Count * 2];
				PEQ_Params[] params7 = new PEQ_Params[_NodeList.Count * 2];
				PEQ_Params[] params8 = new PEQ_Params[_NodeList.Count * 2];

				TeltaNexParametricEQCurve curve1 = (TeltaNexParametricEQCurve)graph.Channels[0].Curves[0];
				TeltaNexParametricEQCurve curve2 = (TeltaNexParametricEQCurve)graph.Channels[0].Curves[1];
				TeltaNexParametricEQCurve curve3 = (TeltaNexParametricEQCurve)graph.Channels[0].Curves[2];
				TeltaNexParametricEQCurve curve4 = (TeltaNexParametricEQCurve)graph.Channels[0].Curves[3];
				TeltaNexParametricEQCurve curve5 = (TeltaNexParametricEQCurve)graph.Channels[0].Curves[4];
				TeltaNexParametricEQCurve curve6 = (TeltaNexParametricEQCurve)graph.Channels[0].Curves[5];
				TeltaNexParametricEQCurve curve7 = (TeltaNexParametricEQCurve)graph.Channels[0].Curves[6];
				TeltaNexParametricEQCurve curve8 = (TeltaNexParametricEQCurve)graph.Channels[0].Curves[7];

				// Get addresses for each channel and curve for each node
				ushort i = 0, j = 0;
				foreach (Storage.Node node in this._NodeList.Select(pn => pn.GetNode()).Where(node => node != null))
				{
					for (int k = 0; k < 2; ++k)
					{
						IQNetAddress qaddr = null;
						PEQ_Params[] cp = null;
						if (filterEnableSVs[j] != null)
						{
							qaddr = new IQNetAddress(node.Address, 0, filterEnableSVs[j].OBJ.Address);
							cp = this.GetEQCurveParams_MCH(filterEnableSVs[j], qaddr);
							params1[i] = new PEQ_Params();
							this.SetEQFilterStateVariableItems(node, cp, params1, i);
						}

						if (filterEnableSVs[j + 1] != null)
						{
							qaddr = new IQNetAddress(node.Address, 0, filterEnableSVs[j + 1].OBJ.Address);
							cp = this.GetEQCurveParams_MCH(filterEnableSVs[j + 1], qaddr);
							params2[i] = new PEQ_Params();
							this.SetEQFilterStateVariableItems(node, cp, params2, i);
						}

						if (filterEnableSVs[j + 2] != null)
						{
							qaddr = new IQNetAddress(node.Address, 0, filterEnableSVs[j + 2].OBJ.Address);
							cp = this.GetEQCurveParams_MCH(filterEnableSVs[j + 2], qaddr);
							params3[i] = new PEQ_Params();
							this.SetEQFilterStateVariableItems(node, cp, params3, i);
						}

						if (filterEnableSVs[j + 3] != null)
						{
							qaddr = new IQNetAddress(node.Address, 0, filterEnableSVs[j + 3].OBJ.Address);
							cp = this.GetEQCurveParams_MCH(filterEnableSVs[j + 3], qaddr);
							params4[i] = new PEQ_Params();
							this.SetEQFilterStateVariableItems(node, cp, params4, i);
						}

						if (filterEnableSVs[j + 4] != null)
						{
							qaddr = new IQNetAddress(node.Address, 0, filterEnableSVs[j + 4].OBJ.Address);
							cp = this.GetEQCurveParams_MCH(filterEnableSVs[j + 4], qaddr);
							params5[i] = new PEQ_Params();
							this.SetEQFilterStateVariableItems(node, cp, params5, i);
						}

						if (filterEnableSVs[j + 5] != null)
						{
							qaddr = new IQNetAddress(node.Address, 0, filterEnableSVs[j + 5].OBJ.Address);
							cp = this.GetEQCurveParams_MCH(filterEnableSVs[j + 5], qaddr);
							params6[i] = new PEQ_Params();
							this.SetEQFilterStateVariableItems(node, cp, params6, i);
						}

						if (filterEnableSVs[j + 6] != null)
						{
							qaddr = new IQNetAddress(node.Address, 0, filterEnableSVs[j + 6].OBJ.Address);
							cp = this.GetEQCurveParams_MCH(filterEnableSVs[j + 6], qaddr);
							params7[i] = new PEQ_Params();
							this.SetEQFilterStateVariableItems(node, cp, params7, i);
						}

						if (filterEnableSVs[j + 7] != null)
						{
							qaddr = new IQNetAddress(node.Address, 0, filterEnableSVs[j + 7].OBJ.Address);
							cp = this.GetEQCurveParams_MCH(filterEnableSVs[j + 7], qaddr);
							params8[i] = new PEQ_Params();
							this.SetEQFilterStateVariableItems(node, cp, params8, i);
						}

						j += 8;
						++i;
					}
				}

				// (Re)attach the parameters structures to the graph
				curve1.Parameters = this.AttachPEQParamsArray(params1);
				curve2.Parameters = this.AttachPEQParamsArray(params2);
				curve3.Parameters = this.AttachPEQParamsArray(params3);
				curve4.Parameters = this.AttachPEQParamsArray(params4);
				curve5.Parameters = this.AttachPEQParamsArray(params5);
				curve6.Parameters = this.AttachPEQParamsArray(params6);
				curve7.Parameters = this.AttachPEQParamsArray(params7);
				curve8.Parameters = this.AttachPEQParamsArray(params8);

				this.RemoveProtectedGraphControls(ref graph);
			}
		}

		public override MasterControlPanel FormFactory(FormId frmID)
		{
			return VRMasterFormManager.GetMasterFormProxy(frmID, this._NodeList);
		}

		private void piSigGen_DoubleClick(object sender, EventArgs e)
		{
			if (BraveRia.GetNodeWithMostChannels(_NodeList) != null)
			{
				VRSignalGenerator vrSigGen = new VRSignalGenerator(this._NodeList);
				this.LaunchForm(vrSigGen, FormId.frmSignalGenerator, 0);
			}
		}

		private void piAmpInfo_DoubleClick(object sender, EventArgs e)
		{
			if (BraveRia.GetNodeWithMostChannels(_NodeList) != null)
			{
				VRAmpInfo vrAmpInfo = new VRAmpInfo(this._NodeList);
				LaunchForm(vrAmpInfo, FormId.frmAmpInfo, 0);
			}
		}

		private void btnCompWizard_Click(object sender, EventArgs e)
		{
			if (sender is Button)
				BraveRia.CompressorWizardClick((Button)sender, this.spAttackTime.StateVariableItems, this.spReleaseTime.StateVariableItems);
		}

		private void btnCollapse_Click(object sender, EventArgs e)
		{
			if (allowUpdates)
			{
				this.allowUpdates = false;
				AutoScrollMinSize = new Size(1, 1);

				bool collapsed = tcControlPanels.Visible;
				int w = (collapsed ? pnlMeters.Right : tcControlPanels.Right) + 4;

				if (collapsed)
				{// in on collapse
					// hide bits and pieces
					this.tcControlPanels.Visible = false;
					this.lblInputOutput.Visible = this.teltaNexLabel88.Visible = this.teltaNexLabel89.Visible = this.tcControlPanels.Visible;
					this.pnlBackground.Width = w;

					// reset button
					this.btnCollapse.BackgroundImage = Properties.Resources.btnExpand_10x28;

					// scale panel since its handles the releseasing and anchoring of the panel
					if (IsFloating)
						Width = w + (SystemInformation.FixedFrameBorderSize.Width * 2);
				}
				else
				{// outcollapse
					// scale panel since its handles the releseasing and anchoring of the panel
					if (IsFloating)
						Width = w + (SystemInformation.FixedFrameBorderSize.Width * 2);

					// show bits and pieces
					this.pnlBackground.Width = w;
					this.tcControlPanels.Visible = true;
					this.lblInputOutput.Visible = this.teltaNexLabel88.Visible = this.teltaNexLabel89.Visible = this.tcControlPanels.Visible;

					// reset button
					this.btnCollapse.BackgroundImage = Properties.Resources.btnCollapse_10x29;
				}
				this.allowUpdates = true;
			}
		}
	}
}
