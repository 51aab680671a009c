/*
 * Read-only contract reporting whether the generator is on, its gain and its noise name.
 */
namespace Foundation.Interfaces
{
    public interface ISAPICmdGeneratorGetStatus : ISAPIMsg
    {
        bool IsOnOutput { get; }

        float GainOutput { get; }

        string NoiseNameOutput { get; }
    }
}
