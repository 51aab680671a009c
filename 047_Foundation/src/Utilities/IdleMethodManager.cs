/*
 * Defers work until the WPF dispatcher is idle. Queue adds methods to a queue that one lock
 * guards, and Schedule posts at most one RunQueued at ApplicationIdle priority. RunQueued then
 * drains the queue until it is empty or Pause is set. The dispatcher used is the one belonging to
 * the thread that first calls Queue.
 */
using System;
using System.Collections.Generic;
using System.Windows.Threading;

namespace Utilities
{
    /// <summary>
    /// Runs queued methods once the WPF dispatcher is idle, in the order queued. While Pause is
    /// true they wait; setting it false lets them run at the next idle.
    /// </summary>
    public static class IdleMethodManager
    {
        private static readonly Queue<Action> _queue = new Queue<Action>();
        private static Dispatcher _dispatcher;
        private static bool _pause;
        /// <summary>
        /// Stays true from posting RunQueued until it returns, so repeated Queue calls or unpausing
        /// never post a second drain loop.
        /// </summary>
        private static bool _scheduled;

        public static bool Pause
        {
            get { lock (_queue) return _pause; }
            set
            {
                lock (_queue)
                {
                    _pause = value;
                    if (!value)
                        Schedule();
                }
            }
        }

        public static void Queue(Action method)
        {
            lock (_queue)
            {
                if (_dispatcher == null)
                    _dispatcher = Dispatcher.CurrentDispatcher;
                _queue.Enqueue(method);
                Schedule();
            }
        }

        private static void Schedule()
        {
            if (_pause || _scheduled || _queue.Count == 0 || _dispatcher == null)
                return;
            _scheduled = true;
            _dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(RunQueued));
        }

        private static void RunQueued()
        {
            while (true)
            {
                Action method;
                lock (_queue)
                {
                    if (_pause || _queue.Count == 0)
                    {
                        _scheduled = false;
                        return;
                    }
                    method = _queue.Dequeue();
                }
                // The method runs outside the lock, so it can call Queue or set Pause itself; any
                // work it queues is picked up by this same loop.
                method();
            }
        }
    }
}
