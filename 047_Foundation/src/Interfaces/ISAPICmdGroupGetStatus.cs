/*
 * Message contract querying one group by type and name, returning its channel list and a separate
 * list of running channels.
 */
using System.Collections.Generic;


namespace Foundation.Interfaces
{
    public interface ISAPICmdGroupGetStatus : ISAPIMsg
    {
        SAPI_GROUP_TYPE GroupTypeInput { get; set; }
        string GroupNameInput { get; set; }
        List<string> Channels { get; }
        List<string> RunningChannels { get; }
    }
}
