/*
 * Holds a named fault definition as a class identifier, attribute identifier and integer bit mask,
 * and wraps one definition in an item that adds a boolean state and a caller-managed counter. The
 * item keeps a reference to the definition it is given rather than a copy.
 */
namespace TELTANEX.VALRIBEX.Storage
{
    public class NodeFaultAttribute
    {
        private string _name;
        /// <summary>
        /// fault definition
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private ushort _attribID;
        /// <summary>
        /// attribute identifier containing node faults
        /// </summary>
        public ushort AttribID
        {
            get { return _attribID; }
            set { _attribID = value; }
        }

        private ushort _classID;
        /// <summary>
        /// class identifier containing node faults
        /// </summary>
        public ushort ClassID
        {
            get { return _classID; }
            set { _classID = value; }
        }

        private int _mask;
        /// <summary>
        /// bit mask defining location of fault in _attribId
        /// </summary>
        public int Mask
        {
            get { return _mask; }
            set { _mask = value; }
        }

        /// <summary>
        /// Leaves Name null and both identifiers and Mask at zero until the setters are used.
        /// </summary>
        public NodeFaultAttribute() { }

        public NodeFaultAttribute(string name, ushort attribID, ushort classID, int mask)
        {
            _name = name;
            _attribID= attribID;
            _classID = classID;
            _mask = mask;
        }

        /// <summary>
        /// Copies all four values into a new instance; a null argument throws
        /// NullReferenceException when Name is read.
        /// </summary>
        public NodeFaultAttribute(NodeFaultAttribute nodeFaultAttribute)
        {
            _name = nodeFaultAttribute.Name;
            _attribID = nodeFaultAttribute.AttribID;
            _classID = nodeFaultAttribute.ClassID;
            _mask = nodeFaultAttribute.Mask;
        }
    }

    public class NodeFaultAttributeItem
    {
        private bool _value;
        public bool Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// This class never changes the count itself; callers raise and lower it, and no bounds are
        /// enforced.
        /// </summary>
        private int _refCount;
        /// <summary>
        /// used internal to eventing to count the number of Conditions currently being used
        /// </summary>
        public int RefCount
        {
            get
            {
                return _refCount;
            }
            set
            {
                _refCount = value;
            }
        }

        /// <summary>
        /// The default instance is always replaced by the constructor's argument, so passing null
        /// leaves the property null.
        /// </summary>
        private NodeFaultAttribute _nodeFaultAttribute = new NodeFaultAttribute();
        public NodeFaultAttribute NodeFaultAttribute
        {
            get
            {
                return _nodeFaultAttribute;
            }
        }

        /// <summary>
        /// Stores the same instance, so later changes to that definition show through this item.
        /// </summary>
        public NodeFaultAttributeItem(NodeFaultAttribute fault)
        {
            _nodeFaultAttribute = fault;
        }
    }
}
