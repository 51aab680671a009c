using System;

namespace Foundation
{
    /// <summary>
    /// Names the icon shown for an enum member or menu option: the assembly holding it and the
    /// path of the image inside it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Class, AllowMultiple = false)]
    public class IconAttribute : Attribute
    {
        public IconAttribute(string assemblyName, string path)
        {
            AssemblyName = assemblyName;
            Path = path;
        }

        public string AssemblyName { get; private set; }

        public string Path { get; private set; }
    }
}
