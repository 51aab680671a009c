using System;
using System.Collections.Generic;

namespace Foundation
{
    /// <summary>
    /// A suspension of BatchProcessing (and the given kinds) during which work is queued with
    /// <see cref="AddMethod"/> instead of done at once; when the outermost batch ends the queued
    /// methods run once each, in the order first queued.
    /// </summary>
    public class BatchProcessingSuspendAction : SuspendAction
    {
        private static readonly object _lock = new object();
        private static readonly List<KeyValuePair<Action, SuspendActionType>> _queued = new List<KeyValuePair<Action, SuspendActionType>>();
        private static int _depth;

        private bool _ended;

        public BatchProcessingSuspendAction() : this(SuspendActionType.BatchProcessing)
        {
        }

        public BatchProcessingSuspendAction(SuspendActionType types) : base(SuspendActionType.BatchProcessing | types)
        {
            lock (_lock)
            {
                _depth++;
            }
        }

        /// <summary>
        /// True while a batch is in progress.
        /// </summary>
        public static bool IsSuspended()
        {
            lock (_lock)
            {
                return _depth > 0;
            }
        }

        /// <summary>
        /// Queues the method to run when the batch ends; a method already queued for the same
        /// kind is not queued again.
        /// </summary>
        public static void AddMethod(Action method, SuspendActionType type)
        {
            lock (_lock)
            {
                foreach (var queued in _queued)
                {
                    if (queued.Key == method && queued.Value == type)
                    {
                        return;
                    }
                }
                _queued.Add(new KeyValuePair<Action, SuspendActionType>(method, type));
            }
        }

        public override void Dispose()
        {
            List<KeyValuePair<Action, SuspendActionType>> toRun = null;
            lock (_lock)
            {
                if (!_ended)
                {
                    _ended = true;
                    _depth--;
                    if (_depth == 0)
                    {
                        toRun = new List<KeyValuePair<Action, SuspendActionType>>(_queued);
                        _queued.Clear();
                    }
                }
            }
            base.Dispose();
            if (toRun != null)
            {
                foreach (var queued in toRun)
                {
                    queued.Key();
                }
            }
        }
    }
}
