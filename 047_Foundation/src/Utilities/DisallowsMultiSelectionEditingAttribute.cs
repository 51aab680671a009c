using System;

namespace Utilities
{
    /// <summary>
    /// A property grid editing several selected objects at once leaves this property out: its
    /// value belongs to one object only (an ID, for example).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DisallowsMultiSelectionEditingAttribute : Attribute
    {
    }
}
