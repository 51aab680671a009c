using System.Collections.Generic;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>A panel node with the channel numbers of it the panel shows.</summary>
    public class PanelNodeChannel : PanelNode
    {
        public PanelNodeChannel(TELTANEX.VALRIBEX.Storage.Node node, IEnumerable<int> channels)
            : base(node)
        {
            ChannelNumbers = new List<int>(channels);
        }

        public List<int> ChannelNumbers { get; private set; }
    }
}
