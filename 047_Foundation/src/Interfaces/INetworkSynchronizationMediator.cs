namespace Foundation.Interfaces
{
    /// <summary>
    /// Keeps the synchronization state machines of the online devices.
    /// </summary>
    public interface INetworkSynchronizationMediator
    {
        /// <summary>
        /// The state machine synchronizing the device at this node address, or null.
        /// </summary>
        object FindDeviceStateMachine(ushort nodeAddress);
    }
}
