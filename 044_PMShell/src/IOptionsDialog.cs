namespace PMShell
{
    /// <summary>
    /// The application options dialog the application menu opens; before it shows, the general
    /// settings are checked so a missing one sends the user to that page first.
    /// </summary>
    public interface IOptionsDialog
    {
        void DoGeneralSettingsCheck();
    }
}
