using System;
using System.Collections.Generic;
using System.Linq;

namespace Utilities
{
    public static class DictionaryExtensions
    {
        /// <summary>Removes every entry that matches; returns how many were removed.</summary>
        public static int RemoveAll<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, Func<KeyValuePair<TKey, TValue>, bool> match)
        {
            List<TKey> keys = dictionary.Where(match).Select(e => e.Key).ToList();
            foreach (TKey key in keys)
                dictionary.Remove(key);
            return keys.Count;
        }

        /// <summary>The key's value, or default(TValue) when the key is absent.</summary>
        public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
        {
            TValue value;
            return dictionary.TryGetValue(key, out value) ? value : default(TValue);
        }
    }
}
