using System.Collections.Generic;

namespace Foundation.Interfaces
{
    /// <summary>
    /// The venue's devices and collections, found by key or by network address.
    /// </summary>
    public interface INodeAggregator
    {
        int CollectionCount { get; }

        INodeCollection Root { get; }

        int VenueDeviceCount { get; }

        IEnumerable<INode> VenueNodes { get; }

        IVenueItem GetByElementKey(IVenueElementKey key);

        INode GetByHiQnetAddress(ushort address);

        bool IsDeviceLocked(ushort nodeAddress);

        bool GetIsMatchedAddress(ushort nodeAddress);

        /// <summary>
        /// The firmware state of the venue's devices, and the address of a device it concerns.
        /// </summary>
        FirmwareStatus CheckFirmware(out ushort nodeAddress);
    }
}
