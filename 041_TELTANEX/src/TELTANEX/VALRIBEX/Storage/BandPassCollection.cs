/*
 * Keeps int-keyed values in an inner Dictionary and exposes them through the read-only dictionary
 * interface, while still allowing writes through Add and Clear. Add overwrites an existing key
 * instead of throwing. The copy constructor fills the map through that same Add, so duplicate keys
 * cannot make it fail. Every read member forwards to the inner dictionary through an
 * IReadOnlyDictionary cast. Cast returns this same instance, so a caller holding that reference
 * sees any later Add or Clear.
 */
using System.Collections;
using System.Collections.Generic;

namespace TELTANEX.VALRIBEX.Storage
{
    public class BandPassCollection<T> : IReadOnlyDictionary<int, T>
    {
        const int DefaultCapacity = 4;

        private readonly Dictionary<int, T> _collection;

        public BandPassCollection()
        {
            _collection = new Dictionary<int, T>(DefaultCapacity);
        }
        public BandPassCollection(IReadOnlyDictionary<int, T> data)
        {
            // A null source gives an empty map with the default capacity of 4; otherwise the map
            // is sized to the source's count.
            var count = (data != null) ? data.Count : DefaultCapacity;
            _collection = new Dictionary<int, T>(count);

            if (data != null)
            {
                foreach (var item in data)
                {
                    this.Add(item.Key, item.Value);
                }
            }
        }

        /// <summary>
        /// Acts as insert-or-replace: calling Add(3, a) and then Add(3, b) leaves Count at 1 with b
        /// stored under key 3.
        /// </summary>
        public void Add(int key, T value)
        {
            if (_collection.ContainsKey(key))
            {
                this._collection[key] = value;
            }
            else
            {
                this._collection.Add(key, value);
            }
        }
        
        public void Clear()
        {
            _collection.Clear();
        }

        /// <summary>
        /// No copy is made, so the returned reference still reflects later writes to this object.
        /// </summary>
        public IReadOnlyDictionary<int, T> Cast()
        {
            return this;
        }

        public T this[int key] { get => ((IReadOnlyDictionary<int, T>)_collection)[key]; }
        public int Count { get => ((IReadOnlyDictionary<int, T>)_collection).Count; }
        public IEnumerable<int> Keys { get => ((IReadOnlyDictionary<int, T>)_collection).Keys; }
        public IEnumerable<T> Values { get => ((IReadOnlyDictionary<int, T>)_collection).Values; }
        public bool ContainsKey(int key)
        {
            return ((IReadOnlyDictionary<int, T>)_collection).ContainsKey(key);
        }

        public IEnumerator<KeyValuePair<int, T>> GetEnumerator()
        {
            return ((IReadOnlyDictionary<int, T>)_collection).GetEnumerator();
        }

        public bool TryGetValue(int key, out T value)
        {
            return ((IReadOnlyDictionary<int, T>)_collection).TryGetValue(key, out value);
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IReadOnlyDictionary<int, T>)_collection).GetEnumerator();
        }
    }
}
