namespace EventLog
{
    /// <summary>
    /// Kind of an event-log entry. Spellings that mean the same kind share one value.
    /// </summary>
    public enum logType
    {
        None = 0,
        Information = 1,
        Info = Information,
        INFO = Information,
        General = Information,
        Warning = 2,
        WARN = Warning,
        Error = 3,
        ERROR = Error,
        error = Error,
        RUNTIME_ERROR = Error,
        Success = 4,
        FailureAudit = 5,
        Fail = FailureAudit,
        Exception = 6,
        Alert = 7,
        Attribute = 8,
        NodeStatus = 9,
        PMUser = 10,
        System = 11,
        Write = 12,
        DEBUG_LOG = 13,
        EDWARD = 14,
        ETModuleSpecific = 15,
        ETStore = 16,
        HC_TYPE_APPLICATION = 17,
    }
}
