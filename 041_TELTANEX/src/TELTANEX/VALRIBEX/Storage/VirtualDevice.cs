using System.Linq;
using Foundation.Interfaces;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// A virtual device of a node: the top-level object whose address holds its index in the top
    /// byte. Its objects and state variables are built by the node's factories.
    /// </summary>
    public class VirtualDevice : Object
    {
        /// <summary>Object addresses of the virtual devices a node has besides its node manager.</summary>
        public enum eVirtualDeviceAddress : uint
        {
            VD_MISCELLANEOUS = 0x7F000000, // placeholder: the miscellaneous virtual device's number is not in the tree
        }

        public VirtualDevice(ushort classID, byte index, Node node, IVenueElementKey key)
            : base(classID, (uint)index << 24, node)
        {
            Index = index;
            Key = key;
        }

        public VirtualDevice(VirtualDevice vd)
            : base(vd)
        {
            Index = vd.Index;
        }

        public byte Index { get; private set; }

        public override Node Node
        {
            get { return Parent as Node; }
        }

        public virtual void Assign(VirtualDevice v)
        {
            base.Assign(v);
        }

        /// <summary>
        /// Puts an entry for this virtual device under parent (none when the device is kept out of
        /// the explorer) and returns it.
        /// </summary>
        public IVenueExplorerItem MakeExplorerItem(IVenueExplorerItem parent, IExplorer explorer, NodeCollectionManager ncm,
                                                   IWindowGovernor windowGovernor, IPreferences prefs, IStateMachine stateMachine,
                                                   IDeviceWindowHelper deviceWindowHelper)
        {
            if (ExplorerExclude) return null;
            var item = new VirtualDeviceExplorerItem(this, parent);
            parent.Children.Add(item);
            return item;
        }

        /// <summary>Finds a direct child object by class id and instance number.</summary>
        /// <summary>Sends the device the values of every state variable of this virtual device and its objects. False when it is not online.</summary>
        public bool SendVirtualDevice()
        {
            return SendAll(this);
        }

        private static bool SendAll(Object o)
        {
            bool sent = o.StateVariables.Count == 0 || o.SendMultiSvSet(o.StateVariables.Collection.Select(sv => sv.ID).ToArray());
            foreach (Object child in o.Objects.Collection) sent &= SendAll(child);
            return sent;
        }

        public Object FindObject(ushort classID, int instance)
        {
            int n = 0;
            foreach (Object o in Objects.Collection)
            {
                if (o.ClassID == classID && n++ == instance) return o;
            }
            return null;
        }
    }
}
