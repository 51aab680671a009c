using Caliburn.Micro;

namespace TELTANEX.Services.Interfaces
{
    /// <summary>
    /// The event aggregator that carries mode-change messages, kept apart from the application's
    /// own aggregator.
    /// </summary>
    public interface IModeChangedEventAggregator : IEventAggregator
    {
    }
}
