using TELTANEX.VALRIBEX.Storage;

namespace PrinoMex
{
    /// <summary>The load supervision panel of one MCH channel.</summary>
    public class MCHLoadForm : MCHParameterForm
    {
        public MCHLoadForm(Node node, int channel) : base(node, MCPanels.Load, channel) { }
    }
}
