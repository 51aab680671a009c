namespace NetworkSynchronization
{
	/// <summary>
	/// A device's synchronization state machine, driven by the sync view: send the design to the
	/// device or receive the device's parameters.
	/// </summary>
	public interface ISynchronizationBasedStateMachine
	{
		void Send();

		void Receive();
	}
}
