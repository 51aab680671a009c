/*
 * Turns a choice in cbSecondaryInput into router values for each node, and turns selection changes
 * elsewhere into a fixed value of 15 on each listed node's primary or secondary input state
 * variable. The updatingPrimaryInputs flag stays raised for the whole routing handler, so the two
 * selection-change handlers do not make their own writes while routing is being rewritten. Three
 * EQ graphs (filters 1-8, 9-16 and both combined) are bound to input EQ object 0 of cNode and
 * linked by control name to their selector and widget panels. Delete buttons reset one, eight or
 * sixteen filters to defaults on both input EQ objects of each node. The composite-view toggles
 * swap every graph for its composite counterpart while attaching or detaching bypass change
 * handlers.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using TELTANEX.VALRIBEX.Graphs;
using ChannelVisibility = EQGraphControl.ChannelVisibility;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using CrownBenelux;
using CyriTix;

namespace GarlaRa
{
	public partial class VRProductForm : CrownRecallSupportMasterProductForm
	{
        /// <summary>
        /// Maps the selected routing option onto router state variable values for at most the first
        /// three nodes in _NodeList. Each branch writes one value to router 0 and one to router 1
        /// of each qualifying node; for example, index 9 writes 4 to router 0 and 5 to router 1. An
        /// index outside 0 to 13, such as -1 when the box has no selection, writes no router value
        /// but still runs the comparison at the end.
        /// </summary>
        private void cbSecondaryInput_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Raised before any write so that PrimarySelectionChanged and
            // SecondarySelectionChanged, which both test this flag, ignore selection changes
            // raised while routing values are being written.
            updatingPrimaryInputs = true;
            // Called before any router value is written; ComparePrimaryInputs, called after the
            // writes, then decides whether the primary input is reset to 15.
            StorePrimaryInputs();

            // Indices 0, 4 and 5 all write 1 to both routers, and indices 1 and 6 both write 2, so
            // those options send the same values from this handler.
            if (cbSecondaryInput.SelectedIndex == 0)
            {
                // Only the first three list entries are visited. The Count check lets a shorter
                // list pass without going out of range, and any nodes past the third keep their
                // router values.
                for (int i = 0; i < 3; i++)
                {
                    if (_NodeList.Count > i && _NodeList[i] != null && _NodeList[i].GetNode() is CrownBeneluxBase)
                    {
                        // Nodes that are not a CrownBeneluxBase are skipped by the check above,
                        // so the as-cast does not yield null here.
                        CrownBeneluxBase cNode = _NodeList[i].GetNode() as CrownBeneluxBase;

                        // Both routers are looked up by the same RouterSecondarySVID, so the two
                        // writes below differ only in which router object they reach.
                        StateVariable sv = cNode.ObjInputRouter[0].StateVariables[GarlaRa.RouterSecondarySVID];
                        StateVariable sv2 = cNode.ObjInputRouter[1].StateVariables[GarlaRa.RouterSecondarySVID];
                        sv.SetValue(cbSecondaryInput, 1);
                        sv2.SetValue(cbSecondaryInput, 1);
                    }
                }
            }
            else if (cbSecondaryInput.SelectedIndex == 1)
            {
                for (int i = 0; i < 3; i++)
                {
                    if (_NodeList.Count > i && _NodeList[i] != null && _NodeList[i].GetNode() is CrownBeneluxBase)
                    {
                        CrownBeneluxBase cNode = _NodeList[i].GetNode() as CrownBeneluxBase;

                        StateVariable sv = cNode.ObjInputRouter[0].StateVariables[GarlaRa.RouterSecondarySVID];
                        StateVariable sv2 = cNode.ObjInputRouter[1].StateVariables[GarlaRa.RouterSecondarySVID];
                        sv.SetValue(cbSecondaryInput, 2);
                        sv2.SetValue(cbSecondaryInput, 2);
                    }
                }
            }
            else if (cbSecondaryInput.SelectedIndex == 2)
            {
                // Index 2 splits the routers, with router 0 getting 1 and router 1 getting 2;
                // index 9 does the same with 4 and 5.
                for (int i = 0; i < 3; i++)
                {
                    if (_NodeList.Count > i && _NodeList[i] != null && _NodeList[i].GetNode() is CrownBeneluxBase)
                    {
                        CrownBeneluxBase cNode = _NodeList[i].GetNode() as CrownBeneluxBase;

                        StateVariable sv = cNode.ObjInputRouter[0].StateVariables[GarlaRa.RouterSecondarySVID];
                        StateVariable sv2 = cNode.ObjInputRouter[1].StateVariables[GarlaRa.RouterSecondarySVID];
                        sv.SetValue(cbSecondaryInput, 1);
                        sv2.SetValue(cbSecondaryInput, 2);
                    }
                }
            }
            else if (cbSecondaryInput.SelectedIndex == 3)
            {
                for (int i = 0; i < 3; i++)
                {
                    if (_NodeList.Count > i && _NodeList[i] != null && _NodeList[i].GetNode() is CrownBeneluxBase)
                    {
                        CrownBeneluxBase cNode = _NodeList[i].GetNode() as CrownBeneluxBase;

                        StateVariable sv = cNode.ObjInputRouter[0].StateVariables[GarlaRa.RouterSecondarySVID];
                        StateVariable sv2 = cNode.ObjInputRouter[1].StateVariables[GarlaRa.RouterSecondarySVID];
                        sv.SetValue(cbSecondaryInput, 3);
                        sv2.SetValue(cbSecondaryInput, 3);
                    }
                }
            }
            else if (cbSecondaryInput.SelectedIndex == 4)
            {
                for (int i = 0; i < 3; i++)
                {
                    if (_NodeList.Count > i && _NodeList[i] != null && _NodeList[i].GetNode() is CrownBeneluxBase)
                    {
                        CrownBeneluxBase cNode = _NodeList[i].GetNode() as CrownBeneluxBase;

                        StateVariable sv = cNode.ObjInputRouter[0].StateVariables[GarlaRa.RouterSecondarySVID];
                        StateVariable sv2 = cNode.ObjInputRouter[1].StateVariables[GarlaRa.RouterSecondarySVID];
                        sv.SetValue(cbSecondaryInput, 1);
                        sv2.SetValue(cbSecondaryInput, 1);
                    }
                }
            }
            else if (cbSecondaryInput.SelectedIndex == 5)
            {
                for (int i = 0; i < 3; i++)
                {
                    if (_NodeList.Count > i && _NodeList[i] != null && _NodeList[i].GetNode() is CrownBeneluxBase)
                    {
                        CrownBeneluxBase cNode = _NodeList[i].GetNode() as CrownBeneluxBase;

                        StateVariable sv = cNode.ObjInputRouter[0].StateVariables[GarlaRa.RouterSecondarySVID];
                        StateVariable sv2 = cNode.ObjInputRouter[1].StateVariables[GarlaRa.RouterSecondarySVID];
                        sv.SetValue(cbSecondaryInput, 1);
                        sv2.SetValue(cbSecondaryInput, 1);
                    }
                }
            }
            else if (cbSecondaryInput.SelectedIndex == 6)
            {
                for (int i = 0; i < 3; i++)
                {
                    if (_NodeList.Count > i && _NodeList[i] != null && _NodeList[i].GetNode() is CrownBeneluxBase)
                    {
                        CrownBeneluxBase cNode = _NodeList[i].GetNode() as CrownBeneluxBase;

                        StateVariable sv = cNode.ObjInputRouter[0].StateVariables[GarlaRa.RouterSecondarySVID];
                        StateVariable sv2 = cNode.ObjInputRouter[1].StateVariables[GarlaRa.RouterSecondarySVID];
                        sv.SetValue(cbSecondaryInput, 2);
                        sv2.SetValue(cbSecondaryInput, 2);
                    }
                }
            }
            else if (cbSecondaryInput.SelectedIndex == 7)
            {
                for (int i = 0; i < 3; i++)
                {
                    if (_NodeList.Count > i && _NodeList[i] != null && _NodeList[i].GetNode() is CrownBeneluxBase)
                    {
                        CrownBeneluxBase cNode = _NodeList[i].GetNode() as CrownBeneluxBase;

                        StateVariable sv = cNode.ObjInputRouter[0].StateVariables[GarlaRa.RouterSecondarySVID];
                        StateVariable sv2 = cNode.ObjInputRouter[1].StateVariables[GarlaRa.RouterSecondarySVID];
                        sv.SetValue(cbSecondaryInput, 4);
                        sv2.SetValue(cbSecondaryInput, 4);
                    }
                }
            }
            else if (cbSecondaryInput.SelectedIndex == 8)
            {
                for (int i = 0; i < 3; i++)
                {
                    if (_NodeList.Count > i && _NodeList[i] != null && _NodeList[i].GetNode() is CrownBeneluxBase)
                    {
                        CrownBeneluxBase cNode = _NodeList[i].GetNode() as CrownBeneluxBase;

                        StateVariable sv = cNode.ObjInputRouter[0].StateVariables[GarlaRa.RouterSecondarySVID];
                        StateVariable sv2 = cNode.ObjInputRouter[1].StateVariables[GarlaRa.RouterSecondarySVID];
                        sv.SetValue(cbSecondaryInput, 5);
                        sv2.SetValue(cbSecondaryInput, 5);
                    }
                }
            }
            else if (cbSecondaryInput.SelectedIndex == 9)
            {
                for (int i = 0; i < 3; i++)
                {
                    if (_NodeList.Count > i && _NodeList[i] != null && _NodeList[i].GetNode() is CrownBeneluxBase)
                    {
                        CrownBeneluxBase cNode = _NodeList[i].GetNode() as CrownBeneluxBase;

                        StateVariable sv = cNode.ObjInputRouter[0].StateVariables[GarlaRa.RouterSecondarySVID];
                        StateVariable sv2 = cNode.ObjInputRouter[1].StateVariables[GarlaRa.RouterSecondarySVID];
                        sv.SetValue(cbSecondaryInput, 4);
                        sv2.SetValue(cbSecondaryInput, 5);
                    }
                }
            }
            else if (cbSecondaryInput.SelectedIndex == 10)
            {
                for (int i = 0; i < 3; i++)
                {
                    if (_NodeList.Count > i && _NodeList[i] != null && _NodeList[i].GetNode() is CrownBeneluxBase)
                    {
                        CrownBeneluxBase cNode = _NodeList[i].GetNode() as CrownBeneluxBase;

                        StateVariable sv = cNode.ObjInputRouter[0].StateVariables[GarlaRa.RouterSecondarySVID];
                        StateVariable sv2 = cNode.ObjInputRouter[1].StateVariables[GarlaRa.RouterSecondarySVID];
                        sv.SetValue(cbSecondaryInput, 6);
                        sv2.SetValue(cbSecondaryInput, 6);
                    }
                }
            }
            else if (cbSecondaryInput.SelectedIndex == 11)
            {
                // From index 11 on, each node position gets its own value, so the three nodes are
                // handled one by one. For 11, node 0 gets 4, node 1 gets 5 and node 2 gets 1 on
                // both routers.
                if (_NodeList.Count > 0 && _NodeList[0] != null && _NodeList[0].GetNode() is CrownBeneluxBase)
                {
                    CrownBeneluxBase cNode = _NodeList[0].GetNode() as CrownBeneluxBase;

                    StateVariable sv = cNode.ObjInputRouter[0].StateVariables[GarlaRa.RouterSecondarySVID];
                    StateVariable sv2 = cNode.ObjInputRouter[1].StateVariables[GarlaRa.RouterSecondarySVID];
                    sv.SetValue(cbSecondaryInput, 4);
                    sv2.SetValue(cbSecondaryInput, 4);
                }
                if (_NodeList.Count > 1 && _NodeList[1] != null && _NodeList[1].GetNode() is CrownBeneluxBase)
                {
                    CrownBeneluxBase cNode = _NodeList[1].GetNode() as CrownBeneluxBase;

                    StateVariable sv = cNode.ObjInputRouter[0].StateVariables[GarlaRa.RouterSecondarySVID];
                    StateVariable sv2 = cNode.ObjInputRouter[1].StateVariables[GarlaRa.RouterSecondarySVID];
                    sv.SetValue(cbSecondaryInput, 5);
                    sv2.SetValue(cbSecondaryInput, 5);
                }
                if (_NodeList.Count > 2 && _NodeList[2] != null && _NodeList[2].GetNode() is CrownBeneluxBase)
                {
                    CrownBeneluxBase cNode = _NodeList[2].GetNode() as CrownBeneluxBase;

                    StateVariable sv = cNode.ObjInputRouter[0].StateVariables[GarlaRa.RouterSecondarySVID];
                    StateVariable sv2 = cNode.ObjInputRouter[1].StateVariables[GarlaRa.RouterSecondarySVID];
                    sv.SetValue(cbSecondaryInput, 1);
                    sv2.SetValue(cbSecondaryInput, 1);
                }
            }
            else if (cbSecondaryInput.SelectedIndex == 12)
            {
                // Index 12 differs from index 11 only at node 1, which gets 4 instead of 5.
                if (_NodeList.Count > 0 && _NodeList[0] != null && _NodeList[0].GetNode() is CrownBeneluxBase)
                {
                    CrownBeneluxBase cNode = _NodeList[0].GetNode() as CrownBeneluxBase;

                    StateVariable sv = cNode.ObjInputRouter[0].StateVariables[GarlaRa.RouterSecondarySVID];
                    StateVariable sv2 = cNode.ObjInputRouter[1].StateVariables[GarlaRa.RouterSecondarySVID];
                    sv.SetValue(cbSecondaryInput, 4);
                    sv2.SetValue(cbSecondaryInput, 4);
                }
                if (_NodeList.Count > 1 && _NodeList[1] != null && _NodeList[1].GetNode() is CrownBeneluxBase)
                {
                    CrownBeneluxBase cNode = _NodeList[1].GetNode() as CrownBeneluxBase;

                    StateVariable sv = cNode.ObjInputRouter[0].StateVariables[GarlaRa.RouterSecondarySVID];
                    StateVariable sv2 = cNode.ObjInputRouter[1].StateVariables[GarlaRa.RouterSecondarySVID];
                    sv.SetValue(cbSecondaryInput, 4);
                    sv2.SetValue(cbSecondaryInput, 4);
                }
                if (_NodeList.Count > 2 && _NodeList[2] != null && _NodeList[2].GetNode() is CrownBeneluxBase)
                {
                    CrownBeneluxBase cNode = _NodeList[2].GetNode() as CrownBeneluxBase;

                    StateVariable sv = cNode.ObjInputRouter[0].StateVariables[GarlaRa.RouterSecondarySVID];
                    StateVariable sv2 = cNode.ObjInputRouter[1].StateVariables[GarlaRa.RouterSecondarySVID];
                    sv.SetValue(cbSecondaryInput, 1);
                    sv2.SetValue(cbSecondaryInput, 1);
                }
            }
            else if (cbSecondaryInput.SelectedIndex == 13)
            {
                // Index 13 gives nodes 0 and 1 the value 5 and node 2 the value 1 on both routers.
                if (_NodeList.Count > 0 && _NodeList[0] != null && _NodeList[0].GetNode() is CrownBeneluxBase)
                {
                    CrownBeneluxBase cNode = _NodeList[0].GetNode() as CrownBeneluxBase;

                    StateVariable sv = cNode.ObjInputRouter[0].StateVariables[GarlaRa.RouterSecondarySVID];
                    StateVariable sv2 = cNode.ObjInputRouter[1].StateVariables[GarlaRa.RouterSecondarySVID];
                    sv.SetValue(cbSecondaryInput, 5);
                    sv2.SetValue(cbSecondaryInput, 5);
                }
                if (_NodeList.Count > 1 && _NodeList[1] != null && _NodeList[1].GetNode() is CrownBeneluxBase)
                {
                    CrownBeneluxBase cNode = _NodeList[1].GetNode() as CrownBeneluxBase;

                    StateVariable sv = cNode.ObjInputRouter[0].StateVariables[GarlaRa.RouterSecondarySVID];
                    StateVariable sv2 = cNode.ObjInputRouter[1].StateVariables[GarlaRa.RouterSecondarySVID];
                    sv.SetValue(cbSecondaryInput, 5);
                    sv2.SetValue(cbSecondaryInput, 5);
                }
                if (_NodeList.Count > 2 && _NodeList[2] != null && _NodeList[2].GetNode() is CrownBeneluxBase)
                {
                    CrownBeneluxBase cNode = _NodeList[2].GetNode() as CrownBeneluxBase;

                    StateVariable sv = cNode.ObjInputRouter[0].StateVariables[GarlaRa.RouterSecondarySVID];
                    StateVariable sv2 = cNode.ObjInputRouter[1].StateVariables[GarlaRa.RouterSecondarySVID];
                    sv.SetValue(cbSecondaryInput, 1);
                    sv2.SetValue(cbSecondaryInput, 1);
                }
            }

            // A false result sends 15 to the primary input of each listed CrownITechHD node. This
            // write happens while updatingPrimaryInputs is still true, so PrimarySelectionChanged
            // does not add a second write.
            if (!ComparePrimaryInputs())
                SetPrimaryInput(15);

            // Lowered last, after the possible primary reset, so the selection handlers respond
            // again only once the whole routing change has been applied.
            updatingPrimaryInputs = false;
        }


        /// <summary>
        /// Outside form initialisation and outside the routing handler, any change resets each
        /// listed node's primary input to 15, whichever item was chosen, because the value does not
        /// depend on the selection.
        /// </summary>
        private void PrimarySelectionChanged(object sender, EventArgs e)
        {
            if (!updatingPrimaryInputs && !formInitializing)
                SetPrimaryInput(15);
        }

        /// <summary>
        /// Same guard as PrimarySelectionChanged, but it writes 15 through SetSecondaryInput to the
        /// secondary input state variable.
        /// </summary>
        private void SecondarySelectionChanged(object sender, EventArgs e)
        {
            if (!updatingPrimaryInputs && !formInitializing)
                SetSecondaryInput(15);
        }


        /// <summary>
        /// Writes value to the primary input state variable of each list entry whose node is a
        /// CrownITechHD; other nodes, and nodes lacking that state variable, are skipped. The cast
        /// UnitValue is compared first so that a node already holding the value gets no SetValue
        /// call. For example, with value 15 a node reading 15 is left alone and a node reading 3 is
        /// written.
        /// </summary>
        private void SetPrimaryInput(ushort value)
        {
            foreach (PanelNode pNode in _NodeList)
            {
                CrownITechHD node = pNode.GetNode() as CrownITechHD;
                if (node != null)
                {
                    StateVariable sv = node.ObjAmpGlobal.StateVariables[GarlaRa.PrimaryInputSVID];
                    if (sv != null)
                    {
                        if ((ushort)sv.UnitValue != value)
                        {
                            sv.SetValue(null, value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors SetPrimaryInput on SecondaryInputSVID, with the same type filter, null check and
        /// skip-if-equal rule.
        /// </summary>
        private void SetSecondaryInput(ushort value)
        {
            foreach (PanelNode pNode in _NodeList)
            {
                CrownITechHD node = pNode.GetNode() as CrownITechHD;
                if (node != null)
                {
                    StateVariable sv = node.ObjAmpGlobal.StateVariables[GarlaRa.SecondaryInputSVID];
                    if (sv != null)
                    {
                        if ((ushort)sv.UnitValue != value)
                        {
                            sv.SetValue(null, value);
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Binds the sixteen parametric filters of one input EQ object to curves in three graphs:
        /// 1-8 to eqGraph1to8, 9-16 to eqGraph9to16, and all sixteen to eqGraphAll split over its
        /// two channels. cNode is dereferenced without a check, so it must be set before this runs.
        /// </summary>
        private void InitGraph() 
        {
            // Both channels of the combined graph use one curve colour, so only the channel labels
            // tell filters 1-8 from 9-16.
            eqGraphAll.ChannelVisibility = ChannelVisibility.BothVisible;
            eqGraphAll.Channels[0].ChannelLabel = "Filters 1-8";
            eqGraphAll.Channels[1].ChannelLabel = "Filters 9-16";
            Color curveColor = CrownColors.GetCurveColor(0);
            eqGraphAll.Channels[0].ChannelColor = curveColor;
            eqGraphAll.Channels[1].ChannelColor = curveColor;

            // Only input EQ object 0 feeds the curves here; object 1 is never bound in this
            // method, although the delete handlers reset both.
            obj = cNode.ObjInputEQ[0];

            // Each index is bound twice, once in its split graph and once in the combined graph.
            // Indices past 7 are taken at index - 8; for index 10 that is curve 2 of eqGraph9to16
            // and curve 2 of channel 1 of eqGraphAll, both set up with the integers 10 and 11.
            for (ushort index = 0; index < 16; index++)
            {
                // A curve that is not a TeltaNexParametricEQCurve is left unbound. Because the
                // else branch also tests index >= 8, an index below 8 never falls through to the
                // second graph.
                if (index < 8 && eqGraph1to8.Channels[0].Curves[index] is TeltaNexParametricEQCurve)
                {
                    BraveRiaGraphs.SetupTeltaNexParametricEQCurve_BLX(obj, (TeltaNexParametricEQCurve)eqGraph1to8.Channels[0].Curves[index], (int)index, (int)index + 1, curveColor);
                }
                else if (index >= 8 && eqGraph9to16.Channels[0].Curves[index - 8] is TeltaNexParametricEQCurve)
                {
                    BraveRiaGraphs.SetupTeltaNexParametricEQCurve_BLX(obj, (TeltaNexParametricEQCurve)eqGraph9to16.Channels[0].Curves[index - 8], (int)index, (int)index + 1, curveColor);
                }

                if (index < 8 && eqGraphAll.Channels[0].Curves[index] is TeltaNexParametricEQCurve)
                {
                    BraveRiaGraphs.SetupTeltaNexParametricEQCurve_BLX(obj, (TeltaNexParametricEQCurve)eqGraphAll.Channels[0].Curves[index], (int)index, (int)index + 1, curveColor);
                }
                else if (index >= 8 && eqGraphAll.Channels[1].Curves[index - 8] is TeltaNexParametricEQCurve)
                {
                    BraveRiaGraphs.SetupTeltaNexParametricEQCurve_BLX(obj, (TeltaNexParametricEQCurve)eqGraphAll.Channels[1].Curves[index - 8], (int)index, (int)index + 1, curveColor);
                }
            }
        }
        /// <summary>
        /// Links each graph to its selector and widget panels in both directions through control
        /// Name strings read at run time, so the links follow any rename of the controls. Only
        /// eqGraphAll also gets a channel selector, matching its two channels. SelectDefaultFilter
        /// is called with 1 on each graph once its links are in place.
        /// </summary>
        private void InitializeGraphSetup()
        {
            eqGraph1to8.SelectorPanelName = this.selectorPanel1to8.Name;
            eqGraph1to8.WidgetPanelName = this.widgetPanel1to8.Name;

            this.selectorPanel1to8.GraphName = this.eqGraph1to8.Name;
            this.widgetPanel1to8.GraphName = this.eqGraph1to8.Name;

            BraveRiaGraphs.SelectDefaultFilter(eqGraph1to8, 1);


            eqGraph9to16.SelectorPanelName = this.selectorPanel9to16.Name;
            eqGraph9to16.WidgetPanelName = this.widgetPanel9to16.Name;

            this.selectorPanel9to16.GraphName = this.eqGraph9to16.Name;
            this.widgetPanel9to16.GraphName = this.eqGraph9to16.Name;

            BraveRiaGraphs.SelectDefaultFilter(eqGraph9to16, 1);


            eqGraphAll.SelectorPanelName = this.selectorPanelAll.Name;
            eqGraphAll.WidgetPanelName = this.widgetPanelAll.Name;
            eqGraphAll.ChannelSelectorName = this.channelSelectorAll.Name;

            this.selectorPanelAll.GraphName = this.eqGraphAll.Name;
            this.widgetPanelAll.GraphName = this.eqGraphAll.Name;
            this.channelSelectorAll.GraphName = this.eqGraphAll.Name;

            BraveRiaGraphs.SelectDefaultFilter(eqGraphAll, 1);
        }


        /// <summary>
        /// After a yes/no prompt, resets the single filter selected in the pressed button's graph,
        /// on both input EQ objects of each listed node. Example: eqGraphAll with channel 1 and
        /// curve 2 selected gives curveIndex 2 + 0 + 1 * 8 = 10, and the prompt names Filter 2 + 1
        /// + 8 = 11.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
		{
			int indexOffset = 0;
			int cbxChannelIndexOffset = 0;
			TeltaNexEQGraph graph = null;
			

			// The sender is cast with as, so a sender that is not an TeltaNexMomentaryButton throws
			// here. Any other button name leaves graph null and nothing happens.
			if((sender as TeltaNexMomentaryButton).Name == "btnDelete1to8")
			{
				if(eqGraph1to8 != null)
				{
					graph = eqGraph1to8;
				}
			}
			else if((sender as TeltaNexMomentaryButton).Name == "btnDelete9to16")
			{
				if(eqGraph9to16 != null)
				{
					graph = eqGraph9to16;

					// Two offsets are kept: indexOffset shifts the stored index used for the
					// reset, while cbxChannelIndexOffset shifts only the filter number shown in
					// the prompt.
					indexOffset = 8;
					cbxChannelIndexOffset = 8;
				}
			}
			else if((sender as TeltaNexMomentaryButton).Name == "btnDeleteAll")
			{
				if(eqGraphAll != null)
				{
					graph = eqGraphAll;
					
					// The combined graph sets no indexOffset; channel 1 raises only the prompt
					// number here, and the reset index is raised by SelectedChannelNumber * 8
					// below.
					if(graph.SelectedChannelNumber == 1) cbxChannelIndexOffset = 8;
				}
			}



			// When cNode is null nothing is asked or reset, even though the loop below works on
			// _NodeList rather than on cNode.
			if(cNode != null && graph != null)
			{
				if (MessageBox.Show(string.Format("Are you sure you want to delete Filter {0}?\n(Deleting a filter sets it's parameters to default values.)",graph.SelectedCurveIndex + 1 + cbxChannelIndexOffset), "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
                    Cursor cur = BraveRia.SetWaitCursor();
					//get all the selected nodes
					foreach(PanelNode pn in _NodeList)
					{
						CrownBeneluxBase node = pn.GetNode() as CrownBeneluxBase;
						if(node != null)
						{
							// Computed from the graph selection alone, so every node gets the same
							// index. For the split graphs it stays in 0-7 or 8-15 while
							// SelectedChannelNumber is 0.
							ushort curveIndex = (ushort)(graph.SelectedCurveIndex + indexOffset + (graph.SelectedChannelNumber * 8));

							//Set eq curve for both channels to default
							BraveRiaGraphs.SetEQFilterCurveToDefault(node.ObjInputEQ[0], curveIndex);
							BraveRiaGraphs.SetEQFilterCurveToDefault(node.ObjInputEQ[1], curveIndex);

							//return the cursor
							BraveRia.ReturnCursor(cur);
						}

					}
				}
			}
		}

		/// <summary>
		/// Handles the three delete-all buttons by comparing the sender's Name with each button's
		/// Name; a sender that is not a Button, or whose name matches none of them, does nothing.
		/// After a yes answer, stored indices 0-7, 8-15 or 0-15 are reset on both input EQ objects
		/// of each node. Unlike btnDelete_Click, it does not check cNode and shows no wait cursor.
		/// </summary>
		private void btnDeleteAll_Click(object sender, EventArgs e)
		{
			if(sender is System.Windows.Forms.Button)
			{
				if((sender as System.Windows.Forms.Button).Name == btnDeleteAll1to8.Name)
				{
					if (MessageBox.Show("Are you sure you want to delete filters 1-8?\n(Deleting a filter sets it's parameters to default values.)", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						// OfType keeps only nodes of the base type and drops null results from
						// GetNode, so the loop body needs no cast or null check.
						foreach (CrownBeneluxBase node in _NodeList.Select<PanelNode, Node>((pn) => pn.GetNode()).OfType<CrownBeneluxBase>())
						{
							for (ushort index = 0; index < 8; index++)
							{
                                BraveRiaGraphs.SetEQFilterCurveToDefault(node.ObjInputEQ[0], index);
                                BraveRiaGraphs.SetEQFilterCurveToDefault(node.ObjInputEQ[1], index);
                            }
						}

					}
				}
				else if((sender as System.Windows.Forms.Button).Name == btnDeleteAll9to16.Name)
				{
					if (MessageBox.Show("Are you sure you want to delete filters 9-16?\n(Deleting a filter sets it's parameters to default values.)", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						foreach (CrownBeneluxBase node in _NodeList.Select<PanelNode, Node>((pn) => pn.GetNode()).OfType<CrownBeneluxBase>())
						{
							// Indices 8 to 15 are the stored positions of filters 9-16, one below
							// the numbers shown in the prompt.
							for (ushort index = 8; index < 16; index++)
							{
								BraveRiaGraphs.SetEQFilterCurveToDefault(node.ObjInputEQ[0], index);
								BraveRiaGraphs.SetEQFilterCurveToDefault(node.ObjInputEQ[1], index);
							}
						}
					}

				}

				else if((sender as System.Windows.Forms.Button).Name == btnDeleteAllAll.Name)
				{
					if (MessageBox.Show("Are you sure you want to delete all Input EQ filters?\n(Deleting a filter sets it's parameters to default values.)", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						foreach(CrownBeneluxBase node in _NodeList.Select<PanelNode,Node>((pn)=>pn.GetNode()).OfType<CrownBeneluxBase>())
						{
							for(ushort index = 0; index < 16; index++)
							{
								BraveRiaGraphs.SetEQFilterCurveToDefault(node.ObjInputEQ[0], index);
								BraveRiaGraphs.SetEQFilterCurveToDefault(node.ObjInputEQ[1], index);
							}
						}
					}

				}
			}
		}

		/// <summary>
		/// Toggles composite view for all three EQ pages at once. The arrays are parallel: position
		/// 0 is filters 1-8, position 1 is 9-16 and position 2 is the combined page. Each position
		/// shows either its base graph with its delete-all button, or its composite graph. The
		/// arrays are filled before the composite fields are reassigned below, so they hold the
		/// references from before this call.
		/// </summary>
		private void btnCompositeView_MouseDown(object sender, MouseEventArgs e)
		{
			if(sender is TeltaNexOnOffButton)
			{
				System.Windows.Forms.Button[] deleteAllBtns = {btnDeleteAll1to8, btnDeleteAll9to16, btnDeleteAllAll};
				TeltaNexEQGraph[] baseEqGraphs = { eqGraph1to8, eqGraph9to16, eqGraphAll };
				TeltaNexEQGraph[] compositeEQGraphs = { compositeGraph1to8, compositeGraph9to16, compositeGraphAll };
				TeltaNexOnOffButton[] compositeBtns = { btnCompositeView1to8, btnCompositeView9to16, btnCompositeViewAll };

				// The target state is the opposite of the sender's State as read at mouse-down.
				// The sender's own State is not set in this method; only the other two buttons are
				// changed.
				bool newState = !(sender as TeltaNexOnOffButton).State;

				for (int i = 0; i < baseEqGraphs.Count(); i++)
				{
					deleteAllBtns[i].Visible = !newState;
					baseEqGraphs[i].Visible = !newState;
					compositeEQGraphs[i].Visible = newState;

					// Names are compared rather than references to leave the sender out. The other
					// two buttons take the new state so that all three show the same mode.
					if (compositeBtns[i].Name != ((TeltaNexOnOffButton)sender).Name)
					{
						compositeBtns[i].State = newState;
					}
				}

				// Order matters here: compositeGraphAll is set up first, then the 1-8 and 9-16
				// composite graphs are produced from it and stored back into their fields.
				if (newState)
				{
                    SetupCompositeGraph(compositeGraphAll, 1);
                    compositeGraph1to8 = CrownBeneluxUtils.AttachCompositeEQGraph2(compositeGraphAll,ref compositeGraph1to8);
                    compositeGraph9to16 = CrownBeneluxUtils.AttachCompositeEQGraph3(compositeGraphAll, ref compositeGraph9to16);
                }
				else
				{
                    // Turning the view off removes the bypass handlers that SetupCompositeGraph
                    // attached when the view was turned on, so each on/off cycle leaves at most
                    // one subscription.
                    DetachBypassSVHandlers();
                }
			}
		}




        /// <summary>
        /// Builds the composite EQ for channel chan into graph when cNode is set, then attaches the
        /// bypass handlers. The attach step is still reached when cNode is null, and it returns at
        /// once in that case.
        /// </summary>
        protected void SetupCompositeGraph(TeltaNexEQGraph graph, byte chan)
        {
            if (cNode != null)
            {
                cNode.CreateCompositeEQ(true, chan, graph);
            }
            this.AttachBypassSVHandlers();
        }

        /// <summary>
        /// Subscribes BypassSVChanged to three bypass state variables: input EQ filters 1-8 and
        /// 9-16 on input EQ object 1, and the output EQ bypass on output EQ object 1. Each += adds
        /// another delegate, so every call needs a matching DetachBypassSVHandlers call, or the
        /// handler runs one extra time per change for each unmatched call.
        /// </summary>
        protected void AttachBypassSVHandlers()
        {
            if (cNode == null)
            {
                return;
            }
            TELTANEX.VALRIBEX.Storage.Object eqObject = cNode.GetInputEQObject(1);
            // A missing input EQ object skips only the two input subscriptions; the output EQ
            // object is still looked up and subscribed.
            if (eqObject != null)
            {
                eqObject.StateVariables[cNode.InputEqFiltersBypass1Thru8SVID].SvChanged += new SvChangeHandler(this.BypassSVChanged);
                eqObject.StateVariables[cNode.InputEqFiltersBypass9Thru16SVID].SvChanged += new SvChangeHandler(this.BypassSVChanged);
            }
            TELTANEX.VALRIBEX.Storage.Object outPutEqObject = cNode.GetOutputEQObject(1);
            if (outPutEqObject != null)
            {
                outPutEqObject.StateVariables[cNode.OutputEqFiltersBypassSVID].SvChanged += new SvChangeHandler(this.BypassSVChanged);
            }
        }
    }
}
