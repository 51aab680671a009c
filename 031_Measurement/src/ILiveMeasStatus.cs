using Foundation;

namespace Measurement
{
    /// <summary>
    /// Status of a live measurement: its averaging.
    /// </summary>
    public interface ILiveMeasStatus
    {
        SAPI_AVERAGE Avg { get; }
    }
}
