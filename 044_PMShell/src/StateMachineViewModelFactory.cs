using Caliburn.Micro;
using Foundation;
using Foundation.Interfaces;
using NetworkSynchronization;

namespace PMShell
{
    /// <summary>
    /// Makes the synchronization view models of the explorer and the venue: a networked node's
    /// shows the synchronization state machine the mediator keeps for its address (none while the
    /// node is not on the network); a device off the network and a collection have no state
    /// machine of their own (the mediator keeps them per node address), so theirs shows none.
    /// </summary>
    public class StateMachineViewModelFactory : INetworkSynchronizationVmFactory
    {
        private readonly INetworkSynchronizationMediator _mediator;
        private readonly IEventAggregator _events;

        public StateMachineViewModelFactory(INetworkSynchronizationMediator mediator, IEventAggregator events)
        {
            _mediator = mediator;
            _events = events;
        }

        public object CreateNodeSynchronization(ushort nodeAddress, NetworkSynchronizationType type)
        {
            return new SynchronizationViewModel(_mediator.FindDeviceStateMachine(nodeAddress) as ISynchronizationBasedStateMachine, _events);
        }

        public object CreateNonNetworkSynchronization(IVenueElementKey key, NetworkSynchronizationType type)
        {
            return new SynchronizationViewModel(null, _events);
        }

        public object CreateCollectionSynchronization(IVenueElementKey key, NetworkSynchronizationType type)
        {
            return new SynchronizationViewModel(null, _events);
        }
    }
}
