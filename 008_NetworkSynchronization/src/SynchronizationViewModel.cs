using Caliburn.Micro;

namespace NetworkSynchronization
{
	/// <summary>
	/// The view model of a device's synchronization view: its model is the device's sync state
	/// machine.
	/// </summary>
	public class SynchronizationViewModel : Screen
	{
		protected readonly ISynchronizationBasedStateMachine _model;
		protected readonly IEventAggregator _eventAggregator;

		public SynchronizationViewModel(ISynchronizationBasedStateMachine model, IEventAggregator eventAggregator)
		{
			_model = model;
			_eventAggregator = eventAggregator;
		}
	}
}
