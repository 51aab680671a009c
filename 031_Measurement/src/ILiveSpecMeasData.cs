namespace Measurement
{
    /// <summary>
    /// Data of a live spectrum measurement.
    /// </summary>
    public interface ILiveSpecMeasData
    {
    }
}
