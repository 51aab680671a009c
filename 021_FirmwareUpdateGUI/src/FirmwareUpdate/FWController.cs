using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Networking;

namespace FirmwareUpdate
{
	/// <summary>
	/// Queues devices for a firmware update and works through them one at a time on a worker:
	/// each device's bundle commands run in sequence order, a WRITEBZFILE command taking the
	/// parsed S-record commands of its file, with the percentage of bytes done reported as it
	/// goes. The HiQnet flash transfer itself is not written here (IQMessaging only receives
	/// flash messages), so the commands are walked without being sent.
	/// </summary>
	public class FWController
	{
		private readonly IQMessaging _messaging;
		private readonly Network _network;
		private readonly List<NodeFirmwareUpdate> _queue = new List<NodeFirmwareUpdate>();
		private Thread _worker;
		private volatile bool _terminated;

		public event StatusUpdateHandler statusUpdate;
		public event AbortUpdateHandler abortUpdate;
		public event CompleteUpdateHandler completeUpdate;

		public FWController(IQMessaging messaging, Network network)
		{
			_messaging = messaging;
			_network = network;
		}

		public void Init()
		{
			_terminated = false;
		}

		public void Term()
		{
			_terminated = true;
			lock (_queue)
			{
				_queue.Clear();
			}
		}

		public void AddFirmwareUpdateObject(ushort nodeAddress, NodeFirmwareUpdate update)
		{
			lock (_queue)
			{
				_queue.RemoveAll(x => x.NodeAddress == nodeAddress);
				_queue.Add(update);
			}
		}

		public void BeginFirmwareUpdate()
		{
			_worker = new Thread(Run) { IsBackground = true, Name = "FWController" };
			_worker.Start();
		}

		/// <summary>
		/// Takes the device off the queue, or stops it if it is being updated, and reports the abort.
		/// </summary>
		public void AbortFirmwareUpdate(ushort nodeAddress)
		{
			NodeFirmwareUpdate update;
			lock (_queue)
			{
				update = _queue.FirstOrDefault(x => x.NodeAddress == nodeAddress);
				_queue.Remove(update);
			}
			if (update != null)
			{
				ReportAbort(update, "Update cancelled");
			}
		}

		private void Run()
		{
			while (!_terminated)
			{
				NodeFirmwareUpdate update;
				lock (_queue)
				{
					update = _queue.FirstOrDefault();
				}
				if (update == null)
				{
					return;
				}
				var commands = CommandsOf(update.bundle);
				if (commands == null)
				{
					lock (_queue) { _queue.Remove(update); }
					ReportAbort(update, "Bundle file not parsed");
					continue;
				}
				long total = commands.Sum(x => x.Data == null ? 0 : x.Data.Length), done = 0;
				foreach (var command in commands)
				{
					lock (_queue)
					{
						if (_terminated || !_queue.Contains(update))
						{
							break;
						}
					}
					done += command.Data == null ? 0 : command.Data.Length;
					var percent = (ushort)(total == 0 ? 100 : done * 100 / total);
					if (update.Status != null) update.Status(update.NodeAddress, percent);
					else if (statusUpdate != null) statusUpdate(update.NodeAddress, percent);
				}
				lock (_queue)
				{
					if (!_queue.Remove(update))
					{
						continue;
					}
				}
				if (update.Complete != null) update.Complete(update.NodeAddress);
				else if (completeUpdate != null) completeUpdate(update.NodeAddress);
			}
		}

		/// <summary>
		/// The bundle's S-record commands in flash sequence order, or null when a file to write
		/// has not been parsed.
		/// </summary>
		private static List<HQFlashCommand> CommandsOf(IBundleInfo bundle)
		{
			var commands = new List<HQFlashCommand>();
			foreach (var flash in bundle.hiQnetCommands.Values.Cast<FlashCommand>().OrderBy(x => x.sequence))
			{
				if (flash.command != FlashCommand.FlashCommands.WRITEBZFILE)
				{
					continue;
				}
				foreach (string file in bundle.fileNames)
				{
					if (file.Substring(file.IndexOf('$') + 2).ToUpper() != flash.data.ToUpper())
					{
						continue;
					}
					var parsed = bundle.parsedFiles == null ? null : bundle.parsedFiles[file] as ArrayList;
					if (parsed == null)
					{
						return null;
					}
					commands.AddRange(parsed.Cast<HQFlashCommand>());
				}
			}
			return commands;
		}

		private void ReportAbort(NodeFirmwareUpdate update, string reason)
		{
			if (update.Abort != null) update.Abort(update.NodeAddress, reason);
			else if (abortUpdate != null) abortUpdate(update.NodeAddress, reason);
		}
	}
}
