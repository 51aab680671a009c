namespace EventLog
{
    /// <summary>
    /// Urgency of an event-log entry; a larger value is more urgent. Spellings that mean the same
    /// level share one value.
    /// </summary>
    public enum logPriority
    {
        DEBUG = 0,
        Low = 1,
        LOW = Low,
        INFO = 2,
        Medium = 3,
        MEDIUM = Medium,
        medium = Medium,
        ModeratePriority = Medium,
        IPMedium = Medium,
        Normal = Medium,
        DefaultPriority = Medium,
        High = 4,
        HIGH = High,
        HighPriority = High,
        IPHigh = High,
        TELTANEX_PRI_HIGH = High,
        HighUser = High,
        Highest = 5,
        Error = Highest,
        ErrorsWarnings = Highest,
        errorAppempted = Highest,
        Critical = 6,
        CRITICAL = Critical,
        Fatal = Critical,
        Always = 7,
    }
}
