using System;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>The name a control is listed under in the panel designer's toolbox.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class ToolboxNameAttribute : Attribute
    {
        public ToolboxNameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
