using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Networking;
using Utilities;

namespace FirmwareUpdate
{
	/// <summary>
	/// Queues devices for a firmware update and works through them one at a time on a worker:
	/// each device gets a flash session (start, its bundle commands in sequence order - an ERASE
	/// step as a flash erase, a WRITEBZFILE step as the flash writes of its parsed S-record file -
	/// and the end with the 32-bit sum of the bytes written), with the percentage of bytes sent
	/// reported as it goes. The device's status answer to the end completes the update (0) or
	/// aborts it; no answer within the bundle's abortTime aborts it too. While it waits for that
	/// answer it reports 100 percent again every 100 ms, so that the caller's own stall watchdog
	/// (abortTime from the last report) leaves the deadline to this controller.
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
		/// Takes the device off the queue, or stops it if it is being updated; the caller that asks
		/// for the abort reports it, so nothing is reported back.
		/// </summary>
		public void AbortFirmwareUpdate(ushort nodeAddress)
		{
			lock (_queue)
			{
				_queue.RemoveAll(x => x.NodeAddress == nodeAddress);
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
				string reason = Flash(update, commands);
				lock (_queue)
				{
					if (!_queue.Remove(update))
					{
						continue;
					}
				}
				if (reason != null)
				{
					ReportAbort(update, reason);
					continue;
				}
				if (update.Complete != null) update.Complete(update.NodeAddress);
				else if (completeUpdate != null) completeUpdate(update.NodeAddress);
			}
		}

		/// <summary>
		/// Sends the device's flash session; null when the device answered success or the update
		/// was stopped, else the reason it failed.
		/// </summary>
		private string Flash(NodeFirmwareUpdate update, List<HQFlashCommand> commands)
		{
			var dest = new IQNetAddress(update.NodeAddress);
			int status = -1;
			var answered = new ManualResetEvent(false);
			IQMessaging.ReceiveEndFlashSessionInfoHandler onStatus = (header, s) =>
			{
				if (header.Src.node == update.NodeAddress)
				{
					status = s;
					answered.Set();
				}
			};
			_messaging.ReceiveEndFlashSessionInfo += onStatus;
			try
			{
				_messaging.SendStartFlashSession(0, dest, _messaging.MyAddress, FLAGS.IQMSGFLAG_GUARANTEED);
				long total = commands.Sum(x => x.Data == null ? 0 : x.Data.Length), done = 0;
				uint checkSum = 0;
				foreach (var command in commands)
				{
					if (Stopped(update))
					{
						return null;
					}
					if (command.Cmd == eCmd.ERASE)
					{
						_messaging.SendFlashErase(command.Address, dest, _messaging.MyAddress, FLAGS.IQMSGFLAG_GUARANTEED);
					}
					if (command.Cmd != eCmd.WRITEBIN && command.Cmd != eCmd.WRITEHEX)
					{
						continue;
					}
					_messaging.SendFlashWrite(command.Address, command.Data, dest, _messaging.MyAddress, FLAGS.IQMSGFLAG_GUARANTEED);
					foreach (byte b in command.Data)
					{
						checkSum += b;
					}
					done += command.Data.Length;
					var percent = (ushort)(done * 100 / total);
					if (update.Status != null) update.Status(update.NodeAddress, percent);
					else if (statusUpdate != null) statusUpdate(update.NodeAddress, percent);
				}
				_messaging.SendEndFlashSession(checkSum, dest, _messaging.MyAddress, FLAGS.IQMSGFLAG_GUARANTEED);
				DateTime deadline = DateTime.Now.AddSeconds(update.bundle.abortTime);
				while (!answered.WaitOne(100))
				{
					if (Stopped(update))
					{
						return null;
					}
					if (DateTime.Now > deadline)
					{
						return "No answer from the device to the end of its flash session";
					}
					if (update.Status != null) update.Status(update.NodeAddress, 100);
					else if (statusUpdate != null) statusUpdate(update.NodeAddress, 100);
				}
				return status == 0 ? null : "The device ended its flash session with status " + status + " " + NETWORK_ERROR_CODES.ErrorCodeToString((byte)status);
			}
			finally
			{
				_messaging.ReceiveEndFlashSessionInfo -= onStatus;
			}
		}

		private bool Stopped(NodeFirmwareUpdate update)
		{
			lock (_queue)
			{
				return _terminated || !_queue.Contains(update);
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
				if (flash.command == FlashCommand.FlashCommands.ERASE)
				{
					commands.Add(new HQFlashCommand { Cmd = eCmd.ERASE, Address = Convert.ToUInt32(flash.data, 16) });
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
