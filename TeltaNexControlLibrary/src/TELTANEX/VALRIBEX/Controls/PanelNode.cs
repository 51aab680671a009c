namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>A node a panel shows, kept by its address so the panel survives the node being replaced.</summary>
    public class PanelNode
    {
        public PanelNode(ushort address, ushort classID, string className)
        {
            Address = address;
            ClassID = classID;
            ClassName = className;
        }

        public PanelNode(TELTANEX.VALRIBEX.Storage.Node node)
            : this(node.Address, node.ClassID, node.ClassName)
        {
            NodeKey = node.Key;
        }

        /// <summary>The venue key of the node, by which a removed node is matched.</summary>
        public Foundation.Interfaces.IVenueElementKey NodeKey { get; private set; }

        public ushort Address { get; private set; }
        public ushort ClassID { get; private set; }
        public string ClassName { get; private set; }

        /// <summary>The channels of the node the panel shows (none for a panel over whole nodes).</summary>
        public System.Collections.Generic.List<TELTANEX.VALRIBEX.Storage.Channel> Channels { get; protected set; } = new System.Collections.Generic.List<TELTANEX.VALRIBEX.Storage.Channel>();

        /// <summary>The venue's node at this address, or null when it is gone.</summary>
        public TELTANEX.VALRIBEX.Storage.Node GetNode()
        {
            return ControlLinkManager.Instance != null ? ControlLinkManager.Instance.Node(Address) : null;
        }
    }
}
