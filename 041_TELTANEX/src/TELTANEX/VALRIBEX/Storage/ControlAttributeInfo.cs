using System;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// A control a product plug-in offers for custom panels: its name and control type.
    /// </summary>
    public class ControlAttributeInfo
    {
        public ControlAttributeInfo(string name, Type controlType)
        {
            Name = name;
            ControlType = controlType;
        }

        public string Name { get; private set; }

        public Type ControlType { get; private set; }
    }
}
