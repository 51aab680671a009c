namespace CrownDRADETIACommon
{
    /// <summary>The speaker-array presets of a DrivePack's table window (the one it starts on).</summary>
    public enum Preset
    {
        Theater,
    }
}
