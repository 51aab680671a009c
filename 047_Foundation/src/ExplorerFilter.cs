using System;

namespace Foundation
{
    /// <summary>
    /// What the device explorer shows; filters combine.
    /// </summary>
    [Flags]
    public enum ExplorerFilter
    {
        Active = 0x1,
        IncludeOnlyOnline = 0x2,
        Containers = 0x4,
        Rack = 0x8,
        Input = 0x10,
        Expressions = 0x20,
        DisplayChildrenOnly = 0x40
    }
}
