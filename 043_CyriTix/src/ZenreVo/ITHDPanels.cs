namespace ZenreVo
{
    /// <summary>
    /// The panels of an I-Tech HD amplifier's master forms, by the form id LaunchForm puts in the
    /// low byte of the panel's object address (as Utilities.FormId.frmSignalGenerator / frmAmpInfo).
    /// </summary>
    public enum ITHDPanels : byte
    {
        ZONE_SIGNAL_GENERATOR = 1,
        ZONE_AMP_INFO = 2,
    }
}
