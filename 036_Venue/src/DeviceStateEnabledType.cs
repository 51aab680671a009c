namespace Venue
{
    /// <summary>
    /// In which workflow modes a device tile's controls are enabled.
    /// </summary>
    public enum DeviceStateEnabledType
    {
        OfflineMode,
        OnlineMode,
        OnlineAndOfflineMode,
        Conflict
    }
}
