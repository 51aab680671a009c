using System;

namespace Foundation
{
    /// <summary>
    /// Flags of a state variable.
    /// </summary>
    [Flags]
    public enum SVFLAGS
    {
        NONE = 0,
        ReadOnly = 0x1,
        VOLATILE = 0x2,
        DefaultFlag = 0x4,
        ModifiedFlag = 0x8,
        DeveloperOnly = 0x10,
        eDisabled = 0x20,
        STATE_TEXT_DIRTY = 0x40,
        V4ParamOutRestrict = 0x80,
        V84AmpParamModeFlag = 0x100
    }
}
