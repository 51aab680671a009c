using TELTANEX.VALRIBEX.Storage;

namespace PrinoMex
{
    /// <summary>The CobraNet foldback panel of an MCH device.</summary>
    public class MCHFoldbackCNet : MCHParameterForm
    {
        public MCHFoldbackCNet(Node node) : base(node, MCPanels.Foldback, 0) { }
    }
}
