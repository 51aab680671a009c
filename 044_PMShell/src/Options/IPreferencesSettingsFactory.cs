namespace PMShell.Options
{
    /// <summary>
    /// Gives the options dialog the page for each kind of settings.
    /// </summary>
    public interface IPreferencesSettingsFactory
    {
        IOptionsPage CreateSettings(SettingsType type);
    }
}
