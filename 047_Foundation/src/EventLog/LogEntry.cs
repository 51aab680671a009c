using System;

namespace EventLog
{
    /// <summary>
    /// One event-log entry: which node it concerns (0 for the application itself), its kind, area,
    /// urgency, when it happened, where it came from and what happened.
    /// </summary>
    public class LogEntry
    {
        public LogEntry(ushort nodeId, logType type, logCategory category, logPriority priority, DateTime timeOfEvent, string source, string message)
        {
            NodeId = nodeId;
            Type = type;
            Category = category;
            Priority = priority;
            TimeOfEvent = timeOfEvent;
            Source = source;
            Message = message;
        }

        public ushort NodeId { get; private set; }
        public logType Type { get; private set; }
        public logCategory Category { get; private set; }
        public logPriority Priority { get; private set; }
        public DateTime TimeOfEvent { get; private set; }
        public string Source { get; private set; }
        public string Message { get; private set; }

        /// <summary>
        /// One line of the log file: time, node, type, category, priority, source and message,
        /// separated by tabs. Line breaks inside the message are kept as the two characters \n.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0:yyyy-MM-dd HH:mm:ss.fff}\t0x{1:X4}\t{2}\t{3}\t{4}\t{5}\t{6}",
                TimeOfEvent, NodeId, Type, Category, Priority, Source,
                (Message ?? "").Replace("\r", "").Replace("\n", "\\n"));
        }
    }
}
