using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;

namespace Explorer.Models
{
    /// <summary>
    /// Model of a device found on the network, read from its discovery node.
    /// </summary>
    public class DiscoveredDeviceModel : IDiscoveredDeviceModel, INameable
    {
        protected readonly IDetectedNode _node;
        protected readonly INodeAggregator _nodeAggregator;

        public DiscoveredDeviceModel(IDetectedNode node, INodeAggregator nodeAggregator)
        {
            _node = node;
            _nodeAggregator = nodeAggregator;
            Name = node.Name;
        }

        public ushort Address { get { return _node.NodeAddress; } }

        public ushort ClassID { get { return _node.ClassID; } }

        public string ClassName { get { return _node.ClassName; } }

        /// <summary>True while the device reports that it is locating.</summary>
        public bool IsLocating { get { return (_node.DeviceState & enDeviceState.Locating) == enDeviceState.Locating; } }

        public string Name { get; set; }

        /// <summary>The loaded product of the device's class, found as NodeCollectionManager finds it.</summary>
        public IProductInfo ProductInfo
        {
            get { return NodeCollectionManager.ProductSet != null ? NodeCollectionManager.ProductSet.FindProductClassName(ClassName) : null; }
        }

        public VenueData VenueData { get { return _node.VenueData; } }
    }
}
