namespace Measurement
{
    /// <summary>
    /// Status of an averaged transfer measurement.
    /// </summary>
    public interface IAvgXferMeasStatus
    {
    }
}
