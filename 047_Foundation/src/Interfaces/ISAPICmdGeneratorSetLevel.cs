/*
 * Message contract carrying a requested gain and exposing a read-only output gain.
 */
namespace Foundation.Interfaces
{
    public interface ISAPICmdGeneratorSetLevel : ISAPIMsg
    {
        float InputGain { get; set; }
        float OutputGain { get; }
    }
}
