using System;

namespace Foundation
{
    /// <summary>
    /// The state flags of a device; a device in normal operation has none set.
    /// </summary>
    [Flags]
    public enum enDeviceState
    {
        NormalOperation = 0,
        Ok = NormalOperation,
        Identify = 0x1,
        Locating = 0x2,
        Clipping = 0x4,
        DeviceWarning = 0x8,
        DeviceInWarning = 0x10,
        DS_HARDWARE_WARNING = 0x20,
        DS_SIGNAL_WARNING = 0x40,
        DS_SIGNAL_ERROR = 0x80,
        Error = 0x100,
        DeviceFault = 0x200,
        CriticalError = 0x400,
        FatalError = 0x800,
        NeedsReboot = 0x1000,
        InBootLoader = 0x2000,
        ProductionMode = 0x4000
    }
}
