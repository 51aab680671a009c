using System;

namespace Foundation
{
    /// <summary>
    /// Access permissions of a user on a device (HiQnet node manager).
    /// </summary>
    [Flags]
    public enum eNmPermissions
    {
        View = 0x1,
        DeviceRead = 0x2,
        DeviceWrite = 0x4,
        PRESET_READ = 0x8,
        PRESET_WRITE = 0x10,
        Recall = 0x20,
        Store = 0x40,
        Update = 0x80,
        Manage = 0x100,
        HQ_WRITE_READADRESS_PERMISSION = 0x200
    }
}
