/*
 * Refreshes one detected device: after an optional action it must wait for, it looks the device up
 * again in the aggregator, marks it busy, sends NMVD attributes and requests its data, then
 * records a result. As an IRequestResult it gives its address and last result to the completion
 * handler.
 */
using System;
using System.Linq;
using EventLog;
using Foundation.Interfaces;
using Utilities;

namespace NetworkSynchronization
{
	public class ReceiveParametersFromDevice : ThreadedAction, IRequestResult
	{
		#region Private Members

		private IControlSynchronizationSession _syncDialogRequest;
		private INodeAggregator _nodeAggregator;
		private IThreadedAction _deleteDesignFileDevices;
		private IDetectedNode _node;

		#endregion

		#region Constructor

		public ReceiveParametersFromDevice(IDetectedNode node, IControlSynchronizationSession syncDialogRequest,
			INodeAggregator nodeAggregator, IThreadedAction deleteDesignFileDevices)
		{
			if (node == null || syncDialogRequest == null || nodeAggregator == null)
			{
				throw new ArgumentNullException("ReceiveParametersFromDevice");
			}

			_node = node;
			_syncDialogRequest = syncDialogRequest;
			_nodeAggregator = nodeAggregator;
			_deleteDesignFileDevices = deleteDesignFileDevices;
		}

		#endregion

		#region IRequestResult Members

		public UInt16 Address
		{
			get { return _node.NodeAddress; }
		}

		public ThreadedActionResult LastResult
		{
			// With no results yet, a new Success result is reported. A failed wait on the delete
			// action records nothing, so it also reads as Success.
			get { return Result.Count() <= 0 ? new ThreadedActionResult { Code = ThreadedActionResult.Codes.Success } : Result.Last(); }
		}

		protected override Boolean DoUnitOfWork()
		{
			if (_deleteDesignFileDevices != null)
			{
				if (!_deleteDesignFileDevices.Wait(-1))
				{
					return false;
				}
			}

			// The node is looked up again by address; if the aggregator no longer has it, the work
			// is skipped and Success is still recorded.
			var node = _nodeAggregator.GetByHiQnetAddress(_node.NodeAddress);
			if (node != null)
			{
				try
				{
					node.Busy = true;
					node.SendNMVDAttributes();
					node.RequestData();
				}
				catch (Exception ex)
				{
					TeltaNexLog.Log(node.Address, logType.NodeStatus, logCategory.Error, logPriority.Medium, DateTime.Now, "ReceiveParameters",
						ex.ToString());
					_results.Add(new ThreadedActionResult
					{ Code = ThreadedActionResult.Codes.Exception, SeverityLevel = ThreadedActionResult.Severity.Warning, Message = ex.ToString() });
					return false;
				}
				finally
				{
					// Busy is always cleared, even after an exception.
					node.Busy = false;
				}
			}

			_results.Add(new ThreadedActionResult { Code = ThreadedActionResult.Codes.Success, SeverityLevel = ThreadedActionResult.Severity.Info, Message = ToString() });
			return false;
		}

		#endregion
	}
}
