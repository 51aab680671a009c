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
        V84AmpParamModeFlag = 0x100,
        HasMinMax = 0x200,
        Momentary = 0x400,
        Sensor = 0x800,
        ATTACHABLE = 0x1000,
        Resource = 0x2000
    }

    /// <summary>
    /// The spelling some parts use for the SVFLAGS bits (tested against a state variable's Flags).
    /// </summary>
    public static class SVFlags
    {
        public const SVFLAGS HasMinMax = SVFLAGS.HasMinMax;
        public const SVFLAGS Momentary = SVFLAGS.Momentary;
        public const SVFLAGS Sensor = SVFLAGS.Sensor;
        public const SVFLAGS ATTACHABLE = SVFLAGS.ATTACHABLE;
    }

    /// <summary>
    /// SVFLAGS bits under the name the module panels test them by: Resource marks a state
    /// variable that is a device resource rather than a setting (not shown or edited in a panel).
    /// </summary>
    public static class StateVariableFlags
    {
        public const SVFLAGS Resource = SVFLAGS.Resource;
    }
}
