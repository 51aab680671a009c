namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// State variable flags tested against the SV's Flags value.
    /// </summary>
    public enum SV_Flags : uint
    {
        HIDDEN = 0x8000, // placeholder: the device's hidden-SV bit is not in the tree; collides with no SVFLAGS member
    }
}
