namespace TELTANEX.VALRIBEX.Controls.SystemControlFunctions
{
    /// <summary>What a control's system function does.</summary>
    public enum SystemFunctionType
    {
        NONE,
        SET_PANEL,
        VENUE_SWITCH_TARGET,
        LAUNCH_DEVICE_PANEL
    }
}
