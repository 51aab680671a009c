using System;

namespace Foundation
{
    /// <summary>
    /// Notifications a device's node manager fires to the application (as a ulong flag), e.g. that
    /// the device's configuration changed and its views must be rebuilt.
    /// </summary>
    [Flags]
    public enum DeviceAppNotifications : ulong
    {
        UpdateConfig = 1
    }
}
