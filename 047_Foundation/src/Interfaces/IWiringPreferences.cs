namespace Foundation.Interfaces
{
    /// <summary>
    /// The wiring part of the preferences.
    /// </summary>
    public interface IWiringPreferences
    {
    }
}
