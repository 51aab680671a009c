using System;
using System.Windows.Threading;

namespace GraphicsPlayground
{
    /// <summary>
    /// The ways a separately threaded visual can get the dispatcher (and timer) its worker thread
    /// draws on: a new thread, a new thread with a callback once it runs, or one that exists.
    /// </summary>
    public interface IDispatcherChoices
    {
        void CreateNewDispatcher();

        void CreateNewDispatcherWithNotification(Action<Dispatcher, DispatcherTimer> dispatcherIsFinishedCallback);

        void UseExistingDispatcher(Dispatcher dispatcher, DispatcherTimer timer);
    }
}
