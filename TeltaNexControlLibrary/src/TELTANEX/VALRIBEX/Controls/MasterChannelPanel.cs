using System.Collections.Generic;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>A device panel that shows one channel of its nodes at a time.</summary>
    public class MasterChannelPanel : MasterControlPanel
    {
        public MasterChannelPanel()
        {
        }

        public MasterChannelPanel(List<PanelNode> nodes)
            : base(nodes)
        {
        }

        public bool SupportsChannels { get; set; } = true;
        public int SelectedChannel { get; set; }
    }
}
