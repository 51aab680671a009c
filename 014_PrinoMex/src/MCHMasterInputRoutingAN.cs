using System.Collections.Generic;
using TELTANEX.VALRIBEX.Controls;

namespace PrinoMex
{
    /// <summary>The analog input routing panel of the MCH master product.</summary>
    public class MCHMasterInputRoutingAN : MCHMasterParameterForm
    {
        public MCHMasterInputRoutingAN(List<PanelNode> nodes) : base(nodes, MCPanels.AnalogInputs, 0) { }
    }
}
