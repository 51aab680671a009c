using Foundation.Interfaces;

namespace PMComponents
{
    /// <summary>
    /// An amplifier output channel dragged onto a bandpass: the device's key and the channel number.
    /// </summary>
    public interface IDeviceChannelData
    {
        IVenueElementKey DeviceKey { get; }

        int Number { get; }
    }
}
