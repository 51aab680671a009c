using Foundation.Interfaces;

namespace PMComponents
{
    /// <summary>
    /// One amplifier output channel, as carried by output-channel mapping drags.
    /// </summary>
    public class ChannelData : IDeviceChannelData
    {
        public ChannelData(IVenueElementKey deviceKey, int number)
        {
            DeviceKey = deviceKey;
            Number = number;
        }

        public IVenueElementKey DeviceKey { get; private set; }

        public int Number { get; private set; }
    }
}
