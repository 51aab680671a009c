using System;
using System.Collections.Generic;
using System.Linq;

namespace PMComponents
{
    /// <summary>
    /// The shell's venue file reader sets IsFileLoading around a load; work deferred while loading
    /// (circuiting, toolbox refresh) subscribes here and runs once the load has finished.
    /// </summary>
    public class FileLoadNotifier : IFileLoadNotifier
    {
        private readonly List<Tuple<Action, int>> _subscribers = new List<Tuple<Action, int>>();
        private bool _isFileLoading;

        public bool IsFileLoading
        {
            get { return _isFileLoading; }
            set
            {
                var finished = _isFileLoading && !value;
                _isFileLoading = value;
                if (finished)
                {
                    foreach (var subscriber in _subscribers.OrderBy(s => s.Item2).ToList())
                    {
                        subscriber.Item1();
                    }
                }
            }
        }

        public void Subscribe(Action callback, int priority)
        {
            _subscribers.Add(Tuple.Create(callback, priority));
        }

        public void Unsubscribe(Action callback)
        {
            _subscribers.RemoveAll(s => s.Item1 == callback);
        }
    }
}
