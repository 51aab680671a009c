namespace Measurement
{
    /// <summary>
    /// Status of a live transfer measurement: its delay and whether delay tracking is on.
    /// </summary>
    public interface ILiveXferMeasStatus
    {
        float Delay { get; }
        bool DelayTrackState { get; }
    }
}
