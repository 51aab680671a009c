/*
 * Message contract that switches delay tracking on or off for a named measurement.
 */
namespace Foundation.Interfaces
{
    public interface ISAPICmdDelayTrack : ISAPIMsg
    {
        string MeasName { get; set; }
        bool IsTrackOn { get; set; }
    }
}
