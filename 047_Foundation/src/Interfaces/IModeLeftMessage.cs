using System.Collections.Generic;

namespace Foundation.Interfaces
{
    /// <summary>
    /// A mode was left; ModesEntered are the modes entered in its place.
    /// </summary>
    public interface IModeLeftMessage : IModeChangedMessage
    {
        List<object> ModesEntered { get; }
    }
}
