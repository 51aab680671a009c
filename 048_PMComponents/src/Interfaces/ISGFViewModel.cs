using Storage.Interfaces;

namespace PMComponents.Interfaces
{
    /// <summary>
    /// A venue view model built from a system-group file: the import matches it to its tree item
    /// by the identity it carries.
    /// </summary>
    public interface ISGFViewModel
    {
        ISGFIdentifier SGFIdentifier { get; }
    }
}
