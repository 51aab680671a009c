using System;

namespace Utilities
{
    /// <summary>
    /// A property grid shows the property read-only while the named bool property of the same
    /// object is false.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class SituationalReadonlyAttribute : Attribute
    {
        public SituationalReadonlyAttribute(string editablePropertyName)
        {
            EditablePropertyName = editablePropertyName;
        }

        public string EditablePropertyName { get; }
    }
}
