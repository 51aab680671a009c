/*
 * Read-only grid position of an item, given as row and column indices.
 */
namespace WiringUI
{
    public interface IHaveRowAndColumn
    {
        int Row { get; }
        int Column { get; }
    }
}
