/*
 * Lists the states a device row moves through during a firmware update.
 */
namespace FirmwareUpdateGUI.Enums
{
    public enum tStatusStates
    {
        BLANK,
        IN_PROGRESS,
        WAITING_FOR_REBOOT,
        REBOOTING,
        LOCKED,
        COMPLETED,
        ERROR
    }
}
