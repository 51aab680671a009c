namespace Foundation.Interfaces
{
    /// <summary>
    /// A device that answered on the network.
    /// </summary>
    public interface IDetectedNode
    {
        byte[] AdminPassword { get; }

        ushort ClassID { get; }

        string ClassName { get; }

        enDeviceState DeviceState { get; }

        IVenueElementKey Key { get; }

        string Name { get; }

        ushort NodeAddress { get; }

        string SoftwareVersion { get; }

        VenueData VenueData { get; }

        /// <summary>The network info the node sent in its disco.</summary>
        INetInfo NetInfo { get; }
    }
}
