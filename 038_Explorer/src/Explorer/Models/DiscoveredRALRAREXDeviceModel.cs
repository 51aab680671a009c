using Foundation.Interfaces;

namespace Explorer.Models
{
    /// <summary>
    /// Model of a discovered RALRAREX device. Nothing in the tree reads it differently from other
    /// discovered devices, so it keeps their behaviour.
    /// </summary>
    public class DiscoveredRALRAREXDeviceModel : DiscoveredDeviceModel
    {
        public DiscoveredRALRAREXDeviceModel(IDetectedNode node, INodeAggregator nodeAggregator)
            : base(node, nodeAggregator)
        {
        }
    }
}
