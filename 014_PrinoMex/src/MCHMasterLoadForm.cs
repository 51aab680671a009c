using System.Collections.Generic;
using TELTANEX.VALRIBEX.Controls;

namespace PrinoMex
{
    /// <summary>The load panel of one channel of the MCH master product.</summary>
    public class MCHMasterLoadForm : MCHMasterParameterForm
    {
        public MCHMasterLoadForm(List<PanelNode> nodes, short channel) : base(nodes, MCPanels.Load, channel) { }
    }
}
