using TELTANEX.VALRIBEX.Storage;

namespace PrinoMex
{
    /// <summary>The CobraNet input routing panel of an MCH device.</summary>
    public class MCHInputRoutingCN : MCHParameterForm
    {
        public MCHInputRoutingCN(Node node) : base(node, MCPanels.CobraNetInputs, 0) { }
    }
}
