namespace WelneTix
{
    /// <summary>FIR filter designs, by the number of periods of their frequency they need as latency.</summary>
    public enum FirTypes
    {
        LikeIIR = 1,
        XOver2x1617 = 2,
    }
}
