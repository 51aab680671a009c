using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace PMShell
{
    /// <summary>
    /// Marshals calls onto the thread of a dispatcher (the UI thread that created it), for code
    /// that takes an ISynchronizeInvoke such as the node manager.
    /// </summary>
    public class SyncObject : ISynchronizeInvoke
    {
        private readonly Dispatcher _dispatcher;

        public SyncObject(Dispatcher dispatcher)
        {
            _dispatcher = dispatcher;
        }

        public bool InvokeRequired
        {
            get { return !_dispatcher.CheckAccess(); }
        }

        public IAsyncResult BeginInvoke(Delegate method, object[] args)
        {
            return _dispatcher.InvokeAsync(() => method.DynamicInvoke(args)).Task;
        }

        public object EndInvoke(IAsyncResult result)
        {
            return ((Task<object>)result).GetAwaiter().GetResult();
        }

        public object Invoke(Delegate method, object[] args)
        {
            return _dispatcher.Invoke(method, args);
        }
    }
}
