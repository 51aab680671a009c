namespace WiringUI
{
    /// <summary>
    /// A cell position in the grid: row and column.
    /// </summary>
    public class Index2D
    {
        public Index2D(int row, int column)
        {
            Row = row;
            Column = column;
        }

        public int Row { get; private set; }

        public int Column { get; private set; }
    }
}
