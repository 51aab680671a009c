namespace Measurement
{
    /// <summary>
    /// Status of a live spectrum measurement.
    /// </summary>
    public interface ILiveSpecMeasStatus
    {
    }
}
