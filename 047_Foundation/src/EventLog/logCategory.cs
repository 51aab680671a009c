/*
 * Names the area an event-log entry belongs to, as a plain enum rather than flags, numbered 0 to
 * 24. The alias spellings share their area's value, so they compare equal and a stored value
 * cannot tell which spelling was used.
 */
namespace EventLog
{
    /// <summary>
    /// Area an event-log entry belongs to. Spellings that mean the same area share one value.
    /// </summary>
    public enum logCategory
    {
        /// <summary>
        /// General is 0, so a logCategory left at its default reads as General.
        /// </summary>
        General = 0,
        general = General,
        TELTANEXGenericEventCat = General,
        Application = 1,
        Communication = 2,
        /// <summary>
        /// Network, NETWORK, Networking and Tcp are all 2, the same as Communication.
        /// </summary>
        Network = Communication,
        NETWORK = Communication,
        Networking = Communication,
        Tcp = Communication,
        Device = 3,
        Hardware = Device,
        Error = 4,
        SoftwareError = Error,
        Exception = 5,
        EXCEPTION = Exception,
        Debug = 6,
        DEVLOG = Debug,
        Diagnostics = 7,
        Warn = 8,
        ConfigError = 9,
        AccessDenied = 10,
        Action = 11,
        UserAction = 12,
        UserChange = 13,
        SystemEvents = 14,
        FileAccess = 15,
        Load = 16,
        NetworkSync = 17,
        FIRMWARE_UPDATE = 18,
        BUILD_ARRAY = 19,
        Description = 20,
        PMOnly = 21,
        SDESIGNER = 22,
        Software = 23,
        TagFinder = 24,
    }
}
