using Caliburn.Micro;
using Foundation;
using Foundation.Interfaces;

namespace NetworkSynchronization
{
    /// <summary>
    /// Synch View for Explorer.
    /// </summary>
    public class ExplorerSynchronizationViewModel : SynchronizationViewModel 
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExplorerSynchronizationViewModel"/> class.
        /// </summary>
        /// <param name="model">Passes in the synch state machine using the interface on the model.</param>
        /// <param name="eventAggregator">Even aggregator.</param>
        public ExplorerSynchronizationViewModel(ISynchronizationBasedStateMachine model, IEventAggregator eventAggregator)
            : base(model, eventAggregator)
        {
        }
    }
}
