using System;
using System.Collections.Generic;

namespace NetworkSynchronization
{
	/// <summary>
	/// The queues shared between the sync dialog and the go-online session. Each queue is locked on
	/// itself by both sides.
	/// </summary>
	public interface IControlSynchronizationSession : IDisposable
	{
		Queue<ushort> SendRequest { get; }

		Queue<ushort> ReceiveRequest { get; }

		Queue<ushort> ReceiveConfigRequest { get; }

		Queue<IRequestResult> RequestSubmitted { get; }

		/// <summary>
		/// Blocks until the dialog queues requests, applies or cancels.
		/// </summary>
		WaitOnSyncDialogResult WaitOnSyncDialog();
	}
}
