using Foundation.Interfaces;

namespace Foundation
{
    public static class VenueDataHelpers
    {
        /// <summary>
        /// The venue data of a place in a gridded collection: the collection's name and kind, and
        /// the cell (column from location.X, row from location.Y). Mirrored (the collection faces
        /// the other way), the column is counted from the other side, so column 0 of 4 becomes 3.
        /// </summary>
        public static VenueData Populate(INodeCollection collection, System.Windows.Point location, bool mirror)
        {
            int column = (int)location.X;
            IGriddedNodeCollection grid = collection as IGriddedNodeCollection;
            if (mirror && grid != null && grid.ColumnCount > 0)
                column = grid.ColumnCount - 1 - column;
            return new VenueData
            {
                ContainerName = collection.Name,
                ContainerType = collection.ContainerType,
                ContainerPosition = new System.Drawing.Point(column, (int)location.Y)
            };
        }
    }
}
