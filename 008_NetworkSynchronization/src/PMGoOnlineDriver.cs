/*
 * Wraps one go-online session, held as a PMGoOnlineMain, behind the IGoOnlineDriver interface. The
 * two parameter classes carry the shared services into the driver's constructor.
 * BeginSynchronizationSession cancels any earlier session, builds a new one from those services
 * plus the caller's reporter and categorizer, subscribes to it and starts it. When the session
 * finishes, _goOnline_TaskCompleted logs its results by outcome and forwards a GoOnlineArgs to
 * subscribers through the GUI synchronizer.
 */
namespace NetworkSynchronization
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Text;
    using EventLog;
    using Foundation.Interfaces;

    /// <summary>
    /// PMGoOnlineDriver Params
    /// </summary>
    public class PMGoOnlineDriverParms : IPMGoOnlineDriverParms
    {
        public ISubscribeParms SubscribeParms { get; set; }

        public INodeAggregator NodeAggregator { get; set; }

        public IDiscoveryManager DiscoveryManager { get; set; }

        /// <summary>
        /// Derived on every read, so DiscoveryManager must be set before anything reads Messaging;
        /// the driver constructor reads it, and a null DiscoveryManager there throws.
        /// </summary>
        public IIQMessaging Messaging { get { return DiscoveryManager.NetMessaging; } }

        public ISynchronizeInvoke Synchronizer { get; set; }

        public bool IsUnitTesting { get; set; }

        public IPMGoOnlineDriverFactory PMGoOnlineDriverFactory { get; set; }

        public IPMNetworkSyncEvents NetworkSyncEvents { get; set; }
    }

    /// <summary>
    /// GoOnline Driver Params
    /// </summary>
    public class GoOnlineDriverParms : IGoOnlineDriverParms
    {
        public IFileSplitter FileSplitter { get; set; }

        public IBuildRecalls BuildRecalls { get; set; }

        public ISubscribeParms SubscribeParms { get; set; }

        public INodeAggregator NodeAggregator { get; set; }

        public IDiscoveryManager DiscoveryManager { get; set; }

        /// <summary>
        /// Same derivation as in PMGoOnlineDriverParms: the value follows whatever DiscoveryManager
        /// holds at the time of the read.
        /// </summary>
        public IIQMessaging Messaging { get { return DiscoveryManager.NetMessaging; } }

        public ISynchronizeInvoke Synchronizer { get; set; }

        public bool IsUnitTesting { get; set; }

        public IGoOnlineDriverFactory GoOnlineDriverFactory { get; set; }

        public IVenueFile VenueFile { get; set; }
    }

    /// <summary>
    /// Drives the go online task and reports its status to the GUI via the Synchronizer property.
    /// </summary>
    public class PMGoOnlineDriver : IGoOnlineDriver, IDisposable
    {
        private PMGoOnlineMain _pmGoOnline;

        private INodeAggregator _nodeAggregator;

        private IDiscoveryManager _discoveryManager;

        private ISynchronizeInvoke _synchronizer;

        private IPMGoOnlineDriverFactory _factory;
        
        private IPMNetworkSyncEvents _pmNetworkSyncEvents;

        private ISubscribeParms _subscriberParms;
        private IIQMessaging _messaging;

        private delegate void DisposeGoOnlineDelegate(bool cancel);

        /// <summary>
        /// Constructor
        /// </summary>
        public PMGoOnlineDriver(IPMGoOnlineDriverParms parms)
        {
            if (parms == null)
            {
                throw new ArgumentNullException("GoOnlineDriver constructor");
            }

            _subscriberParms = parms.SubscribeParms;
            _nodeAggregator = parms.NodeAggregator;
            _discoveryManager = parms.DiscoveryManager;
            // Reading Messaging here goes through parms.DiscoveryManager.NetMessaging, so the
            // discovery manager has to be in place before construction.
            _messaging = parms.Messaging;
            _synchronizer = parms.Synchronizer;
            _factory = parms.PMGoOnlineDriverFactory;
            _pmNetworkSyncEvents = parms.NetworkSyncEvents;
        }

        public void Dispose()
        {
            this.DisposeGoOnline(false);
            // Dropping all subscribers means no completion handler added before Dispose is invoked
            // by a later RaiseTaskCompleted.
            _taskCompleted = null;
        }

        /// <summary>
        /// Dispose the GoOnline thread, or cancel the task and then dispose of its resources.
        /// </summary>
        private void DisposeGoOnline(bool cancel)
        {
            // With a live session, only the cancel path cancels, disposes and clears it. With no
            // session, cancel asks the factory to shut down any leftover PMGoOnlineMain instead.
            if (_pmGoOnline != null)
            {
                if (cancel)
                {
                    try
                    {
                        // ObjectDisposedException is swallowed because the session may already be
                        // torn down. Any other exception is logged as a warning, and disposal
                        // still goes ahead.
                        _pmGoOnline.Cancel();
                    }
                    catch (ObjectDisposedException)
                    {
                        // ignore this error
                    }
                    catch (Exception ex)
                    {
                        TeltaNexLog.Log(0, logType.Warning, logCategory.NetworkSync, logPriority.DefaultPriority, DateTime.Now, "DisposeGoOnline", ex.ToString());
                    }

                    _pmGoOnline.Dispose();
                    _pmGoOnline = null;
                }
            }
            else if (cancel)
            {
                _factory.CancelAndDisposeOldGoOnlineMain();
            }

        }

        /// <summary>
        /// Start a new go online session.
        /// </summary>
        public void BeginSynchronizationSession(IControlSynchronizationSession parmsynchronizationRequestReporter,
                                                ICategorizeDevicesBySynchronizationNeeds parmdeviceCategorizer
                                          )
        {
            // Passing true cancels and releases any running session first. If none exists, the
            // factory clears the old PMGoOnlineMain instance, so two sessions are not left running
            // at once.
            this.DisposeGoOnline(true);

            // Go Online!
            _pmGoOnline = new PMGoOnlineMain(new PMGoOnlineMainParms()
            {
                nodeAggregator = _nodeAggregator,
                discoveryManager = _discoveryManager,
                synchronizationRequestReporter = parmsynchronizationRequestReporter,
                deviceCategorizer = parmdeviceCategorizer,
                messaging = _discoveryManager.NetMessaging,
                subscribeParms = _subscriberParms,
                NetworkSyncEvents = _pmNetworkSyncEvents
            });
            // Both handlers are attached before Start, so a completion raised as soon as the
            // session begins still reaches this driver.
            _pmGoOnline.TaskCompleted += new EventHandler<ThreadedActionArgs>(_goOnline_TaskCompleted);
            _pmGoOnline.WorkUnitCompleted += new EventHandler<ThreadedActionArgs>(goOnline_WorkUnitCompleted);
            _pmGoOnline.Start();
        }

        /// <summary>
        /// Wraps the call to dispose the go online session.
        /// </summary>
        public void EndSynchronizationSession(bool cancel)
        {
            this.DisposeGoOnline(cancel);
        }

        /// <summary>
        /// Whether the Go Online task is successfully running.
        /// </summary>
        public bool IsOnline
        {
            get
            {
                if (_pmGoOnline == null) return false;
                // Without a session the answer is always false. Otherwise the result is whatever a
                // zero-timeout Wait on the session returns, so the call does not block.
                return _pmGoOnline.Wait(0);
            }
        }

        private event EventHandler<GoOnlineArgs> _taskCompleted;

        /// <summary>
        /// TaskCompleted
        /// </summary>
        public event EventHandler<GoOnlineArgs> TaskCompleted
        {
            add
            {
                _taskCompleted += value;
            }
            remove
            {
                _taskCompleted -= value;
            }
        }

        /// <summary>
        /// Invokes the GUI to display a dialog box to inform the user of success or failure.
        /// </summary>
        private void _goOnline_TaskCompleted(object sender, ThreadedActionArgs e)
        {
            // Branch order matters: cancellation wins over error, and error wins over auto-match
            // success. If none apply, nothing is logged, but subscribers still receive default
            // args.
            GoOnlineArgs args = new GoOnlineArgs();

            if (e.Cancel)
            {
                args.Cancel = true;

                // Cancelled runs log only Warning-level results, since AppendResults matches
                // severity exactly.
                StringBuilder sb = this.AppendResults(ThreadedActionResult.Severity.Warning);
                TeltaNexLog.Log(0, logType.Information, logCategory.NetworkSync, logPriority.DefaultPriority, DateTime.Now, "Online cancelled", sb.ToString());
            }
            else if (_pmGoOnline != null && _pmGoOnline.IsError)
            {
                // Error carries the first result that recorded an exception, or null if none did.
                args.Error = this.AppendException();

                StringBuilder sb = this.AppendResults(ThreadedActionResult.Severity.Warning);
                TeltaNexLog.Log(0, logType.Error, logCategory.NetworkSync, logPriority.HighPriority, DateTime.Now, "Online error", sb.ToString());
            }
            else if (_pmNetworkSyncEvents.IsAutoMatchDone)
            {
                StringBuilder sb = this.AppendResults(ThreadedActionResult.Severity.Info);
                TeltaNexLog.Log(0, logType.Information, logCategory.NetworkSync, logPriority.DefaultPriority, DateTime.Now, "Online Success", sb.ToString());
            }

            // Called with false, so a live session is not disposed here; the reference stays set
            // until a later cancel.
            DisposeGoOnline(false);
            this.RaiseTaskCompleted(args);
        }

        private void RaiseTaskCompleted(GoOnlineArgs args)
        {
            // The fields are copied to locals so the null check and the invocation use the same
            // snapshot, even if a subscriber or the synchronizer changes in between.
            ISynchronizeInvoke synchronizer = _synchronizer;
            EventHandler<GoOnlineArgs> taskCompleted = _taskCompleted;

            // With no synchronizer or no subscribers, the completion is dropped silently.
            if (synchronizer != null && taskCompleted != null)
            {
                // Each handler is queued separately with BeginInvoke, so every one runs on the
                // synchronizer's thread and this worker-thread callback does not wait for the GUI.
                foreach (var item in taskCompleted.GetInvocationList())
                {
                    synchronizer.BeginInvoke(item, new object[] { this, args });
                }
            }
        }

        /// <summary>
        /// Returns the first error recorded in the results of the Online thread, if any.
        /// </summary>
        private Exception AppendException()
        {
            if (_pmGoOnline == null)
            {
                return null;
            }

            // Only the first result with a non-null Error is used. With results [Info, Warning
            // with error A, Error with error B], the method returns A.
            ThreadedActionResult item = _pmGoOnline.Result.FirstOrDefault(x => x.Error != null);
            if (item == null)
            {
                return null;
            }

            return item.Error;
        }

        /// <summary>
        /// Obtain the status of the Online thread.
        /// </summary>
        private StringBuilder AppendResults(ThreadedActionResult.Severity severity)
        {
            StringBuilder sb = new StringBuilder();
            if (_pmGoOnline != null)
            {
                // Filtering is an exact match on severity, not a minimum level. Each matching
                // result goes on its own line, in result order.
                foreach (var item in _pmGoOnline.Result.Where(x => x.SeverityLevel == severity))
                {
                    sb.AppendLine(item.ToString());
                }
            }

            return sb;
        }

        private void goOnline_WorkUnitCompleted(object sender, ThreadedActionArgs e)
        {
        }
    }
}
