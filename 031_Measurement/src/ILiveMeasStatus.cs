using Foundation;

namespace Measurement
{
    /// <summary>
    /// Status of a live measurement: its averaging, FFT size and sample rate.
    /// </summary>
    public interface ILiveMeasStatus
    {
        SAPI_AVERAGE Avg { get; }
        SAPI_FFT FFT { get; }
        int SampleRate { get; }
    }
}
