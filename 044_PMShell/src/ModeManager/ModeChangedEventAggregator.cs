using Caliburn.Micro;
using TELTANEX.Services.Interfaces;

namespace ModeManager
{
    /// <summary>
    /// An event aggregator of its own for mode-change messages.
    /// </summary>
    public class ModeChangedEventAggregator : EventAggregator, IModeChangedEventAggregator
    {
    }
}
