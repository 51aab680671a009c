using System.Collections.Generic;
using TELTANEX.VALRIBEX.Controls;

namespace PrinoMex
{
    /// <summary>The CobraNet input routing panel of the MCH master product.</summary>
    public class MCHMasterInputRoutingCN : MCHMasterParameterForm
    {
        public MCHMasterInputRoutingCN(List<PanelNode> nodes) : base(nodes, MCPanels.CobraNetInputs, 0) { }
    }
}
