/*
 * Class-level attribute that gathers the property names passed as params arguments into the
 * Properties list.
 */
using System;
using System.Collections.Generic;

namespace Components.Views
{
    [AttributeUsage(AttributeTargets.Class)]
    public class EditorInVisiblePropertiesAttribute : Attribute
    {
        public List<string> Properties { get; private set; }

        public EditorInVisiblePropertiesAttribute(params string[] propertyName)
        {
            Properties = new List<string>();
            // Calling the constructor with no arguments leaves Properties empty rather than null.
            Properties.AddRange(propertyName);

        }

    }
}
