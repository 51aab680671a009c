using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;

namespace Venue
{
    /// <summary>
    /// The monitor parameters of an amplifier channel as the venue application names them; the
    /// same parameters as PMMonitorParameterType.
    /// </summary>
    public enum MonitorParameterType
    {
        LimiterThreshold = PMMonitorParameterType.LimiterThreshold
    }

    /// <summary>
    /// The venue application's view of the amplifier parameter tables: looks a monitor
    /// parameter up in PMAmplifierSVTableBasic.
    /// </summary>
    public static class AmplifierSVTableBasic
    {
        public static StateVariable GetMonitorParameter(IVenueElementKey nodeKey, int channelNumber, MonitorParameterType type)
        {
            return PMAmplifierSVTableBasic.GetMonitorParameter(nodeKey, channelNumber, (PMMonitorParameterType)type);
        }
    }
}
