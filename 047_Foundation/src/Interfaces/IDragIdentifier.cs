/*
 * Declares a single read-only string, DragIdentifier, for implementers to expose.
 */
namespace Foundation.Interfaces
{
    public interface IDragIdentifier
    {
        string DragIdentifier { get; }
    }
}
