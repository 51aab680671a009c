/*
 * Message contract selecting the current group for a group type; the group name property has only
 * a getter here.
 */
namespace Foundation.Interfaces
{
    public interface ISAPICmdGroupSetCurrent : ISAPIMsg
    {
        SAPI_GROUP_TYPE GroupTypeInput { get; set; }

        string CurrentGroupNameInOut { get; }
    }
}
