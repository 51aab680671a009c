using Caliburn.Micro;
using TELTANEX.Services.Interfaces;

namespace ModeManager
{
    /// <summary>
    /// An event aggregator of its own for restriction-change messages.
    /// </summary>
    public class RestrictionChangedEventAggregator : EventAggregator, IRestrictionChangedEventAggregator
    {
    }
}
