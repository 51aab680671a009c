using System.Collections.Generic;

namespace Foundation.Interfaces
{
    /// <summary>
    /// A mode is about to be entered; ModesLeaving are the modes that will be left.
    /// </summary>
    public interface IModeEnteringMessage : IModeChangedMessage
    {
        List<object> ModesLeaving { get; }
    }
}
