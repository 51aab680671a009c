using System;
using System.Linq;
using System.Xml;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Networking;
using Utilities;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// An object of the IQ network object model: a class id, a 32-bit address (virtual device in
    /// the top byte, object below), child objects and state variables. Its parent is the owning
    /// object, virtual device or node.
    /// </summary>
    public class Object : StateVariableObject, IHiQnetObject, IDisposable, IQueryFromXmlReason, ISVParent
    {
        private string _name;

        /// <summary>For objects that set their class and address themselves.</summary>
        protected Object()
            : this(0, 0, null)
        {
        }

        public Object(ushort classID, uint address)
            : this(classID, address, null)
        {
        }

        public Object(ushort classID, uint address, object parent)
        {
            ClassID = classID;
            Address = address;
            Parent = parent;
            Objects = new ObjectCollection();
            StateVariables = new StateVariableCollection();
        }

        /// <summary>Copies class, address, name and parent; children are not copied.</summary>
        public Object(Object o)
            : this(o.ClassID, o.Address, o.Parent)
        {
            _name = o._name;
            Key = o.Key;
        }

        public event ObjectChangeHandler ObjectChanged;

        public ushort ClassID { get; set; }

        public uint Address { get; set; }

        public object Parent { get; set; }

        public IVenueElementKey Key { get; set; }

        public ObjectCollection Objects { get; private set; }

        public bool IsDisposed { get; private set; }

        public string Name
        {
            get { return _name; }
            set
            {
                if (_name == value) return;
                _name = value;
                FireObjectChanged((ulong)eObjectChangeType.Name);
            }
        }

        /// <summary>The node that owns this object (walking up the parents).</summary>
        public virtual Node Node
        {
            get
            {
                for (object p = Parent; p != null; p = (p as Object) != null ? ((Object)p).Parent : null)
                {
                    if (p is Node) return (Node)p;
                }
                return null;
            }
        }

        /// <summary>Why the XML being read is loaded: its node's reason.</summary>
        public SyncReasonType FromXmlReason
        {
            get { return Node != null ? Node.FromXmlReason : default(SyncReasonType); }
        }

        public FileLoadReasonSubtype FromXmlReasonSubtype
        {
            get { return Node != null ? Node.FromXmlReasonSubtype : default(FileLoadReasonSubtype); }
        }

        /// <summary>The virtual device this object belongs to (itself if it is one).</summary>
        public VirtualDevice VirtualDevice
        {
            get
            {
                for (object p = this; p is Object; p = ((Object)p).Parent)
                {
                    if (p is VirtualDevice) return (VirtualDevice)p;
                }
                return null;
            }
        }

        public IQNetAddress IQAddress
        {
            get { return new IQNetAddress(Node != null ? Node.Address : (ushort)0, Address); }
        }

        public IQMessaging Messaging
        {
            get { return Node != null ? Node.Messaging : null; }
        }

        public virtual bool ExplorerExclude
        {
            get { return false; }
        }

        public virtual bool ExplorerLaunchPanels
        {
            get { return false; }
        }

        public bool SendStateVariablesToNetwork { get; set; }

        public virtual eObjectIcons ExplorerIcon
        {
            get { return default(eObjectIcons); }
        }

        /// <summary>Opens this object's panel through its node's FormFactory.</summary>
        public virtual FormProxy Edit(FormTypes formType)
        {
            Node n = Node;
            VirtualDevice vd = VirtualDevice;
            return n == null ? null : n.FormFactory(new FormId(n.Address, vd != null ? vd.Index : (byte)0, Address), formType);
        }

        /// <summary>
        /// Asks the device for attributes of this object's state variables: ids[i] with the
        /// attribute numbers attributes[i]. False when the object has no node online.
        /// </summary>
        public bool SendMultiSvGetAttributes(ushort[] ids, ushort[][] attributes)
        {
            IQMessaging messaging = Messaging;
            if (messaging == null) return false;
            MULTI_ATTRIB_LIST_DATA[] list = new MULTI_ATTRIB_LIST_DATA[ids.Length];
            for (int i = 0; i < ids.Length; i++)
            {
                list[i] = new MULTI_ATTRIB_LIST_DATA();
                list[i].ID = ids[i];
                list[i].AIDs = attributes[i];
            }
            return messaging.SendMultiSvGetAttributes(list, IQAddress, messaging.MyAddress, 0);
        }

        /// <summary>
        /// Sends the device set-attributes for these state variables, each with the attributes
        /// listed for it at the same index, valued by the state variable (GetAttributeData).
        /// False when the object has no node online.
        /// </summary>
        public bool SendMultiSvSetAttributes(ushort[] svIds, ushort[][] attributeIds)
        {
            IQMessaging messaging = Messaging;
            if (messaging == null) return false;
            MULTI_ATTRIB_LIST_INFO[] list = new MULTI_ATTRIB_LIST_INFO[svIds.Length];
            for (int i = 0; i < svIds.Length; i++)
            {
                StateVariable sv = StateVariables[svIds[i]];
                list[i] = new MULTI_ATTRIB_LIST_INFO();
                list[i].ID = svIds[i];
                list[i].AIDs = sv == null ? new ATTRIB_DATA[0]
                    : attributeIds[i].Select(a => sv.GetAttributeData(a)).Where(a => a.HasValue).Select(a => a.Value).ToArray();
            }
            return messaging.SendMultiSvSetAttributes(list, IQAddress, messaging.MyAddress, 0);
        }

        /// <summary>Asks the device for the values of this object's state variables ids. False when the object has no node online.</summary>
        public bool SendMultiSvGet(ushort[] ids)
        {
            IQMessaging messaging = Messaging;
            if (messaging == null) return false;
            return messaging.SendMultiSvGet(ids, IQAddress, messaging.MyAddress, 0);
        }

        /// <summary>Sends the device the current values of this object's state variables ids. False when the object has no node online.</summary>
        public bool SendMultiSvSet(ushort[] ids)
        {
            IQMessaging messaging = Messaging;
            if (messaging == null) return false;
            SV_DATA_VAL[] list = new SV_DATA_VAL[ids.Length];
            for (int i = 0; i < ids.Length; i++)
            {
                StateVariable sv = StateVariables[ids[i]];
                list[i] = new SV_DATA_VAL(sv.ID, sv.DataType, sv.Value);
            }
            return messaging.SendMultiSvSet(list, IQAddress, messaging.MyAddress, 0);
        }

        /// <summary>Applies a multi-SV set received for this object (a simulated device).</summary>
        public virtual void ReceiveMultiSvSet(SV_DATA_VAL[] svs)
        {
            foreach (SV_DATA_VAL v in svs)
            {
                StateVariable sv = StateVariables[v.ID];
                if (sv != null) sv.SetValue(this, v.Value);
            }
        }

        /// <summary>A multi-SV subscribe received for this object; the base keeps no subscriptions.</summary>
        public virtual void ReceiveMultiSvSubscribe(SUBSCRIBE_DATA[] list)
        {
        }

        /// <summary>Answers a multi-SV get: sends the values of those SVs back to the asker.</summary>
        public void ReceiveMultiSvGet(ushort[] svIds, IQNetAddress src)
        {
            IQMessaging messaging = Messaging;
            if (messaging == null) return;
            SV_DATA_VAL[] list = svIds.Select(id => StateVariables[id]).Where(sv => sv != null)
                .Select(sv => new SV_DATA_VAL(sv.ID, sv.DataType, sv.Value)).ToArray();
            messaging.SendMultiSvSet(list, src, IQAddress);
        }

        /// <summary>Tells the object's listeners of an application notification (a store needed, a new configuration) raised by sender.</summary>
        public void FireAppNotification(object sender, ulong notification)
        {
            if (ObjectChanged != null) ObjectChanged(sender, this, notification);
        }

        /// <summary>Tells of a change of the object itself, made by sender.</summary>
        public void FireChangeNotification(object sender, ulong type)
        {
            FireAppNotification(sender, type);
        }

        protected void FireObjectChanged(ulong type)
        {
            if (ObjectChanged != null) ObjectChanged(this, this, type);
        }

        /// <summary>Copies name, and the values of state variables with matching IDs.</summary>
        public virtual void Assign(Object o)
        {
            Name = o.Name;
            foreach (StateVariable sv in o.StateVariables.Collection)
            {
                StateVariable mine = StateVariables[sv.ID];
                if (mine != null) mine.SetValue(this, sv.Value);
            }
            foreach (Object child in o.Objects.Collection)
            {
                Object mine = Objects[child.Address];
                if (mine != null) mine.Assign(child);
            }
        }

        /// <summary>Writes the object with its state variables and children.</summary>
        public virtual void ToXml(XmlTextWriter w)
        {
            w.WriteStartElement("Object");
            w.WriteAttributeString("ClassID", ClassID.ToString());
            w.WriteAttributeString("Address", Address.ToString());
            if (Name != null) w.WriteAttributeString("Name", Name);
            foreach (StateVariable sv in StateVariables.Collection)
            {
                if (sv.IsSerializeable) sv.ToXml(w);
            }
            foreach (Object o in Objects.Collection) o.ToXml(w);
            w.WriteEndElement();
        }

        private const string ClipboardFormat = "TeltaNexObjects";

        /// <summary>The class id the objects on the clipboard were copied as; 0 when it holds none.</summary>
        public static uint GetClipboardFormat()
        {
            string text = System.Windows.Forms.Clipboard.GetData(ClipboardFormat) as string;
            if (text == null) return 0;
            using (XmlTextReader r = new XmlTextReader(new System.IO.StringReader(text)))
            {
                r.MoveToContent();
                return uint.Parse(r.GetAttribute("ClassID"));
            }
        }

        /// <summary>Puts the objects (their state variables and children) on the clipboard under a class id.</summary>
        public static void CopyMultipleObjectsToClipboard(Object[] objs, uint classID)
        {
            System.IO.StringWriter s = new System.IO.StringWriter();
            using (XmlTextWriter w = new XmlTextWriter(s))
            {
                w.WriteStartElement("Clipboard");
                w.WriteAttributeString("ClassID", classID.ToString());
                foreach (Object o in objs) o.ToXml(w);
                w.WriteEndElement();
            }
            System.Windows.Forms.Clipboard.SetData(ClipboardFormat, s.ToString());
        }

        /// <summary>Reads the clipboard's objects, in order, into the destination objects.</summary>
        public static void PasteMultipleFromClipboard(Object[] destObjs)
        {
            string text = System.Windows.Forms.Clipboard.GetData(ClipboardFormat) as string;
            if (text == null) return;
            using (XmlTextReader r = new XmlTextReader(new System.IO.StringReader(text)))
            {
                r.MoveToContent();
                int i = 0;
                while (r.Read() && i < destObjs.Length)
                {
                    if (r.NodeType == XmlNodeType.Element && r.Name == "Object" && r.Depth == 1) destObjs[i++].FromXml(r);
                }
            }
        }

        public void CopyToClipboard(uint classID)
        {
            CopyMultipleObjectsToClipboard(new[] { this }, classID);
        }

        public void PasteFromClipboard()
        {
            PasteMultipleFromClipboard(new[] { this });
        }

        /// <summary>Reads an element written by ToXml into the existing objects and SVs.</summary>
        public virtual void FromXml(XmlTextReader r)
        {
            string name = r.GetAttribute("Name");
            if (name != null) Name = name;
            if (r.IsEmptyElement) return;
            int depth = r.Depth;
            while (r.Read() && r.Depth > depth)
            {
                if (r.NodeType != XmlNodeType.Element) continue;
                if (r.Name == "SV" && r.Depth == depth + 1)
                {
                    StateVariable sv = StateVariables[ushort.Parse(r.GetAttribute("ID"))];
                    if (sv != null) sv.FromXml(r);
                }
                else if (r.Name == "Object" && r.Depth == depth + 1)
                {
                    Object o = Objects[uint.Parse(r.GetAttribute("Address"))];
                    if (o != null) o.FromXml(r);
                }
            }
        }

        /// <summary>
        /// An object a legacy venue file loaded without a key takes its owner's (the object above
        /// it, else its node's), as its state variables then take its own.
        /// </summary>
        public void DoLastDitchEffort_LegacyLoad_SetKey()
        {
            if (Key != null) return;
            if (Parent is Object) Key = ((Object)Parent).Key;
            else if (Parent is Node) Key = ((Node)Parent).Key;
        }

        public virtual void Dispose()
        {
            if (IsDisposed) return;
            FireObjectChanged((ulong)eObjectChangeType.Disposing);
            Objects.Dispose();
            StateVariables.Dispose();
            IsDisposed = true;
            FireObjectChanged((ulong)eObjectChangeType.Disposed);
        }

        public override string ToString()
        {
            return Name ?? IQAddress.ToString();
        }
    }
}
