using Storage.Interfaces;

namespace PMComponents.Interfaces
{
    /// <summary>
    /// A venue view model built from a system-group file: the import matches it to its tree item
    /// by the identity it carries, and their selections follow each other.
    /// </summary>
    public interface ISGFViewModel : IHandleSGFSelection
    {
        ISGFIdentifier SGFIdentifier { get; }
    }
}
