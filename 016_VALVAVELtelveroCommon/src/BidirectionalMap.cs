using System;
using System.Collections.Generic;

namespace VALVAVEL.telvero.Common
{
    /// <summary>
    /// Allows mapping of key to value or value to key.  Basically a two way dictionary.
    /// Not thread safe so if multiple threads will access use lock's.
    /// </summary>
    /// <typeparam name="KeyType">Type of the key</typeparam>
    /// <typeparam name="ValueType">Type of the value</typeparam>
    public class BidirectionalMap<KeyType, ValueType>
    {
        /// <summary>
        /// The two dictionaries are kept as exact inverses, so each key maps to one value and each
        /// value to one key. Count and GetValues rely on this.
        /// </summary>
        private Dictionary<KeyType, ValueType> _keyToValue = new Dictionary<KeyType, ValueType>();
        private Dictionary<ValueType, KeyType> _valueToKey = new Dictionary<ValueType, KeyType>();


        /// <summary>
        /// Ctor to create Bidirectional map of key to value
        /// </summary>
        public BidirectionalMap()
        {
            _keyToValue = new Dictionary<KeyType, ValueType>();
            _valueToKey = new Dictionary<ValueType, KeyType>();
        }

        /// <summary>
        /// Ctor to create Bidirectional map of key to value
        /// </summary>
        /// <param name="capacity">Capacity for the dictionarys</param>
        public BidirectionalMap(int capacity)
        {
            _keyToValue = new Dictionary<KeyType, ValueType>(capacity);
            _valueToKey = new Dictionary<ValueType, KeyType>(capacity);
        }

        /// <summary>
        /// Get/Set the value for a given key
        /// </summary>
        public ValueType this[KeyType key]
        {
            get
            {
                return GetValueAtKey(key);
            }
            set
            {
                SetValueAtKey(key, value);
            }
        }

        /// <summary>
        /// Get the value which is mapped to the provided key, or .Default if 
        /// there is no mapped value.
        /// </summary>
        /// <param name="key">Key to map</param>
        public ValueType GetValueAtKey(KeyType key)
        {
            ValueType val;
            if (_keyToValue.TryGetValue(key, out val))
            {
                return val;
            }
            else
            {
                // A missing key and a key mapped to the default value both return default, so
                // callers cannot tell them apart.
                return default(ValueType);
            }
        }

        /// <summary>
        /// Set the key-value pair in this map.  Setting a key which already 
        /// exists will override the existing key-value pair.  Also setting an
        /// existing value to a new key will result in the value being mapped
        /// to only the new key.
        /// </summary>
        /// <param name="key">key to set</param>
        /// <param name="val">val to set</param>
        public void SetValueAtKey(KeyType key, ValueType val)
        {
            //remove mapping of the old value to key
            ValueType oldVal;
            // Both stale links are dropped before writing, otherwise a reverse entry would point
            // at a pair that no longer exists. Example: with 1->"a" and 2->"b", setting 1 to "b"
            // removes "a" and key 2, leaving only 1<->"b" with Count 1.
            if (_keyToValue.TryGetValue(key, out oldVal))
            {
                _valueToKey.Remove(oldVal);
            }

            //remove mapping of the old key to val
            KeyType oldKey;
            // A null val throws here, since values serve as keys of the reverse dictionary.
            if (_valueToKey.TryGetValue(val, out oldKey))
            {
                _keyToValue.Remove(oldKey);
            }

            _keyToValue[key] = val;
            _valueToKey[val] = key;
        }

        /// <summary>
        /// Get/Set the key for a given value
        /// </summary>
        public KeyType this[ValueType val]
        {
            // When KeyType and ValueType are the same type, indexer calls are ambiguous, so use
            // the named methods instead.
            get
            {
                return GetKeyAtValue(val);
            }
            set
            {
                // The arguments are swapped because the assigned value is the key for val.
                SetValueAtKey(value, val);
            }
        }

        /// <summary>
        /// Get the key which is mapped to the provided value, or .Default if 
        /// there is no key for the value.
        /// </summary>
        /// <param name="val">Value to map</param>
        public KeyType GetKeyAtValue(ValueType val)
        {
            KeyType key;
            if (_valueToKey.TryGetValue(val, out key))
            {
                return key;
            }
            else
            {
                return default(KeyType);
            }
        }

        /// <summary>
        /// Get list of keys in the map, or an empty array if there are none.
        /// </summary>
        public KeyType[] GetKeys()
        {
            // The array is a snapshot, and its order need not match GetValues, so keys[i] may not
            // map to values[i].
            KeyType[] keySet = new KeyType[_keyToValue.Keys.Count];
            _keyToValue.Keys.CopyTo(keySet, 0);

            return keySet;
        }

        /// <summary>
        /// Get list of values in the map, or an empty array if there are none.
        /// </summary>
        public ValueType[] GetValues()
        {
            ValueType[] valueSet = new ValueType[_valueToKey.Keys.Count]; //should equal k-v count
            _valueToKey.Keys.CopyTo(valueSet, 0);

            return valueSet;
        }

        /// <summary>
        /// Get the number of elements in the collection
        /// </summary>
        public int Count
        {
            get { return _keyToValue.Keys.Count; }
        }

        /// <summary>
        /// Creates a copy of this BidirectionalMap
        /// </summary>
        /// <returns>New instance of BidirectionalMap</returns>
        public BidirectionalMap<KeyType, ValueType> Clone()
        {
            // The copy is shallow and goes through SetValueAtKey; the capacity of this map is not
            // carried over.
            BidirectionalMap<KeyType, ValueType> clone = new BidirectionalMap<KeyType, ValueType>();

            foreach (KeyType key in _keyToValue.Keys)
            {
                clone[key] = _keyToValue[key];
            }

            return clone;
        }
    }
}
