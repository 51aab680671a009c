/*
 * Names the object-type byte of an MCH object address, the middle argument that CrownMCBase passes
 * to BraveRia.MakeObjectAddress.
 */
namespace PrinoMex
{
    /// <summary>Object type of an MCH object address (its middle byte).</summary>
    public enum MCObjects : byte
    {
        ChannelLabels = 0,
        AnalogInputObjects = 1,
        CobraNetReceive = 2,
        CobraNetTransmit = 3,
        InputRouter = 4,
        InputCompressor = 5,
        DelayInput = 6,
        EQFilters8 = 7,
        CrossoverFilters = 8,
        DelaySpeaker = 9,
        PeakVoltageLimiter = 10,
        RMSAveragePowerLimiter = 11,
        ProcessingOutput = 12,
        AmpOutput = 13,
        AmpThermalLimiter = 14,
        FoldbackListenBus = 15,
        /// <summary>
        /// CrownMCBase builds the signal generator object with type NoiseGeneratorFilters + 1,
        /// which is 17 and has no name here.
        /// </summary>
        NoiseGeneratorFilters = 16,
    }
}
