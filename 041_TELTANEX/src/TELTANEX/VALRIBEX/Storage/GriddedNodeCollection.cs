using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using Foundation;
using Foundation.Interfaces;
using DrawingPoint = System.Drawing.Point;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>An item was placed at, or left, a grid cell (column, row).</summary>
    public delegate void ItemAddedDelegate(IVenueItem item, int column, int row);
    public delegate void ItemRemovedDelegate(IVenueItem item, int column, int row);
    /// <summary>An item already on the grid was placed at another cell (its new column and row).</summary>
    public delegate void ItemMovedDelegate(IVenueItem item, int column, int row);
    /// <summary>A column was made to hold a number of rows.</summary>
    public delegate void ColumnResizedDelegate(int column, int rows);

    /// <summary>
    /// A venue collection whose items sit on a grid: columns (stacks) of rows (slots), the first
    /// row at the bottom. An item asks for its place through its LocationHint (X column, Y row).
    /// Written to XML as the collection's attributes and its devices by address and place.
    /// </summary>
    public class GriddedNodeCollection : NodeCollection, IGriddedNodeCollection, TELTANEX.VALRIBEX.Storage.Interfaces.IHaveICircuits, ILinqXml
    {
        private readonly List<List<IVenueItem>> _columns = new List<List<IVenueItem>>();

        public GriddedNodeCollection(string name, IVenueElementKey key)
            : base(name, key)
        {
        }

        public event ItemAddedDelegate ItemAdded;
        public event ItemRemovedDelegate ItemRemoved;
        public event ItemMovedDelegate ItemMoved;
        public event ColumnResizedDelegate ColumnResized;

        /// <summary>The collection's number in the venue.</summary>
        public ushort ID { get; set; }

        protected IVenueElementKey _key { get { return Key; } set { Key = value; } }

        protected string _name { get { return Name; } }

        public int ColumnCount { get { return _columns.Count; } }

        /// <summary>The circuits the items are wired into: none on a plain grid.</summary>
        public virtual List<ICircuit> GetCircuits()
        {
            return new List<ICircuit>();
        }

        public virtual ICircuit GetCircuitById(int circuitId)
        {
            return GetCircuits().FirstOrDefault(c => c.Id == circuitId);
        }

        ushort IGriddedNodeCollection.ColumnCount { get { return (ushort)_columns.Count; } }

        /// <summary>The speaker model of every slot, by column and row (null where no speaker is).</summary>
        public SpeakerModel[][] GNCSpeakerModels
        {
            get
            {
                return _columns.Select(c => c.Select(i => SpeakerModelOf(i as Node)).ToArray()).ToArray();
            }
        }

        private static SpeakerModel SpeakerModelOf(Node node)
        {
            Model model;
            return node != null && System.Enum.TryParse(node.Model, out model) ? new SpeakerModel(model) : null;
        }

        public List<Node> AllNodes { get { return _columns.SelectMany(c => c).OfType<Node>().ToList(); } }

        public int GetRowCount(int column)
        {
            return column >= 0 && column < _columns.Count ? _columns[column].Count : 0;
        }

        public IVenueItem GetItemAtPosition(int column, int row)
        {
            return row >= 0 && row < GetRowCount(column) ? _columns[column][row] : null;
        }

        public IVenueElementKey GetKeyAtPosition(int column, int row)
        {
            IVenueItem item = GetItemAtPosition(column, row);
            return item == null ? null : item.Key;
        }

        /// <summary>The keys column by column, each column from its first row.</summary>
        public List<IVenueElementKey> GetKeysSortedByPosition()
        {
            return _columns.SelectMany(c => c).Select(i => i.Key).ToList();
        }

        public bool TryGetItemPosition(IVenueItem item, out int column, out int row)
        {
            for (column = 0; column < _columns.Count; column++)
            {
                row = _columns[column].IndexOf(item);
                if (row >= 0) return true;
            }
            column = row = -1;
            return false;
        }

        /// <summary>As above, with the item's place counted column by column (the order of GetKeysSortedByPosition).</summary>
        public bool TryGetItemPosition(IVenueItem item, ref int column, ref int row, ref int position)
        {
            bool found = TryGetItemPosition(item, out column, out row);
            position = found ? _columns.Take(column).Sum(c => c.Count) + row : -1;
            return found;
        }

        /// <summary>The place of the item with that key; false (column and row untouched) when none has it.</summary>
        public bool TryGetItemPosition(IVenueElementKey key, ref int column, ref int row)
        {
            IVenueItem item = _columns.SelectMany(c => c).FirstOrDefault(i => key != null && key.Equals(i.Key));
            int c0, r0;
            if (item == null || !TryGetItemPosition(item, out c0, out r0)) return false;
            column = c0;
            row = r0;
            return true;
        }

        public List<ushort> GetLocationsOfEmptyColumns()
        {
            return Enumerable.Range(0, _columns.Count).Where(i => _columns[i].Count == 0).Select(i => (ushort)i).ToList();
        }

        public void InsertColumn(ushort index)
        {
            _columns.Insert(index, new List<IVenueItem>());
        }

        public virtual bool CanAdd(IVenueItem venueItem)
        {
            return venueItem != null && !Collection.Contains(venueItem);
        }

        /// <summary>Places the item at its LocationHint (column, row), at the end of that column when the row is past it.</summary>
        public virtual void Add(IVenueItem item)
        {
            OnAddPlaceNewItem(item, new DrawingPoint((int)item.LocationHint.X, (int)item.LocationHint.Y));
        }

        /// <summary>Places the item at the cell; an item already on the grid moves there.</summary>
        public virtual void Insert(IVenueItem item, DrawingPoint position)
        {
            int column, row;
            if (!TryGetItemPosition(item, out column, out row))
            {
                Place(item, position);
                return;
            }
            _columns[column].RemoveAt(row);
            List<IVenueItem> c = Column(position.X);
            int to = position.Y < 0 || position.Y > c.Count ? c.Count : position.Y;
            c.Insert(to, item);
            if (ItemMoved != null) ItemMoved(item, position.X, to);
        }

        private List<IVenueItem> Column(int column)
        {
            while (_columns.Count <= column) _columns.Add(new List<IVenueItem>());
            return _columns[column];
        }

        protected virtual void OnAddPlaceNewItem(IVenueItem item, DrawingPoint? location = null)
        {
            Place(item, location ?? new DrawingPoint(0, GetRowCount(0)));
        }

        private void Place(IVenueItem item, DrawingPoint position)
        {
            int column = position.X, row = position.Y;
            List<IVenueItem> c = Column(column);
            row = row < 0 || row > c.Count ? c.Count : row;
            c.Insert(row, item);
            Collection.Add(item);
            Node node = item as Node;
            if (node != null) node.Parent = this;
            if (ItemAdded != null) ItemAdded(item, column, row);
        }

        /// <summary>Makes the column hold rows slots: items past the last one leave the collection.</summary>
        public virtual void ResizeColumn(int index, int rows)
        {
            List<IVenueItem> c = Column(index);
            while (c.Count > rows)
            {
                IVenueItem item = c[c.Count - 1];
                Collection.Remove(item);
                c.RemoveAt(c.Count - 1);
                if (ItemRemoved != null) ItemRemoved(item, index, c.Count);
            }
            if (ColumnResized != null) ColumnResized(index, rows);
        }

        public virtual void Remove(IVenueItem item)
        {
            int column, row;
            if (TryGetItemPosition(item, out column, out row)) Remove(item.Key, column, row);
        }

        protected virtual void Remove(IVenueElementKey key, int column, int row)
        {
            IVenueItem item = GetItemAtPosition(column, row);
            if (item == null || !Equals(item.Key, key)) return;
            _columns[column].RemoveAt(row);
            Collection.Remove(item);
            if (ItemRemoved != null) ItemRemoved(item, column, row);
        }

        public virtual void Dispose()
        {
            _columns.Clear();
            Collection.Clear();
        }

        /// <summary>The collection as an element named by its container type.</summary>
        public XElement ToXml()
        {
            XElement element = new XElement(ContainerType.ToString());
            AddUniqueXmlData(element);
            return element;
        }

        /// <summary>Name, number, scale (1), container type and key (a VenueCollectionKey element), then each device by address and place.</summary>
        protected virtual void AddUniqueXmlData(XElement element)
        {
            if (element.Attribute("Type") == null) element.SetAttributeValue("Type", ContainerType);
            element.SetAttributeValue("Name", Name);
            element.SetAttributeValue("ID", ID);
            element.SetAttributeValue("Scale", 1);
            element.SetAttributeValue("ContainerType", ContainerType);
            if (Key != null)
            {
                element.SetAttributeValue("ContainerGuid", Key.ToXmlAttributeString());
                element.Add(new XElement("VenueCollectionKey", new XAttribute("Value", Key.ToXmlAttributeString() ?? string.Empty)));
            }
            for (int column = 0; column < _columns.Count; column++)
                for (int row = 0; row < _columns[column].Count; row++)
                {
                    Node node = _columns[column][row] as Node;
                    if (node != null)
                        element.Add(new XElement("Device", new XAttribute("Address", node.Address),
                            new XAttribute("Column", column), new XAttribute("Row", row)));
                }
        }

        /// <summary>Reads the name, number and key and places the venue's nodes named by address.</summary>
        public override void FromXml(XElement element)
        {
            base.FromXml(element);
            XAttribute id = element.Attribute("ID");
            if (id != null) ID = (ushort)(int)id;
            XElement key = element.Element("VenueCollectionKey");
            if (key != null) Key = VenueElementKeyFactory.Instance.MakeKeyFromXml(key);
            foreach (XElement d in element.Elements("Device"))
            {
                Node node = NodeCollectionManager.Instance.GetNodeByAddress((ushort)(int)d.Attribute("Address"));
                if (node == null) continue;
                node.LocationHint = new Point((int)d.Attribute("Column"), (int)d.Attribute("Row"));
                Add(node);
            }
        }
    }
}
