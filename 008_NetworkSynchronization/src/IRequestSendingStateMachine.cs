/*
 * A cancelable synchronization state machine contract that receives its request sender and
 * starting state together.
 */
using Foundation.Interfaces;

namespace NetworkSynchronization
{
    public interface IRequestSendingStateMachine : ISynchronizationBasedStateMachine, ICanBeCanceled
    {
        void SetRequestSender(ICommunicateSynchronizationRequests sender, SynchronizationState startingState);
        void AccessControlSessionChanged();
    }
}
