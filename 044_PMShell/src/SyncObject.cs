using System;
using System.ComponentModel;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace PMShell
{
    /// <summary>
    /// Marshals calls onto the thread of a dispatcher (the UI thread that creates this), for code
    /// that takes an ISynchronizeInvoke such as the node manager. Calls are posted through that
    /// thread's synchronization context, so they run from whichever message loop the thread runs
    /// (WPF's, or WinForms' in LoadSim, where Mono's dispatcher queue is never pumped).
    /// </summary>
    public class SyncObject : ISynchronizeInvoke
    {
        private readonly Dispatcher _dispatcher;
        private readonly SynchronizationContext _context;

        public SyncObject(Dispatcher dispatcher)
        {
            _dispatcher = dispatcher;
            _context = SynchronizationContext.Current ?? new DispatcherSynchronizationContext(dispatcher);
        }

        public bool InvokeRequired
        {
            get { return !_dispatcher.CheckAccess(); }
        }

        public IAsyncResult BeginInvoke(Delegate method, object[] args)
        {
            TaskCompletionSource<object> done = new TaskCompletionSource<object>();
            _context.Post(state =>
            {
                try
                {
                    done.SetResult(method.DynamicInvoke(args));
                }
                catch (TargetInvocationException e)
                {
                    done.SetException(e.InnerException);
                }
            }, null);
            return done.Task;
        }

        public object EndInvoke(IAsyncResult result)
        {
            return ((Task<object>)result).GetAwaiter().GetResult();
        }

        public object Invoke(Delegate method, object[] args)
        {
            return InvokeRequired ? EndInvoke(BeginInvoke(method, args)) : method.DynamicInvoke(args);
        }
    }
}
