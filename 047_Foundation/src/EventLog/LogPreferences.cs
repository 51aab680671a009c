using System;

namespace EventLog
{
    /// <summary>How the log grows: it keeps every entry, or it is cleared when it reaches MaxSize.</summary>
    public enum eLogGrowthType
    {
        Grow,
        Clear,
    }

    /// <summary>
    /// The user's event-log settings (the preferences' LogPrefs): whether logging is on, how much
    /// diagnostic detail, which entries the event-log button warns of, the venue log's size, and
    /// the e-mail notice settings.
    /// </summary>
    [Serializable]
    public class LogPreferences
    {
        /// <summary>True stops entries going to the log file.</summary>
        public bool Disable { get; set; }
        public int DiagnosticsLevel { get; set; }
        public Utilities.WarningOptions WarningPrefs { get; set; }
        public eLogGrowthType GrowthType { get; set; }
        public ulong MaxSize { get; set; } = 1000;
        public bool DelayedUpdate { get; set; }
        public bool CaptureRALRAREXLogs { get; set; }

        public bool SendEmail { get; set; }
        public string SMTPserver { get; set; } = "";
        public ushort ServerPort { get; set; } = 25;
        public bool Ssl { get; set; }
        public bool UseAdvancedOptions { get; set; }
        public string UserName { get; set; } = "";
        public string Password { get; set; } = "";
        public string EmailAddress { get; set; } = "";
        public string EmailFrom { get; set; } = "";
        public string EmailSubject { get; set; } = "";
        public bool EmailSendTypeError { get; set; }
        public bool EmailSendTypeWarning { get; set; }
        public bool EmailSendTypeInfo { get; set; }
        public bool EmailSendCategoryApplication { get; set; }
        public bool EmailSendCategoryDevice { get; set; }
        public bool EmailSendCategoryProtocol { get; set; }
        public bool EmailSendPriorityHigh { get; set; }
        public bool EmailSendPriorityMedium { get; set; }
        public bool EmailSendPriorityLow { get; set; }
    }
}
