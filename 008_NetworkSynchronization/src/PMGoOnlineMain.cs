/*
 * Runs the online sequence as a state machine on a ThreadedAction worker, one step per
 * DoUnitOfWork call: it starts PMPrepareOnline and waits for it, checks that device categories are
 * populated and signals sync initialization, then serves the synchronization dialog by starting
 * send and receive parameter threads from its queues, and finally joins those threads and signals
 * device sync completion. A step returns true after it succeeds; an error, a cancellation or
 * reaching Stop ends with false and a Dispose. The static _instance slot keeps one live object,
 * and both the constructor and the Instance setter dispose the previous one. Disposal runs
 * DisposeInThread, which cancels all child actions before disposing them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using EventLog;
using Foundation;
using Foundation.Interfaces;
using Utilities;

namespace NetworkSynchronization
{
	public class PMGoOnlineMain : ThreadedAction
	{
		public delegate void BringNodeOnlineDelegate(INode node);

		#region Private Members

		private readonly INodeAggregator _nodeAggregator;
		private readonly IDiscoveryManager _discoveryManager;
		private IControlSynchronizationSession _synchronizationRequestReporter;
		private readonly IIQMessaging _messaging;
		private readonly IPMNetworkSyncEvents _pmNetworkSyncEvents;
		private PMProcessingState _processingState;
		/// <summary>
		/// Set to 1 only as the last act of DisposeInThread, so IsBottomOfDisposed means cleanup
		/// has finished, not merely started.
		/// </summary>
		private long _isBottomOfDisposed;
		/// <summary>
		/// Set to 1 at the start of DisposeInThread; Dispose and DoGoOnline read it to do nothing
		/// once disposal has begun.
		/// </summary>
		private long _isDisposed;
		private readonly List<ThreadedFTPAction> _systemDumpTo = new List<ThreadedFTPAction>();
		private List<IThreadedAction> _sendParametersToDevice = new List<IThreadedAction>();
		private List<ReceiveParametersFromDevice> _receiveParametersFromDevice = new List<ReceiveParametersFromDevice>();
		private DisposeFromThread _disposeMe;
		private SuspendAction _suspendForSync = null;
		/// <summary>
		/// Starts signalled, is reset while a state-machine step runs and set again in its finally;
		/// DisposeInThread disposes it and sets it to null.
		/// </summary>
		private ManualResetEvent _inStateMachine = new ManualResetEvent(true);

		private static PMGoOnlineMain _instance;
		private static bool _disposingStaticInstance = false;
		private const Int32 GuithreadWaitperiodMs = 100;
		private const Int32 GuithreadTotalwaitMs = 30000;

		/// <summary>
		/// Returns null for a device that discovery no longer lists as online and logs it; every
		/// caller skips null nodes.
		/// </summary>
		private IDetectedNode GetOnlineNode(UInt16 nodeAddress)
		{
			var node = _discoveryManager.GetOnlineNode(nodeAddress);
			if (node == null)
			{
				TeltaNexLog.Log(nodeAddress, logType.NodeStatus, logCategory.Error, logPriority.Medium, DateTime.Now, "GoOnlineMain",
							"Device went offline");
			}
			return node;
		}
		private readonly ICategorizeDevicesBySynchronizationNeeds _deviceCategorizer;
		private PMPrepareOnline _prepareOnline;

		private readonly IPMNodeCollectionManager _pmNodeCollectionManager;
		#endregion

		#region Conctructor

		public PMGoOnlineMain(PMGoOnlineMainParms parms)
		{
			if (parms == null || parms.nodeAggregator == null ||
				parms.discoveryManager == null ||
				parms.synchronizationRequestReporter == null ||
				parms.deviceCategorizer == null ||
				parms.messaging == null ||
				parms.subscribeParms == null ||
				parms.NetworkSyncEvents == null)
			{
				throw new ArgumentNullException("GoOnlineMain constructor");
			}
			_nodeAggregator = parms.nodeAggregator;
			_discoveryManager = parms.discoveryManager;
			_deviceCategorizer = parms.deviceCategorizer;
			_synchronizationRequestReporter = parms.synchronizationRequestReporter;
			_messaging = parms.messaging;
			_pmNetworkSyncEvents = parms.NetworkSyncEvents;

			// A leftover instance is disposed synchronously on the constructing thread; its
			// CompareExchange clears the slot only while it still points at that old object, and
			// the next line then claims it.
			TelnetLog.Assert(_instance == null);
			if (_instance != null)
			{
				_instance.DisposeInThread();
			}
			_instance = this;

			_suspendForSync = new SuspendAction(SuspendAction.SuspendActionType.Network);

			_pmNodeCollectionManager = ServiceLocator.Instance.GetService<IPMNodeCollectionManager>();
		}

		public static PMGoOnlineMain Instance
		{
			get { return _instance; }
			// Disposes the current instance on a DisposeFromThread worker while keeping the UI
			// responsive: up to 100 waits of 30000/100 = 300 ms each (30 s in all), with
			// Application.DoEvents pumping messages between them. A timeout only trips the assert,
			// and the new value is stored anyway.
			set
			{
				if (_instance != null)
				{
					try
					{
						_disposingStaticInstance = true;
						if (_instance._suspendForSync != null)
						{
							_instance._suspendForSync.Dispose();
							_instance._suspendForSync = null;
						}
						_instance.ResetBusy();
						var disposal = new DisposeFromThread(_instance);
						disposal.Start();
						if (_disposingStaticInstance)
						{
							Boolean isDisposedinGuithread = false;
							for (var repeatedwaits = 0; repeatedwaits < GuithreadWaitperiodMs; ++repeatedwaits)
							{
								isDisposedinGuithread = disposal.Wait(GuithreadTotalwaitMs/GuithreadWaitperiodMs);
								if (isDisposedinGuithread == true)
								{
									break;
								}
								System.Windows.Forms.Application.DoEvents();
							}
							TelnetLog.Assert(isDisposedinGuithread);
						}
					}
					catch (Exception ex)
					{
						TelnetLog.Fail(ex.ToString());
					}
					finally
					{
						_disposingStaticInstance = false;
					}
				}
				_instance = value;
			}
		}

		public Boolean IsBottomOfDisposed
		{
			get { return (Interlocked.Read(ref _isBottomOfDisposed) != 0); }
		}


		#endregion

		#region Public Methods and Properties

		/// <summary>
		/// Does not dispose in place: it drops the suspend action, clears busy flags set by this
		/// sync, and hands DisposeInThread to a separate worker.
		/// </summary>
		public override void Dispose()
		{
			if (Interlocked.Read(ref _isDisposed) != 0)
			{
				return;
			}

			if (_suspendForSync != null)
			{
				_suspendForSync.Dispose();
				_suspendForSync = null;
			}

			ResetBusy();

			_disposeMe = new DisposeFromThread(this);
			_disposeMe.Start();
			return;
		}

		/// <summary>
		/// Turns safe mode off on every matched Soundweb London venue node before cancelling the
		/// base action; an exception is logged and also skips base.Cancel.
		/// </summary>
		public override void Cancel()
		{
			try
			{
				foreach (var node in from x in _nodeAggregator.VenueNodes.OfType<ISoundwebLondonNode>()
									 where x.IsMatched
									 select x)
				{
					node.SetSafeMode(false);
				}
				base.Cancel();
			}
			catch (Exception ex)
			{
				TeltaNexLog.Log(0, logType.NodeStatus, logCategory.Error, logPriority.High, DateTime.Now, "GoOnlineMain", ex.ToString());
			}
		}

		private void DisposeInThread()
		{
			// Exchange makes this body run once, however many Dispose calls or DisposeFromThread
			// workers reach it.
			if (Interlocked.Exchange(ref _isDisposed, 1) != 0)
			{
				return;
			}
			// Every child action is cancelled first, so no child is disposed while it is still
			// running its cancellation.
			Cancel();
			if (_systemDumpTo != null)
			{
				foreach (var action in _systemDumpTo)
				{
					action.Cancel();
				}
			}
			if (_sendParametersToDevice != null)
			{
				foreach (var device in _sendParametersToDevice)
				{
					device.Cancel();
				}
			}
			if (_receiveParametersFromDevice != null)
			{
				foreach (var device in _receiveParametersFromDevice)
				{
					device.Cancel();
				}
			}
			base.Dispose();

			if (_systemDumpTo != null)
			{
				foreach (var action in _systemDumpTo)
				{
					action.Dispose();
				}
				// The readonly list is cleared rather than set to null like the other lists.
				_systemDumpTo.Clear();
			}
			
			if (_inStateMachine != null)
			{
				_inStateMachine.Dispose();
			}
			if (_sendParametersToDevice != null)
			{
				foreach (var action in _sendParametersToDevice)
				{
					action.Dispose();
				}
			}
			if (_receiveParametersFromDevice != null)
			{
				foreach (var action in _receiveParametersFromDevice)
				{
					action.Dispose();
				}
			}
			if (_synchronizationRequestReporter != null)
			{
				_synchronizationRequestReporter.Dispose();
			}

			_inStateMachine = null;
			_sendParametersToDevice = null;
			_receiveParametersFromDevice = null;
			_synchronizationRequestReporter = null;

			// Clears the static slot only if it still refers to this instance.
			Interlocked.CompareExchange(ref _instance, null, this);
			// Flagged last so IsBottomOfDisposed stays false until every step above is done.
			Interlocked.Exchange(ref _isBottomOfDisposed, 1);
		}

		#endregion

		#region Threaded Action Members

		public PMProcessingState NextProcessingState
		{
			get { return _processingState; }
		}

		/// <summary>
		/// Each base call runs one state-machine step through DoGoOnline.
		/// </summary>
		protected override Boolean DoUnitOfWork()
		{
			return DoGoOnline();
		}

		#endregion

		#region Online Methods

		private Boolean DoGoOnline()
		{
			if (Interlocked.Read(ref _isDisposed) > 0)
			{
				return false;
			}
			var error = false;
			// The whole step runs under the instance lock, and _inStateMachine is unsignalled for
			// its duration.
			lock (this)
			{
				try
				{
					_inStateMachine.Reset();
					switch (_processingState)
					{
						// Normal order is StartPrepareOnline, WaitForPrepareOnlineToFinish,
						// StartMatchAndSyncDialog, ProcessSyncRequests, JoinSyncingThreads, Stop;
						// each successful step sets the next state and returns true.
						case PMProcessingState.StartPrepareOnline:
							_prepareOnline = new PMPrepareOnline(_discoveryManager, _nodeAggregator, _messaging, _deviceCategorizer);
							_prepareOnline.Start();
							_processingState = PMProcessingState.WaitForPrepareOnlineToFinish;
							return true;

						case PMProcessingState.WaitForPrepareOnlineToFinish:
							if (!JoinPrepareOnlineAndWait())
							{
								error = true;
								return false;
							}
							_processingState = PMProcessingState.StartMatchAndSyncDialog;
							return true;

						case PMProcessingState.StartMatchAndSyncDialog:
							if (!_deviceCategorizer.DeviceCategoriesArePopulated())
							{
								error = true;
								return false;
							}
							_processingState = PMProcessingState.ProcessSyncRequests;
							// Releases a thread blocked in WaitForSyncInitialization once the
							// device categories exist.
							_pmNetworkSyncEvents.SetSyncInitializationEvent();
							return true;

						case PMProcessingState.ProcessSyncRequests:
							if (!ProcessSyncRequests())
							{
								error = true;
								return false;
							}

							_processingState = PMProcessingState.JoinSyncingThreads;
							return true;

						case PMProcessingState.JoinSyncingThreads:
							if (!JoinSyncThreads())
							{
								error = true;
								return false;
							}
							_processingState = PMProcessingState.Stop;
							_pmNetworkSyncEvents.SetDeviceSyncCompletionEvent();
							return true;

						// Stop is handled here: the call after JoinSyncingThreads marks an error,
						// which disposes the machine and returns false.
						default:
							error = true;
							break;
					}
				}
				catch (OperationCanceledException) { }
				catch (Exception ex)
				{
					ExceptionTracker.Send(ex);
					TeltaNexLog.Log(0, logType.Error, logCategory.Error, logPriority.Medium, DateTime.Now, "GoOnline", ex.ToString());
					_results.Add(new ThreadedActionResult
					{
						Code = ThreadedActionResult.Codes.Exception,
						Error = ex,
						SeverityLevel = ThreadedActionResult.Severity.Error
					});
				}
				finally
				{
					_inStateMachine.Set();
					// Failed steps dispose here; exceptions and cancellation fall through to the
					// Dispose below. Repeated calls are harmless because DisposeInThread runs
					// once.
					if (error) Dispose();
				}
			}
			Dispose();
			return false;
		}

		/// <summary>
		/// Waits without a timeout for PMPrepareOnline, copies its results, and disposes it through
		/// the using block; a failed wait is treated as an error.
		/// </summary>
		private Boolean JoinPrepareOnlineAndWait()
		{
			TelnetLog.Assert(_prepareOnline != null);
			if (_prepareOnline != null)
			{
				using (_prepareOnline)
				{
					if (!_prepareOnline.Wait(-1))
					{
						return false;
					}
					_results.AddRange(_prepareOnline.Result);
				}
			}
			return true;
		}

		/// <summary>
		/// Seeds the receive-config queue with the categorizer's NeedsConfig devices, then loops on
		/// the dialog with SV throttling off until Apply or Cancel; any other dialog result only
		/// drains the queues and waits again.
		/// </summary>
		private Boolean ProcessSyncRequests()
		{
			MoveNeedToRequest(_deviceCategorizer.NeedsConfig, _synchronizationRequestReporter.ReceiveConfigRequest);
			try
			{
				_messaging.IsThrottlingSVs = false;
				while (true)
				{
					_cancelToken.ThrowIfCancellationRequested();
					WaitOnSyncDialogResult result = _synchronizationRequestReporter.WaitOnSyncDialog();
					switch (result)
					{
						case WaitOnSyncDialogResult.Apply:
							{
								// Applies one last drain so requests queued just before Apply
								// still start threads.
								DrainQueues();
								return true;
							}
						case WaitOnSyncDialogResult.Cancel:
							{
								try
								{
									// Cancels all children before joining any of them, and the
									// join runs even if a cancel throws; ToArray gives each call a
									// copy of its list.
									CancelThreads(_systemDumpTo.ToArray());
									CancelThreads(_sendParametersToDevice.ToArray());
									CancelThreads(_receiveParametersFromDevice.ToArray());
								}
								finally
								{
									JoinThreads(_systemDumpTo.ToArray());
									JoinThreads(_sendParametersToDevice.ToArray());
									JoinThreads(_receiveParametersFromDevice.ToArray());
								}
								// A cancelled token throws OperationCanceledException, which
								// DoGoOnline swallows; otherwise false sends the machine into its
								// error path.
								_cancelToken.ThrowIfCancellationRequested();
								return false;
							}
					}
					DrainQueues();
				}
			}
			finally
			{
				// Throttling is restored on every exit, including exceptions.
				_messaging.IsThrottlingSVs = true;
			}
		}

		/// <summary>
		/// Send requests are started first, then receive requests, then config requests, each queue
		/// emptied under its own lock.
		/// </summary>
		private void DrainQueues()
		{
			StartSendParamsThreads();
			StartReceiveParamThreads();
			ProcessReceiveConfigRequests();
		}

		/// <summary>
		/// Only the target queue is locked; the source list is emptied after the copy, so each
		/// address is queued once.
		/// </summary>
		private void MoveNeedToRequest(List<ushort> from, Queue<ushort> to)
		{
			lock (to)
			{
				foreach (var uShort in from)
				{
					to.Enqueue(uShort);
				}
			}
			from.Clear();
		}

		private static void CancelThreads(IThreadedAction[] threads)
		{
			foreach (var thread in threads)
			{
				thread.Cancel();
			}
		}

		/// <summary>
		/// Completion handler for every send and receive thread started here: a successful result
		/// brings that address's node online, and every result, successful or not, is queued on
		/// RequestSubmitted for the session.
		/// </summary>
		private void EnqueuedTaskSubmitted(object sender, ThreadedActionArgs e)
		{
			var result = sender as IRequestResult;
			TelnetLog.Assert(result != null);
			if (result.LastResult.Code == ThreadedActionResult.Codes.Success)
			{
				var onlineNode = _nodeAggregator.GetByHiQnetAddress(result.Address);
				if (onlineNode != null)
				{
					BringNodeOnline(onlineNode);
				}
			}
			lock (_synchronizationRequestReporter.RequestSubmitted)
			{
				_synchronizationRequestReporter.RequestSubmitted.Enqueue(result);
			}
		}

		/// <summary>
		/// Re-posts itself with BeginInvoke to the synchronizer's thread when called off it and
		/// returns at once, so the node changes below run on that thread.
		/// </summary>
		private void BringNodeOnline(INode node)
		{
			if (_pmNodeCollectionManager != null &&
				_pmNodeCollectionManager.Synchronizer != null && _pmNodeCollectionManager.Synchronizer.InvokeRequired)
			{
				_pmNodeCollectionManager.Synchronizer.BeginInvoke(
					new BringNodeOnlineDelegate(BringNodeOnline), new object[] { node });
				return;
			}
			if (node is IConfigurableNode)
			{
				// SyncSetBusy records that this sync set the busy flag, so ResetBusy clears only
				// these nodes.
				node.Busy = true;
				(node as IConfigurableNode).SyncSetBusy = true;
			}
			try
			{
				node.Online = true;
			}
			catch (Exception ex)
			{
				TeltaNexLog.Log(node.Address, logType.NodeStatus, logCategory.Error, logPriority.High, DateTime.Now, "BringNodeOnline",
							ex.ToString());
			}
		}

		private void StartSendParamsThreads()
		{
			lock (_synchronizationRequestReporter.SendRequest)
			{
				while (_synchronizationRequestReporter.SendRequest.Count > 0)
				{
					var address = _synchronizationRequestReporter.SendRequest.Dequeue();
					var node = _nodeAggregator.GetByHiQnetAddress(address);
					// A null node from an unknown address is ignored by StartSendParamsThread.
					StartSendParamsThread(node);
				}
			}
		}

		private void StartSendParamsThread(INode storageNode)
		{
			IThreadedAction thread = null;
			if (storageNode != null)
			{
				thread = new SendParametersToGenericDevice(storageNode, storageNode.SendPresets);
			}

			if (thread == null)
			{
				return;
			}

			// The handler is attached before Start so a fast completion still reaches
			// EnqueuedTaskSubmitted; the list entry lets cancel and join reach the thread.
			thread.TaskCompleted += EnqueuedTaskSubmitted;
			thread.Start();
			_sendParametersToDevice.Add(thread);
		}

		private void StartReceiveParamThreads()
		{
			lock (_synchronizationRequestReporter.ReceiveRequest)
			{
				while (_synchronizationRequestReporter.ReceiveRequest.Count > 0)
				{
					// Addresses of devices that went offline are dropped after GetOnlineNode logs
					// them.
					var node = GetOnlineNode(_synchronizationRequestReporter.ReceiveRequest.Dequeue());
					if (node != null)
					{
						StartReceiveParamsThread(node);
					}
				}
			}
		}

		private void StartReceiveParamsThread(IDetectedNode node)
		{

			// Passes no delete action, so the receive thread starts its work without waiting on
			// one.
			var thread = new ReceiveParametersFromDevice(node, _synchronizationRequestReporter, _nodeAggregator, null);
			thread.TaskCompleted += EnqueuedTaskSubmitted;
			thread.Start();

			_receiveParametersFromDevice.Add(thread);
		}

		/// <summary>
		/// Each online device whose config is requested gets a receive-parameters thread.
		/// </summary>
		private void ProcessReceiveConfigRequests()
		{
			lock (_synchronizationRequestReporter.ReceiveConfigRequest)
			{
				while (_synchronizationRequestReporter.ReceiveConfigRequest.Count > 0)
				{
					var node = GetOnlineNode(_synchronizationRequestReporter.ReceiveConfigRequest.Dequeue());
					if (node != null)
					{
						ChangeConfig(node);
						StartReceiveParamsThread(node);
					}
				}
			}

		}

		private void ChangeConfig(IDetectedNode node)
		{

		}

		/// <summary>
		/// Waits for every child with SV throttling off, then restores throttling and clears sync
		/// busy flags even if a wait throws; success is decided by the base IsError.
		/// </summary>
		private Boolean JoinSyncThreads()
		{
			try
			{
				_messaging.IsThrottlingSVs = false;
				JoinThreads(_systemDumpTo.ToArray());
				JoinThreads(_sendParametersToDevice.ToArray());
				JoinThreads(_receiveParametersFromDevice.ToArray());
			}
			finally
			{
				_messaging.IsThrottlingSVs = true;
				ResetBusy();
			}
			return !IsError;
		}

		/// <summary>
		/// Clears busy only on venue devices whose SyncSetBusy is set, then resets that flag; any
		/// exception is logged and stops the loop.
		/// </summary>
		private void ResetBusy()
		{
			try
			{
				foreach (var node in _nodeAggregator.Root.AllVenueDevices)
				{
					var configurable = node as IConfigurableNode;
					if (configurable != null && configurable.SyncSetBusy)
					{
						configurable.InvokeBusy(false);
						configurable.SyncSetBusy = false;
					}
				}
			}
			catch (Exception ex)
			{
				TeltaNexLog.Log(0, logType.NodeStatus, logCategory.Error, logPriority.High, DateTime.Now, "ResetBusy", ex.ToString());
			}
		}

		/// <summary>
		/// Waits for the threads one by one with no timeout and collects each one's results in that
		/// order.
		/// </summary>
		private void JoinThreads(IEnumerable<IThreadedAction> threads)
		{
			foreach (var thread in threads)
			{
				thread.Wait(-1);
				_results.AddRange(thread.Result);
			}
		}

		#endregion

		#region Private Classes

		/// <summary>
		/// Worker that runs DisposeInThread off the calling thread; returning false ends it after
		/// one pass.
		/// </summary>
		private class DisposeFromThread : ThreadedAction
		{
			private readonly PMGoOnlineMain _thread;

			public DisposeFromThread(PMGoOnlineMain thread)
			{
				_thread = thread;
			}

			protected override Boolean DoUnitOfWork()
			{
				_thread.DisposeInThread();
				return false;
			}
		}

		private class ProgressResult : IRequestResult
		{
			public UInt16 Address { get; set; }
			public ThreadedActionResult LastResult { get; set; }
		}

		#endregion
	}
}
