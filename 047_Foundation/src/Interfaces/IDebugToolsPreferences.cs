namespace Foundation.Interfaces
{
    /// <summary>
    /// The debug tools part of the preferences.
    /// </summary>
    public interface IDebugToolsPreferences
    {
    }
}
