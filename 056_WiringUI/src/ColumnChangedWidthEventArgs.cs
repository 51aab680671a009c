using System;

namespace WiringUI
{
    /// <summary>
    /// A grid column took a new width.
    /// </summary>
    public class ColumnChangedWidthEventArgs : EventArgs
    {
        public ColumnChangedWidthEventArgs(int column, double newWidth)
        {
            Column = column;
            NewWidth = newWidth;
        }

        public int Column { get; private set; }

        public double NewWidth { get; private set; }
    }
}
