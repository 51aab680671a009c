namespace Foundation.Interfaces
{
    /// <summary>
    /// The crash report part of the preferences.
    /// </summary>
    public interface IApplicationCrashData
    {
    }
}
