namespace Foundation.Interfaces
{
    /// <summary>
    /// The general settings part of the preferences.
    /// </summary>
    public interface IGeneralSettingsPreferences
    {
        bool AllowCrashReporting { get; set; }

        /// <summary>The venue file opened last, reopened at start when the preferences ask for it.</summary>
        string LastOpenedVenueFile { get; set; }
    }
}
