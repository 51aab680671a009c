using System;
using System.Collections.Generic;
using Caliburn.Micro;

namespace PMShell
{
    /// <summary>
    /// An event aggregator that also counts its subscribers and, while counting is on, the
    /// messages published, by type; each count comes as (count, type name).
    /// </summary>
    public interface ICountedEventAggregator : IEventAggregator
    {
        IEnumerable<Tuple<int, string>> EventSubscribers { get; }

        IEnumerable<Tuple<int, string>> EventsPublished { get; }

        void ResetPublishedTypeCounter();

        void StartCountingPublishedEvents();

        void StopCountingPublishedEvents();
    }
}
