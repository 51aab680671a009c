namespace Foundation.Interfaces
{
    /// <summary>
    /// The custom control panel part of the preferences.
    /// </summary>
    public interface ICustomControlPanelPreferences
    {
    }
}
