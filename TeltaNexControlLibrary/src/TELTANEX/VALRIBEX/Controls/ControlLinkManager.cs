using TELTANEX.VALRIBEX.Storage;
using Utilities;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>
    /// Links panels to the venue's nodes: finds objects by network address and tells panels when
    /// nodes come and go.
    /// </summary>
    public class ControlLinkManager
    {
        private readonly NodeCollectionManager _nodes;

        private ControlLinkManager(NodeCollectionManager nodes)
        {
            _nodes = nodes;
            nodes.NodeAdded += n => { if (NodeAdded != null) NodeAdded(n); };
            nodes.NodeRemoved += n => { if (NodeRemoved != null) NodeRemoved(n); };
        }

        public static ControlLinkManager Instance { get; private set; }

        public static ControlLinkManager CreateInstance(NodeCollectionManager nodes)
        {
            Instance = new ControlLinkManager(nodes);
            return Instance;
        }

        public event NodeEventDelegate NodeAdded;
        public event NodeEventDelegate NodeRemoved;

        public Node Node(ushort address)
        {
            return _nodes.GetNodeByAddress(address);
        }

        public TELTANEX.VALRIBEX.Storage.Object Object(IQNetAddress address)
        {
            Node n = Node(address.node);
            return n != null ? n.FindObjectByAddress(address) : null;
        }
    }
}
