using System;

namespace WiringUI
{
    /// <summary>
    /// The selection of a row, a column or the whole grid changed.
    /// </summary>
    public class GroupSelectionChangedEventArgs : EventArgs
    {
    }
}
