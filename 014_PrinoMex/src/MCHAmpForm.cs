using TELTANEX.VALRIBEX.Storage;

namespace PrinoMex
{
    /// <summary>The amplifier panel of one MCH channel.</summary>
    public class MCHAmpForm : MCHParameterForm
    {
        public MCHAmpForm(Node node, int channel) : base(node, MCPanels.Amp, channel) { }
    }
}
