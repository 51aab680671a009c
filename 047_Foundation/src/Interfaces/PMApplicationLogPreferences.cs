/*
 * Holds XML-serialized logging preferences: minimum severity, file retention, maximum file size
 * and embedded web server settings. Copy takes values from another instance, replacing zero or
 * out-of-range values with defaults, while LogPath is never serialized and is always rebuilt from
 * the common application data folder.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Foundation.Interfaces
{
    [Serializable]
    public class PMApplicationLogPreferences
    {
        [XmlIgnore]
        private string _logDirectory = @"PMApplicationLogs";

        [XmlIgnore]
        private int _defaultEntries = 100;

        [XmlIgnore]
        public string LogPath { get; set; } = string.Empty;

        [XmlElement]
        public HLogger.Severity Severity { get; set; } = HLogger.Severity.Debug;

        [XmlElement]
        public UInt32 FileRetentionDays { get; set; } = 7;

        [XmlElement]
        public UInt32 FileMaxSizeMB { get; set; } = 100;

        /// <summary>
        /// Web Server Settings
        /// </summary>
        public WebServerSettings WebServer { get; set; } = new WebServerSettings();

        /// <summary>
        /// Class for storing web server settings
        /// </summary>
        [Serializable]
        public class WebServerSettings
        {
            [XmlElement]
            public bool Start { get; set; }

            [XmlElement]
            public int Port { get; set; }

            [XmlElement]
            public int Entries { get; set; } = 100;
        }

        public void Copy(PMApplicationLogPreferences prefs)
        {
            if(prefs == null)
            {
                throw new ArgumentNullException(nameof(prefs));
            }

            // The source's LogPath is not copied; the path is always the fixed log folder under
            // the common app data path.
            LogPath = Path.Combine(TeltaNexStrings.CommonAppDataPath, _logDirectory);
            Severity = (prefs.Severity == HLogger.Severity.Unknown ? HLogger.Severity.Debug : prefs.Severity);
            // Zero means unset, so 0 retention days becomes 7 and 0 MB, below, becomes 100.
            FileRetentionDays = (prefs.FileRetentionDays == 0 ? (uint)7 : prefs.FileRetentionDays);
            FileMaxSizeMB = (prefs.FileMaxSizeMB == 0 ? (uint)100 : prefs.FileMaxSizeMB);

            // Web server
            WebServer.Start = prefs.WebServer.Start;
            // Negative ports are raised to 0; other values pass through.
            WebServer.Port = (prefs.WebServer.Port < 0 ? 0 : prefs.WebServer.Port);
            // Only 1 to 1000 entries are kept; 0 or 5000 both fall back to 100.
            WebServer.Entries = (prefs.WebServer.Entries > 0 && prefs.WebServer.Entries <= 1000 ? prefs.WebServer.Entries : _defaultEntries);
        }
    }
}
