using System.Collections.Generic;
using System.Linq;
using Foundation.Interfaces;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// A bandpass channel of a powered speaker: the speaker's own amplifier channel, so it is both
    /// the speaker channel and the device channel (with the channels linked to it) a preset goes to.
    /// </summary>
    public class PoweredSpeakerBandpass : SpeakerBandpass, IChannelData
    {
        private readonly List<int> _linkedChannels = new List<int>();

        public PoweredSpeakerBandpass(IVenueItem parentContainer, string type, IVenueElementKey deviceKey, int channelNumber, int circuitId, int index,
            BandpassStateChangedDelegate bandpassAssociated, BandpassStateChangedDelegate bandpassUnassociated)
            : base(parentContainer, type, circuitId, index, bandpassAssociated, bandpassUnassociated)
        {
            DeviceKey = deviceKey;
            ChannelNumber = channelNumber;
        }

        public IVenueElementKey DeviceKey { get; private set; }
        public int ChannelNumber { get; private set; }
        public List<int> LinkedChannelList { get { return _linkedChannels; } }
        public bool HasLinkedChannels { get { return _linkedChannels.Any(); } }
        public IEnumerable<int> LinkedChannels { get { return _linkedChannels; } }

        /// <summary>The name of the preset last sent to the channel.</summary>
        public string PresetName { get; set; }
    }
}
