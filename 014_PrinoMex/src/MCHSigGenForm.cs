using TELTANEX.VALRIBEX.Storage;

namespace PrinoMex
{
    /// <summary>The signal generator panel of an MCH device.</summary>
    public class MCHSigGenForm : MCHParameterForm
    {
        public MCHSigGenForm(Node node) : base(node, MCPanels.SignalGenerator, 0) { }
    }
}
