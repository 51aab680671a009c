using System;
using System.Collections.Generic;

namespace NetworkSynchronization
{
	/// <summary>
	/// A unit of work run on its own worker thread, which callers start, wait on, cancel and dispose.
	/// </summary>
	public interface IThreadedAction : IDisposable
	{
		event EventHandler<ThreadedActionArgs> TaskCompleted;

		IEnumerable<ThreadedActionResult> Result { get; }

		void Start();

		/// <summary>
		/// True once the action has finished; -1 waits without a timeout.
		/// </summary>
		Boolean Wait(Int32 milliseconds);

		void Cancel();
	}
}
