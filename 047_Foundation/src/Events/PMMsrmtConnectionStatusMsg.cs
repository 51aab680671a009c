namespace Foundation.Events
{
    /// <summary>
    /// This PubMsg indicates that the measurement connection status has changed.
    /// </summary>
    public class PMMsrmtConnectionStatusMsg
    {
        /// <summary>
        /// This property indicates true if the measurement is connected and fale if its not connected
        /// </summary>
        public bool IsConnected { get; set; }
    }
}
