/*
 * Implemented by objects that expose a gain and mute state variable pair.
 */
using Foundation.Interfaces;

namespace WiringUI
{
    public interface IHaveGainMuteSV
    {
        GainMuteSVPair SV { get; }
    }
}
