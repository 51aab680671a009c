namespace Foundation.Interfaces
{
    /// <summary>
    /// An item that takes a label and a value from its owner and keeps the mouse from being
    /// captured while it is edited.
    /// </summary>
    public interface IBlockMouseCapture
    {
        string Label { set; }

        object Value { set; }
    }
}
