using System.Collections.Generic;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>A panel the user made from a master panel (MasterControlPanel.ConvertToCustom).</summary>
    public class CustomControlPanel : MasterControlPanel
    {
        public CustomControlPanel()
        {
        }

        public CustomControlPanel(List<PanelNode> nodes)
            : base(nodes)
        {
        }

        public override string FormName { get { return "Custom " + Text; } }

        /// <summary>The presets stored for this panel.</summary>
        public TELTANEX.VALRIBEX.Storage.PresetCollection PanelPresets { get; set; }

        /// <summary>A panel built from a product's layout: the user may use it but not edit it.</summary>
        public bool IsUneditablePanel { get; set; }
    }
}
