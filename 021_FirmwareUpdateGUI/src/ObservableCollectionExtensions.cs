using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace FirmwareUpdateGUI
{
    public static class ObservableCollectionExtensions
    {
        /// <summary>
        /// Sorts the collection in place by the key, moving items so bound views keep the same
        /// collection.
        /// </summary>
        public static void Sort<T, TKey>(this ObservableCollection<T> collection, Func<T, TKey> keySelector, bool descending)
        {
            var sorted = (descending ? collection.OrderByDescending(keySelector) : collection.OrderBy(keySelector)).ToList();
            for (int i = 0; i < sorted.Count; i++)
            {
                collection.Move(collection.IndexOf(sorted[i]), i);
            }
        }
    }
}
