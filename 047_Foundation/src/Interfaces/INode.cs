using System;

namespace Foundation.Interfaces
{
    /// <summary>
    /// A device of the venue that can be brought online and talked to over the network.
    /// </summary>
    public interface INode : IVenueDevice, IAddressableDevice
    {
        event Action<INode> INodeOnlineStatusChanged;

        bool Busy { set; }

        new INodeCollection Parent { get; }

        ushort ClassID { get; }

        enDeviceState CurrentDeviceState { get; }

        bool Online { get; set; }

        int RackHeightUnits { get; }

        bool SendPresets { get; }

        VenueData VenueData { get; }

        void RequestData();

        void SendData(bool sendPresets);

        void SendNMVDAttributes();
    }
}
