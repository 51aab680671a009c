using System.Collections.Generic;

namespace Foundation.Interfaces
{
    /// <summary>
    /// A venue collection whose items sit on a grid of columns (stacks) of rows (slots).
    /// </summary>
    public interface IGriddedNodeCollection
    {
        string Name { get; }

        ushort ColumnCount { get; }

        int GetRowCount(int column);

        /// <summary>Column, row and place counted column by column of the item; false (and -1s) when it is not here.</summary>
        bool TryGetItemPosition(IVenueItem itemToFind, ref int column, ref int row, ref int position);

        /// <summary>The indices of the columns that hold no item.</summary>
        List<ushort> GetLocationsOfEmptyColumns();

        /// <summary>Puts an empty column at index, moving the later columns one on.</summary>
        void InsertColumn(ushort index);
    }
}
