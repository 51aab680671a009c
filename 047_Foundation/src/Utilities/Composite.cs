using System.Collections.Generic;
using PMComponents;

namespace Utilities
{
    /// <summary>
    /// A group of aliased venue items (ICompositable): selections and deletions act on every
    /// member of the group.
    /// </summary>
    public class Composite
    {
        /// <summary>Every item aliased with the composite, the composite itself included.</summary>
        public static IEnumerable<object> GetAliasedItems(ICompositable composite)
        {
            return composite.GetAliasedItemsOrSelf();
        }
    }
}
