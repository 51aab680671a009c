namespace Measurement
{
    /// <summary>
    /// Data of an averaged transfer measurement.
    /// </summary>
    public interface IAvgXferMeasData
    {
    }
}
