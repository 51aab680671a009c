using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Foundation;

namespace NetworkSynchronization
{
	/// <summary>
	/// Runs DoUnitOfWork repeatedly on a worker thread until it returns false or the action is
	/// cancelled, then raises TaskCompleted and releases every Wait.
	/// </summary>
	public abstract class ThreadedAction : IThreadedAction
	{
		protected readonly List<ThreadedActionResult> _results = new List<ThreadedActionResult>();
		private readonly CancellationTokenSource _cancelSource = new CancellationTokenSource();
		protected readonly CancellationToken _cancelToken;
		private readonly ManualResetEvent _finished = new ManualResetEvent(false);
		private Thread _thread;
		[ThreadStatic]
		private static ThreadedAction _current;
		// The action whose worker started this one: its cancels are this action's own teardown.
		private ThreadedAction _startedBy;
		private volatile Boolean _cancelAsked;

		public event EventHandler<ThreadedActionArgs> TaskCompleted;

		public event EventHandler<ThreadedActionArgs> WorkUnitCompleted;

		protected ThreadedAction()
		{
			_cancelToken = _cancelSource.Token;
		}

		/// <summary>
		/// A snapshot of the results recorded so far.
		/// </summary>
		public IEnumerable<ThreadedActionResult> Result
		{
			get { lock (_results) { return _results.ToArray(); } }
		}

		public Boolean IsError
		{
			get { return Result.Any(x => x.SeverityLevel == ThreadedActionResult.Severity.Error); }
		}

		/// <summary>
		/// Returning true asks for another unit; false ends the action.
		/// </summary>
		protected abstract Boolean DoUnitOfWork();

		public void Start()
		{
			_startedBy = _current;
			_thread = new Thread(Run) { IsBackground = true, Name = GetType().Name };
			_thread.Start();
		}

		private void Run()
		{
			// Cancelled when the worker stopped with a cancel asked for, whether the loop saw it or a
			// unit ended the action (returning false or failing) after it was asked.
			var cancelled = false;
			_current = this;
			try
			{
				while (!(cancelled = _cancelToken.IsCancellationRequested))
				{
					var more = DoUnitOfWork();
					var unitCompleted = WorkUnitCompleted;
					if (unitCompleted != null)
					{
						unitCompleted(this, new ThreadedActionArgs { Cancel = _cancelToken.IsCancellationRequested });
					}
					if (!more)
					{
						cancelled = _cancelAsked;
						break;
					}
				}
			}
			catch (OperationCanceledException)
			{
				cancelled = true;
			}
			catch (Exception ex)
			{
				cancelled = _cancelAsked;
				ExceptionTracker.Send(ex);
				lock (_results)
				{
					_results.Add(new ThreadedActionResult { Code = ThreadedActionResult.Codes.Exception, SeverityLevel = ThreadedActionResult.Severity.Error, Error = ex });
				}
			}
			finally
			{
				// Handlers run before waiters are released, so a join sees their work done.
				try
				{
					var completed = TaskCompleted;
					if (completed != null)
					{
						completed(this, new ThreadedActionArgs { Cancel = cancelled });
					}
				}
				finally
				{
					_finished.Set();
				}
			}
		}

		public Boolean Wait(Int32 milliseconds)
		{
			return _finished.WaitOne(milliseconds);
		}

		public virtual void Cancel()
		{
			// A cancel from a worker this action started (such as its own disposal) is no cancel of it.
			if (_current == null || _current._startedBy != this)
			{
				_cancelAsked = true;
			}
			_cancelSource.Cancel();
		}

		/// <summary>
		/// Cancels the worker; it stops after its current unit of work.
		/// </summary>
		public virtual void Dispose()
		{
			_cancelSource.Cancel();
		}
	}
}
