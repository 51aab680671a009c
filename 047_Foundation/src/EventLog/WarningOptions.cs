using System;

namespace Utilities
{
    /// <summary>
    /// Which new event-log entries make the event-log button warn: by type, by category and by
    /// priority, one bit each. Spellings of the same choice share its bit.
    /// </summary>
    [Flags]
    public enum WarningOptions
    {
        NoOptionSelected = 0,
        ErrorType = 0x1,
        WarningType = 0x2,
        TypeWarning = WarningType,
        InformationType = 0x4,
        TypeInformation = InformationType,
        TypeSuccess = 0x8,
        ApplicationCategory = 0x10,
        CategoryApplication = ApplicationCategory,
        DeviceCategory = 0x20,
        CategoryDevice = DeviceCategory,
        ProtocolCategory = 0x40,
        CategoryCommunication = ProtocolCategory,
        Highest = 0x80,
        High = 0x100,
        HighPriority = High,
        Medium = 0x200,
        MediumPriority = Medium,
        Low = 0x400,
        LowPriority = Low,
        NoPriority = 0x800,
    }
}
