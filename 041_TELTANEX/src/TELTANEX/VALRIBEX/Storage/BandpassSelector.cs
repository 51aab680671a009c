using Foundation.Interfaces;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// One output channel of a rack builder slot and the bandpass type chosen for it.
    /// </summary>
    public class BandpassSelector
    {
        public BandpassSelector(int channel, BandpassChannelTypes type)
        {
            Channel = channel;
            Type = type;
        }

        public int Channel { get; private set; }

        public BandpassChannelTypes Type { get; set; }
    }
}
