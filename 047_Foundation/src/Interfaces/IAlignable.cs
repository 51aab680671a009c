namespace Foundation.Interfaces
{
    /// <summary>
    /// An item the align and distribute tools move: its location, its size, and its order against
    /// another item along an axis.
    /// </summary>
    public interface IAlignable<T>
    {
        T Location { get; }

        int Width { get; }

        int Height { get; }

        int Compare(IAlignable<T> other, LayoutAxis axis, LayoutOrder order, bool useAnchorPoints);
    }
}
