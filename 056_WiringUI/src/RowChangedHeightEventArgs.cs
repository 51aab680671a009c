using System;

namespace WiringUI
{
    /// <summary>
    /// A grid row took a new height.
    /// </summary>
    public class RowChangedHeightEventArgs : EventArgs
    {
        public RowChangedHeightEventArgs(int row, double newHeight)
        {
            Row = row;
            NewHeight = newHeight;
        }

        public int Row { get; private set; }

        public double NewHeight { get; private set; }
    }
}
