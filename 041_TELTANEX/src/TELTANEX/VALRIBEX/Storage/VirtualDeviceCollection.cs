using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// The virtual devices of a node, indexed by their virtual device index.
    /// </summary>
    public class VirtualDeviceCollection : IEnumerable
    {
        private readonly List<VirtualDevice> _items = new List<VirtualDevice>();

        public int Count { get { return _items.Count; } }

        public VirtualDevice this[byte index] { get { return _items.FirstOrDefault(v => v.Index == index); } }

        public VirtualDevice this[int index] { get { return this[(byte)index]; } }

        public IEnumerable<VirtualDevice> NameOrderedCollection { get { return _items.OrderBy(v => v.Name); } }

        public List<VirtualDevice> Collection { get { return _items; } }

        /// <summary>Adds or replaces the virtual device with the same index.</summary>
        public void Add(VirtualDevice vd)
        {
            _items.RemoveAll(v => v.Index == vd.Index);
            _items.Add(vd);
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        public void Dispose()
        {
            foreach (VirtualDevice vd in _items) vd.Dispose();
            _items.Clear();
        }
    }
}
