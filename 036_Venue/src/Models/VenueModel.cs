using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;
using DrawingPoint = System.Drawing.Point;

namespace Venue.Models
{
    /// <summary>
    /// The venue's data as the venue surface edits it: the devices of the node collection manager
    /// and the tree of collections below its root. Items are found by key anywhere in the tree;
    /// the root stands for a null container key. Its venue file entry records where each item
    /// sits (its container and place), the devices and collections themselves being read and
    /// written elsewhere.
    /// </summary>
    public class VenueModel : IVenueModel, IStreamXml
    {
        private readonly INodeCollectionFactory _collectionFactory;
        private readonly IVenueElementKeyFactory _keyFactory;

        public VenueModel(INodeCollectionFactory collectionFactory, IVenueElementKeyFactory keyFactory)
        {
            _collectionFactory = collectionFactory;
            _keyFactory = keyFactory;
        }

        private static NodeCollectionManager Nodes
        {
            get { return NodeCollectionManager.Instance; }
        }

        private static NodeCollection Root
        {
            get { return Nodes.RootNodeCollection; }
        }

        public int MatchedDeviceCount
        {
            get { return Nodes.VenueNodes.Count(n => n.IsMatched); }
        }

        /// <summary>Puts the item into the root, at its LocationHint.</summary>
        public void Add(IVenueItem item)
        {
            Place(item, Root, new DrawingPoint((int)item.LocationHint.X, (int)item.LocationHint.Y));
        }

        public IVenueItem Find(IVenueElementKey key)
        {
            return key == null ? null : Nodes.GetByElementKey(key);
        }

        /// <summary>Takes the item out of its container; a collection's devices leave the venue with it.</summary>
        public void Remove(IVenueItem item)
        {
            if (item == null) return;
            Detach(item);
            NodeCollection collection = item as NodeCollection;
            IEnumerable<IVenueItem> gone = collection != null ? collection.GetChildrenInDeletionOrder().Concat(new[] { item }) : new[] { item };
            foreach (Node node in gone.OfType<Node>())
                Nodes.Remove(node);
        }

        public void Remove(IVenueElementKey key)
        {
            Remove(Find(key));
        }

        // PM knows no kind of room (RoomTypes has no member); its collection factory throws for rooms too.
        public INodeCollection Create(RoomTypes type, IVenueElementKey key)
        {
            throw new NotSupportedException("Rooms are not supported: " + type);
        }

        public void InsertDevice(IVenueDevice device, IVenueElementKey containerKey, DrawingPoint position = default(DrawingPoint))
        {
            Node node = device as Node;
            if (node != null) Nodes.Add(node);
            Place(device, Container(containerKey), position);
        }

        public void InsertDevice(IVenueDevice device, IVenueElementKey containerKey, System.Windows.Point location)
        {
            InsertDevice(device, containerKey, new DrawingPoint((int)location.X, (int)location.Y));
        }

        /// <summary>
        /// A device of the product at the address given, else at the first free one from
        /// startNodeAddress on; named by the name given, else by the creation settings, else by
        /// its product.
        /// </summary>
        public IVenueDevice CreateAndInsertDevice(IProductInfo productInfo, IVenueElementKey containerKey, DrawingPoint position = default(DrawingPoint), ushort address = 0,
            ushort startNodeAddress = 0, string name = null, IDeviceCreationSettings creationSettings = null, ParallelCreateDevices parallelCreateDevices = null)
        {
            IVenueDevice device = parallelCreateDevices != null ? parallelCreateDevices.TakeDevice(productInfo.ProductName) : null;
            if (device == null)
            {
                if (address == 0) address = FreeAddresses(startNodeAddress, 1)[0];
                name = name ?? (creationSettings != null ? creationSettings.Name : null) ?? productInfo.ProductName;
                device = CreateProduct(name, address, productInfo.ProductName);
                if (device == null) return null;
            }
            Node node = device as Node;
            if (node != null && node.Key == null) node.Key = _keyFactory.MakeNewKey(VenueElementKeyType.Node);
            InsertDevice(device, containerKey, position);
            return device;
        }

        /// <summary>An offline node of the product, made by its startup constructor (there is no venue file element to read); null for an unknown product.</summary>
        public IVenueDevice CreateProduct(string name, ushort address, string productName)
        {
            Type t = ProductDefinitionNode.FindNodeType(productName);
            if (t == null) return null;
            var ncm = NodeCollectionManager.Instance;
            var node = (Node)Activator.CreateInstance(t, address, false, NodeCollectionManager.AltMessaging ?? (ncm != null && ncm.DiscoveryManager != null ? ncm.DiscoveryManager.Messaging : null), false);
            node.Name = name;
            return node;
        }

        /// <summary>A new collection (under a new key when none is given), named by its kind when no name is given.</summary>
        public INodeCollection CreateAndAdd(DeviceContainerType containerType, IVenueElementKey key = null, IVenueElementKey containerKey = null, string name = null, bool repeated = false)
        {
            INodeCollection collection = _collectionFactory.Create(containerType, name ?? containerType.ToString(), key ?? _keyFactory.MakeNewKey(VenueElementKeyType.Node), repeated);
            if (collection != null)
                Place(collection, Container(containerKey), new DrawingPoint((int)collection.LocationHint.X, (int)collection.LocationHint.Y));
            return collection;
        }

        public void MoveToContainer(IVenueElementKey itemKey, IVenueElementKey containerKey, DrawingPoint position, bool isChild = false)
        {
            IVenueItem item = Find(itemKey);
            if (item == null) return;
            Detach(item);
            Place(item, Container(containerKey), position);
        }

        public bool ChangeElementKey(IVenueElementKey oldKey, IVenueElementKey newKey)
        {
            IVenueItem item = Find(oldKey);
            if (item == null || Find(newKey) != null) return false;
            Node node = item as Node;
            IModifyKey modify = item as IModifyKey;
            if (node != null) node.Key = newKey;
            else if (modify != null) modify.SetKey(newKey);
            else return false;
            return true;
        }

        /// <summary>The lowest addresses no venue device has (any product takes one address).</summary>
        public List<ushort> GetNewNodeAddresses(string productName, int count)
        {
            return FreeAddresses(1, count);
        }

        private static List<ushort> FreeAddresses(ushort from, int count)
        {
            HashSet<ushort> used = new HashSet<ushort>(Nodes.AddressList);
            List<ushort> free = new List<ushort>();
            for (int a = Math.Max((int)from, 1); a < 0xFFFF && free.Count < count; a++)
                if (!used.Contains((ushort)a)) free.Add((ushort)a);
            return free;
        }

        public void ToXml(XmlTextWriter w)
        {
            WriteEntry(Root.Collection, w);
        }

        /// <summary>Each item with the items below it, in tree order: key, container key and place.</summary>
        public void ExportToXml(IList<ISimpleVenueItem> models, XmlWriter writer)
        {
            WriteEntry(models.OfType<IVenueItem>(), writer);
        }

        private static void WriteEntry(IEnumerable<IVenueItem> items, XmlWriter writer)
        {
            writer.WriteStartElement("VenueModel");
            foreach (IVenueItem item in items)
                WriteItem(item, writer);
            writer.WriteEndElement();
        }

        private static void WriteItem(IVenueItem item, XmlWriter writer)
        {
            if (item.Key == null) return;
            writer.WriteStartElement("Item");
            writer.WriteAttributeString("Key", item.Key.ToXmlAttributeString());
            if (item.Parent != null && item.Parent.Key != null)
                writer.WriteAttributeString("Container", item.Parent.Key.ToXmlAttributeString());
            DrawingPoint place = Place(item);
            writer.WriteAttributeString("X", place.X.ToString());
            writer.WriteAttributeString("Y", place.Y.ToString());
            writer.WriteEndElement();
            NodeCollection collection = item as NodeCollection;
            if (collection != null)
                foreach (IVenueItem child in collection.Collection)
                    WriteItem(child, writer);
        }

        void IStreamXml.FromXml(XmlTextReader r)
        {
            FromXml(r);
        }

        /// <summary>Puts each item the entry names (and the venue has) into its container at its place, and there only.</summary>
        public void FromXml(XmlReader reader)
        {
            XElement entry = XElement.Load(reader);
            foreach (XElement e in entry.Elements("Item"))
            {
                IVenueItem item = Find(_keyFactory.MakeKeyFromString((string)e.Attribute("Key"), VenueElementKeyType.Node));
                if (item == null) continue;
                XAttribute container = e.Attribute("Container");
                IVenueElementKey containerKey = container == null ? null : _keyFactory.MakeKeyFromString(container.Value, VenueElementKeyType.Node);
                DrawingPoint place = new DrawingPoint((int)e.Attribute("X"), (int)e.Attribute("Y"));
                INodeCollection target = Container(containerKey);
                if (item.Parent != target || Place(item) != place)
                {
                    Detach(item);
                    Place(item, target, place);
                }
                // A device the file's reader put into the root before its group took it leaves the root.
                if (target != Root) Root.Collection.Remove(item);
            }
        }

        /// <summary>The collection with that key; the root for a null key or one the venue lacks.</summary>
        private INodeCollection Container(IVenueElementKey key)
        {
            return Find(key) as INodeCollection ?? Root;
        }

        /// <summary>Its cell (column, row) in a gridded collection, else its location.</summary>
        private static DrawingPoint Place(IVenueItem item)
        {
            GriddedNodeCollection grid = item.Parent as GriddedNodeCollection;
            int column, row;
            if (grid != null && grid.TryGetItemPosition(item, out column, out row))
                return new DrawingPoint(column, row);
            return new DrawingPoint((int)item.LocationHint.X, (int)item.LocationHint.Y);
        }

        /// <summary>A gridded collection takes the item at the cell position; another one at that location.</summary>
        private static void Place(IVenueItem item, INodeCollection container, DrawingPoint position)
        {
            GriddedNodeCollection grid = container as GriddedNodeCollection;
            if (grid != null)
                grid.Insert(item, position);
            else
            {
                item.LocationHint = new System.Windows.Point(position.X, position.Y);
                ((NodeCollection)container).Collection.Add(item);
            }
            SetParent(item, container);
        }

        private static void Detach(IVenueItem item)
        {
            GriddedNodeCollection grid = item.Parent as GriddedNodeCollection;
            NodeCollection parent = item.Parent as NodeCollection ?? (Root.Collection.Contains(item) ? Root : null);
            if (grid != null) grid.Remove(item);
            else if (parent != null) parent.Collection.Remove(item);
            SetParent(item, null);
        }

        private static void SetParent(IVenueItem item, INodeCollection parent)
        {
            Node node = item as Node;
            NodeCollection collection = item as NodeCollection;
            if (node != null) node.Parent = parent;
            if (collection != null) collection.Parent = parent;
        }
    }
}
