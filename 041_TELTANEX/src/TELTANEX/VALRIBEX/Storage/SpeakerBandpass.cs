using Foundation.Interfaces;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// A bandpass channel of a speaker box, linked to the amplifier channel (RackBandpass) that
    /// drives it.
    /// </summary>
    public class SpeakerBandpass : Bandpass
    {
        public SpeakerBandpass(IVenueItem parentContainer, string type, int circuitId, int index,
            BandpassStateChangedDelegate bandpassAssociated, BandpassStateChangedDelegate bandpassUnassociated)
            : base(parentContainer, type, bandpassAssociated, bandpassUnassociated)
        {
            CircuitId = circuitId;
            Index = index;
        }

        /// <summary>The box's name and the channel type, e.g. "Box 1 HF".</summary>
        public string Name
        {
            get { return (ParentContainer != null ? ParentContainer.Name + " " : string.Empty) + Type; }
        }

        /// <summary>Follows the polarity of the amplifier channel that drives this speaker channel.</summary>
        public void SubscribeStateVariableEvents(IChannelData c)
        {
            PolaritySv = GetPolaritySv(c);
        }
    }
}
