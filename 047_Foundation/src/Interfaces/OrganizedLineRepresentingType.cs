using System;

namespace Foundation.Interfaces
{
    /// <summary>
    /// What a line of the state-variable organizer stands for; a line that merges two branches
    /// carries both branches' flags.
    /// </summary>
    [Flags]
    public enum OrganizedLineRepresentingType
    {
        NONE = 0,
        NODE = 0x1,
        VIRTUAL_DEVICE = 0x2,
        OBJECT = 0x4,
        STATE_VARIABLE = 0x8,
        RTI_COMMAND = 0x10
    }
}
