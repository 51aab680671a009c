namespace Measurement
{
    /// <summary>
    /// Status of an averaged measurement.
    /// </summary>
    public interface IAvgMeasStatus
    {
    }
}
