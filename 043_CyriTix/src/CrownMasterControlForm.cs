using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Graphs;
using TELTANEX.VALRIBEX.Storage;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace CyriTix
{
	public partial class CrownMasterControlForm : MasterChannelPanel
    {
        /// <summary>
        /// Unlike the node-list constructors, this one skips Initialize, so no node or help lookup
        /// runs.
        /// </summary>
        public CrownMasterControlForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Binds the speaker processor graph to the outputs the panel shows, output by output: each
        /// bound parametric curve to its EQ filter of every output (eqStates holds the eight filter
        /// enables of each output in turn), the bandpass curve to every output's high and low pass
        /// enables and level. A curve the graph has not bound stays as it is.
        /// </summary>
        public void AttachNodeSVsToGraph_SpeakerProcessor(TeltaNexEQGraph graph, List<PanelNodeChannel> nodes, StateVariableItem[] eqStates, StateVariableItem[] hpEnables, StateVariableItem[] lpEnables, StateVariableItem[] levels)
        {
            if (graph.Channels == null)
                return;
            List<Node> outputNodes = levels.Select(svi => svi == null ? null : nodes.Select(pn => pn.GetNode()).FirstOrDefault(n => n != null && n.Address == svi.NodeAddr)).ToList();
            foreach (EQChannel gc in graph.Channels)
            {
                int band = 0;
                foreach (TeltaNexEQCurve curve in gc.Curves.OfType<TeltaNexEQCurve>())
                {
                    bool parametric = curve is TeltaNexParametricEQCurve;
                    if (curve.Parameters.Length > 0 && (!parametric || band < 8))
                    {
                        List<GraphParamBase> bound = new List<GraphParamBase>();
                        for (int i = 0; i < outputNodes.Count; i++)
                        {
                            Node n = outputNodes[i];
                            if (n == null)
                                continue;
                            GraphParamBase[] p = parametric
                                ? (GraphParamBase[])GetEQCurveParams_PIP(i * 8 + band < eqStates.Length ? eqStates[i * 8 + band] : null, n.IQAddress)
                                : GetBandPassCurveParams_PIP(hpEnables[i], lpEnables[i], levels[i], n.IQAddress);
                            foreach (GraphParamBase gp in p.Where(x => x != null))
                            {
                                foreach (StateVariableItem svi in gp.StateVariableItems)
                                    SetStateVariableItemToNode(svi, n);
                                bound.Add(gp);
                            }
                        }
                        curve.Parameters = parametric ? (GraphParamBase[])bound.Cast<PEQ_Params>().ToArray() : bound.Cast<Bandpass_Params>().ToArray();
                    }
                    if (parametric)
                        band++;
                }
            }
            RemoveProtectedGraphControls(ref graph);
        }
    }
}
