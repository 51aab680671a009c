/*
 * Combines request communication, device categorization and session control in one disposable
 * type, with EndThreading taking a success flag.
 */
using Foundation.Interfaces;
using System;

namespace NetworkSynchronization
{
    public interface IThreadsafeSynchronizer : ICategorizeDevicesBySynchronizationNeeds, ICommunicateSynchronizationRequests, IControlSynchronizationSession, IDisposable
    {
        void EndThreading(bool success);
    }
}
