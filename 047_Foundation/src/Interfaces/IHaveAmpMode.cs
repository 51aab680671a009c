using System;

namespace Foundation.Interfaces
{
    /// <summary>
    /// An amplifier whose mode can change; listeners are told with the amplifier as sender.
    /// </summary>
    public interface IHaveAmpMode
    {
        event Action<object> AmpModeChangeEventHandler;
    }
}
