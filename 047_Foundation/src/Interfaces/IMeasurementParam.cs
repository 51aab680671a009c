using System;

namespace Foundation.Interfaces
{
    /// <summary>
    /// One measurement channel inside a group. It is IDisposable, so whoever removes a channel from
    /// a group should dispose it.
    /// </summary>
    public interface IMeasurementParam : IDisposable
    {
        /// <summary>
        /// Channel custom measurement display name
        /// </summary>
        string DisplayName
        {
            // The user-facing name. Operations that take a channel name, such as find, set and
            // track delay, are keyed by name, so changing this while a request is outstanding can
            // leave that request pointing at a stale channel.
            get;set;
        }

        /// <summary>
        /// Channel measurement group name (Spectral[1h] or Transfer Function[1h])
        /// </summary>
        string GroupName
        {
            // Must match the name of the owning group, because add, remove and start/stop on the
            // manager look up the group by this string.
            get;set;
        }

        /// <summary>
        /// Trace measurement type (Spectral or Transfer Function)
        /// </summary>
        SAPI_GROUP_TYPE GroupType
        {
            get;set;
        }
         
        /// <summary>
        /// Trace measurement type (RTA:1 , Trans-F: 2 , Other options)
        /// </summary>
        SAPI_MEAS_TYPE MeasurementType
        {
            get;set;
        }

        /// <summary>
        /// Delay value of this measurement channel
        /// </summary>
        float Delay
        {
            get;set;
        }

        /// <summary>
        /// True if delay tracking is on false otherwise
        /// </summary>
        bool DelayTrackState
        {
            get;set;
        }

        /// <summary>
        /// True if channel is running (measurement has started) or false otherwise
        /// </summary>
        bool IsPlaying
        {
            // Read-only here. It changes through Play, Stop or SetRunningStatus, so
            // server-reported state can be applied without sending another start or stop request.
            get;
        }

        /// <summary>
        /// Measurement sample rate
        /// </summary>
        int SampleRate
        {
            get;set;
        }

        /// <summary>
        /// Measurement fft model
        /// </summary>
        SAPI_FFT FFT
        {
            get;set;
        }

        /// <summary>
        /// Start channel request
        /// </summary>
        bool Play();

        /// <summary>
        /// Stop channel request
        /// </summary>
        bool Stop();

        /// <summary>
        /// Running status setter
        /// </summary>
        /// <param name="newValue">running status new value</param>
        void SetRunningStatus(bool newValue);
    }
}
