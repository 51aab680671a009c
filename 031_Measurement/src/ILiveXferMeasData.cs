namespace Measurement
{
    /// <summary>
    /// Data of a live transfer measurement.
    /// </summary>
    public interface ILiveXferMeasData
    {
    }
}
