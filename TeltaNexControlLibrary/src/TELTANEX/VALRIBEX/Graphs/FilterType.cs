namespace TELTANEX.VALRIBEX.Graphs
{
    /// <summary>
    /// Filter types a device's filter-type variable offers: the PEQ band types, the crossover
    /// slopes by family and dB per octave, and the same slopes of the five-band crossovers.
    /// </summary>
    public enum FilterType
    {
        PARAMETRIC,
        NOTCH,
        LOW_SHELF,
        HIGH_SHELF,
        BESSEL_6,
        BESSEL_12,
        BESSEL_18,
        BESSEL_24,
        BESSEL_36,
        BESSEL_48,
        BUTTERWORTH_6,
        BUTTERWORTH_12,
        BUTTERWORTH_18,
        BUTTERWORTH_24,
        BUTTERWORTH_36,
        BUTTERWORTH_48,
        LINKWITZ_RILEY_12,
        LINKWITZ_RILEY_24,
        LINKWITZ_RILEY_36,
        LINKWITZ_RILEY_48,
        FIVEBAND_6DB_BESSEL,
        FIVEBAND_12DB_BESSEL,
        FIVEBAND_18DB_BESSEL,
        FIVEBAND_24DB_BESSEL,
        FIVEBAND_36DB_BESSEL,
        FIVEBAND_48DB_BESSEL,
        FIVEBAND_6DB_BUTTERWORTH,
        FIVEBAND_12DB_BUTTERWORTH,
        FIVEBAND_18DB_BUTTERWORTH,
        FIVEBAND_24DB_BUTTERWORTH,
        FIVEBAND_36DB_BUTTERWORTH,
        FIVEBAND_48DB_BUTTERWORTH,
        FIVEBAND_12DB_LINKWITZRILEY,
        FIVEBAND_24DB_LINKWITZRILEY,
        FIVEBAND_36DB_LINKWITZRILEY,
        FIVEBAND_48DB_LINKWITZRILEY
    }
}
