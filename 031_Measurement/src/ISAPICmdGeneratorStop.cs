namespace Measurement
{
    /// <summary>
    /// Command that turns the signal generator off.
    /// </summary>
    public interface ISAPICmdGeneratorStop
    {
    }
}
