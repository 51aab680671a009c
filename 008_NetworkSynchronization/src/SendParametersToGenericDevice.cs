/*
 * Pushes a node's data, and presets when asked, then its NMVD attributes, keeping the node busy
 * and this thread held for 3000 ms after sending. It records a success or exception result, which
 * the completion handler reads through LastResult and Address.
 */
using System;
using System.Linq;
using System.Threading;
using EventLog;
using Foundation.Interfaces;
using Utilities;

namespace NetworkSynchronization
{
	public class SendParametersToGenericDevice : ThreadedAction, IRequestResult
	{
		private INode _node;
		private Boolean _sendPresets;

		const Int32 DIGEST_PARMS_MS = 3000;
		public SendParametersToGenericDevice(INode node, Boolean sendPresets)
		{
			if (node == null)
			{
				throw new ArgumentNullException("SendParametersToGenericDevice");
			}

			_node = node;
			_sendPresets = sendPresets;
		}

		public UInt16 Address
		{
			get { return _node.Address; }
		}

		public ThreadedActionResult LastResult
		{
			get { return Result.Count() <= 0 ? new ThreadedActionResult { Code = ThreadedActionResult.Codes.Success } : Result.Last(); }
		}

		protected override Boolean DoUnitOfWork()
		{
			try
			{
				_node.Busy = true;
				_node.SendData(_sendPresets);
				_node.SendNMVDAttributes();
				// The 3000 ms sleep happens while Busy is still true, so the node stays busy until
				// the pause ends.
				Thread.Sleep(DIGEST_PARMS_MS);
			}
			catch (Exception ex)
			{
				TeltaNexLog.Log(_node.Address, logType.NodeStatus, logCategory.Error, logPriority.Medium, DateTime.Now,
							"SendParameters", ex.ToString());
				_results.Add(new ThreadedActionResult
				{ Code = ThreadedActionResult.Codes.Exception, SeverityLevel = ThreadedActionResult.Severity.Warning, Message = ex.ToString() });
				return false;
			}
			finally
			{
				_node.Busy = false;
			}
			_results.Add(new ThreadedActionResult{ Code = ThreadedActionResult.Codes.Success, SeverityLevel = ThreadedActionResult.Severity.Info, Message = ToString() });
			return false;
		}
	}
}
