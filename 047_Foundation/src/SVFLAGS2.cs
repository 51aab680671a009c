using System;

namespace Foundation
{
    /// <summary>
    /// Second flags byte of a state variable (the amplifier parameters' P2P bits).
    /// </summary>
    [Flags]
    public enum SVFLAGS2 : byte
    {
        NONE = 0,
        P2PTextTableAdded = 0x1,
        P2PMetering = 0x2,
        P2PInvertPhase = 0x40
    }
}
