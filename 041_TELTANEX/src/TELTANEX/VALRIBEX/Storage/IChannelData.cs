using System.Collections.Generic;
using Foundation.Interfaces;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// An amplifier channel a bandpass drives: the device's key and the channel number, with the
    /// channels linked to it (driven together).
    /// </summary>
    public interface IChannelData
    {
        IVenueElementKey DeviceKey { get; }

        int ChannelNumber { get; }

        bool HasLinkedChannels { get; }

        IEnumerable<int> LinkedChannels { get; }
    }
}
