namespace Foundation.Interfaces
{
    /// <summary>
    /// The device panel part of the preferences.
    /// </summary>
    public interface IPanelPreferences
    {
    }
}
