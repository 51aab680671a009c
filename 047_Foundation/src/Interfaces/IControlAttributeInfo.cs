using System;

namespace Foundation.Interfaces
{
    /// <summary>A control a product offers for custom panels: its name and control type.</summary>
    public interface IControlAttributeInfo
    {
        string Name { get; }

        Type ControlType { get; }
    }
}
