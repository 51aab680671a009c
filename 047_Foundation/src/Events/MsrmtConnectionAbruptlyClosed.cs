namespace Foundation.Events
{
    /// <summary>
    /// Sent when the measurement connection drops unexpectedly, with Message describing it.
    /// </summary>
    public class MsrmtConnectionAbruptlyClosed
    {
        /// <summary>
        /// Gets or sets Message
        /// </summary>
        public string Message { get; set; }
    }
}
