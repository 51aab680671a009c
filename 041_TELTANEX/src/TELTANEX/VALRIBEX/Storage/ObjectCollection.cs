/*
 * Holds an object's child objects in insertion order and searches them as a tree: each child's own
 * Objects collection is searched in turn, depth-first. Lookups by address, IQ address, class id or
 * predicate descend through every level. Removal and Contains look at this level only. The ordered
 * views sort this level lazily, when they are enumerated.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Utilities;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// The child objects of an object or virtual device, keyed by object address.
    /// </summary>
    public class ObjectCollection : IObjectCollection
    {
        private readonly List<Object> _inserted = new List<Object>();

        public int Count { get { return _inserted.Count; } }

        /// <summary>
        /// Hands out the live list, so callers' changes alter this collection directly.
        /// </summary>
        public List<Object> Collection { get { return _inserted; } }

        public void Add(Object o)
        {
            // No duplicate check: two children may share an address, and lookups then return the
            // first one.
            _inserted.Add(o);
        }

        public Object this[uint address] { get { return FindByAddress(address); } }

        /// <summary>Finds an object with this address here or below.</summary>
        public Object FindByAddress(uint address2Find)
        {
            // Pre-order search: a child is tested, then its whole subtree, before the next
            // sibling. The first match wins, and null means no level holds the address.
            foreach (Object o in _inserted)
            {
                if (o.Address == address2Find) return o;
                Object found = o.Objects.FindByAddress(address2Find);
                if (found != null) return found;
            }
            return null;
        }

        public Object FindByIQAddress(IQNetAddress address2Find)
        {
            // Only the object part of the IQ address is compared; its other parts are ignored.
            return FindByAddress(address2Find.Obj);
        }

        public IEnumerable<Object> FindObjectByClassId(ushort classId)
        {
            return FindWithPredicate(o => o.ClassID == classId);
        }

        public IEnumerable<Object> FindWithPredicate(Predicate<Object> predicate)
        {
            foreach (Object o in _inserted)
            {
                if (predicate(o)) yield return o;
                // Lazy and pre-order, like FindByAddress; an object and its descendants can all be
                // yielded if they match.
                foreach (Object c in o.Objects.FindWithPredicate(predicate)) yield return c;
            }
        }

        public bool RemoveAtCurrentLevelUintKey(uint address)
        {
            // Removes every match at this level, duplicates included; descendants are not
            // searched.
            return _inserted.RemoveAll(o => o.Address == address) > 0;
        }

        public bool Contains(uint address)
        {
            return _inserted.Any(o => o.Address == address);
        }

        public IEnumerable AddressOrderedCollection { get { return _inserted.OrderBy(o => o.Address); } }
        /// <summary>
        /// Stable sort on one address byte, so ties keep insertion order. For example, 0x00123456
        /// sorts by 0x56 here, 0x34 in Byte1 and 0x12 in Byte2.
        /// </summary>
        public IEnumerable Byte0OrderedCollection { get { return _inserted.OrderBy(o => o.Address & 0xFF); } }
        public IEnumerable Byte1OrderedCollection { get { return _inserted.OrderBy(o => (o.Address >> 8) & 0xFF); } }
        public IEnumerable Byte2OrderedCollection { get { return _inserted.OrderBy(o => (o.Address >> 16) & 0xFF); } }
        public IEnumerable InsertOrderedCollection { get { return _inserted; } }
        public IEnumerable NameOrderedCollection { get { return _inserted.OrderBy(o => o.Name); } }

        public IEnumerator GetEnumerator()
        {
            return _inserted.GetEnumerator();
        }

        public void Dispose()
        {
            // Iterates a copy, so a child's Dispose that changes this list cannot break the loop.
            foreach (Object o in _inserted.ToArray()) o.Dispose();
            _inserted.Clear();
        }
    }
}
