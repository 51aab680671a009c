namespace PMShell.Options
{
    /// <summary>
    /// The general page of the options dialog, one instance for the application; the settings
    /// factory casts it to its IOptionsPage.
    /// </summary>
    public interface IGeneralSettingsViewModel
    {
    }
}
