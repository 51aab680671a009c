namespace Foundation.Interfaces
{
    /// <summary>
    /// Which of the venue's device counts changed (IReceiveDeviceCountUpdates.DeviceCountChanged).
    /// </summary>
    public enum DeviceState
    {
        MatchedDeviceCount
    }
}
