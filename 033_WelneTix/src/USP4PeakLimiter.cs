namespace WelneTix
{
    /// <summary>State variable ids of the peak limiter object.</summary>
    public enum USP4PeakLimiter : ushort
    {
        Threshold = 0,
        ReleaseTime = 1,
    }
}
