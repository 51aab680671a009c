using System.Globalization;
using System.Xml;
using Foundation;
using TELTANEX.VALRIBEX.Storage;
using Utilities;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>
    /// Binds a control to one state variable, either directly or by its address (node, virtual
    /// device, object, parameter id) as the designer writes it. Attach subscribes the handler to
    /// the variable's changes, Detach drops it.
    /// </summary>
    public class StateVariableItem : StateVariableBindingInformation, Foundation.Interfaces.IStateVariableItem
    {
        private StateVariable _sv;
        private SvChangeHandler _handler;
        private bool _attached;

        public StateVariableItem()
        {
            ObjectAddrStr = "0.0.0";
        }

        public StateVariableItem(StateVariable sv)
            : this()
        {
            SV = sv;
        }

        public StateVariableItem(TELTANEX.VALRIBEX.Storage.Object obj, ushort svID)
            : this(obj, svID, 0)
        {
        }

        public StateVariableItem(TELTANEX.VALRIBEX.Storage.Object obj, ushort svID, int nubID)
            : this()
        {
            OBJ = obj;
            ParamID = svID;
            NubID = nubID;
            if (obj != null)
            {
                // The item stands at its object's address, so it is found again on a node.
                IQNetAddress at = obj.IQAddress;
                NodeAddr = at.node;
                VDAddr = at.vd;
                ObjectAddrStr = string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}", (at.obj >> 16) & 0xFF, (at.obj >> 8) & 0xFF, at.obj & 0xFF);
                SV = obj.StateVariables[svID];
            }
        }

        /// <summary>An item for the variable svID of the object at addr, resolved later (OBJ or Resolve).</summary>
        public StateVariableItem(IQNetAddress addr, ushort svID, int nubID)
            : this()
        {
            NodeAddr = addr.node;
            VDAddr = addr.vd;
            ObjectAddrStr = string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}", (addr.obj >> 16) & 0xFF, (addr.obj >> 8) & 0xFF, addr.obj & 0xFF);
            ParamID = svID;
            NubID = nubID;
        }

        /// <summary>A copy of the item's address, nub, object and variable (not its subscription).</summary>
        public StateVariableItem(StateVariableItem other)
        {
            NodeAddr = other.NodeAddr;
            VDAddr = other.VDAddr;
            ObjectAddrStr = other.ObjectAddrStr;
            ParamID = other.ParamID;
            ObjectClassID = other.ObjectClassID;
            NubID = other.NubID;
            OBJ = other.OBJ;
            _sv = other._sv;
        }

        public ushort NodeAddr { get; set; }
        public byte VDAddr { get; set; }
        public ushort ParamID { get; set; }
        public ushort svID { get { return ParamID; } set { ParamID = value; } }
        public ushort ObjectClassID { get; set; }
        public object Adjunct { get; set; }
        public object Tag { get; set; }

        /// <summary>Object address within the virtual device, written "a.b.c" (bytes 2.1.0).</summary>
        public string ObjectAddrStr { get; set; }

        public uint ObjAddr
        {
            get
            {
                uint a = 0;
                foreach (string part in (ObjectAddrStr ?? "0").Split('.'))
                    a = (a << 8) | byte.Parse(part, CultureInfo.InvariantCulture);
                return a;
            }
        }

        public IQNetAddress iAddr { get { return new IQNetAddress(NodeAddr, VDAddr, ObjAddr); } }

        public TELTANEX.VALRIBEX.Storage.Object OBJ { get; set; }

        public override StateVariable SV
        {
            get { return _sv; }
            set
            {
                bool wasAttached = _attached;
                if (wasAttached) Detach();
                _sv = value;
                if (_sv != null && _sv.Object != null) OBJ = _sv.Object;
                if (wasAttached) Attach();
            }
        }

        /// <summary>Handler told of the variable's changes once attached.</summary>
        public void SubscribeSvChangedEvents(SvChangeHandler handler)
        {
            Detach();
            _handler = handler;
            Attach();
        }

        public void Attach()
        {
            if (_attached || _sv == null || _handler == null) return;
            _sv.SvChanged += _handler;
            _attached = true;
        }

        public void Detach()
        {
            if (!_attached) return;
            _sv.SvChanged -= _handler;
            _attached = false;
        }

        /// <summary>Finds the variable on a node by this item's virtual device, object and parameter id.</summary>
        public StateVariable Resolve(Node node)
        {
            if (node == null) return null;
            TELTANEX.VALRIBEX.Storage.Object o = node.FindObjectByAddress(new IQNetAddress(node.Address, VDAddr, ObjAddr));
            return o != null ? o.StateVariables[ParamID] : null;
        }

        public void ToXml(XmlTextWriter w)
        {
            w.WriteStartElement("SVI");
            w.WriteAttributeString("Node", NodeAddr.ToString(CultureInfo.InvariantCulture));
            w.WriteAttributeString("VD", VDAddr.ToString(CultureInfo.InvariantCulture));
            w.WriteAttributeString("Obj", ObjectAddrStr);
            w.WriteAttributeString("SV", ParamID.ToString(CultureInfo.InvariantCulture));
            w.WriteAttributeString("Nub", NubID.ToString(CultureInfo.InvariantCulture));
            w.WriteEndElement();
        }

        public static StateVariableItem FromXml(XmlTextReader r)
        {
            return new StateVariableItem
            {
                NodeAddr = (ushort)Safe.ToInt(r.GetAttribute("Node"), 0),
                VDAddr = (byte)Safe.ToInt(r.GetAttribute("VD"), 0),
                ObjectAddrStr = r.GetAttribute("Obj") ?? "0.0.0",
                ParamID = (ushort)Safe.ToInt(r.GetAttribute("SV"), 0),
                NubID = Safe.ToInt(r.GetAttribute("Nub"), 0)
            };
        }

        /// <summary>The item an element written by ToXml holds (its attributes, as FromXml(XmlTextReader) reads them).</summary>
        public static StateVariableItem FromXml(System.Xml.Linq.XElement e)
        {
            return new StateVariableItem
            {
                NodeAddr = (ushort)Safe.ToInt((string)e.Attribute("Node"), 0),
                VDAddr = (byte)Safe.ToInt((string)e.Attribute("VD"), 0),
                ObjectAddrStr = (string)e.Attribute("Obj") ?? "0.0.0",
                ParamID = (ushort)Safe.ToInt((string)e.Attribute("SV"), 0),
                NubID = Safe.ToInt((string)e.Attribute("Nub"), 0)
            };
        }
    }
}
