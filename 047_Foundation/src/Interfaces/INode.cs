using System;

namespace Foundation.Interfaces
{
    /// <summary>
    /// A device of the venue that can be brought online and talked to over the network.
    /// </summary>
    public interface INode : IVenueDevice
    {
        event Action<INode> INodeOnlineStatusChanged;

        bool Busy { set; }

        ushort ClassID { get; }

        enDeviceState CurrentDeviceState { get; }

        bool IsMatched { get; }

        bool Online { get; set; }

        int RackHeightUnits { get; }

        bool SendPresets { get; }

        IVenueItem VenueData { get; }

        void SendData(bool sendPresets);

        void SendNMVDAttributes();
    }
}
