namespace Foundation.Interfaces
{
    /// <summary>
    /// The network part of the preferences.
    /// </summary>
    public interface INetworkPreferences
    {
    }
}
