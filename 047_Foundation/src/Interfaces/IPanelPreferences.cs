namespace Foundation.Interfaces
{
    /// <summary>
    /// The device panel part of the preferences.
    /// </summary>
    public interface IPanelPreferences
    {
        /// <summary>
        /// The kind of panel a device window opens with.
        /// </summary>
        FormTypes DevicePanel_DefaultMode { get; set; }
    }
}
