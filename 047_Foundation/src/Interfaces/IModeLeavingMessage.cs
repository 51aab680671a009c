using System.Collections.Generic;

namespace Foundation.Interfaces
{
    /// <summary>
    /// A mode is about to be left; ModesEntering are the modes that will be entered.
    /// </summary>
    public interface IModeLeavingMessage : IModeChangedMessage
    {
        List<object> ModesEntering { get; }
    }
}
