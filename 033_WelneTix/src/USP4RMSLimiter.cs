namespace WelneTix
{
    /// <summary>State variable ids of the RMS limiter object.</summary>
    public enum USP4RMSLimiter : ushort
    {
        Threshold = 0,
        ReleaseTime = 1,
    }
}
