/*
 * Message contract that sets a delay for a named measurement; the delay property is both input and
 * output.
 */
namespace Foundation.Interfaces
{
    public interface ISAPICmdDelaySet : ISAPIMsg
    {
        string MeasNameInput { get; set; }
        float DelayInOut { get; set; }

    }
}
