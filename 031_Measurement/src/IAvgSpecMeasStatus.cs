namespace Measurement
{
    /// <summary>
    /// Status of an averaged spectrum measurement.
    /// </summary>
    public interface IAvgSpecMeasStatus
    {
    }
}
