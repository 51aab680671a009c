namespace NetworkSynchronization
{
	/// <summary>
	/// One device's synchronization: Send and Receive queue the device's request on the session's
	/// request sender, which loads the device first.
	/// </summary>
	public class DeviceSynchronizationStateMachine : IRequestSendingStateMachine
	{
		private readonly ushort _address;
		private ICommunicateSynchronizationRequests _sender;

		public DeviceSynchronizationStateMachine(ushort address)
		{
			_address = address;
		}

		public void SetRequestSender(ICommunicateSynchronizationRequests sender, SynchronizationState startingState)
		{
			_sender = sender;
			_sender.ThreadSafeLoad(_address);
		}

		public void Send()
		{
			_sender.ThreadSafeSend(_address);
		}

		public void Receive()
		{
			_sender.ThreadSafeRecieve(_address);
		}

		public void AccessControlSessionChanged()
		{
		}
	}
}
