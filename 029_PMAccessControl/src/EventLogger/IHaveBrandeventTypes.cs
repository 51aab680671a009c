using System.Collections.Generic;

namespace EventLogger
{
    /// <summary>
    /// A brand's table of device event ids and their descriptions.
    /// </summary>
    public interface IHaveBrandeventTypes
    {
        Dictionary<int, string> EventIdsWithDescription { get; }
    }
}
