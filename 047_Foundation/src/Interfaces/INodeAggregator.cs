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

        /// <summary>Marks the device at a network address matched (or no longer matched) to its venue node.</summary>
        void MatchDevice(ushort address, bool isMatched);

        /// <summary>Moves the venue node at addressOld to addressNew.</summary>
        void PMUpdateVenueNodeAddress(ushort addressOld, ushort addressNew);

        /// <summary>
        /// Matches the discovered device at address to the planned node; when another venue node
        /// holds the address, promptToReassign is asked (with the message to show) whether to move it.
        /// </summary>
        void AddMatchedDevice(ushort address, IAddressableDevice offlineNode, System.Func<string, bool> promptToReassign);

        /// <summary>A node address no venue node uses yet.</summary>
        ushort GetNewNodeAddress();
    }
}
