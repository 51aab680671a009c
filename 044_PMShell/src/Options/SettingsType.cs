namespace PMShell.Options
{
    /// <summary>
    /// The pages of the options dialog. The dialog spells them Level...; the settings factory uses
    /// the short names.
    /// </summary>
    public enum SettingsType
    {
        General,
        LevelGeneralSettings = General,
        Window,
        LevelWindowSettings = Window,
        Network,
        LevelNetworkSettings = Network,
        NetworkConnectivity,
        LevelNetworkConnectivity = NetworkConnectivity,
        EventLog,
        LevelEventLog = EventLog,
        EventMessages,
        LevelEventLogMessaging = EventMessages,
        Speaker,
        LevelSpeakerSettings = Speaker
    }
}
