using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Networking;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// Marks a node class as a product: its class id(s), class name(s), OEM, model name(s) and
    /// icon resources. A class that is the same product under an older class id lists both.
    /// The static members are the registry that finds the node class for a class id.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class ProductDefinitionNode : Attribute
    {
        public ProductDefinitionNode(ushort classId, string name, string oem, string modelName,
            string toolboxIconRsrcName, string virtualDeviceIconRsrcName, string cmceVersion, string activationIconRsrc)
            : this(new[] { classId }, new[] { name }, oem, new[] { modelName }, new[] { toolboxIconRsrcName },
                  new[] { virtualDeviceIconRsrcName }, new[] { cmceVersion }, new[] { activationIconRsrc })
        {
        }

        /// <summary>One product sold as several models (one entry of each array per model).</summary>
        public ProductDefinitionNode(ushort classId, string name, string oem, string[] modelNames,
            string[] toolboxIconRsrcNames, string[] virtualDeviceIconRsrcNames, string[] cmceVersions, string[] activationIconRsrcs)
            : this(new[] { classId }, new[] { name }, oem, modelNames, toolboxIconRsrcNames,
                  virtualDeviceIconRsrcNames, cmceVersions, activationIconRsrcs)
        {
        }

        public ProductDefinitionNode(ushort[] classIds, string[] names, string oem, string[] modelNames,
            string[] toolboxIconRsrcNames, string[] systemIconRsrcNames, string[] virtualDeviceIconRsrcNames, string[] activationIconRsrcs)
        {
            ClassIds = classIds;
            Names = names;
            Oem = oem;
            ModelNames = modelNames;
            ToolboxIconRsrcNames = toolboxIconRsrcNames;
            SystemIconRsrcNames = systemIconRsrcNames;
            VirtualDeviceIconRsrcNames = virtualDeviceIconRsrcNames;
            ActivationIconRsrcs = activationIconRsrcs;
        }

        public ushort[] ClassIds { get; private set; }
        public string[] Names { get; private set; }
        public string Oem { get; private set; }
        public string[] ModelNames { get; private set; }
        public string[] ToolboxIconRsrcNames { get; private set; }
        public string[] SystemIconRsrcNames { get; private set; }
        public string[] VirtualDeviceIconRsrcNames { get; private set; }
        public string[] ActivationIconRsrcs { get; private set; }

        public ushort ClassId { get { return ClassIds[0]; } }
        public string Name { get { return Names[0]; } }
        public string ModelName { get { return ModelNames[0]; } }

        private static readonly Dictionary<ushort, Type> _registry = new Dictionary<ushort, Type>();
        private static readonly HashSet<Assembly> _scanned = new HashSet<Assembly>();
        private static readonly List<Type> _types = new List<Type>();

        /// <summary>Registers every node class of the assembly that carries this attribute.</summary>
        public static void Register(Assembly assembly)
        {
            lock (_registry)
            {
                if (!_scanned.Add(assembly)) return;
                Type[] types;
                try { types = assembly.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                foreach (Type t in types)
                {
                    ProductDefinitionNode pd = Get(t);
                    if (pd == null || !typeof(Node).IsAssignableFrom(t)) continue;
                    _types.Add(t);
                    foreach (ushort id in pd.ClassIds) _registry[id] = t;
                }
            }
        }

        /// <summary>The node classes registered so far.</summary>
        public static Type[] RegisteredTypes
        {
            get { lock (_registry) return _types.ToArray(); }
        }

        /// <summary>The attribute of a node class, or null.</summary>
        public static ProductDefinitionNode Get(Type t)
        {
            return (ProductDefinitionNode)GetCustomAttribute(t, typeof(ProductDefinitionNode), false);
        }

        /// <summary>The node class registered for a class id, looking through the loaded assemblies.</summary>
        public static Type FindNodeType(ushort classId)
        {
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies()) Register(a);
            lock (_registry)
            {
                Type t;
                return _registry.TryGetValue(classId, out t) ? t : null;
            }
        }

        /// <summary>The registered node class whose class or model names hold the name, or null.</summary>
        public static Type FindNodeType(string name)
        {
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies()) Register(a);
            lock (_registry)
            {
                return _types.FirstOrDefault(t => Get(t).Names.Contains(name) || Get(t).ModelNames.Contains(name));
            }
        }

        /// <summary>Creates the node of a class id through its (address, online, messaging, startup) constructor.</summary>
        public static Node CreateNode(ushort classId, ushort address, bool online, IQMessaging msg, bool startup)
        {
            Type t = FindNodeType(classId);
            if (t == null) return null;
            return (Node)Activator.CreateInstance(t, address, online, msg, startup);
        }
    }

    /// <summary>
    /// Marks a node class as certified with a certification level and flags.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class CertificationNode : Attribute
    {
        public CertificationNode(int level, int flags)
        {
            Level = level;
            Flags = flags;
        }

        public int Level { get; private set; }

        public int Flags { get; private set; }
    }

    /// <summary>
    /// Marks a product whose devices take state variable set-percent messages.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class SupportsSVSetPercentAttribute : Attribute
    {
    }
}
