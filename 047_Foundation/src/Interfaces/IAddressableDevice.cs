namespace Foundation.Interfaces
{
    /// <summary>
    /// A venue device with a HiQnet node address that can be matched with a device on the network
    /// (its key and parent collection are the venue device's).
    /// </summary>
    public interface IAddressableDevice : IVenueDevice
    {
        ushort Address { get; }

        bool IsDiscovered { get; }

        bool IsLocateOn { get; }

        bool IsMatched { get; }
    }
}
