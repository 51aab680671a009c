/*
 * Message contract that takes a group type and returns a list of group names.
 */
using System.Collections.Generic;

namespace Foundation.Interfaces
{
    public interface ISAPICmdGroupGetNames : ISAPIMsg
    {
        SAPI_GROUP_TYPE GroupTypeInput { get; set; }

        List<string> GroupNamesOutput { get; }
    }
}
