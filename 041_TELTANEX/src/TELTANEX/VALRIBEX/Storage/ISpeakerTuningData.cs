using Foundation;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// Holds tuning data as a struct, so callers read a copy and have to assign it back.
    /// </summary>
    public interface ISpeakerTuningData
    {
        /// <summary>
        /// Gets or sets the holder of the speaker tuning data.
        /// </summary>
        SpeakerTuningData TuningData { get; set; }
    }
}
