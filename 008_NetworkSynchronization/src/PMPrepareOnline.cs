/*
 * Runs GetDeviceSyncInfo as a child action, blocking its own worker until that finishes, then
 * passes the child's results on and adds a success entry. Dispose releases the child before the
 * base and reports any exception through TelnetLog.Fail.
 */
using System;
using Foundation;
using Foundation.Interfaces;
using Utilities;

namespace NetworkSynchronization
{
	public class PMPrepareOnline : ThreadedAction
	{
		private IDiscoveryManager _discoveryManager;
		private INodeAggregator _nodeAggregator;
		private IIQMessaging _messaging;
		private ICategorizeDevicesBySynchronizationNeeds _deviceCategorizer;
		private GetDeviceSyncInfo _getDeviceSyncInfo;

		public PMPrepareOnline(IDiscoveryManager discoveryManager, INodeAggregator nodeAggregator, IIQMessaging messaging, ICategorizeDevicesBySynchronizationNeeds deviceCategorizer)
		{
			if (discoveryManager == null || nodeAggregator == null || messaging == null || deviceCategorizer == null)
			{
				throw new ArgumentNullException("PrepareOnline constructor");
			}
			_discoveryManager = discoveryManager;
			_nodeAggregator = nodeAggregator;
			_messaging = messaging;
			_deviceCategorizer = deviceCategorizer;
		}		

		protected override Boolean DoUnitOfWork()
		{
			_getDeviceSyncInfo = new GetDeviceSyncInfo(_discoveryManager, _nodeAggregator, _messaging, _deviceCategorizer);
			_getDeviceSyncInfo.Initialize();
			_getDeviceSyncInfo.Start();
			// Waits with no timeout; a failed wait is not checked, and the success entry is still
			// added.
			_getDeviceSyncInfo.Wait(-1);
			_results.AddRange(_getDeviceSyncInfo.Result);
			
			_results.Add(new ThreadedActionResult { Code = ThreadedActionResult.Codes.Success, SeverityLevel = ThreadedActionResult.Severity.Info, Message = ToString() });
			return false;
		}

		public override void Dispose()
		{
			try
			{
				if (_getDeviceSyncInfo != null)
				{
					_getDeviceSyncInfo.Dispose();
					_getDeviceSyncInfo = null;
				}
				base.Dispose();

			}
			catch (Exception ex)
			{
				TelnetLog.Fail(ex.ToString());
			}
		}
	}
}
