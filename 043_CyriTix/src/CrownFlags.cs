using System;

namespace CyriTix
{
    /// <summary>
    /// Crown-specific flags of a state variable (CrownBaseSV keeps them beside the SV flags),
    /// one bit each as HiQnetLib's CrownSVFlags numbers them.
    /// </summary>
    [Flags]
    public enum CrownFlags : ushort
    {
        None = 0,
        IncludeInPreset = 1,
        ReadOnly = 2,
        Momentary = 4,
        CrowndB = 8,
        DevParam = 0x10,
        FirmOnly = 0x20,
        DRADETIAParam = 0x80,
        GarvalioParam = 0x100
    }
}
