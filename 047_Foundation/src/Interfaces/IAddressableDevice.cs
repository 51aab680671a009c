namespace Foundation.Interfaces
{
    /// <summary>
    /// A device with a HiQnet node address that can be matched with a device on the network.
    /// </summary>
    public interface IAddressableDevice : IHaveKey<IVenueElementKey>
    {
        ushort Address { get; }

        bool IsDiscovered { get; }

        bool IsLocateOn { get; }

        bool IsMatched { get; }

        INodeCollection Parent { get; }
    }
}
