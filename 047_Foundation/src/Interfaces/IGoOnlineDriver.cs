/*
 * Contract for the driver that takes the venue online: it opens a synchronization session with a
 * request reporter and a device categorizer, then ends or cancels it.
 */
using System;
using NetworkSynchronization;

namespace Foundation.Interfaces
{
    /// <summary>
    /// Drives the steps of taking the venue online.
    /// </summary>
    public interface IGoOnlineDriver
    {
        /// <summary>
        /// Raised with GoOnlineArgs when a go-online task completes.
        /// </summary>
        event EventHandler<GoOnlineArgs> TaskCompleted;

        bool IsOnline { get; }

        void BeginSynchronizationSession(IControlSynchronizationSession parmsynchronizationRequestReporter,
                                         ICategorizeDevicesBySynchronizationNeeds parmdeviceCategorizer);

        void EndSynchronizationSession(bool cancel);
    }
}
