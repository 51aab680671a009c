using TELTANEX.VALRIBEX.Storage;

namespace PrinoMex
{
    /// <summary>The analog input routing panel of an MCH device.</summary>
    public class MCHInputRoutingAN : MCHParameterForm
    {
        public MCHInputRoutingAN(Node node) : base(node, MCPanels.AnalogInputs, 0) { }
    }
}
