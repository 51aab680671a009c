namespace EventLog
{
    public delegate void EventLogPriorityHandler(logPriority priority, logType type, logCategory category, ulong errID);

    /// <summary>
    /// Tells event-log views about each entry as it is written, by its urgency: High and above,
    /// Medium, or anything lower. errID counts entries since the program started.
    /// </summary>
    public static class EventLogReader
    {
        public static event EventLogPriorityHandler HighPriorityEvent;
        public static event EventLogPriorityHandler MediumPriorityEvent;
        public static event EventLogPriorityHandler LowPriorityEvent;

        internal static void Raise(LogEntry entry, ulong errID)
        {
            EventLogPriorityHandler handler;
            if (entry.Priority >= logPriority.High)
                handler = HighPriorityEvent;
            else if (entry.Priority == logPriority.Medium)
                handler = MediumPriorityEvent;
            else
                handler = LowPriorityEvent;
            if (handler != null)
                handler(entry.Priority, entry.Type, entry.Category, errID);
        }
    }
}
