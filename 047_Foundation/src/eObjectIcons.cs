namespace Foundation
{
    /// <summary>
    /// The icon shown for a processing object in the device explorer.
    /// </summary>
    public enum eObjectIcons
    {
        eoInputs,
        eoControlBus,
        eoProcInputRouter,
        eoProcFilters,
        eoProcCrossovers,
        eoProcDelays,
        eoProcCompressors,
        eoProcLimiters,
        PeqIcon,
        GEQ,
        AgcIcon,
        NotchMonoIcon,
        QuadMixer,
        QuadRtr,
        icAFS,
        icAutoWarmth,
        icInputDelay,
        icMidMixer,
        icMidRouter,
        esOrange
    }
}
