using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Foundation.Interfaces
{
    /// <summary>
    /// Creates a batch of devices at once before they are placed: Start runs the create function
    /// for every device to create, at most the given number at a time, and Complete waits for the
    /// batch. The places that add the products (AddProducts, CreateAndInsertDevice) then take the
    /// finished devices from here instead of creating their own.
    /// </summary>
    public class ParallelCreateDevices
    {
        private readonly ConcurrentDictionary<string, ConcurrentQueue<IVenueDevice>> _created = new ConcurrentDictionary<string, ConcurrentQueue<IVenueDevice>>();
        private Task _batch = Task.FromResult(0);
        private TimeSpan _timeout = TimeSpan.Zero;

        /// <param name="devices">the devices to create (name, product, address)</param>
        /// <param name="create">creates one device</param>
        /// <param name="maxAtOnce">how many creations run at the same time</param>
        /// <param name="timeoutMinutes">how long Complete waits for the batch</param>
        public void Start(List<DeviceToCreate> devices, Func<DeviceToCreate, IVenueDevice> create, int maxAtOnce, double timeoutMinutes)
        {
            _timeout = TimeSpan.FromMinutes(timeoutMinutes);
            var options = new ParallelOptions { MaxDegreeOfParallelism = Math.Max(1, maxAtOnce) };
            _batch = Task.Run(() => Parallel.ForEach(devices ?? new List<DeviceToCreate>(), options, device =>
            {
                IVenueDevice created = create(device);
                if (created != null)
                    _created.GetOrAdd(device.productName ?? string.Empty, _ => new ConcurrentQueue<IVenueDevice>()).Enqueue(created);
            }));
        }

        /// <summary>
        /// Waits until every device of the batch is created, or the time given to Start is up.
        /// A creation that failed throws here.
        /// </summary>
        public void Complete()
        {
            try
            {
                _batch.Wait(_timeout);
            }
            catch (AggregateException e)
            {
                throw e.Flatten().InnerExceptions.First();
            }
        }

        /// <summary>The next created device of that product, null when none is left.</summary>
        public IVenueDevice TakeDevice(string productName)
        {
            ConcurrentQueue<IVenueDevice> queue;
            IVenueDevice device;
            if (_created.TryGetValue(productName ?? string.Empty, out queue) && queue.TryDequeue(out device))
                return device;
            return null;
        }
    }
}
