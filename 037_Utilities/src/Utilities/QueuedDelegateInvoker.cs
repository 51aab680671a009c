/*
 * A process-wide singleton queues delegate calls and posts them, at most one per timer tick, to
 * the dispatcher of each call's sender object. Queueing a delegate, sender and data that match an
 * entry already waiting only refreshes that entry's timestamp. A timer firing every 50 ms removes
 * the entry with the oldest timestamp and posts it asynchronously. One lock on the instance guards
 * both the list and the timer, and StopQueue discards all pending entries.
 */
using System;
using System.Collections.Generic;
using System.Windows.Threading;
using System.Threading;

namespace Utilities
{
  public class QueuedDelegateInvoker
  {
    public delegate void QueuedDelegate(object data);

    static private QueuedDelegateInvoker _instance = null;

    static public QueuedDelegateInvoker Instance
    {
      get
      {
        // First access creates the instance and starts its timer, so the lock in RestartQueue has
        // an object to lock.
        if (_instance == null)
        {
          _instance = new QueuedDelegateInvoker();
          _instance.RestartQueue();
        }
        return _instance;
      }
    }

    readonly List<Thunk> _thunkList = new List<Thunk>();

    private QueuedDelegateInvoker()
    {
    }

    private class Thunk
    {
      public readonly QueuedDelegate Delegate;
      public readonly DispatcherObject Sender;
      public readonly Object Data;
      public DateTime TimeStamp;

      public Thunk(QueuedDelegate del, DispatcherObject sender, Object data)
      {
        Delegate = del;
        Sender = sender;
        Data = data;
        TimeStamp = DateTime.Now;
      }
    }

    /// <summary>
    /// Set to 1 while a tick runs, so an overlapping tick returns without doing anything.
    /// </summary>
    private int _inTimerFunc = 0;

    // The Timer's job is to keep the queue moving.
    private System.Threading.Timer _timer;

    public void RestartQueue()
    {
      lock (_instance)
      {
        if (_timer == null)
        {
          _timer = new Timer(TimerCallback, null, 50, 50);
        }
      }
    }

    public void StopQueue()
    {
      lock (_instance)
      {
        if (_timer != null)
        {
          _timer.Dispose();
          _timer = null;
        }
        _thunkList.Clear();
      }
    }

    public void QueueDelegate(QueuedDelegate del, DispatcherObject sender, Object data)
    {
      lock (_instance)
      {
        // don't add duplicates
        Thunk t = _thunkList.Find(t2 => del.Equals(t2.Delegate) && sender.Equals(t2.Sender) && ((data == null && t2.Data == null) || (data != null && data.Equals(t2.Data))));
        if (t != null)
        {
          // A repeat only moves the timestamp to now, so the entry runs once but later. For
          // example, an entry queued at 0 ms and again at 30 ms now sorts as 30 ms.
          t.TimeStamp = DateTime.Now;
          return;
        }
        _thunkList.Add(new Thunk(del, sender, data));
      }
    }

    private void TimerCallback(object state)
    {
      if (Interlocked.CompareExchange(ref _inTimerFunc, 1, 0) == 0)
      {
        try
        {
          Thunk t = null;
          lock (_instance)
          {
            if (_thunkList.Count > 0)
            {
              // A linear scan finds the smallest timestamp, and on ties the earlier list position
              // wins.
              DateTime oldest = _thunkList[0].TimeStamp;
              t = _thunkList[0];
              for (int i = 1; i < _thunkList.Count; i++)
              {
                Thunk curr = _thunkList[i];
                if (curr.TimeStamp < oldest)
                {
                  t = curr;
                  oldest = curr.TimeStamp;
                }
              }
              _thunkList.Remove(t);
            }
          }
          // The post happens outside the lock, and BeginInvoke returns without waiting for the
          // delegate.
          if (t != null)
            t.Sender.Dispatcher.BeginInvoke(t.Delegate, DispatcherPriority.Normal, t.Data);
        }
        catch
        {
        }
        finally
        {
          // This runs in finally so that an exception cannot leave later ticks skipped.
          Interlocked.Exchange(ref _inTimerFunc, 0);
        }
      }
    }
  }
}
