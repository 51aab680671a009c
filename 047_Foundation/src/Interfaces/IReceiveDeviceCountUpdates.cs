namespace Foundation.Interfaces
{
    /// <summary>
    /// Told when the venue's device counts change.
    /// </summary>
    public interface IReceiveDeviceCountUpdates
    {
        void DeviceCountChanged(DeviceState state, int count);
    }
}
