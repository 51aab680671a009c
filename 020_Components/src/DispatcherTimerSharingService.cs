namespace Components
{
    using System.Windows.Threading;

    /// <summary>
    /// Used to pass meters of one type or another to the same thread
    /// and dispatcher
    /// </summary>
    public class DispatcherTimerSharingService
    {
        /// <summary>
        /// ProvideDispatcher is called by the first panel that creates the worker thread; every
        /// later panel sees true here.
        /// </summary>
        public bool IsDispatcherAlreadyCreated { get { return SharedDispatcher != null; } }

        public void ProvideDispatcher(Dispatcher dispatcher, DispatcherTimer timer)
        {
            SharedDispatcher = dispatcher;
            SharedTimer = timer;
        }

        public Dispatcher SharedDispatcher
        {
            get;
            private set;
        }

        public DispatcherTimer SharedTimer
        {
            get;
            private set;
        }
    }
}
