using TELTANEX.VALRIBEX.Storage;

namespace PrinoMex
{
    /// <summary>The general panel of an MCH device.</summary>
    public class MCHGeneralForm : MCHParameterForm
    {
        public MCHGeneralForm(Node node) : base(node, MCPanels.General, 0) { }
    }
}
