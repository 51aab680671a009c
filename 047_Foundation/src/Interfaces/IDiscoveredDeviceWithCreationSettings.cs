namespace Foundation.Interfaces
{
    /// <summary>
    /// A device found on the network that knows how its venue device is to be created (name and
    /// other settings taken from the unit).
    /// </summary>
    public interface IDiscoveredDeviceWithCreationSettings : IDiscoveredDeviceModel
    {
        IDeviceCreationSettings MakeDeviceCreationSettings();
    }
}
