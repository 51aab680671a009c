using System.Collections.Generic;
using System.Linq;
using Foundation.Interfaces;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// A bandpass channel of an amplifier in a rack: the output channel of one device, linked to
    /// the speaker channel it drives. Linked channels of the same device follow it.
    /// </summary>
    public class RackBandpass : Bandpass, IChannelData
    {
        private readonly List<int> _linkedChannels = new List<int>();

        public RackBandpass(IVenueItem parentContainer, string type, IVenueElementKey deviceKey, int channelNumber, int index,
            BandpassStateChangedDelegate bandpassAssociated, BandpassStateChangedDelegate bandpassUnassociated)
            : base(parentContainer, type, bandpassAssociated, bandpassUnassociated)
        {
            DeviceKey = deviceKey;
            ChannelNumber = channelNumber;
            Index = index;
        }

        public IVenueElementKey DeviceKey { get; private set; }

        public int ChannelNumber { get; private set; }

        public List<int> LinkedChannelList { get { return _linkedChannels; } }

        public bool HasLinkedChannels { get { return _linkedChannels.Any(); } }

        public IEnumerable<int> LinkedChannels { get { return _linkedChannels; } }
    }
}
