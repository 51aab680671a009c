using TELTANEX.VALRIBEX.Storage;

namespace PrinoMex
{
    /// <summary>The input processing (EQ) panel of one MCH channel.</summary>
    public class MCHInputEQForm : MCHParameterForm
    {
        public MCHInputEQForm(Node node, int channel) : base(node, MCPanels.InputProcessing, channel) { }
    }
}
