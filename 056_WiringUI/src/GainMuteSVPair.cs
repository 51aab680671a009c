using Foundation.Interfaces;

namespace WiringUI
{
    /// <summary>
    /// The gain and mute state variables of one cross-point.
    /// </summary>
    public class GainMuteSVPair
    {
        public GainMuteSVPair(IDeviceStateVariable gain, IDeviceStateVariable mute)
        {
            Gain = gain;
            Mute = mute;
        }

        public IDeviceStateVariable Gain { get; private set; }

        public IDeviceStateVariable Mute { get; private set; }
    }
}
