namespace Foundation.Interfaces
{
    /// <summary>
    /// Settings page for the server connection. Changes to it are reported through
    /// IHaveMeasurementChange, so it behaves like the other pages whose edits can be applied or
    /// discarded.
    /// </summary>
    public interface IMeasurementNetworkSettingsViewModel : IHaveMeasurementChange
    {
        /// <summary>
        /// Set button state. Used when connection status has changed
        /// </summary>
        void SetForcedIsDirty();
    }
}
