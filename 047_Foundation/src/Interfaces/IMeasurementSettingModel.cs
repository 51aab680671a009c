using System.Collections.Generic;
using System.Net;

namespace Foundation.Interfaces
{
    /// <summary>
    /// Persisted connection and display settings for the measurement server.
    /// </summary>
    public interface IMeasurementSettingModel
    {
        /// <summary>
        /// Storing temporary current connection settings (setting ip + port together)
        /// </summary>
        IPEndPoint StoredAppEndPoint { get; set; }

        /// <summary>
        /// Previously stored traces
        /// </summary>
        List<ITrace> StoredTraces { get; set; }

        /// <summary>
        /// Smaart App endpoint connection settings (Ip address + port)
        /// </summary>
        IPEndPoint AppEndPoint { get; set; }

        /// <summary>
        /// Base platform on target measurement (currently on network [TCP/UDP] or USB)
        /// </summary>
        MeasurementPlatform PlatformSelected { get; set; }

        /// <summary>
        /// Measurement general setting option AutoScan Smaart App
        /// </summary>
        bool AutoScanSmartApp { get; set; }

        /// <summary>
        /// Flag to know that connection is closed or open
        /// </summary>
        bool IsConnectionClosed { get; set; }

        /// <summary>
        /// Coherence display on or off.
        /// </summary>
        bool IsCohEnabled { get; set; }

        /// <summary>
        /// Whether coherence blanking is applied. The threshold for it is held in
        /// CoherenceBlanking.
        /// </summary>
        bool IsCohBlankingEnabled { get; set; }

        /// <summary>
        /// Blanking threshold. It only takes effect while IsCohBlankingEnabled is true.
        /// </summary>
        int CoherenceBlanking { get; set; }

        /// <summary>
        /// Used currently to make some value to set for next time specs got changed
        /// </summary>
        float DelayChange { get; set; }
    }
}
