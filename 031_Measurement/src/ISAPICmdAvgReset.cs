namespace Measurement
{
    /// <summary>
    /// Command that resets all averagers.
    /// </summary>
    public interface ISAPICmdAvgReset
    {
    }
}
