namespace Foundation.Interfaces
{
    /// <summary>
    /// Tells listeners that a device state variable was added to or removed from an object.
    /// </summary>
    public interface ISVNotificationProvider
    {
        void StateVariableAdded(IDeviceStateVariable sv);

        void StateVariableRemoved(IDeviceStateVariable sv);
    }
}
