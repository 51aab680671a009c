using System.Collections.Generic;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;
using Utilities;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>
    /// Links panels to the venue's nodes: finds objects by network address and tells panels when
    /// nodes come and go.
    /// </summary>
    public class ControlLinkManager : IControlLinkManager, IHaveDefaultState
    {
        private readonly NodeCollectionManager _nodes;

        // The controls (view models of the PM shell) linked to each object address.
        private readonly Dictionary<IQNetAddress, List<IHProControl>> _links = new Dictionary<IQNetAddress, List<IHProControl>>();

        private ControlLinkManager(NodeCollectionManager nodes)
        {
            _nodes = nodes;
            nodes.NodeAdded += n => { if (NodeAdded != null) NodeAdded(n); };
            nodes.NodeRemoved += n => { if (NodeRemoved != null) NodeRemoved(n); };
        }

        public static ControlLinkManager Instance { get; private set; }

        public static ControlLinkManager CreateInstance(NodeCollectionManager nodes)
        {
            Instance = new ControlLinkManager(nodes);
            return Instance;
        }

        public event NodeEventDelegate NodeAdded;
        public event NodeEventDelegate NodeRemoved;

        public Node Node(ushort address)
        {
            return _nodes.GetNodeByAddress(address);
        }

        public TELTANEX.VALRIBEX.Storage.Object Object(IQNetAddress address)
        {
            Node n = Node(address.node);
            return n != null ? n.FindObjectByAddress(address) : null;
        }

        /// <summary>Links a control to the object at the address; a control is linked once per address.</summary>
        public void AddControl(IQNetAddress address, IHProControl control)
        {
            List<IHProControl> controls;
            if (!_links.TryGetValue(address, out controls))
                _links[address] = controls = new List<IHProControl>();
            if (!controls.Contains(control))
                controls.Add(control);
        }

        public void RemoveControl(IQNetAddress address, IHProControl control)
        {
            List<IHProControl> controls;
            if (_links.TryGetValue(address, out controls) && controls.Remove(control) && controls.Count == 0)
                _links.Remove(address);
        }

        /// <summary>A new venue: no control stays linked.</summary>
        public void RevertToDefault()
        {
            _links.Clear();
        }

        /// <summary>After devices' objects were rebuilt: the open panels' controls take the objects now at their addresses.</summary>
        public void UpdateLinks()
        {
            UpdateLinks(null);
        }

        /// <summary>After a node's objects were rebuilt: the open panels' controls into that node (all nodes for null) take the objects now at their addresses.</summary>
        public void UpdateLinks(Node node)
        {
            foreach (System.Windows.Forms.Form f in System.Linq.Enumerable.ToList(System.Linq.Enumerable.Cast<System.Windows.Forms.Form>(System.Windows.Forms.Application.OpenForms)))
                UpdateLinks(f, node);
        }

        private void UpdateLinks(System.Windows.Forms.Control control, Node node)
        {
            TeltaNexSVControl svControl = control as TeltaNexSVControl;
            if (svControl != null)
            {
                foreach (StateVariableItem i in svControl.StateVariableItems)
                {
                    IQNetAddress address = i.OBJ != null ? i.OBJ.IQAddress : i.iAddr;
                    if (node != null && address.node != node.Address)
                        continue;
                    TELTANEX.VALRIBEX.Storage.Object o = Object(address);
                    if (o == null || o == i.OBJ || !o.StateVariables.Contains(i.ParamID))
                        continue;
                    i.OBJ = o;
                    i.SV = o.StateVariables[i.ParamID];
                }
                svControl.Invalidate();
            }
            foreach (System.Windows.Forms.Control c in control.Controls)
                UpdateLinks(c, node);
        }
    }
}
