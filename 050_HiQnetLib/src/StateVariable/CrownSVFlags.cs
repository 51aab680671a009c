/*
 * Defines state-variable flags with one bit each, from 0x1 to 0x100, that combine by bitwise OR
 * within a ushort.
 */
namespace HiQnetLib.StateVariable
{
    using System;

    [Flags]
    public enum CrownSVFlags : ushort
    {
        IncludeInPreset = 1,
        ReadOnly = 2,
        Momentary = 4,
        CrowndB = 8,
        DevParam = 0x10,
        FirmOnly = 0x20,
        V4Param = 0x40,
        DRADETIAParam = 0x80,
        ClairParam = 0x100
    }
}
