using Foundation;
using Foundation.Interfaces;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// A device that answered on the network, as discovery knows it: its address, class, name,
    /// firmware version, state and the venue (container) data it holds.
    /// </summary>
    public class OnlineNode : IDetectedNode
    {
        public OnlineNode(ushort nodeAddress)
        {
            NodeAddress = nodeAddress;
            VenueData = new VenueData();
        }

        public ushort NodeAddress { get; private set; }

        public ushort ClassID { get; set; }

        public string ClassName { get; set; }

        public string Name { get; set; }

        public string SoftwareVersion { get; set; }

        public enDeviceState DeviceState { get; set; }

        public byte[] AdminPassword { get; set; }

        public IVenueElementKey Key { get; set; }

        public VenueData VenueData { get; set; }

        /// <summary>The network the node answered on, from its disco.</summary>
        public INetInfo NetInfo { get; set; }
    }
}
