using TELTANEX.VALRIBEX.Storage;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>Virtual device 0 of a wireless node (HUB4000Q, Brain, McFly).</summary>
    public class VELROVELNodeManager : NodeManager
    {
        public VELROVELNodeManager(ushort classId, Node node)
            : base(classId, node, null)
        {
        }
    }
}
