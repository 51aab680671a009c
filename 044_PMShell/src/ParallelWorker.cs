using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace TELTANEX.VALRIBEX.Storage.Virtual
{
    /// <summary>
    /// Runs one piece of work per item on worker threads and keeps each result at its item's
    /// index, so the caller can take the results in item order whatever order they finished in.
    /// </summary>
    public class ParallelWorker<TItem, TResult>
    {
        private TResult[] _results = new TResult[0];
        private ManualResetEventSlim[] _done = new ManualResetEventSlim[0];
        private Task _all = Task.FromResult(0);
        private int _completed;

        /// <summary>How many items have been worked so far.</summary>
        public int CompletedResults
        {
            get { return _completed; }
        }

        /// <summary>
        /// Starts the work on the first count items, with up to threadsPerProcessor threads for
        /// each processor (at least one). name names the threads' work in exceptions.
        /// </summary>
        public void Start(IList<TItem> items, Func<object, TResult> work, int count, double threadsPerProcessor, string name)
        {
            count = Math.Min(count, items.Count);
            _results = new TResult[count];
            _done = new ManualResetEventSlim[count];
            for (int i = 0; i < count; i++)
                _done[i] = new ManualResetEventSlim(false);
            _completed = 0;

            var options = new ParallelOptions
            {
                MaxDegreeOfParallelism = Math.Max(1, (int)(Environment.ProcessorCount * threadsPerProcessor))
            };
            _all = Task.Factory.StartNew(() => Parallel.For(0, count, options, i =>
            {
                try
                {
                    _results[i] = work(items[i]);
                }
                finally
                {
                    Interlocked.Increment(ref _completed);
                    _done[i].Set();
                }
            }), TaskCreationOptions.LongRunning);
        }

        /// <summary>Waits until every item has been worked; a failed item's exception is thrown here.</summary>
        public void Complete()
        {
            _all.Wait();
        }

        /// <summary>
        /// The result of the item at index; with wait, waits for that item first, else an item not
        /// yet done gives the default.
        /// </summary>
        public TResult GetResult(int index, bool wait)
        {
            if (wait)
                _done[index].Wait();
            return _done[index].IsSet ? _results[index] : default(TResult);
        }
    }
}
