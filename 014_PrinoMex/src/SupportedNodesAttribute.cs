using System;
using System.Collections.Generic;
using System.Linq;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;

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

        /// <summary>
        /// The master panel of this assembly made for the class id of every one of the nodes and named
        /// (its Name or class name), made over those nodes (each with the panel's default channels where
        /// the panel takes channels) and titled with its Name; null when there is none.
        /// </summary>
        public static MasterControlPanel CreatePanel(string name, List<Node> nodes)
        {
            var found = typeof(SupportedNodesAttribute).Assembly.GetTypes()
                .Select(t => new { Type = t, Nodes = (SupportedNodesAttribute)GetCustomAttribute(t, typeof(SupportedNodesAttribute)) })
                .FirstOrDefault(x => x.Nodes != null && (x.Nodes.Name == name || x.Type.Name == name) && nodes.All(n => x.Nodes.ClassIds.Contains(n.ClassID)));
            if (found == null)
                return null;
            object over = nodes.Select(n => new PanelNode(n)).ToList();
            if (found.Type.GetConstructor(new[] { typeof(List<PanelNodeChannel>) }) != null)
                using (MasterControlPanel product = (MasterControlPanel)Activator.CreateInstance(found.Type))
                    over = nodes.Select(n => new PanelNodeChannel(n, product.GetDefaultChannels())).ToList();
            MasterControlPanel panel = (MasterControlPanel)Activator.CreateInstance(found.Type, over);
            panel.SetFormName(found.Nodes.Name);
            return panel;
        }
    }
}
