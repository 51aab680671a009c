namespace WelneTix
{
    /// <summary>
    /// The panels of a WelneTixBase node, by the form id LaunchForm puts in the low byte of the
    /// panel's object address (the output in the next byte). The tree numbers none of them: these
    /// are placeholders.
    /// </summary>
    public enum WelneTixPanels : byte
    {
        DeviceStatus = 1,
        AmbientLeveler = 2,
        PilotToneDetector = 3,
        XOver1x2 = 4,
        OutputConfig = 5,
        MasterAmpSettings = 6,
        MasterLimiter = 7,
        MasterSourceRouting = 8,
        MasterXOver1x2 = 9,
    }
}
