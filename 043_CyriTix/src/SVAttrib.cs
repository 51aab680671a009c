namespace CyriTix
{
    /// <summary>
    /// State-variable attributes CrownBaseNode sets on the device. The developer-only bit is one
    /// of the SV flags, so it travels in HiQnet's SV flags attribute (5).
    /// </summary>
    public enum SVAttrib : ushort
    {
        DeveloperOnlyAttrib = 5
    }
}
