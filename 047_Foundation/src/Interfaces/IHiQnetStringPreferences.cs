namespace Foundation.Interfaces
{
    /// <summary>
    /// The HiQnet string part of the preferences.
    /// </summary>
    public interface IHiQnetStringPreferences
    {
    }
}
