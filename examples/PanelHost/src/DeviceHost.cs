using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using Utilities;

namespace PanelHost
{
    /// <summary>
    /// The host's part for device panels: loads the device plug-ins, creates a device's node
    /// offline through the ProductDefinitionNode registry, puts it in the venue and shows its
    /// product panel through TeltaNexApplication.IDisplayPanel.
    /// </summary>
    public static class DeviceHost
    {
        /// <summary>Loads the plug-in assemblies beside the host so the registry sees their node classes.</summary>
        public static void LoadPlugins(params string[] assemblyNames)
        {
            string dir = Path.GetDirectoryName(typeof(DeviceHost).Assembly.Location);
            foreach (string name in assemblyNames)
            {
                string file = Path.Combine(dir, name + ".dll");
                if (File.Exists(file))
                    ProductDefinitionNode.Register(Assembly.LoadFrom(file));
            }
        }

        /// <summary>Sets up the venue and the panel display once.</summary>
        public static void Start(IDisplayPanel displayPanel)
        {
            if (NodeCollectionManager.Instance == null)
                NodeCollectionManager.CreateInstance();
            // Panels find their nodes through the link manager, so it serves the venue now in use.
            ControlLinkManager.CreateInstance(NodeCollectionManager.Instance);
            TeltaNexApplication.IDisplayPanel = displayPanel;
        }

        /// <summary>
        /// The offline node of a class id at an address. Where several products share the class id
        /// a model name picks one of them.
        /// </summary>
        public static Node CreateOfflineNode(ushort classId, string modelName, ushort address)
        {
            Node node;
            Type t = modelName == null ? null : ProductTypes(classId).FirstOrDefault(x => ProductDefinitionNode.Get(x).ModelNames.Contains(modelName));
            if (t != null)
                node = (Node)Activator.CreateInstance(t, address, false, null, false);
            else
                node = ProductDefinitionNode.CreateNode(classId, address, false, null, false);
            if (node != null)
            {
                // A node placed in the venue has venue data, as discovery gives a device.
                node.VenueData = new VenueData();
                NodeCollectionManager.Instance.Add(node);
            }
            return node;
        }

        /// <summary>The registered node classes of a class id, in the loaded assemblies.</summary>
        static Type[] ProductTypes(ushort classId)
        {
            ProductDefinitionNode.FindNodeType(classId);
            return AppDomain.CurrentDomain.GetAssemblies().SelectMany(LoadedTypes)
                .Where(x => ProductDefinitionNode.Get(x) != null && ProductDefinitionNode.Get(x).ClassIds.Contains(classId) && typeof(Node).IsAssignableFrom(x))
                .ToArray();
        }

        static Type[] LoadedTypes(Assembly a)
        {
            try { return a.GetTypes(); }
            catch (ReflectionTypeLoadException e) { return e.Types.Where(x => x != null).ToArray(); }
        }

        /// <summary>
        /// Displays the master product named (its supported-nodes name or class name) over the nodes,
        /// as PrinoMex.SupportedNodesAttribute finds and makes it for their class ids; nothing when there is none.
        /// </summary>
        public static FormProxy OpenMasterProduct(List<Node> nodes, string name)
        {
            MethodInfo create = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType("PrinoMex.SupportedNodesAttribute")).Where(t => t != null).Select(t => t.GetMethod("CreatePanel")).FirstOrDefault();
            Form panel = create == null ? null : (Form)create.Invoke(null, new object[] { name, nodes });
            FormProxy proxy = panel == null ? null : new FormProxy(panel, new FormId(0, 0, 0), new FormsAvailable(1), TeltaNexApplication.ControlFormDisplayMode);
            TeltaNexApplication.IDisplayPanel.DisplayPanel(proxy);
            return proxy;
        }

        /// <summary>Asks the node for its product panel (the node's own address) and displays it.</summary>
        public static FormProxy OpenProductPanel(Node node)
        {
            FormProxy proxy = node.FormFactory(new FormId(node.Address, 0, 0), TeltaNexApplication.ControlFormDisplayMode);
            TeltaNexApplication.IDisplayPanel.DisplayPanel(proxy);
            return proxy;
        }
    }
}
