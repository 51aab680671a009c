using System.Collections.Generic;

namespace Foundation.Interfaces
{
    /// <summary>
    /// A mode was entered; ModesLeft are the modes left on the way.
    /// </summary>
    public interface IModeEnteredMessage : IModeChangedMessage
    {
        List<object> ModesLeft { get; }
    }
}
