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

        /// <summary>A panel over some channels of its nodes.</summary>
        public MasterChannelPanel(List<PanelNodeChannel> nodes)
            : base(nodes == null ? null : new List<PanelNode>(nodes))
        {
            SupportsChannels = true;
        }

        /// <summary>The panel shows chosen channels of its nodes (made over PanelNodeChannel lists).</summary>
        public bool SupportsChannels { get; set; }
        public int SelectedChannel { get; set; }
    }
}
