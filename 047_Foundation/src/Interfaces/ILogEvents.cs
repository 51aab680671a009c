using System;
using EventLog;

namespace Foundation.Interfaces
{
    /// <summary>Writes an entry to the application's event log.</summary>
    public interface ILogEvents
    {
        void Log(ushort nodeId, logType type, logCategory category, logPriority priority, DateTime timeOfEvent, string source, string message);
    }
}
