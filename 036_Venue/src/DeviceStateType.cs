namespace Venue
{
    /// <summary>
    /// The status a device tile shows, as worked out by PMDeviceStateMediator from PMDeviceStateTable.
    /// </summary>
    public enum DeviceStateType
    {
        DeviceIsOffline,
        DeviceInProgress,
        DeviceInProgressOrMissing,
        DeviceDiscovered,
        DeviceDiscoveredMismatched,
        DeviceMissing,
        DeviceConflict,
        DeviceError
    }
}
