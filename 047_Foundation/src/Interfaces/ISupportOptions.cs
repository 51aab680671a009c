namespace Foundation.Interfaces
{
    /// <summary>
    /// Loads, saves and applies the preferences, and switches networking on and off.
    /// </summary>
    public interface ISupportOptions
    {
        bool NetworkingCurrentlyDisabled { get; }

        bool OkToStartNetworking { get; }

        IPreferences Prefs { get; }

        void DisableNetworking();

        void EnableNetworking();

        void LoadPreferences(string fileName);

        void LoadProxiesFromDisk();

        void NetworkConfigChanged(bool restart);

        void SavePreferences();
    }
}
