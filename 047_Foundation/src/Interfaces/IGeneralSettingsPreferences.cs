namespace Foundation.Interfaces
{
    /// <summary>
    /// The general settings part of the preferences.
    /// </summary>
    public interface IGeneralSettingsPreferences
    {
        bool AllowCrashReporting { get; set; }
    }
}
