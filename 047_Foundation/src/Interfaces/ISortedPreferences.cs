namespace Foundation.Interfaces
{
    /// <summary>
    /// The sorting part of the preferences.
    /// </summary>
    public interface ISortedPreferences
    {
    }
}
