/*
 * Message contract that stops a named measurement in a group type, exposing a group type and name
 * as read-only outputs.
 */
namespace Foundation.Interfaces
{
    public interface ISAPICmdMeasStop : ISAPIMsg
    {
        SAPI_GROUP_TYPE GroupTypeInput { get; set; }
        string MeasNameInput { get; set; }

        SAPI_GROUP_TYPE GroupTypeOutput { get; }
        string MeasNameOutput { get; }
    }
}
