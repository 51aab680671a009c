/*
 * Declares numeric codes for a device's settings: panels, objects, instance codes and, for each
 * object, the ushort indexes of its individual values. Nothing here reads these values.
 */
using TalteVio;


namespace TalteVio
{
    /// <summary>
    /// Each value packs three bytes: the high byte equals the matching USBXPanels value and the
    /// middle byte the matching USBXObjects value, so Wireless 0x020100 is panel 2, object 1, low
    /// byte 0.
    /// </summary>
    public enum USBXInstances : uint
    {
        USBXGlobal = 0x010000,
        Wireless = 0x020100,
        USBInfo = 0x030300,
    }
    
    /// <summary>
    /// Indexes restart at zero in each nested struct, so the same number names different values in
    /// different groups.
    /// </summary>
    public struct USBXSVs
    {
        public struct USBXGlobalInfo
        {
            public const ushort Model = 0x00;
            public const ushort HardwareRevision = 0x01;
            public const ushort DateCode = 0x02;
            public const ushort OSRevision = 0x03;
            public const ushort FirmwareVersionTimestamp = 0x04;
            public const ushort FirmwareVersionNumber = 0x05;
            public const ushort FirmwareVersionString = 0x06;
            public const ushort OperatingTime = 0x07;
            public const ushort SerialNumber = 0x08;
            public const ushort CPUUtilization = 0x09;
        }
        public struct WirelessSettings
        {
            public const ushort SSID = 0x00;
            public const ushort SecurityMode = 0x01;
            public const ushort SecurityKey = 0x02;
            public const ushort WirelessChannel = 0x03;
            public const ushort BroadcastSSID = 0x04;
            public const ushort WirelessEnable = 0x05;
            public const ushort ApplySettings = 0x06;
        }
        public struct USBInfo
        {
            public const ushort ConnectedDevices = 0x00;
        }
    }

    public enum USBXObjects : byte
    {
        USBXGlobalInfo = 0x00,
        WirelessSettings = 0x01,
        EthernetSettings = 0x02,
        USBInfo = 0x03,
    }

    /// <summary>
    /// Panel numbers start at 1, while object codes start at 0.
    /// </summary>
    public enum USBXPanels : byte
    {
        General = 1,
        Networking = 2,
        USB = 3,
    }
}
