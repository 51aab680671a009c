using TELTANEX.VALRIBEX.Storage;

namespace PrinoMex
{
    /// <summary>The source routing panel of one MCH channel.</summary>
    public class MCHSourceRouting : MCHParameterForm
    {
        public MCHSourceRouting(Node node, int channel) : base(node, MCPanels.SourceRouting, channel) { }
    }
}
