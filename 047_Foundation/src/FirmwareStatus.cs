namespace Foundation
{
    /// <summary>
    /// The result of comparing a device's firmware with the firmware the application carries.
    /// </summary>
    public enum FirmwareStatus
    {
        UpToDate,
        UpdateAvailable,
        UpdateRequired,
        DEVICEOLD,
        ResetRequired,
        RestartUpdate,
        VerifyBankFailed
    }
}
