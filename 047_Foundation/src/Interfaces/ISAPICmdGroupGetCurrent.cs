/*
 * Message contract asking for the current group name of a given group type.
 */
namespace Foundation.Interfaces
{
    public interface ISAPICmdGroupGetCurrent : ISAPIMsg
    {
        SAPI_GROUP_TYPE GroupTypeInput { get; set; }

        string CurrentGroupNameOutput { get; }
    }
}
