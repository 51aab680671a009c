/*
 * Creates a new ThreadsafeSynchronizer on each call, passing the mediator through; nothing is
 * cached.
 */
using Foundation.Interfaces;

namespace NetworkSynchronization
{
	public class ThreadsafeSynchronizerFactory : IThreadsafeSynchronizerFactory
	{
		public IThreadsafeSynchronizer Create(INetworkSynchronizationMediator mediator)
		{
			return new ThreadsafeSynchronizer(mediator);
		}
	}
}
