using System.Collections.Generic;
using TELTANEX.VALRIBEX.Storage;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>A panel node with the channels of it the panel shows.</summary>
    public class PanelNodeChannel : PanelNode
    {
        public PanelNodeChannel(Node node, IEnumerable<Channel> channels)
            : base(node)
        {
            Channels = new List<Channel>(channels);
        }
    }
}
