using TELTANEX.VALRIBEX.Storage;

namespace PrinoMex
{
    /// <summary>The speaker processing panel of one MCH channel.</summary>
    public class MCHSpkrProcForm : MCHParameterForm
    {
        public MCHSpkrProcForm(Node node, int channel) : base(node, MCPanels.SpeakerProcessing, channel) { }
    }
}
