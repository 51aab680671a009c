namespace Foundation.Interfaces
{
    /// <summary>
    /// Loads, saves and applies the preferences, and switches networking on and off.
    /// </summary>
    public interface ISupportOptions : IDependency
    {
        bool NetworkingCurrentlyDisabled { get; }

        bool OkToStartNetworking { get; }

        IPreferences Prefs { get; }

        void DisableNetworking();

        void EnableNetworking();

        bool LoadPreferences(bool initNetworkPrefDefaults);

        void LoadProxiesFromDisk();

        void NetworkConfigChanged(object sender);

        bool SavePreferences();
    }
}
