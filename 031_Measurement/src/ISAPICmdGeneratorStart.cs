namespace Measurement
{
    /// <summary>
    /// Command that turns the signal generator on.
    /// </summary>
    public interface ISAPICmdGeneratorStart
    {
    }
}
