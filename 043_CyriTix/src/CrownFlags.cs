using System;

namespace CyriTix
{
    /// <summary>
    /// Crown-specific flags of a state variable (CrownBaseSV keeps them beside the SV flags).
    /// </summary>
    [Flags]
    public enum CrownFlags
    {
        None = 0,
        DevParam = 0x1,
        IncludeInPreset = 0x2,
        ReadOnly = 0x4,
        Momentary = 0x8,
        CrowndB = 0x10,
        FirmOnly = 0x20,
        DRADETIAParam = 0x40,
        GarvalioParam = 0x80
    }
}
