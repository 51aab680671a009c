using System;

namespace Utilities.UI
{
    /// <summary>
    /// Marks a property whose value follows another property: when that property's change is
    /// raised, a change of the marked property is raised too.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class DependsUponAttribute : Attribute
    {
        public DependsUponAttribute(string propertyName)
        {
            PropertyName = propertyName;
        }

        public string PropertyName { get; private set; }
    }
}
