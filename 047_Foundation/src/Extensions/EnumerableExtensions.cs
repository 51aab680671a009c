using System;
using System.Collections.Generic;
using System.Linq;

namespace Foundation.Extensions
{
    public static class EnumerableExtensions
    {
        /// <summary>True when the sequence and every item in it are not null.</summary>
        public static bool IsNonNull<T>(this IEnumerable<T> items)
        {
            return items != null && items.All(item => item != null);
        }

        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (T item in items)
                action(item);
        }

        /// <summary>Runs the action on the value when it is a T; nothing otherwise.</summary>
        public static void IfIs<T>(this object value, Action<T> action)
        {
            if (value is T)
                action((T)value);
        }
    }
}
