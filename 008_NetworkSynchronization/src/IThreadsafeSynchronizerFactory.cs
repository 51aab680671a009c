/*
 * Builds a thread-safe synchronizer from a supplied network synchronization mediator.
 */
using Foundation.Interfaces;

namespace NetworkSynchronization
{
    public interface IThreadsafeSynchronizerFactory
    {
        IThreadsafeSynchronizer Create(INetworkSynchronizationMediator mediator);
    }
}
