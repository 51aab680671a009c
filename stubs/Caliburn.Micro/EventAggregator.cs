// Stands in for Caliburn.Micro (2.x/3.x): IHandle<T>, IEventAggregator and EventAggregator (synchronous publish).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Caliburn.Micro
{
    /// <summary>Marker for message handlers.</summary>
    public interface IHandle
    {
    }

    public interface IHandle<TMessage> : IHandle
    {
        void Handle(TMessage message);
    }

    public interface IEventAggregator
    {
        void Subscribe(object subscriber);
        void Unsubscribe(object subscriber);
        void Publish(object message);
        void Publish(object message, Action<Action> marshal);
    }

    /// <summary>
    /// Delivers each published message to every subscriber implementing IHandle&lt;T&gt; for the message's
    /// type or one of its base types or interfaces. Subscribers are held weakly.
    /// </summary>
    public class EventAggregator : IEventAggregator
    {
        private readonly List<Handler> handlers = new List<Handler>();

        /// <summary>How Publish(message) runs the delivery; by default on the calling thread.</summary>
        public Action<Action> PublicationThreadMarshaller { get; set; }

        public EventAggregator()
        {
            PublicationThreadMarshaller = action => action();
        }

        public virtual void Subscribe(object subscriber)
        {
            if (subscriber == null)
                throw new ArgumentNullException("subscriber");
            lock (handlers)
            {
                if (handlers.Any(h => h.Matches(subscriber)))
                    return;
                handlers.Add(new Handler(subscriber));
            }
        }

        public virtual void Unsubscribe(object subscriber)
        {
            if (subscriber == null)
                throw new ArgumentNullException("subscriber");
            lock (handlers)
                handlers.RemoveAll(h => h.Matches(subscriber));
        }

        public virtual void Publish(object message)
        {
            Publish(message, PublicationThreadMarshaller);
        }

        /// <summary>A null marshal delivers on the calling thread.</summary>
        public virtual void Publish(object message, Action<Action> marshal)
        {
            if (message == null)
                throw new ArgumentNullException("message");
            Handler[] toNotify;
            lock (handlers)
                toNotify = handlers.ToArray();

            Action deliver = () =>
            {
                var messageType = message.GetType();
                var dead = toNotify.Where(h => !h.Handle(messageType, message)).ToList();
                if (dead.Count > 0)
                {
                    lock (handlers)
                        dead.ForEach(h => handlers.Remove(h));
                }
            };
            // A null marshal delivers on the calling thread in this stub, while Caliburn.Micro
            // throws ArgumentNullException for it.
            if (marshal == null)
                deliver();
            else
                marshal(deliver);
        }

        private class Handler
        {
            private readonly WeakReference reference;
            private readonly Dictionary<Type, MethodInfo> supportedHandlers = new Dictionary<Type, MethodInfo>();

            public Handler(object handler)
            {
                reference = new WeakReference(handler);
                foreach (var @interface in handler.GetType().GetInterfaces()
                    .Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IHandle<>)))
                {
                    var messageType = @interface.GetGenericArguments()[0];
                    supportedHandlers[messageType] = @interface.GetMethod("Handle");
                }
            }

            public bool Matches(object instance)
            {
                return reference.Target == instance;
            }

            /// <summary>Returns false once the subscriber has been collected.</summary>
            public bool Handle(Type messageType, object message)
            {
                var target = reference.Target;
                if (target == null)
                    return false;
                foreach (var pair in supportedHandlers)
                {
                    if (pair.Key.IsAssignableFrom(messageType))
                        pair.Value.Invoke(target, new[] { message });
                }
                return true;
            }
        }
    }

    public static class EventAggregatorExtensions
    {
        public static void PublishOnUIThread(this IEventAggregator eventAggregator, object message)
        {
            eventAggregator.Publish(message, Execute.OnUIThread);
        }
    }
}
