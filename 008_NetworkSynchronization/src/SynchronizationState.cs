namespace NetworkSynchronization
{
	/// <summary>
	/// A state of a request-sending state machine.
	/// </summary>
	public class SynchronizationState
	{
	}
}
