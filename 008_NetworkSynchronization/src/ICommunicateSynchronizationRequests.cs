using Foundation.Interfaces;
using System.Collections.Generic;

namespace NetworkSynchronization
{
    public interface ICommunicateSynchronizationRequests
    {
        /// <summary>
        /// Callers may poll this to learn when the worker threads have finished.
        /// </summary>
        bool ThreadingIsEnded { get; }
        /// <summary>
        /// This is safe to call multiple times. Only the first time
        /// will do anything.
        /// </summary>
        /// <param name="deviceAddress"></param>
        void ThreadSafeLoad(ushort deviceAddress);

        void ThreadSafeSend(ushort deviceAddress);

        void ThreadSafeRecieve(ushort deviceAddress);

        /// <summary>
        /// Results are per device address, so an address never loaded has no results of its own.
        /// </summary>
        List<IRequestResult> GetRequestResultsForDevice(ushort deviceAddress);

        /// <summary>
        /// Lists the addresses that ThreadSafeLoad has taken in.
        /// </summary>
        IList<ushort> LoadedDevices { get; }
    }
}
