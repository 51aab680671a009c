using System;

namespace PrinoMex
{
    /// <summary>
    /// Names the node class ids a master panel is made for, and the panel's title for them.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class SupportedNodesAttribute : Attribute
    {
        public SupportedNodesAttribute(ushort[] classIds, string name)
        {
            ClassIds = classIds;
            Name = name;
        }

        public ushort[] ClassIds { get; private set; }

        public string Name { get; private set; }
    }
}
