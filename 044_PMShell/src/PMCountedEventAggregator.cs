/*
 * Wraps Caliburn.Micro's EventAggregator so it keeps tallies that can be read back as (count, type
 * name) pairs. Every Subscribe and Unsubscribe adjusts a count per subscriber class. Publish
 * counts messages per message class, but only between StartCountingPublishedEvents and
 * StopCountingPublishedEvents. Each override updates its tally first and then hands the call to
 * the base aggregator, so delivery itself is unchanged.
 */
using System;
using System.Collections.Generic;
using Caliburn.Micro;
using Foundation.Interfaces;

namespace PMShell
{
    internal class PMCountedEventAggregator: EventAggregator, ICountedEventAggregator
    {
        /// <summary>
        /// Keyed by the runtime class of the subscribing object, not by the message types it
        /// handles, so two instances of one view model give that class a count of 2.
        /// </summary>
        private Dictionary<Type, int> _subscribersCountByType;
        private Dictionary<Type, int> _publishedCountByType;

        public PMCountedEventAggregator()
        {
            _subscribersCountByType = new Dictionary<Type, int>();
            _publishedCountByType = new Dictionary<Type, int>();
            _countingPublishedEvents = false;
        }

        public override void Publish(object message, Action<System.Action> marshal)
        {
            if (_countingPublishedEvents)
            {
                // Counts go by the message's runtime class, so a derived message is tallied under
                // its own type and not under a base type it is handled as.
                Type type = message.GetType();
                if (_publishedCountByType.ContainsKey(type))
                    _publishedCountByType[type] = _publishedCountByType[type] + 1;
                else
                    _publishedCountByType[type] = 1;
            }

            base.Publish(message, marshal);
        }

        public override void Subscribe(object instance)
        {
            Type type = instance.GetType();
            if (_subscribersCountByType.ContainsKey(type))
                _subscribersCountByType[type] = _subscribersCountByType[type] + 1;
            else
                _subscribersCountByType[type] = 1;
            base.Subscribe(instance);
        }

        public override void Unsubscribe(object instance)
        {
            Type type = instance.GetType();
            // A type that never subscribed gets no entry here, not one at -1. A type whose count
            // falls to 0 stays in the dictionary and still appears in EventSubscribers.
            if (_subscribersCountByType.ContainsKey(type))
                _subscribersCountByType[type] = _subscribersCountByType[type] - 1;

            base.Unsubscribe(instance);
        }

        public IEnumerable<Tuple<int, string>> EventSubscribers
        {
            get
            {
                List<Tuple<int, string>> subscribers = new List<Tuple<int, string>>();

                // Builds a fresh list on each read, so callers get a snapshot. Only the short Name
                // is used, so same-named classes from different namespaces appear as separate
                // entries with identical names.
                _subscribersCountByType.Apply(pair => subscribers.Add(Tuple.Create<int, string>(pair.Value, pair.Key.Name)));
                return subscribers;
            }
        }

        public IEnumerable<Tuple<int, string>> EventsPublished
        {
            get
            {
                List<Tuple<int, string>> publishedEvents = new List<Tuple<int, string>>();
                _publishedCountByType.Apply(pair => publishedEvents.Add(Tuple.Create<int, string>(pair.Value, pair.Key.Name)));
                return publishedEvents;
            }
        }

        public void ResetPublishedTypeCounter()
        {
            _publishedCountByType.Clear();
        }

        public void StartCountingPublishedEvents()
        {
            // Clearing first means a new session's tallies never include events from an earlier
            // session.
            ResetPublishedTypeCounter();
            _countingPublishedEvents = true;
        }

        public void StopCountingPublishedEvents()
        {
            // The counts are kept, so EventsPublished still gives this session's tallies after stop.
            _countingPublishedEvents = false;
        }

        private bool _countingPublishedEvents { get; set; }
    }
}
