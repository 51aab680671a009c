namespace Measurement
{
    /// <summary>
    /// Data of an averaged spectrum measurement.
    /// </summary>
    public interface IAvgSpecMeasData
    {
    }
}
