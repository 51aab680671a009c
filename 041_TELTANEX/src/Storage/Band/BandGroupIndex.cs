using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;

namespace Storage.Band
{
    /// <summary>
    /// Identifies the EQ bands of one amplifier channel: the device's key and the channel number.
    /// Equal indices name the same channel, so it can key a dictionary.
    /// </summary>
    public class BandGroupIndex
    {
        public BandGroupIndex(IVenueElementKey deviceKey, int channelNumber)
        {
            DeviceKey = deviceKey;
            ChannelNumber = channelNumber;
        }

        public BandGroupIndex(IChannelData channel)
            : this(channel.DeviceKey, channel.ChannelNumber)
        {
        }

        public IVenueElementKey DeviceKey { get; private set; }

        public int ChannelNumber { get; private set; }

        public override bool Equals(object obj)
        {
            BandGroupIndex o = obj as BandGroupIndex;
            return o != null && o.ChannelNumber == ChannelNumber && Equals(o.DeviceKey, DeviceKey);
        }

        public override int GetHashCode()
        {
            return (DeviceKey != null ? DeviceKey.GetHashCode() : 0) ^ ChannelNumber;
        }

        public override string ToString()
        {
            return (DeviceKey != null ? DeviceKey.ToXmlAttributeString() : "") + ":" + ChannelNumber;
        }
    }
}
