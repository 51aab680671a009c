using System.Collections.Generic;

namespace PMComponents
{
    /// <summary>
    /// A venue item that is one of a group of aliased items (arrays built from one template).
    /// </summary>
    public interface ICompositable
    {
        /// <summary>The aliased items of the group, this one included.</summary>
        IEnumerable<object> GetAliasedItemsOrSelf();
    }
}
