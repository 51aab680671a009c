using System.Collections.Generic;

namespace Foundation.Interfaces
{
    /// <summary>
    /// A change below a mode: the sub-modes entered and left.
    /// </summary>
    public interface ISubModeChangedMessage : IModeChangedMessage
    {
        List<object> ModesEntered { get; }

        List<object> ModesLeft { get; }
    }
}
