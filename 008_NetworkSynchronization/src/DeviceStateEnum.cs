namespace NetworkSynchronization
{
    /// <summary>
    /// Values run from the initial match request through checking to either OK or a parameter sync.
    /// </summary>
    public enum DeviceStateEnum
    {
        REQUEST_MATCH,
        REQUEST_ATTRIBUTES,
        START_DEVICE_CHECK,
        WAITING_FOR_CONFIG,
        CHECK_STATE,
        OK,
        NEEDS_PARAMETER_SYNC,
    }
}
