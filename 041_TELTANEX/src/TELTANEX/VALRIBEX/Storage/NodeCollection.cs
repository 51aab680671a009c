using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using Foundation;
using Foundation.Interfaces;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// A venue collection (rack, array, group): an ordered list of devices and further
    /// collections, found by element key; enumerating it gives its nodes at every depth.
    /// </summary>
    public class NodeCollection : PropertyChangedBase, INodeCollection, IEnumerable, ILinqXml
    {
        private readonly List<IVenueItem> _collection = new List<IVenueItem>();
        private string _name;

        public NodeCollection(string name, IVenueElementKey key)
        {
            _name = name;
            Key = key;
        }

        public List<IVenueItem> Collection
        {
            get { return _collection; }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                if (_name == value) return;
                _name = value;
                NotifyOfPropertyChange("Name");
                NotifyOfPropertyChange("DisplayName");
            }
        }

        public virtual string DisplayName
        {
            get { return _name; }
        }

        public virtual DeviceContainerType ContainerType
        {
            get { return default(DeviceContainerType); }
        }

        public IVenueElementKey Key { get; protected set; }

        public IVenueElementKey Path
        {
            get { return Key; }
        }

        public Point LocationHint { get; set; }

        /// <summary>The collection's drawn size in the venue.</summary>
        public double ItemWidth { get; set; }

        public double ItemHeight { get; set; }

        public INodeCollection Parent { get; set; }

        /// <summary>The devices of this collection and of the collections in it.</summary>
        public List<IVenueDevice> AllVenueDevices
        {
            get
            {
                List<IVenueDevice> devices = new List<IVenueDevice>();
                foreach (IVenueItem item in _collection)
                {
                    if (item is IVenueDevice) devices.Add((IVenueDevice)item);
                    INodeCollection sub = item as INodeCollection;
                    if (sub != null) devices.AddRange(sub.AllVenueDevices);
                }
                return devices;
            }
        }

        /// <summary>The items below this collection in the order they are deleted: each collection after the items in it.</summary>
        public List<IVenueItem> GetChildrenInDeletionOrder()
        {
            List<IVenueItem> order = new List<IVenueItem>();
            foreach (IVenueItem item in _collection)
            {
                NodeCollection sub = item as NodeCollection;
                if (sub != null) order.AddRange(sub.GetChildrenInDeletionOrder());
                order.Add(item);
            }
            return order;
        }

        IEnumerable<IVenueDevice> INodeCollection.AllVenueDevices
        {
            get { return AllVenueDevices; }
        }

        /// <summary>The item with this key here or in a collection below, or null.</summary>
        /// <summary>
        /// A device group element named by its container type, with the name FromXml reads back
        /// (grids write their own, with their devices' places).
        /// </summary>
        System.Xml.Linq.XElement ILinqXml.ToXml()
        {
            return new System.Xml.Linq.XElement(ContainerType.ToString(), new System.Xml.Linq.XAttribute("Type", ContainerType),
                new System.Xml.Linq.XAttribute("Name", Name ?? string.Empty), new System.Xml.Linq.XAttribute("ContainerType", ContainerType));
        }

        /// <summary>Reads the collection's name from its venue file element.</summary>
        public virtual void FromXml(System.Xml.Linq.XElement element)
        {
            System.Xml.Linq.XAttribute name = element.Attribute("Name");
            if (name != null) Name = name.Value;
        }

        public IVenueItem GetByElementKey(IVenueElementKey key)
        {
            foreach (IVenueItem item in _collection)
            {
                if (key.Equals(item.Key)) return item;
                INodeCollection sub = item as INodeCollection;
                IVenueItem found = sub != null ? sub.GetByElementKey(key) : null;
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>Enumerates the nodes of this collection and of the collections in it.</summary>
        /// <summary>The venue node with that address anywhere below this collection, else null.</summary>
        public Node FindByAddress(ushort address)
        {
            return AllVenueDevices.OfType<Node>().FirstOrDefault(n => n.Address == address);
        }

        public IEnumerator GetEnumerator()
        {
            return AllVenueDevices.OfType<Node>().GetEnumerator();
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
