/*
 * Message contract taking a measurement name as input and exposing a read-only delay result.
 */
namespace Foundation.Interfaces
{
    public interface ISAPICmdDelayFind : ISAPIMsg
    {
        string MeasNameInput { get; set; }
        float DelayOutput { get; }
    }
}
