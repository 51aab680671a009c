using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Explorer.Utilities.Helpers
{
    /// <summary>
    /// An observable collection that, given a comparer, inserts each added item at its sorted
    /// place; without one it keeps insertion order.
    /// </summary>
    public class SortedObservableCollection<T> : ObservableCollection<T>
    {
        private readonly IComparer<T> _comparer;

        public SortedObservableCollection()
        {
        }

        public SortedObservableCollection(IComparer<T> comparer)
        {
            _comparer = comparer;
        }

        protected override void InsertItem(int index, T item)
        {
            if (_comparer != null)
            {
                index = 0;
                while (index < Count && _comparer.Compare(this[index], item) <= 0)
                    index++;
            }
            base.InsertItem(index, item);
        }
    }
}
