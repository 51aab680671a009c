using System;

namespace WiringUI
{
    /// <summary>
    /// An item of a grid collection was added, deleted or changed at a cell.
    /// </summary>
    public class GridCollectionChangedEventArgs<T> : EventArgs
    {
        public GridCollectionChangedEventArgs(WaysGridCollectionCanChange change, T item, Index2D index)
        {
            Change = change;
            Item = item;
            Index = index;
        }

        public WaysGridCollectionCanChange Change { get; private set; }

        public T Item { get; private set; }

        public Index2D Index { get; private set; }
    }
}
