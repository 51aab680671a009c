/*
 * A process-wide publish/subscribe hub keyed by the exact static message type. Subscribe and
 * Unsubscribe edit a per-type handler list under a lock. Publish copies that list and calls each
 * handler on the publisher's thread.
 */
using System;
using System.Collections.Generic;

namespace Utilities
{
    /// <summary>
    /// Carries parameter-link messages between the explorer and the linking objects: handlers
    /// subscribe by message type and hear every message of that type published after.
    /// </summary>
    public class LinkEventService
    {
        private static readonly LinkEventService _instance = new LinkEventService();
        private readonly Dictionary<Type, List<Delegate>> _handlers = new Dictionary<Type, List<Delegate>>();

        public static LinkEventService Instance { get { return _instance; } }

        public void Subscribe<T>(Action<T> handler)
        {
            lock (_handlers)
            {
                List<Delegate> list;
                // Adding the same handler twice makes it run twice per message; Unsubscribe
                // removes one copy.
                if (!_handlers.TryGetValue(typeof(T), out list)) _handlers[typeof(T)] = list = new List<Delegate>();
                list.Add(handler);
            }
        }

        public void Unsubscribe<T>(Action<T> handler)
        {
            lock (_handlers)
            {
                List<Delegate> list;
                if (_handlers.TryGetValue(typeof(T), out list)) list.Remove(handler);
            }
        }

        public void Publish<T>(T message)
        {
            Delegate[] handlers;
            lock (_handlers)
            {
                List<Delegate> list;
                if (!_handlers.TryGetValue(typeof(T), out list)) return;
                handlers = list.ToArray();
            }
            // Handlers run outside the lock on a copy, so one may subscribe or unsubscribe
            // meanwhile; an exception stops the rest.
            foreach (Action<T> h in handlers) h(message);
        }
    }
}
