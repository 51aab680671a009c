/*
 * Forwards each log call unchanged to the program's static event log.
 */
using System;
using Foundation.Interfaces;

namespace EventLog
{
    /// <summary>ILogEvents through TeltaNexLog.</summary>
    public class LogEvents : ILogEvents
    {
        public void Log(ushort nodeId, logType type, logCategory category, logPriority priority, DateTime timeOfEvent, string source, string message)
        {
            // TeltaNexLog numbers the entry, writes it to the file unless logging is disabled, and
            // notifies the views.
            TeltaNexLog.Log(nodeId, type, category, priority, timeOfEvent, source, message);
        }
    }
}
