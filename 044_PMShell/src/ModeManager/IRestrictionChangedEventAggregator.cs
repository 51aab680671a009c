using Caliburn.Micro;

namespace TELTANEX.Services.Interfaces
{
    /// <summary>
    /// The event aggregator that carries restriction-change messages.
    /// </summary>
    public interface IRestrictionChangedEventAggregator : IEventAggregator
    {
    }
}
