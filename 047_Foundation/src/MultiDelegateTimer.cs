using System.Collections.Generic;
using System.ComponentModel;
using System.Timers;

namespace Foundation
{
    /// <summary>
    /// One periodic timer shared by several listeners: it runs while at least one handler is
    /// attached to Elapsed and stops when the last one leaves. Every timer made is kept so the
    /// program can dispose them all on the way out (DisposeAll).
    /// </summary>
    public class MultiDelegateTimer
    {
        private static readonly List<MultiDelegateTimer> _all = new List<MultiDelegateTimer>();

        private readonly Timer _timer;
        private ElapsedEventHandler _elapsed;

        /// <param name="synchronizingObject">Marshals the handlers' calls (e.g. onto a form's thread); null runs them on a pool thread.</param>
        /// <param name="interval">Period in milliseconds.</param>
        public MultiDelegateTimer(ISynchronizeInvoke synchronizingObject, double interval)
        {
            _timer = new Timer(interval);
            _timer.SynchronizingObject = synchronizingObject;
            _timer.AutoReset = true;
            _timer.Elapsed += (s, e) =>
            {
                ElapsedEventHandler h = _elapsed;
                if (h != null) h(this, e);
            };
            lock (_all) _all.Add(this);
        }

        public event ElapsedEventHandler Elapsed
        {
            add
            {
                lock (this)
                {
                    _elapsed += value;
                    _timer.Enabled = _elapsed != null;
                }
            }
            remove
            {
                lock (this)
                {
                    _elapsed -= value;
                    _timer.Enabled = _elapsed != null;
                }
            }
        }

        public void Dispose()
        {
            lock (this)
            {
                _elapsed = null;
                _timer.Dispose();
            }
            lock (_all) _all.Remove(this);
        }

        /// <summary>Stops and disposes every timer made.</summary>
        public static void DisposeAll()
        {
            MultiDelegateTimer[] all;
            lock (_all) all = _all.ToArray();
            foreach (MultiDelegateTimer t in all)
                t.Dispose();
        }
    }
}
