using System;
using System.Collections.Generic;

namespace PMComponents
{
    /// <summary>
    /// In-place stable sort for lists: items that compare equal keep their order (List.Sort does
    /// not promise that).
    /// </summary>
    public static class ListExtensions
    {
        public static void InsertionSort<T>(this List<T> items, Comparison<T> comparison)
        {
            for (int i = 1; i < items.Count; i++)
            {
                T item = items[i];
                int j = i - 1;
                while (j >= 0 && comparison(items[j], item) > 0)
                {
                    items[j + 1] = items[j];
                    j--;
                }
                items[j + 1] = item;
            }
        }
    }
}
